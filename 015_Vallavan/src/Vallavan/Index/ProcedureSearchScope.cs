/*
 * Models a two-case choice as a class with one shared instance per case, told apart by an integer
 * tag; equality, hashing and printing all use only that tag.
 */
using System;
using System.Collections;

namespace Vallavan.Index;

/// <summary>Which procedures a procedure search sees: only the global (public) ones, or all of them.</summary>
[Serializable]
public sealed class ProcedureSearchScope : IEquatable<ProcedureSearchScope>, IStructuralEquatable
{
    public static class Tags
    {
        public const int Global = 0;
        public const int All = 1;
    }

    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly can only use the two shared instances.
    /// </summary>
    internal ProcedureSearchScope(int tag)
    {
        _tag = tag;
    }

    internal static readonly ProcedureSearchScope _unique_Global = new(Tags.Global);
    internal static readonly ProcedureSearchScope _unique_All = new(Tags.All);

    public static ProcedureSearchScope Global => _unique_Global;
    public static ProcedureSearchScope All => _unique_All;
    public int Tag => _tag;
    public bool IsGlobal => _tag == Tags.Global;
    public bool IsAll => _tag == Tags.All;

    public bool Equals(ProcedureSearchScope other) => other is not null && _tag == other._tag;
    public override bool Equals(object obj) => obj is ProcedureSearchScope s && Equals(s);
    /// <summary>
    /// The comparer is ignored, since the tag is the whole value.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
    public override int GetHashCode() => _tag;
    public int GetHashCode(IEqualityComparer comp) => _tag;
    /// <summary>
    /// Any tag other than All prints as Global.
    /// </summary>
    public override string ToString() => IsAll ? "All" : "Global";
}
