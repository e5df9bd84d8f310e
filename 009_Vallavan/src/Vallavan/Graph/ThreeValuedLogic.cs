/*
 * Models a three-state answer as an integer tag, with one shared instance per state, compared and
 * hashed by that tag.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

/// <summary>
/// True, False or Unknown: whether a table change runs its triggers when that is known.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ThreeValuedLogic : IEquatable<ThreeValuedLogic>, IStructuralEquatable
{
    /// <summary>
    /// The tags run from 0 to 2 and decide the Is checks, equality and ToString.
    /// </summary>
    public static class Tags
    {
        public const int True = 0;
        public const int False = 1;
        public const int Unknown = 2;
    }

    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so callers use the three static instances.
    /// </summary>
    internal ThreeValuedLogic(int tag)
    {
        _tag = tag;
    }

    public static ThreeValuedLogic True { get; } = new ThreeValuedLogic(Tags.True);
    public static ThreeValuedLogic False { get; } = new ThreeValuedLogic(Tags.False);
    public static ThreeValuedLogic Unknown { get; } = new ThreeValuedLogic(Tags.Unknown);

    public int Tag => _tag;
    public bool IsTrue => _tag == Tags.True;
    public bool IsFalse => _tag == Tags.False;
    public bool IsUnknown => _tag == Tags.Unknown;

    public bool Equals(ThreeValuedLogic obj) => obj is not null && obj._tag == _tag;
    public override bool Equals(object obj) => Equals(obj as ThreeValuedLogic);
    /// <summary>
    /// The structural comparer is ignored; equality is by tag alone, the same as Equals.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as ThreeValuedLogic);
    public override int GetHashCode() => _tag;
    public int GetHashCode(IEqualityComparer comp) => _tag;
    /// <summary>
    /// Any tag other than 0 or 1 prints "Unknown", so tag 2 gives "Unknown".
    /// </summary>
    public override string ToString() => _tag switch { Tags.True => "True", Tags.False => "False", _ => "Unknown" };
}
