/*
 * Turns arbitrary names into strings usable as file names or paths by replacing every character
 * the platform rejects with an underscore, and builds nested relative paths from names split on
 * slashes, backslashes or colons.
 */
using System;
using Cysharp.Text;
using Path = System.IO.Path;

namespace Vallavan.Workspace.Recorder;

public static partial class PathTools
{

    internal static ReadOnlyMemory<char> invalidPathChars { get; } =
        new (Path.GetInvalidPathChars ());

    internal static ReadOnlyMemory<char> invalidFileNameChars { get; } =
        new (Path.GetInvalidFileNameChars ());

    /// <summary>Each invalid character becomes an underscore.</summary>
    internal static string AsValid (ReadOnlySpan<char> name, ReadOnlySpan<char> invalidChars)
    {
        // Works on a copy, so the caller's span is never modified; an empty name gives an empty
        // string.
        var chars = name.ToArray ();
        for (var i = 0; i < chars.Length; i++)
        {
            if (invalidChars.IndexOf (chars[i]) >= 0) { chars[i] = '_'; }
        }
        return new string (chars);
    }

    public static string AsValidFileName (ReadOnlySpan<char> name) =>
        AsValid (name, invalidFileNameChars.Span);

    public static string AsValidPath (ReadOnlySpan<char> name) =>
        AsValid (name, invalidPathChars.Span);

    /// <remarks>
    /// Converts "Folder:Name" into "Folder\Name".
    /// </remarks>
    public static string AsVirtualPath (string name)
    {
        using var sb = ZString.CreateStringBuilder ();
        var first = true;
        // Empty pieces are dropped, so "a//b:" gives two segments, a and b, joined by the platform
        // separator, and each segment is then cleaned as a file name.
        foreach (var value in name.Split (['\\', '/', ':'], StringSplitOptions.RemoveEmptyEntries))
        {
            if (first) { first = false; }
            else { sb.Append (Path.DirectorySeparatorChar); }

            var c = AsValidFileName (value);
            sb.Append (c);
        }
        return sb.ToString ();
    }

}
