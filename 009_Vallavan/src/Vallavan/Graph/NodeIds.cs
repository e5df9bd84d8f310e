/*
 * Parses node ids from character spans into 64-bit integers, either throwing or returning an F#
 * value option.
 */
using System;
using Microsoft.FSharp.Core;


namespace Vallavan.Graph;


[RequireQualifiedAccess]
public static class NodeIds
{
    /// <summary>
    /// Surrounding whitespace and a leading sign are allowed, so " -12 " gives -12.
    /// </summary>
    static public long Parse(ReadOnlySpan<char> idStr) => 
        long.Parse(idStr, global::System.Globalization.NumberStyles.AllowLeadingSign | global::System.Globalization.NumberStyles.AllowLeadingWhite | global::System.Globalization.NumberStyles.AllowTrailingWhite, null);

    /// <summary>
    /// Accepts the same forms as Parse but returns ValueNone instead of throwing on bad or
    /// overflowing input.
    /// </summary>
    public static FSharpValueOption<long> TryParse(ReadOnlySpan<char> idStr)
    {
        if (!long.TryParse(idStr, out var x))
            return FSharpValueOption<long>.ValueNone;
        return FSharpValueOption<long>.NewValueSome(x);
    }
}
