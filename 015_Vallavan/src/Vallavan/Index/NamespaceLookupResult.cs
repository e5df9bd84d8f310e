/*
 * Holds the outcome of a namespace lookup as a tag: 0 when the object symbol was not found, 1 for
 * the global namespace, or 2 carrying a namespace item. Only tag 2 stores an item; the other cases
 * leave it at default. Ordering, equality and hashing check the tag first, then consult the item
 * through the supplied or structural comparer only for the namespace case.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Vallavan.Index;

[Serializable]
[DebuggerDisplay("{DebugDisplay(),nq}")]
public readonly struct NamespaceLookupResult<TNamespace> : IEquatable<NamespaceLookupResult<TNamespace>>, IStructuralEquatable, IComparable<NamespaceLookupResult<TNamespace>>, IComparable, IStructuralComparable
{
    internal readonly TNamespace item;
    internal readonly int _tag;

    /// <summary>
    /// Builds the item-less cases, leaving the item at default(TNamespace).
    /// </summary>
    internal NamespaceLookupResult(int tag) : this(tag, default) { }

    private NamespaceLookupResult(int tag, TNamespace item)
    {
        _tag = tag;
        this.item = item;
    }

    public static NamespaceLookupResult<TNamespace> ObjectSymbolNotFound => new(0);

    public bool IsObjectSymbolNotFound => Tag == 0;

    public static NamespaceLookupResult<TNamespace> GlobalNamespace => new(1);

    public bool IsGlobalNamespace => Tag == 1;

    public static NamespaceLookupResult<TNamespace> NewNamespace(TNamespace item) => new(2, item);

    public bool IsNamespace => Tag == 2;

    public TNamespace Item => item;

    public int Tag => _tag;

    internal string DebugDisplay() => ToString();

    public override string ToString() => Tag switch
    {
        0 => "ObjectSymbolNotFound",
        1 => "GlobalNamespace",
        _ => $"Namespace {item}",
    };

    public int CompareTo(NamespaceLookupResult<TNamespace> obj) => CompareCore(obj, StructuralComparisons.StructuralComparer);

    public int CompareTo(object obj) => CompareTo((NamespaceLookupResult<TNamespace>)obj);

    public int CompareTo(object obj, IComparer comp) => CompareCore((NamespaceLookupResult<TNamespace>)obj, comp);

    private int CompareCore(NamespaceLookupResult<TNamespace> obj, IComparer comp)
    {
        if (_tag != obj._tag)
        {
            // Cases sort by tag first. For example, GlobalNamespace sorts before any Namespace
            // value because 1 - 2 = -1.
            return _tag - obj._tag;
        }
        // Items are compared only when both values are namespaces; two not-found or two global
        // values compare as 0.
        return Tag == 2 ? comp.Compare(item, obj.item) : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (Tag == 2)
        {
            int hash = 2;
            // A null item hashes as 0 without calling the comparer.
            int itemHash = item is null ? 0 : comp.GetHashCode(item);
            // Mixes the case tag into the item hash. With hash 2, (2 << 6) + (2 >> 2) = 128, so
            // the result is -1640531527 + itemHash + 128, wrapping on overflow.
            return unchecked(-1640531527 + (itemHash + ((hash << 6) + (hash >> 2))));
        }
        // Item-less cases hash to their tag, 0 or 1.
        return _tag;
    }

    public override int GetHashCode() => GetHashCode(StructuralComparisons.StructuralEqualityComparer);

    public bool Equals(NamespaceLookupResult<TNamespace> obj, IEqualityComparer comp)
    {
        if (_tag != obj._tag)
        {
            return false;
        }
        // For non-namespace cases, matching tags are enough and the stored items are ignored.
        return Tag != 2 || comp.Equals(item, obj.item);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is NamespaceLookupResult<TNamespace> other && Equals(other, comp);

    public bool Equals(NamespaceLookupResult<TNamespace> obj) => Equals(obj, StructuralComparisons.StructuralEqualityComparer);

    public override bool Equals(object obj) => obj is NamespaceLookupResult<TNamespace> other && Equals(other);
}
