using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Where a line token lies: its character range in the text and the (zero-based) line number.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct LineTokenInfo : IEquatable<LineTokenInfo>, IComparable<LineTokenInfo>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    internal readonly Text.StringRange range;
    internal readonly int lineNumber;

    public LineTokenInfo(Text.StringRange range, int lineNumber)
    {
        this.range = range;
        this.lineNumber = lineNumber;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Text.StringRange Range => range;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int LineNumber => lineNumber;

    public int LineNo => lineNumber;

    public bool Equals(LineTokenInfo other) => range.Equals(other.range) && lineNumber == other.lineNumber;

    public override bool Equals(object obj) => obj is LineTokenInfo other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(range, lineNumber);

    public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj);

    public int GetHashCode(System.Collections.IEqualityComparer comp) => GetHashCode();

    /// <summary>
    /// Orders by range, then by line number.
    /// </summary>
    public int CompareTo(LineTokenInfo other)
    {
        var c = range.CompareTo(other.range);
        return c != 0 ? c : lineNumber.CompareTo(other.lineNumber);
    }

    public int CompareTo(object obj) => obj is LineTokenInfo other ? CompareTo(other) : 1;

    public int CompareTo(object obj, System.Collections.IComparer comp) => CompareTo(obj);

    public override string ToString() => $"{{ Range = {range}; LineNumber = {lineNumber} }}";
}
