/*
 * Holds two values of any types as an immutable pair compared by value. Equals and the hash from
 * HashCode.Combine both use each type's default equality.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Two texts that belong together, such as a command-line switch and the arguments it takes.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class StringPair<TKey, TValue> : IEquatable<StringPair<TKey, TValue>>
{
    internal readonly TKey key;
    internal readonly TValue value;

    public StringPair(TKey key, TValue value)
    {
        this.key = key;
        this.value = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TKey Key => key;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TValue Value => value;

    /// <summary>
    /// A null argument is never equal. Null fields match only null fields.
    /// </summary>
    public bool Equals(StringPair<TKey, TValue> other) =>
        other is not null && EqualityComparer<TKey>.Default.Equals(key, other.key) && EqualityComparer<TValue>.Default.Equals(value, other.value);

    public override bool Equals(object obj) => obj is StringPair<TKey, TValue> other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(key, value);

    /// <summary>
    /// Joins key and value with one space. A null part prints as empty text, so a null value leaves
    /// the key followed by a trailing space.
    /// </summary>
    public override string ToString() => $"{key} {value}";
}
