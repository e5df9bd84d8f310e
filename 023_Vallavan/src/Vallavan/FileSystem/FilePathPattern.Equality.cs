/*
 * Ordering and equality of FilePathPattern: cases are ranked by tag first, then patterns of the
 * same case are compared field by field.
 */
using System;
using System.Collections;
using FileSystemHelpers;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
  public partial class FilePathPattern
  {
    public int CompareTo(object obj, IComparer comp)
    {
      // An argument that is not a pattern throws InvalidCastException; null sorts below every
      // pattern.
      var other = (FilePathPattern)obj;
      if (other is null) return 1;
      // Tags 1 and 3 give -2, so the lower tag sorts first; only equal tags reach ComparePatterns.
      int tagComparison = _tag - other._tag;
      return tagComparison == 0 ? PathPredicates.ComparePatterns(this, other, null) : tagComparison;
    }

    /// <summary>
    /// Non-string fields are compared with F# generic equality.
    /// </summary>
    public bool Equals(FilePathPattern obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Same case and equal fields; names compare ordinally, Or operands in order.
    /// </summary>
    public bool Equals(FilePathPattern obj, IEqualityComparer comp)
    {
      if (obj is null || _tag != obj._tag) return false;
      // Same-tag pairs of any case not listed count as equal.
      return (this, obj) switch
      {
        (LastName a, LastName b) => string.Equals(a.item1, b.item1) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a.item2, b.item2),
        (LastNamePattern a, LastNamePattern b) => string.Equals(a.item1, b.item1) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a.item2, b.item2),
        (Extension a, Extension b) => string.Equals(a.item, b.item),
        (ParentSegment a, ParentSegment b) => string.Equals(a.item1, b.item1) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a.item2, b.item2),
        (Or a, Or b) => a.item1.Equals(b.item1, comp) && a.item2.Equals(b.item2, comp),
        _ => true,
      };
    }
  }
}
