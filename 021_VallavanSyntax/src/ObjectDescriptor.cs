/*
 * Pairs an object reference with its name. Equality, hashing and ordering use both, and names are
 * compared ordinally. The IEqualityComparer overloads ignore their comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Vallavan.Syntax;

/// <summary>
/// An object as its header line names it: type and number, and the name as written.
/// </summary>
[Serializable]
[DebuggerDisplay("{Reference} {Name}")]
public sealed class ObjectDescriptor : IEquatable<ObjectDescriptor>
{
    internal readonly ObjectReference reference;
    internal readonly string name;

    public ObjectDescriptor(ObjectReference reference, string name)
    {
        this.reference = reference;
        this.name = name;
    }

    public ObjectReference Reference => reference;
    public string Name => name;

    /// <summary>
    /// Static object.Equals treats two null references as equal and one null reference as unequal.
    /// </summary>
    public bool Equals(ObjectDescriptor other) =>
        other is not null && Equals(reference, other.reference) && string.Equals(name, other.name, StringComparison.Ordinal);
    public override bool Equals(object obj) => obj is ObjectDescriptor d && Equals(d);
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
    public override int GetHashCode() => HashCode.Combine(reference, name);
    public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    public override string ToString() => $"{reference} {name}";

    /// <summary>By reference, then by name (ordinal).</summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A null or non-descriptor argument sorts before this one, and a null reference sorts
        // first. When the references are equal, ordinal name order decides: "Customer" precedes
        // "customer" because 'C' is 67 and 'c' is 99.
        if (obj is not ObjectDescriptor other) return 1;
        var c = reference is null ? (other.reference is null ? 0 : -1) : reference.CompareTo(other.reference);
        return c != 0 ? c : string.CompareOrdinal(name, other.name);
    }
}
