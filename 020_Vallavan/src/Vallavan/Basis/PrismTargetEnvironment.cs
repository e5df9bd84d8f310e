/*
 * Models three build kinds as shared instances, each marked by an integer tag from 0 to 2.
 * Equality, hashing and ordering look only at the tag, so Debug sorts before Release and Release
 * before ReleaseMilestone. Reflection.GetAllUnionCases reads the case numbers on the static
 * properties to list the three values in tag order. Reflection.TagOf reads the public Tag
 * property.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// The kind of build that runs: a Debug build, a Release (preview) build or a ReleaseMilestone
/// (stable) build. Each case is one shared instance; equality and order go by tag.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class PrismTargetEnvironment : IEquatable<PrismTargetEnvironment>, IStructuralEquatable, IComparable<PrismTargetEnvironment>, IComparable
{
    public static class Tags
    {
        public const int Debug = 0;
        public const int Release = 1;
        public const int ReleaseMilestone = 2;
    }

    internal readonly int _tag;

    internal static readonly PrismTargetEnvironment _unique_Debug = new PrismTargetEnvironment(0);
    internal static readonly PrismTargetEnvironment _unique_Release = new PrismTargetEnvironment(1);
    internal static readonly PrismTargetEnvironment _unique_ReleaseMilestone = new PrismTargetEnvironment(2);

    internal PrismTargetEnvironment(int tag)
    {
        _tag = tag;
    }

    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static PrismTargetEnvironment Debug => _unique_Debug;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PrismTargetEnvironment Release => _unique_Release;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PrismTargetEnvironment ReleaseMilestone => _unique_ReleaseMilestone;

    public bool IsDebug => _tag == 0;

    public bool IsRelease => _tag == 1;

    public bool IsReleaseMilestone => _tag == 2;

    /// <summary>
    /// Any tag other than 0 or 1 prints as ReleaseMilestone.
    /// </summary>
    public override string ToString() => _tag switch { 0 => "Debug", 1 => "Release", _ => "ReleaseMilestone" };

    public bool Equals(PrismTargetEnvironment obj) => obj is not null && obj._tag == _tag;

    public override bool Equals(object obj) => Equals(obj as PrismTargetEnvironment);

    /// <summary>
    /// The comparer is ignored, so this gives the same result as Equals(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as PrismTargetEnvironment);

    public override int GetHashCode() => _tag;

    public int GetHashCode(IEqualityComparer comp) => _tag;

    /// <summary>
    /// Subtracting the tags gives the order: Release (1) against ReleaseMilestone (2) returns -1. A
    /// null argument counts as smaller than any value.
    /// </summary>
    public int CompareTo(PrismTargetEnvironment obj) => obj is null ? 1 : _tag - obj._tag;

    public int CompareTo(object obj) => CompareTo(obj as PrismTargetEnvironment);
}
