/*
 * Represents one of four control areas as an integer tag. Each case is built fresh from its static
 * property and recognised by its Is property. Equality, hashing and ordering all use only the tag,
 * so two values of the same case are equal and sort in tag order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Vallavan.Basis;

namespace Vallavan.Index;

[Serializable]
[DebuggerDisplay("{DebugDisplay(),nq}")]
public readonly struct KnownControlArea : IEquatable<KnownControlArea>, IStructuralEquatable, IComparable<KnownControlArea>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case tag: 0 Content, 1 FactBoxes, 2 Prompt, 3 PromptOption. Only the internal constructor
    /// sets it.
    /// </summary>
    internal readonly int _tag;

    internal KnownControlArea(int tag)
    {
        _tag = tag;
    }

    public static KnownControlArea Content => new(0);

    public bool IsContent => Tag == 0;

    public static KnownControlArea FactBoxes => new(1);

    public bool IsFactBoxes => Tag == 1;

    public static KnownControlArea Prompt => new(2);

    public bool IsPrompt => Tag == 2;

    public static KnownControlArea PromptOption => new(3);

    public bool IsPromptOption => Tag == 3;

    public int Tag => _tag;

    public static IEnumerable<KnownControlArea> All => Reflection.GetAllUnionCases<KnownControlArea>();

    /// <summary>
    /// Tags 1 to 3 map to themselves; tag 0 or any other value falls to 0, as AreaName falls to
    /// "Content".
    /// </summary>
    public int Index => Tag switch
    {
        1 => 1,
        2 => 2,
        3 => 3,
        _ => 0,
    };

    public string AreaName => Tag switch
    {
        1 => "FactBoxes",
        2 => "Prompt",
        3 => "PromptOption",
        _ => "Content",
    };

    internal string DebugDisplay() => ToString();

    public override string ToString() => AreaName;

    /// <summary>
    /// Orders by tag difference. For example, Prompt against Content gives 2 - 0 = 2.
    /// </summary>
    public int CompareTo(KnownControlArea obj) => _tag == obj._tag ? 0 : _tag - obj._tag;

    /// <summary>
    /// Casts the argument, so an object of another type throws InvalidCastException and null throws
    /// NullReferenceException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((KnownControlArea)obj);

    /// <summary>
    /// The comparer argument is ignored, so ordering is by tag alone.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((KnownControlArea)obj);

    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(StructuralComparisons.StructuralEqualityComparer);

    public bool Equals(KnownControlArea obj, IEqualityComparer comp) => _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is KnownControlArea other && Equals(other, comp);

    public bool Equals(KnownControlArea obj) => _tag == obj._tag;

    public override bool Equals(object obj) => obj is KnownControlArea other && Equals(other);
}
