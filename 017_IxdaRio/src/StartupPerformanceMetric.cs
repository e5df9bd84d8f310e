/*
 * Pairs two TimeSpan measurements, load and show, in an immutable record set only by the
 * constructor. Ordering compares load first and consults show only on a tie, and equality requires
 * both to match. The hash mixes show before load. All of these use F# generic comparison, equality
 * or hashing for the TimeSpan values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  /// <summary>StartupPerformanceMetric (record)</summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class StartupPerformanceMetric : IEquatable<StartupPerformanceMetric>, IStructuralEquatable, IComparable<StartupPerformanceMetric>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Hidden backing fields, written only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TimeSpan load;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TimeSpan show;

    /// <summary>Load : System.TimeSpan</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TimeSpan Load
    {
      [DebuggerNonUserCode] get
      {
        return load;
      }
    }

    /// <summary>Show : System.TimeSpan</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TimeSpan Show
    {
      [DebuggerNonUserCode] get
      {
        return show;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (StartupPerformanceMetric))]
    public StartupPerformanceMetric(TimeSpan load, TimeSpan show)
    {
      this.load = load;
      this.show = show;
    }

    public override string ToString()
    {
      // Prints both durations by field name using the F# "%+A" format.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StartupPerformanceMetric, string>, Unit, string, string, StartupPerformanceMetric>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Returns the load comparison unless it is 0, then the show comparison; for example, load 1s
    /// against 2s decides the order regardless of show. A non-null instance sorts after null, and a
    /// null left side equals another null.
    /// </summary>
    public int CompareTo(StartupPerformanceMetric obj)
    {
      StartupPerformanceMetric performanceMetric1 = this;
      StartupPerformanceMetric performanceMetric2 = obj;
      if ((object) performanceMetric1 != null)
      {
        if ((object) performanceMetric2 != null)
        {
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(LanguagePrimitives.GenericComparer, performanceMetric1.load, performanceMetric2.load);
          return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(LanguagePrimitives.GenericComparer, performanceMetric1.show, performanceMetric2.show) : num;
        }
        return 1;
      }
      return performanceMetric2 != null ? -1 : 0;
    }

    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for a non-matching type. Null reaches the typed
      // overload and yields 1.
      return this.CompareTo((StartupPerformanceMetric) obj);
    }

    /// <summary>
    /// Uses the same order as the typed overload, but the supplied comp drives both TimeSpan
    /// comparisons instead of the default generic comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      StartupPerformanceMetric performanceMetric = (StartupPerformanceMetric) obj;
      StartupPerformanceMetric performanceMetric1 = this;
      StartupPerformanceMetric performanceMetric2 = (StartupPerformanceMetric) obj;
      if ((object) performanceMetric1 != null)
      {
        if (performanceMetric2 != null)
        {
          int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(comp, performanceMetric1.load, performanceMetric.load);
          return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(comp, performanceMetric1.show, performanceMetric.show) : num;
        }
        return 1;
      }
      return performanceMetric2 != null ? -1 : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      // Null hashes to 0. Otherwise show's hash is mixed in first and load's last, each step
      // adding -1640531527 plus the previous value shifted left 6 and right 2.
      StartupPerformanceMetric performanceMetric = this;
      if ((object) performanceMetric == null)
        return 0;
      int num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, performanceMetric.show) + ((0 << 6) + (0 >> 2)));
      int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, performanceMetric.load) + ((num1 << 6) + (num1 >> 2)));
      return num2;
    }

    /// <summary>
    /// Uses the F# generic equality comparer for both fields' hashes.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or a different type. Load is compared before show, each with comp.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      StartupPerformanceMetric performanceMetric1 = this;
      if ((object) performanceMetric1 != null)
      {
        StartupPerformanceMetric performanceMetric2 = obj as StartupPerformanceMetric;
        if (performanceMetric2 != null)
        {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, performanceMetric1.load, performanceMetric2.load))
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, performanceMetric1.show, performanceMetric2.show);
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Applies F# ER equality to load, then show, stopping at the first mismatch.
    /// </summary>
    public bool Equals(StartupPerformanceMetric obj)
    {
      StartupPerformanceMetric performanceMetric = this;
      if ((object) performanceMetric != null)
      {
        if ((object) obj != null)
        {
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(performanceMetric.load, obj.load))
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(performanceMetric.show, obj.show);
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    /// <summary>
    /// Null or other types compare unequal without calling the typed Equals.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      StartupPerformanceMetric performanceMetric = obj as StartupPerformanceMetric;
      if (performanceMetric != null)
        return this.Equals(performanceMetric);
      return false;
    }
  }
}
