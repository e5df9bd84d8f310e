/*
 * Records how many items are added, modified and deleted, as three unsigned counts in an immutable
 * record set only through the constructor. Two derived properties summarise them: DirtyCount
 * totals the counts and IsDirty reports whether any are non-zero. JsonIgnore keeps both out of
 * JSON serialisation. Equality and ordering compare added, then modified, then deleted, while the
 * hash folds the counts in the opposite order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  /// <summary>PendingChangesInfo (record)</summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class PendingChangesInfo : IEquatable<PendingChangesInfo>, IStructuralEquatable, IComparable<PendingChangesInfo>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The counts are uint, so a negative count cannot be stored. Every comparison below works on
    /// these fields directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal uint addedCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal uint modifiedCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal uint deletedCount;

    /// <summary>AddedCount : uint</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public uint AddedCount
    {
      [DebuggerNonUserCode] get
      {
        return addedCount;
      }
    }

    /// <summary>ModifiedCount : uint</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public uint ModifiedCount
    {
      [DebuggerNonUserCode] get
      {
        return modifiedCount;
      }
    }

    /// <summary>DeletedCount : uint</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public uint DeletedCount
    {
      [DebuggerNonUserCode] get
      {
        return deletedCount;
      }
    }

    /// <summary>
    /// Stores the counts as given with no validation. Zero for all three means IsDirty is false.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (PendingChangesInfo))]
    public PendingChangesInfo(uint addedCount, uint modifiedCount, uint deletedCount)
    {
      this.addedCount = addedCount;
      this.modifiedCount = modifiedCount;
      this.deletedCount = deletedCount;
    }

    public override string ToString()
    {
      // Renders with the F# "%+A" structured format, showing each count by field name.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PendingChangesInfo, string>, Unit, string, string, PendingChangesInfo>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares addedCount, then modifiedCount, then deletedCount, and returns the first non-zero
    /// result. Each step computes (a &gt; b) - (a &lt; b), so results are exactly -1, 0 or 1. For
    /// example, added 3 against 5 gives 0 - 1 = -1, and the later counts are not examined. A
    /// non-null instance sorts after null.
    /// </summary>
    public int CompareTo(PendingChangesInfo obj)
    {
      PendingChangesInfo pendingChangesInfo1 = this;
      PendingChangesInfo pendingChangesInfo2 = obj;
      if ((object) pendingChangesInfo1 != null)
      {
        if ((object) pendingChangesInfo2 != null)
        {
          int first1 = ((long) pendingChangesInfo1.addedCount > (long) pendingChangesInfo2.addedCount ? 1 : 0) - ((long) pendingChangesInfo1.addedCount < (long) pendingChangesInfo2.addedCount ? 1 : 0);
          if (first1 < 0)
            return first1;
          if (first1 > 0)
            return first1;
          int first2 = ((long) pendingChangesInfo1.modifiedCount > (long) pendingChangesInfo2.modifiedCount ? 1 : 0) - ((long) pendingChangesInfo1.modifiedCount < (long) pendingChangesInfo2.modifiedCount ? 1 : 0);
          if (first2 < 0)
            return first2;
          if (first2 > 0)
            return first2;
          // The last count is compared as plain uint, with the same sign-only result.
          uint num = pendingChangesInfo1.deletedCount;
          uint deletedCount = pendingChangesInfo2.deletedCount;
          return (num > deletedCount ? 1 : 0) - (num < deletedCount ? 1 : 0);
        }
        return 1;
      }
      return pendingChangesInfo2 != null ? -1 : 0;
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((PendingChangesInfo) obj);
    }

    /// <summary>
    /// Ignores comp entirely, so for any PendingChangesInfo argument, including null, the result
    /// matches the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      PendingChangesInfo changesInfo = (PendingChangesInfo) obj;
      PendingChangesInfo pendingChangesInfo = this;
      PendingChangesInfo pendingChangesInfo2 = (PendingChangesInfo) obj;
      if ((object) pendingChangesInfo != null)
      {
        if (pendingChangesInfo2 != null)
        {
          int num1 = ((long) pendingChangesInfo.addedCount > (long) changesInfo.addedCount ? 1 : 0) - ((long) pendingChangesInfo.addedCount < (long) changesInfo.addedCount ? 1 : 0);
          if (num1 < 0)
            return num1;
          if (num1 > 0)
            return num1;
          int num2 = ((long) pendingChangesInfo.modifiedCount > (long) changesInfo.modifiedCount ? 1 : 0) - ((long) pendingChangesInfo.modifiedCount < (long) changesInfo.modifiedCount ? 1 : 0);
          if (num2 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          uint num3 = pendingChangesInfo.deletedCount;
          uint num4 = changesInfo.deletedCount;
          return (num3 > num4 ? 1 : 0) - (num3 < num4 ? 1 : 0);
        }
        return 1;
      }
      return pendingChangesInfo2 != null ? -1 : 0;
    }

    /// <summary>
    /// Folds deletedCount, then modifiedCount, then addedCount, each reinterpreted as int. With
    /// deletedCount 0 the first step is just -1640531527, which is then shifted and mixed with
    /// modifiedCount. comp is not consulted, and a null instance hashes to 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      PendingChangesInfo pendingChangesInfo = this;
      if ((object) pendingChangesInfo == null)
        return 0;
      int num1 = -1640531527 + ((int) pendingChangesInfo.deletedCount + ((0 << 6) + (0 >> 2)));
      int num2 = -1640531527 + ((int) pendingChangesInfo.modifiedCount + ((num1 << 6) + (num1 >> 2)));
      int num3 = -1640531527 + ((int) pendingChangesInfo.addedCount + ((num2 << 6) + (num2 >> 2)));
      return num3;
    }

    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the type first, then the three counts in order, and never uses comp. The int casts
    /// keep every uint bit, so equality is unaffected.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      PendingChangesInfo pendingChangesInfo = this;
      if ((object) pendingChangesInfo != null)
      {
        PendingChangesInfo changesInfo = obj as PendingChangesInfo;
        if (changesInfo != null)
        {
          if ((int) pendingChangesInfo.addedCount == (int) changesInfo.addedCount)
          {
            if ((int) pendingChangesInfo.modifiedCount == (int) changesInfo.modifiedCount)
              return (int) pendingChangesInfo.deletedCount == (int) changesInfo.deletedCount;
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Shortcut because thats
    /// the only info we usually are interested in
    /// </summary>
    [JsonIgnore]
    public uint DirtyCount
    {
      get
      {
        // Sums all three counts; for example, 2 added, 1 modified and 0 deleted give 3.
        return this.addedCount + this.modifiedCount + this.deletedCount;
      }
    }

    /// <summary>Is there any pending changes at all?</summary>
    [JsonIgnore]
    public bool IsDirty
    {
      get
      {
        // With counts 0, 0, 0 this is false. Any single non-zero count, such as 1 modified, makes
        // it true.
        return (int) this.addedCount + (int) this.modifiedCount + (int) this.deletedCount != 0;
      }
    }

    /// <summary>
    /// Performs the same field-by-field check as the comparer overload, stopping at the first
    /// differing count. Null equals only null.
    /// </summary>
    public bool Equals(PendingChangesInfo obj)
    {
      PendingChangesInfo pendingChangesInfo = this;
      if ((object) pendingChangesInfo != null)
      {
        if ((object) obj != null)
        {
          if ((int) pendingChangesInfo.addedCount == (int) obj.addedCount)
          {
            if ((int) pendingChangesInfo.modifiedCount == (int) obj.modifiedCount)
              return (int) pendingChangesInfo.deletedCount == (int) obj.deletedCount;
            return false;
          }
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    /// <summary>
    /// Anything that is not a PendingChangesInfo, including null, is unequal.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      PendingChangesInfo changesInfo = obj as PendingChangesInfo;
      if (changesInfo != null)
        return this.Equals(changesInfo);
      return false;
    }
  }
}
