/*
 * Names one bit inside a BitVector128 as a half, Lower or Upper, plus an offset within that half,
 * as produced by BitVector128.TryRegionIndex. Equality and hashing use both fields, and ordering
 * compares the region first and then the offset. The comparer parameters are never consulted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

#nullable enable

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
internal readonly struct HalfRegionIndex :
  IEquatable<HalfRegionIndex>, IStructuralEquatable, IComparable<HalfRegionIndex>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Uses F# %+A structural formatting of the record.
  /// </summary>
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HalfRegionIndex, string>>(
      new PrintfFormat<FSharpFunc<HalfRegionIndex, string>, Unit, string, string, HalfRegionIndex>("%+A")).Invoke(this);
  }

  public int CompareTo(HalfRegionIndex obj) => this.CompareTo(obj: obj, LanguagePrimitives.GenericComparer);

  public int CompareTo(object? obj) => this.CompareTo((HalfRegionIndex)obj!);

  /// <summary>
  /// Orders by the region's integer value and compares offsets only when the regions match. obj is
  /// cast directly, so a value of another type throws InvalidCastException.
  /// </summary>
  public int CompareTo(object? obj, IComparer comp)
  {
    HalfRegionIndex other = (HalfRegionIndex)obj!;

    int c;

    HalfRegion thisRegion = this.Region;
    HalfRegion otherRegion = other.Region;
    
    c = ((int)thisRegion > (int)otherRegion ? 1 : 0) - ((int)thisRegion < (int)otherRegion ? 1 : 0);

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
      c = ((this.Index > other.Index) ? 1 : 0) - ((this.Index < other.Index) ? 1 : 0);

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
  /// Mixes the offset in before the region with the same shift-add step BitVector128 uses; the
  /// comparer is ignored.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    var hash = 0;
    var indexHash = -1640531527 + this.Index;
    hash = indexHash + ((hash << 6) + (hash >> 2));

    var regionHash = -1640531527 + (byte)this.Region;
    hash = regionHash + ((hash << 6) + (hash >> 2));

    return hash;
  }

  public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  internal bool Equals(HalfRegionIndex obj, IEqualityComparer comp) => 
    ((this.Region == obj.Region) && (this.Index == obj.Index));

  public bool Equals(object? obj, IEqualityComparer comp)
  {
    return (obj is HalfRegionIndex other) && this.Equals(other, comp);
  }

  internal HalfRegionIndex(HalfRegion region, int index)
  {
    this.RegionHalf = region;
    this.Offset = index;
  }

  /// <summary>
  /// Backing fields; Region and Index read them as record fields 0 and 1.
  /// </summary>
  internal readonly HalfRegion RegionHalf;
  internal readonly int Offset;

  [CompilationMapping(SourceConstructFlags.Field, 0)]
  internal HalfRegion Region => this.RegionHalf;

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  internal int Index => this.Offset;

  public bool Equals(HalfRegionIndex other) => (this.Region == other.Region) && (this.Index == other.Index);

  public override bool Equals(object? obj) => (obj is HalfRegionIndex objTyped) && this.Equals(objTyped);
}
