/*
 * Bundles a search text with the StringComparison to be used for it, as an immutable value
 * compared field by field.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A text to look for and how its characters are compared.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class StringSearch : IEquatable<StringSearch>
{
    internal readonly string patternValue;
    internal readonly StringComparison comparisonValue;

    public StringSearch(string pattern, StringComparison comparison)
    {
        patternValue = pattern;
        comparisonValue = comparison;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string pattern => patternValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public StringComparison comparison => comparisonValue;

    /// <summary>
    /// The pattern itself is always compared ordinally and case-sensitively, whatever comparison it
    /// carries. So "abc" and "ABC" with OrdinalIgnoreCase are different searches.
    /// </summary>
    public bool Equals(StringSearch other) =>
        other is not null && string.Equals(patternValue, other.patternValue) && comparisonValue == other.comparisonValue;

    public override bool Equals(object obj) => obj is StringSearch other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(patternValue, comparisonValue);
}
