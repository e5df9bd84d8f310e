/*
 * Wraps a 64-bit node identifier in a read-only value type whose equality, ordering and hashing
 * depend only on that number. Of is a named shortcut for the constructor.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Graph.Sparql;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct LiteralizableNodeId(long value) : IEquatable<LiteralizableNodeId>, IStructuralEquatable, IComparable<LiteralizableNodeId>, IComparable, IStructuralComparable {

/// <summary>
/// The only state; every comparison and the hash read it.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly long nodeId = value;

/* Promised members */
[CompilationMapping(SourceConstructFlags.Field, 0)]
public long Value => nodeId;

/* Constructors */
public static LiteralizableNodeId Of(long nodeId) =>
	new LiteralizableNodeId(nodeId);

/* Structural Equality */
public readonly bool Equals(LiteralizableNodeId obj, IEqualityComparer comp) => this.nodeId == obj.nodeId;
public readonly bool Equals(object obj, IEqualityComparer comp) => (obj is LiteralizableNodeId o) && (nodeId == o.nodeId);
public readonly override int GetHashCode() => GetHashCode(comp: LanguagePrimitives.GenericEqualityComparer);
/// <summary>
/// The shifted terms start from 0, so the hash is the constant plus the XOR of the low and high 32
/// bits. For example, 5 gives 5, and 1L &lt;&lt; 32 gives 1. The comparer is unused.
/// </summary>
public readonly int GetHashCode(IEqualityComparer comp) { int r = 0; r = -1640531527 + (((int)nodeId ^ (int)(nodeId >> 32)) + ((r << 6) + (r >> 2))); return r; }

/* Structural Comparison */
public readonly int CompareTo(LiteralizableNodeId obj) => nodeId.CompareTo(obj.nodeId);
/// <summary>
/// Casting null or another type to this struct throws before any comparison.
/// </summary>
public readonly int CompareTo(object obj) => CompareTo(obj: (LiteralizableNodeId)obj);
public readonly int CompareTo(object obj, IComparer comp) => nodeId.CompareTo(((LiteralizableNodeId)obj).nodeId);

/* Equality */
public readonly bool Equals(LiteralizableNodeId obj) => nodeId == obj.nodeId;
public readonly override bool Equals(object obj) => obj is LiteralizableNodeId o && nodeId == o.nodeId;

public readonly override string ToString() =>
	PrintFormatToString<FSharpFunc<LiteralizableNodeId, string>>(new PrintfFormat<FSharpFunc<LiteralizableNodeId, string>, Unit, string, string, LiteralizableNodeId>("%+A")).Invoke(this);
}
