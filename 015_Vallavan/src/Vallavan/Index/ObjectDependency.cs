/*
 * An immutable edge in the dependency graph: target node, optional member name and usage type.
 * Equality and the hash code both use all three fields. Sorting goes by the target's text, then
 * the usage type, then the member name, with the texts compared ordinally.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>One outgoing dependency of an object: the object it points at, the member named (if any) and the kind of use.</summary>
[Serializable]
public sealed class ObjectDependency : IEquatable<ObjectDependency>, IComparable<ObjectDependency>, IComparable
{
    internal readonly ObjectGraphNode target;
    internal readonly FSharpValueOption<string> member;
    internal readonly ObjectDependencyType usageType;

    public ObjectDependency(ObjectGraphNode target, FSharpValueOption<string> member, ObjectDependencyType usageType)
    {
        this.target = target;
        this.member = member;
        this.usageType = usageType;
    }

    public ObjectGraphNode Target => target;
    public FSharpValueOption<string> Member => member;
    public ObjectDependencyType UsageType => usageType;

    /// <summary>The object pointed at; only a syntactic target carries its reference.</summary>
    public ObjectReference Reference => target is ObjectGraphNode.Syntactic s
        ? s.Item
        : throw new InvalidOperationException($"Dependency target {target} has no object reference");

    /// <summary>
    /// Compares usage type, target and member, the same three values that GetHashCode combines, so
    /// equal dependencies hash alike.
    /// </summary>
    public bool Equals(ObjectDependency other) =>
        other is not null && usageType == other.usageType && Equals(target, other.target) && member.Equals(other.member);
    public override bool Equals(object obj) => obj is ObjectDependency d && Equals(d);
    public override int GetHashCode() => HashCode.Combine(target, member, usageType);

    public int CompareTo(ObjectDependency other)
    {
        if (other is null) return 1;
        // Targets are ordered by their ToString text; CompareOrdinal puts a null text before any
        // non-null one.
        int c = string.CompareOrdinal(target?.ToString(), other.target?.ToString());
        if (c != 0) return c;
        c = usageType.CompareTo(other.usageType);
        if (c != 0) return c;
        // A missing member compares as null, so for the same target and type, a dependency without
        // a member sorts before one with a member.
        return string.CompareOrdinal(member.IsSome ? member.Item : null, other.member.IsSome ? other.member.Item : null);
    }
    /// <summary>
    /// A null or any other kind of object sorts before this one.
    /// </summary>
    public int CompareTo(object obj) => obj is ObjectDependency d ? CompareTo(d) : 1;

    public override string ToString() => member.IsSome ? $"{usageType} {target}.{member.Item}" : $"{usageType} {target}";
}
