/*
 * Holds an immutable 128-bit set as two 64-bit halves: lower holds bits 0–63 and upper holds bits
 * 64–127. Bit access turns a flat index into a HalfRegionIndex through TryRegionIndex, then shifts
 * a single bit within the chosen half. The Try variants report an index of 128 or more as
 * ValueNone, and the plain variants throw IndexOutOfRangeException for it. Setting bits and the
 * bitwise operations build new values and leave this one as it was. Equality, hashing and ordering
 * work on the two halves directly and ignore the comparer arguments they receive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Helpers;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

#nullable enable
#pragma warning disable MEN001

[Serializable]
[Struct]
public readonly struct BitVector128 :
  IEquatable<BitVector128>, IStructuralEquatable, IComparable<BitVector128>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Width of one half: sizeof(ulong) is 8 bytes, so 64 bits.
  /// </summary>
  internal static readonly int BITS_PER_REGION = sizeof(ulong) * 8;
  /// <summary>
  /// 128 bits in all. System.Index arguments are resolved against this length.
  /// </summary>
  internal static readonly int TOTAL_BITS = BITS_PER_REGION * 2;
  
  /// <summary>
  /// Empty set with every bit clear; Contains of it is true for any vector.
  /// </summary>
  internal static readonly BitVector128 NONE = new(lower: 0, upper: 0);
  internal static readonly BitVector128 ALL = new(lower: ulong.MaxValue, upper: ulong.MaxValue);

  /// <summary>
  /// Holds bits 0–63; flat bit i is (lower &gt;&gt; i) &amp; 1.
  /// </summary>
  internal readonly ulong lower;
  /// <summary>
  /// Holds bits 64–127; flat bit 64 + i is bit i of this field.
  /// </summary>
  internal readonly ulong upper;

  public int CompareTo(BitVector128 obj) => this.CompareTo(obj: obj, LanguagePrimitives.GenericComparer);

  public int CompareTo(object? obj) => this.CompareTo((BitVector128)obj!);

  /// <summary>
  /// Orders by lower first and looks at upper only when the lower halves are equal, so lower=1,
  /// upper=0 sorts after lower=0, upper=5. The comparer is not used, and obj is cast directly, so a
  /// value of another type throws InvalidCastException.
  /// </summary>
  public int CompareTo(object? obj, IComparer comp)
  {
    BitVector128 other = (BitVector128)obj!;

    int c;

    ulong thisLower = this.lower;
    ulong otherLower = other.lower;
    
    // Maps the comparison to -1, 0 or 1 with two flag tests instead of subtracting the ulongs,
    // whose difference would not fit an int.
    c = (thisLower > otherLower ? 1 : 0) - (thisLower < otherLower ? 1 : 0);

    if (c < 0)
    {
      return c;
    }
    else if (c > 0)
    {
      return c;
    }
    else
    {
      c = ((this.upper > other.upper) ? 1 : 0) - ((this.upper < other.upper) ? 1 : 0);

      if (c < 0)
      {
        return c;
      }
      else if (c > 0)
      {
        return c;
      }
      else
      {
        return 0;
      }
    }
  }

  /// <summary>
  /// Folds each half to 32 bits by XORing its high and low words and adds the fixed constant. It
  /// mixes upper in before lower with the shift-add step, so swapping the halves generally changes
  /// the hash. The comparer is ignored, which keeps this equal to GetHashCode() for equal vectors.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    int hash = 0;
    int upperHash = -1640531527 + ((int)this.upper ^ (int)(this.upper >> 32));
    hash = upperHash + ((hash << 6) + (hash >> 2));

    int lowerHash = -1640531527 + ((int)this.lower ^ (int)(this.lower >> 32));
    hash = lowerHash + ((hash << 6) + (hash >> 2));

    return hash;
  }

  public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Compares both halves bit for bit; the comparer has no effect.
  /// </summary>
  public bool Equals(BitVector128 obj, IEqualityComparer comp) => 
    ((this.lower == obj.lower) && (this.upper == obj.upper));

  public bool Equals(object? obj, IEqualityComparer comp)
  {
    return (obj is BitVector128 other) && this.Equals(other, comp);
  }

  /// <summary>
  /// Any pair of ulongs is a valid vector; no bits are masked or checked.
  /// </summary>
  public BitVector128(ulong lower, ulong upper)
  {
    this.lower = lower;
    this.upper = upper;
  }

  public static BitVector128 None => NONE;

  public static BitVector128 All => ALL;

  public ulong Lower => this.lower;

  public ulong Upper => this.upper;

  /// <summary>
  /// Reads one bit. Index 70 resolves to the upper half at offset 6, so the result is bit 6 of
  /// upper; an index of 128 or more yields ValueNone.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public FSharpValueOption<bool> TryItem(int index)
  {
    FSharpValueOption<HalfRegionIndex> regionIndex = this.TryRegionIndex(index);

    if (regionIndex.Tag != FSharpValueOption<HalfRegionIndex>.Tags.ValueSome)
    {
      return FSharpValueOption<bool>.ValueNone;
    }

    switch (regionIndex.Value.Region)
    {
      case HalfRegion.Lower:
        {
          int bitIdx = regionIndex.Value.Index;

          bool flag = (this.lower & ((ulong)1L << bitIdx)) != 0L;
          return FSharpValueOption<bool>.NewValueSome(flag);
        }
      case HalfRegion.Upper:
        {
          int bitIdx = regionIndex.Value.Index;

          bool flag = (this.upper & ((ulong)1L << bitIdx)) != 0L;
          return FSharpValueOption<bool>.NewValueSome(flag);
        }
      default:
        {
          // Not reached while TryRegionIndex produces only Lower and Upper.
          throw new Exception("Unexpected discriminator");
        }
    }
  }

  /// <summary>
  /// GetOffset(128) turns a from-end index into a flat one, so ^1 reads bit 127 and ^128 reads bit
  /// 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public FSharpValueOption<bool> TryItem(System.Index index)
  {
    int offset = index.GetOffset(TOTAL_BITS);

    return this.TryItem(index: offset);
  }

  /// <summary>
  /// Same lookup as TryItem, but it throws IndexOutOfRangeException for an index of 128 or more
  /// instead of returning ValueNone.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public bool Item(int index)
  {
    FSharpValueOption<bool> result = this.TryItem(index);
    bool flag = result.Tag == FSharpValueOption<bool>.Tags.ValueSome;

    if (!flag)
    {
      throw new IndexOutOfRangeException("index");
    }

    return result.Value;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public bool Item(System.Index index)
  {
    int offset = index.GetOffset(TOTAL_BITS);
    return this.Item(index: offset);
  }

  /// <summary>
  /// Returns a copy with one bit set or cleared, carrying the other half over unchanged, and leaves
  /// this value as it was. For example, TrySet(65, true) on NONE gives lower 0 and upper 2.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public FSharpValueOption<BitVector128> TrySet(int index, bool _value)
  {
    FSharpValueOption<HalfRegionIndex> regionIndex = this.TryRegionIndex(index);

    if (regionIndex.Tag != FSharpValueOption<HalfRegionIndex>.Tags.ValueSome)
    {
      return FSharpValueOption<BitVector128>.ValueNone;
    }

    switch (regionIndex.Value.Region)
    {
      case HalfRegion.Lower:
        {
          int bitIdx = regionIndex.Value.Index;
          ulong bit = (ulong)1L << bitIdx;

          // Clearing ANDs with the complement of the single-bit mask, so every other bit of lower
          // survives.
          BitVector128 v = new(lower: _value ? this.lower | bit : this.lower & ~bit, this.upper);

          return FSharpValueOption<BitVector128>.NewValueSome(v);
        }
      case HalfRegion.Upper:
        {
          int bitIdx = regionIndex.Value.Index;
          ulong bit = (ulong)1L << bitIdx;

          BitVector128 v = new(lower: this.lower, upper: _value ? this.upper | bit : this.upper & ~bit);

          return FSharpValueOption<BitVector128>.NewValueSome(v);
        }
      default:
        {
          throw new Exception("Unexpected discriminator");
        }
    }
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public FSharpValueOption<BitVector128> TrySet(System.Index index, bool value)
  {
    int offset = index.GetOffset(TOTAL_BITS);
    return this.TrySet(index: offset, _value: value);
  }

  /// <summary>
  /// Throws IndexOutOfRangeException where TrySet would return ValueNone. On and Off below route
  /// through here.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Set(int index, bool value)
  {
    FSharpValueOption<BitVector128> result = this.TrySet(index: index, _value: value);
    bool flag = result.Tag == FSharpValueOption<BitVector128>.Tags.ValueSome;

    if (!flag)
    {
      throw new IndexOutOfRangeException("index");
    }

    return result.Value;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Set(System.Index index, bool value)
  {
    int offset = index.GetOffset(TOTAL_BITS);
    return this.Set(index: offset, value: value);
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 On(int index)
  {
    return this.Set(index: index, value: true);
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Off(int index)
  {
    return this.Set(index: index, value: false);
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 On(System.Index index) => this.Set(index: index, value: true);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Off(System.Index index) => this.Set(index: index, value: false);

  /// <summary>
  /// Flips all 128 bits, so Not of NONE equals ALL.
  /// </summary>
  public BitVector128 Not
  {
    get
    {
      ulong lower = this.lower;
      ulong upper = this.upper;

      ulong invertedLower = ~lower;
      ulong invertedUpper = ~upper;

      BitVector128 v = new(lower: invertedLower, upper: invertedUpper);

      return v;
    }
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 And(BitVector128 y)
  {
    BitVector128 v = new(lower: (this.lower & y.lower), upper: (this.upper & y.upper));

    return v;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Or(BitVector128 y)
  {
    BitVector128 v = new(lower: (this.lower | y.lower), upper: (this.upper | y.upper));

    return v;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Xor(BitVector128 y)
  {
    BitVector128 v = new(lower: (this.lower ^ y.lower), upper: (this.upper ^ y.upper));

    return v;
  }

  /// <summary>
  /// Keeps the bits of this that are clear in y: 0b1110 Except 0b0110 gives 0b1000 in the lower
  /// half.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public BitVector128 Except(BitVector128 y)
  {
    BitVector128 v = new(lower: (this.lower & ~y.lower), upper: (this.upper & ~y.upper));

    return v;
  }

  /// <summary>
  /// True when every bit set in y is also set in this. HasFlag below computes the same test.
  /// </summary>
  public bool Contains(BitVector128 y)
  {
    return ((this.Lower & y.Lower) == y.Lower) && ((this.Upper & y.Upper) == y.Upper);
  }

  public bool HasFlag(BitVector128 y)
  {
    return ((this.Lower & y.Lower) == y.Lower) && ((this.Upper & y.Upper) == y.Upper);
  }

  public static BitVector128 operator |(BitVector128 x, BitVector128 y)
  {
    return x.Or(y);
  }

  public static BitVector128 operator &(BitVector128 x, BitVector128 y)
  {
    return x.And(y);
  }

  public static BitVector128 operator ^(BitVector128 x, BitVector128 y)
  {
    return x.Xor(y);
  }

  /// <summary>
  /// Bitwise complement through Not, not a boolean negation.
  /// </summary>
  public static BitVector128 operator !(BitVector128 x)
  {
    return x.Not;
  }

  /// <summary>
  /// Builds a 128-character string, asking BitVectorHelpers.BitChar for one character per position.
  /// Each call gets lastBit 127 and the position as the offset from it.
  /// </summary>
  public override string ToString()
  {
    int lastBit = TOTAL_BITS - 1;

    char[] bits = new char[128];

    int position = 0;
    while (position < bits.Length)
    {
      int offsetFromEnd = position;
      char b = BitVectorHelpers.BitChar(this, lastBit, offsetFromEnd);

      bits[position] = b;
      position += 1;
    }

    return new string(bits);
  }

  /// <summary>
  /// Formats the two halves through F# printf, filling the two %P() holes with lower and then
  /// upper.
  /// </summary>
  internal string ToRegionsString()
  {
    return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<ulong, ulong>>("{Lower=%P(); Upper=%P()}", new object[]
    {
      this.lower,

      this.upper
    }, null));
  }

  /// <summary>
  /// Splits a flat index at 64. Indexes 0–63 map to Lower with the same offset, 64–127 map to Upper
  /// with 64 subtracted, and 128 upward map to ValueNone; index 100 becomes Upper at 36.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  internal FSharpValueOption<HalfRegionIndex> TryRegionIndex(int index)
  {
    return 
      index < BitVector128.BITS_PER_REGION
        ? FSharpValueOption<HalfRegionIndex>.NewValueSome(new HalfRegionIndex(region: HalfRegion.Lower, index: index))
        : index < BitVector128.TOTAL_BITS 
          ? FSharpValueOption<HalfRegionIndex>.NewValueSome(new HalfRegionIndex(region: HalfRegion.Upper, index: index - BitVector128.BITS_PER_REGION)) 
          : FSharpValueOption<HalfRegionIndex>.ValueNone;
  }

  /// <summary>
  /// Throwing form of TryRegionIndex: an index of 128 or more raises IndexOutOfRangeException.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  internal HalfRegionIndex RegionIndex(int index)
  {
    var result = this.TryRegionIndex(index);
    bool flag = result.Tag == FSharpValueOption<HalfRegionIndex>.Tags.ValueSome;

    if (!flag)
    {
      throw new IndexOutOfRangeException("index");
    }

    return result.Value;
  }

  /// <summary>
  /// Plain field comparison, matching Equals with a comparer, so equal vectors also hash alike.
  /// </summary>
  public bool Equals(BitVector128 other) => (this.lower == other.lower) && (this.upper == other.upper);

  public override bool Equals(object? obj) => (obj is BitVector128 objTyped) && this.Equals(objTyped);
}
