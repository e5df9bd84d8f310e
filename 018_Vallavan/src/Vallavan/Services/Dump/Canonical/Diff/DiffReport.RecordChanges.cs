/*
 * Holds immutable report-rendering settings and two mutable, serializable change records, with
 * field-by-field comparison and hashing built on FSharp.Core generic comparison helpers.
 * RenderOptions is fixed at construction and offers a Default value. JsonFieldChange carries a
 * path with before and after text. JsonRecordChange groups an array of JsonFieldChange under a
 * kind string and two string arrays. Each ordering walks the fields in declaration order and stops
 * at the first nonzero result. Each hash folds the same fields in reverse declaration order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  public static partial class DiffReport
    {
    /// <summary>
    /// Fields are readonly and set only by the constructor. The Include and Exclude getters hand
    /// back the stored arrays themselves, so writing into those arrays changes this instance's
    /// equality, ordering and hash.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RenderOptions : IEquatable<RenderOptions>, IStructuralEquatable, IComparable<RenderOptions>, IComparable, IStructuralComparable
      {
      /// <summary>
      /// Backing field for Detail. It is the first key in CompareTo and the last value folded into
      /// GetHashCode.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DetailLevel detailLevel;

      /// <summary>
      /// Backing field for Include. It is compared and hashed by its elements, not by reference.
      /// The constructor accepts null here, while Default supplies an empty array.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] includeList;

      /// <summary>
      /// Backing field for Exclude. It is the third ordering key and is handled by element content
      /// the same way as includeList.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] excludeList;

      /// <summary>
      /// Backing field for Format. It is the fourth ordering key and is compared through its own
      /// CompareTo with a comparer.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly OutputFormat outputFormat;

      /// <summary>
      /// Backing field for VerifiedBefore. It is the fifth ordering key and is compared as 0 or 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool checkedBefore;

      /// <summary>
      /// Backing field for VerifiedAfter. It is the final ordering key and the first value folded
      /// into the hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool checkedAfter;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public DetailLevel Detail => detailLevel;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string[] Include => includeList;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string[] Exclude => excludeList;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public OutputFormat Format => outputFormat;

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public bool VerifiedBefore => checkedBefore;

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public bool VerifiedAfter => checkedAfter;

      /// <summary>
      /// Stores every argument as given, with no validation. The arrays are kept by reference, so
      /// the caller and this instance share them.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RenderOptions))]
      public RenderOptions(DetailLevel detail, string[] include, string[] exclude, OutputFormat format, bool verifiedBefore, bool verifiedAfter)
        {
        this.detailLevel = detail;
        this.includeList = include;
        this.excludeList = exclude;
        this.outputFormat = format;
        this.checkedBefore = verifiedBefore;
        this.checkedAfter = verifiedAfter;
        }

      public override string ToString()
        {
        // Formats the whole record with FSharp.Core structured "%+A" printing rather than a
        // hand-written layout.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RenderOptions, string>>(new PrintfFormat<FSharpFunc<RenderOptions, string>, Unit, string, string, RenderOptions>("%+A")).Invoke(this);
        }

      /// <summary>
      /// Orders by Detail, then Include, Exclude, Format, VerifiedBefore and VerifiedAfter. It
      /// returns the first nonzero comparison, and every nested comparison uses the generic
      /// comparer. A positive result means this instance sorts after obj; a null obj always yields
      /// 1.
      /// </summary>
      public int CompareTo(RenderOptions obj)
        {
        if (this is null)
          {
          if (obj is null) { return 0; }

          return -1;
          }
        else
          {
          if (obj is null) { return 1; }
          else
            {
            int num2;
            IComparer comparer;
            DetailLevel detail;
            DetailLevel detail2;
            string[] include;
            string[] include2;
            string[] exclude;
            string[] exclude2;
            OutputFormat format;
            OutputFormat format2;
            bool verifiedBefore;
            bool verifiedBefore2;
            bool verifiedAfter;
            bool verifiedAfter2;
            // This overload always uses LanguagePrimitives.GenericComparer. The IComparer overload
            // passes the caller's comparer instead.
            comparer = LanguagePrimitives.GenericComparer;
            detail = detailLevel;
            detail2 = obj.detailLevel;
            num2 = detail.CompareTo(detail2, comparer);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            include = includeList;
            include2 = obj.includeList;
            // The string arrays are compared element by element through the generic comparer, so
            // two distinct arrays with equal contents give 0.
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, include, include2);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            exclude = excludeList;
            exclude2 = obj.excludeList;
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, exclude, exclude2);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            comparer = LanguagePrimitives.GenericComparer;
            format = outputFormat;
            format2 = obj.outputFormat;
            num2 = format.CompareTo(format2, comparer);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            comparer = LanguagePrimitives.GenericComparer;
            verifiedBefore = checkedBefore;
            verifiedBefore2 = obj.checkedBefore;
            // Each flag maps to 0 or 1 and the two are subtracted, so true sorts after false. For
            // example, true against false gives 1 - 0 = 1 and the method returns 1.
            num2 = ((verifiedBefore ? 1 : 0) - (verifiedBefore2 ? 1 : 0));

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            comparer = LanguagePrimitives.GenericComparer;
            verifiedAfter = checkedAfter;
            verifiedAfter2 = obj.checkedAfter;
            // VerifiedAfter is the last key, so its 0/1 difference (-1, 0 or 1) is returned
            // directly.
            return ((verifiedAfter ? 1 : 0) - (verifiedAfter2 ? 1 : 0));
            }
          }
        }

      public int CompareTo(object obj)
        {
        // A non-RenderOptions argument fails the cast with InvalidCastException. A null argument
        // passes the cast and reaches the typed overload, which returns 1.
        return CompareTo((RenderOptions)obj);
        }

      /// <summary>
      /// Uses the same key order as the typed overload, but hands comp to the Detail, array and
      /// Format comparisons. The two flags are still compared as 0/1 differences.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
        {
        // The cast runs before any null check, so an argument of another type throws here.
        var compareTarget = ((RenderOptions)obj);
        if (this is null)
          {
          if ((RenderOptions)obj is null) { return 0; }

          return -1;
          }
        else
          {
          if ((RenderOptions)obj is null) { return 1; }
          else
            {
            int num2;
            DetailLevel detail;
            DetailLevel detail2;
            string[] include;
            string[] include2;
            string[] exclude;
            string[] exclude2;
            OutputFormat format;
            OutputFormat format2;
            bool verifiedBefore;
            bool verifiedBefore2;
            bool verifiedAfter;
            bool verifiedAfter2;
            detail = detailLevel;
            detail2 = compareTarget.detailLevel;
            num2 = detail.CompareTo(detail2, comp);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            include = includeList;
            include2 = compareTarget.includeList;
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, include, include2);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            exclude = excludeList;
            exclude2 = compareTarget.excludeList;
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, exclude, exclude2);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            format = outputFormat;
            format2 = compareTarget.outputFormat;
            num2 = format.CompareTo(format2, comp);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            verifiedBefore = checkedBefore;
            verifiedBefore2 = compareTarget.checkedBefore;
            num2 = ((verifiedBefore ? 1 : 0) - (verifiedBefore2 ? 1 : 0));

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            verifiedAfter = checkedAfter;
            verifiedAfter2 = compareTarget.checkedAfter;
            return ((verifiedAfter ? 1 : 0) - (verifiedAfter2 ? 1 : 0));
            }
          }
        }


      /// <summary>
      /// Folds the fields into one int starting from 0. Each step computes the constant plus the
      /// field's hash plus the previous value shifted left by 6 and right by 2. Fields are folded
      /// from VerifiedAfter back to Detail. For example, the first step gives the constant plus 1
      /// when VerifiedAfter is true, and the constant plus 0 when it is false.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
        {
        if (this is null)
          {
          return 0;
          }
        else
          {
          var num = 0;
          var num2 = num;
          num = -1640531527 + (((checkedAfter ? 1 : 0) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + (((checkedBefore ? 1 : 0) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + ((outputFormat.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          // Array hashes come from the FSharp.Core helper using comp, so arrays with equal
          // elements hash alike.
          num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, excludeList) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, includeList) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + ((detailLevel.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2))));
          return num;
          }
        }

      public sealed override int GetHashCode()
        {
        // Delegates to the comparer-taking overload with FSharp.Core's generic equality comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

      /// <summary>
      /// Checks fields in ordering order and returns false at the first mismatch. Detail and Format
      /// use their own Equals with comp, and the arrays are compared element by element through
      /// comp.
      /// </summary>
      public bool Equals(RenderOptions obj, IEqualityComparer comp)
        {
        if (this is null)
          {
          return obj is null;
          }
        else
          {
          if (obj is null) { return false; }
          else if (detailLevel.Equals(obj.detailLevel, comp))
            {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, includeList, obj.includeList))
              {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, excludeList, obj.excludeList))
                {
                if (outputFormat.Equals(obj.outputFormat, comp))
                  {
                  if (checkedBefore == obj.checkedBefore)
                    {
                    return checkedAfter == obj.checkedAfter;
                    }
                  else { return false; }
                  }
                else { return false; }
                }
              else { return false; }
              }
            else { return false; }
            }
          else { return false; }
          }
        }

      public bool Equals(object obj, IEqualityComparer comp)
        {
        // The as-cast turns an argument of any other type into null, which makes the typed
        // overload return false instead of throwing.
        return this.Equals(obj as RenderOptions, comp);
        }

      /// <summary>
      /// Builds a new instance on every read with Changes detail, empty include and exclude lists,
      /// Text format and both flags false. Two reads are Equals and compare as 0, but they are
      /// different references.
      /// </summary>
      public static RenderOptions Default
        {
        get
          {
          var arg10 = Array.Empty<string>();
          var arg20 = Array.Empty<string>();
          return new RenderOptions(DetailLevel.Changes, arg10, arg20, OutputFormat.Text, false, false);
          }
        }

      /// <summary>
      /// Same field order and short-circuiting as the comparer overload, but uses FSharp.Core's ER
      /// equality helper for the arrays. Element contents, not array references, decide the result.
      /// </summary>
      public bool Equals(RenderOptions obj)
        {
        if (this is null)
          {
          return obj is null;
          }
        else
          {
          if (obj is null) { return false; }
          else if (detailLevel.Equals(obj.detailLevel))
            {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(includeList, obj.includeList))
              {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(excludeList, obj.excludeList))
                {
                if (outputFormat.Equals(obj.outputFormat))
                  {
                  if (checkedBefore == obj.checkedBefore)
                    {
                    return checkedAfter == obj.checkedAfter;
                    }
                  else { return false; }
                  }
                else { return false; }
                }
              else { return false; }
              }
            else { return false; }
            }
          else { return false; }
          }
        }

      public sealed override bool Equals(object obj)
        {
        // A null argument or one of another type gives false through the as-cast.
        return Equals(obj as RenderOptions);
        }

      }

    /// <summary>
    /// All three strings may be null, and the setters let them change after construction. Changing
    /// a field after the instance is stored as a hash key changes its hash.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class JsonFieldChange : IEquatable<JsonFieldChange>, IStructuralEquatable, IComparable<JsonFieldChange>, IComparable, IStructuralComparable
      {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string pathText;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string beforeText;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string afterText;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string path
        {
        get => pathText;
        set => pathText = value;
        }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string before
        {
        get => beforeText;
        set => beforeText = value;
        }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string after
        {
        get => afterText;
        set => afterText = value;
        }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonFieldChange))]
      public JsonFieldChange(string path, string before, string after)
        {
        this.pathText = path;
        this.beforeText = before;
        this.afterText = after;
        }

      /// <summary>
      /// Leaves path, before and after null until they are assigned through the setters.
      /// </summary>
      public JsonFieldChange()
        {
        this.pathText = null;
        this.beforeText = null;
        this.afterText = null;
        }

      public override string ToString()
        {
        // Uses the same "%+A" structured printing as RenderOptions.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonFieldChange, string>>(new PrintfFormat<FSharpFunc<JsonFieldChange, string>, Unit, string, string, JsonFieldChange>("%+A")).Invoke(this);
        }

      /// <summary>
      /// Orders by path, then before, then after, using string.CompareOrdinal. Ordinal comparison
      /// is case-sensitive and puts null before any string. The result is the raw ordinal
      /// difference rather than only -1 or 1; for example, paths "a" and "b" give a negative value.
      /// </summary>
      public int CompareTo(JsonFieldChange obj)
        {
        if (this is null)
          {
          if (obj is null) { return 0; }

          return -1;
          }
        else
          {
          if (obj is null) { return 1; }
          else
            {
            int num2;
            num2 = string.CompareOrdinal(pathText, obj.pathText);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = string.CompareOrdinal(beforeText, obj.beforeText);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            return string.CompareOrdinal(afterText, obj.afterText);
            }
          }
        }

      public int CompareTo(object obj)
        {
        // A non-JsonFieldChange argument throws InvalidCastException. A null argument returns 1
        // through the typed overload.
        return CompareTo((JsonFieldChange)obj);
        }

      /// <summary>
      /// Produces the same ordinal ordering as the typed overload. All three fields are compared
      /// with string.CompareOrdinal.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
        {
        // The cast throws for other types before any null check runs.
        var compareTarget = ((JsonFieldChange)obj);
        if (this is null)
          {
          if ((JsonFieldChange)obj is null) { return 0; }

          return -1;
          }
        else
          {
          if ((JsonFieldChange)obj is null) { return 1; }
          else
            {
            int num2;
            num2 = string.CompareOrdinal(pathText, compareTarget.pathText);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = string.CompareOrdinal(beforeText, compareTarget.beforeText);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            return string.CompareOrdinal(afterText, compareTarget.afterText);
            }
          }
        }


      /// <summary>
      /// Folds after, before, then path, in that order, with the same shift-and-add step as
      /// RenderOptions. A null string adds 0. String hash codes in .NET can vary between processes,
      /// so this value should not be persisted.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
        {
        if (this is null)
          {
          return 0;
          }
        else
          {
          var num = 0;
          var num2 = num;
          num = -1640531527 + (((afterText == null ? 0 : afterText.GetHashCode()) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + (((beforeText == null ? 0 : beforeText.GetHashCode()) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + (((pathText == null ? 0 : pathText.GetHashCode()) + ((num2 << 6) + (num2 >> 2))));
          return num;
          }
        }

      public sealed override int GetHashCode()
        {
        // Routes through the comparer overload with FSharp.Core's generic equality comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

      /// <summary>
      /// Compares path, then before, then after with string.Equals, which is ordinal and
      /// case-sensitive and treats two nulls as equal. It stops at the first mismatch.
      /// </summary>
      public bool Equals(JsonFieldChange obj, IEqualityComparer comp)
        {
        if (this is null)
          {
          return obj is null;
          }
        else
          {
          if (obj is null) { return false; }
          else if (string.Equals(pathText, obj.pathText))
            {
            if (string.Equals(beforeText, obj.beforeText))
              {
              return string.Equals(afterText, obj.afterText);
              }
            else { return false; }
            }
          else { return false; }
          }
        }

      public bool Equals(object obj, IEqualityComparer comp)
        {
        // Another type or null becomes null through the as-cast and yields false.
        return this.Equals(obj as JsonFieldChange, comp);
        }

      /// <summary>
      /// Same field-by-field ordinal check as the comparer overload; null obj gives false.
      /// </summary>
      public bool Equals(JsonFieldChange obj)
        {
        if (this is null)
          {
          return obj is null;
          }
        else
          {
          if (obj is null) { return false; }
          else if (string.Equals(pathText, obj.pathText))
            {
            if (string.Equals(beforeText, obj.beforeText))
              {
              return string.Equals(afterText, obj.afterText);
              }
            else { return false; }
            }
          else { return false; }
          }
        }

      public sealed override bool Equals(object obj)
        {
        // Any argument that is not a JsonFieldChange compares unequal.
        return Equals(obj as JsonFieldChange);
        }

      }

    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class JsonRecordChange : IEquatable<JsonRecordChange>, IStructuralEquatable, IComparable<JsonRecordChange>, IComparable, IStructuralComparable
      {
      /// <summary>
      /// Backing field exposed by the kind property and compared ordinally first.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string key;

      /// <summary>
      /// Backing field exposed by the sortKey property and compared second, by element content.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string[] previousValues;

      /// <summary>
      /// Backing field exposed by the sortKeyLabels property and compared third, by element
      /// content.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string[] currentValues;

      /// <summary>
      /// Backing field exposed by the fields property and compared last. Its JsonFieldChange
      /// elements are compared through the generic comparer.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal JsonFieldChange[] fieldChanges;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string kind
        {
        get => key;
        set => key = value;
        }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string[] sortKey
        {
        get => previousValues;
        set => previousValues = value;
        }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string[] sortKeyLabels
        {
        get => currentValues;
        set => currentValues = value;
        }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public JsonFieldChange[] fields
        {
        get => fieldChanges;
        set => fieldChanges = value;
        }

      /// <summary>
      /// Stores the arguments as given. The arrays stay shared with the caller, and null is
      /// accepted for any of them.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonRecordChange))]
      public JsonRecordChange(string kind, string[] sortKey, string[] sortKeyLabels, JsonFieldChange[] fields)
        {
        this.key = kind;
        this.previousValues = sortKey;
        this.currentValues = sortKeyLabels;
        this.fieldChanges = fields;
        }

      /// <summary>
      /// Leaves every field null, so the arrays must be assigned through the setters before their
      /// contents exist.
      /// </summary>
      public JsonRecordChange()
        {
        this.key = null;
        this.previousValues = null;
        this.currentValues = null;
        this.fieldChanges = null;
        }

      public override string ToString()
        {
        // Prints the record with FSharp.Core "%+A" formatting, including its nested field changes.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonRecordChange, string>>(new PrintfFormat<FSharpFunc<JsonRecordChange, string>, Unit, string, string, JsonRecordChange>("%+A")).Invoke(this);
        }

      /// <summary>
      /// Orders by kind (ordinal), then the sortKey array, the sortKeyLabels array and the fields
      /// array, returning the first nonzero result. The array comparisons use
      /// LanguagePrimitives.GenericComparer.
      /// </summary>
      public int CompareTo(JsonRecordChange obj)
        {
        if (this is null)
          {
          if (obj is null) { return 0; }

          return -1;
          }
        else
          {
          if (obj is null) { return 1; }
          else
            {
            int num2;
            num2 = string.CompareOrdinal(key, obj.key);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, previousValues, obj.previousValues);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, currentValues, obj.currentValues);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, fieldChanges, obj.fieldChanges);
            }
          }
        }

      public int CompareTo(object obj)
        {
        // A wrong-typed argument throws InvalidCastException, and a null one returns 1.
        return CompareTo((JsonRecordChange)obj);
        }

      /// <summary>
      /// Same key order as the typed overload. kind is still compared ordinally, while the three
      /// arrays are compared through comp.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
        {
        var compareTarget = ((JsonRecordChange)obj);
        if (this is null)
          {
          if ((JsonRecordChange)obj is null) { return 0; }

          return -1;
          }
        else
          {
          if ((JsonRecordChange)obj is null) { return 1; }
          else
            {
            int num2;
            num2 = string.CompareOrdinal(key, compareTarget.key);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, previousValues, compareTarget.previousValues);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, currentValues, compareTarget.currentValues);

            if (num2 < 0)
              {
              return num2;
              }
            else if (num2 > 0)
              {
              return num2;
              }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, fieldChanges, compareTarget.fieldChanges);
            }
          }
        }

      /// <summary>
      /// Folds fields, sortKeyLabels, sortKey, then kind, with the shift-and-add step used by the
      /// other records. Arrays are hashed through comp and a null kind contributes 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
        {
        if (this is null)
          {
          return 0;
          }
        else
          {
          var num = 0;
          var num2 = num;
          num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fieldChanges) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, currentValues) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, previousValues) + ((num2 << 6) + (num2 >> 2))));
          num2 = num;
          num = -1640531527 + (((key == null ? 0 : key.GetHashCode()) + ((num2 << 6) + (num2 >> 2))));
          return num;
          }
        }

      public sealed override int GetHashCode()
        {
        // Uses FSharp.Core's generic equality comparer for the array hashes.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
