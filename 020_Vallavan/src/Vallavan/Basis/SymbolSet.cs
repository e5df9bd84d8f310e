/*
 * Immutable set of small non-negative integer symbols. It is held as a BitArray in which a set bit
 * i means symbol i is present, with a member count stored alongside. The count comes from the
 * constructor and is not recomputed, which is why SymbolSetBuilder.ToImmutable counts the bits
 * before building one. Equality and hashing combine the bit array and the count, and enumeration
 * yields members through BitIndexes.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using ZString = Cysharp.Text.ZString;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Helpers;

namespace Vallavan.Basis;

[Struct]
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct SymbolSet : IEquatable<SymbolSet>, IStructuralEquatable, IEnumerable<int>, IEnumerable
{
    /// <summary>
    /// Bits beyond the array's length count as absent.
    /// </summary>
    internal readonly BitArray arr;

    /// <summary>
    /// Count reports this value, so it must equal the number of set bits; the constructor does not
    /// check it.
    /// </summary>
    internal readonly int count;

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Mixes the count into a seed of zero, then mixes in the array's hash. With count 3, the
        // first step gives -1640531527 + 3.
        num = -1640531527 + (count + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, arr) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(SymbolSet obj, IEqualityComparer comp)
    {
        // The arrays are compared first with the given comparer, and the counts are checked only
        // when the arrays match.
        if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, arr, obj.arr))
        {
            return count == obj.count;
        }
        return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if(obj is SymbolSet)
        {
            SymbolSet obj2 = (SymbolSet)obj;
            return Equals(obj2, comp);
        }
        return false;
    }

    public SymbolSet(BitArray arr, int count)
    {
        this.arr = arr;
        this.count = count;
    }

    public int Count => count;

    public bool Contains(int symbol)
    {
        // An index past the end is absent rather than an error. A negative symbol reaches the
        // BitArray indexer, which throws ArgumentOutOfRangeException.
        int num = symbol;
        if (num >= arr.Count)
        {
            return false;
        }
        return arr[num];
    }

    public IEnumerable<int> Items
    {
        get
        {
            // Each read builds a new enumerator over the same shared bits.
            BitArray bits = arr;
            return new BitIndexes.BitIndexEnumerator(bits, null, 0, 0);
        }
    }

    public IEnumerator<int> GetEnumerator()
    {
        return Items.GetEnumerator();
    }

    /// <summary>
    /// Builds a new zero-length set on each access; Contains on it returns false for every
    /// non-negative symbol.
    /// </summary>
    public static SymbolSet Empty => new SymbolSet(new BitArray(0), 0);

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    IEnumerator<int> IEnumerable<int>.GetEnumerator()
    {
        return GetEnumerator();
    }

    public bool Equals(SymbolSet obj)
    {
        if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(arr, obj.arr))
        {
            return count == obj.count;
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        if(obj is SymbolSet)
        {
            SymbolSet obj2 = (SymbolSet)obj;
            return Equals(obj2);
        }
        return false;
    }
}
