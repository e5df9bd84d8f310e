/*
 * Defines two immutable value types that describe a node query filter. FlowFilterMode is a
 * four-case union whose cases are single shared instances told apart only by an integer tag.
 * NodeFilter is a seven-field record holding search text, a string comparison kind, a
 * FlowFilterMode, three inclusion flags and a CrudFilter. NodeFilter hands its mode comparisons,
 * equality and hashing to FlowFilterMode, so both types must agree on tag-based ordering. Equality
 * and ordering are structural: two filters are equal, and compare as 0, exactly when every field
 * matches, with fields checked in declaration order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// The four cases are preallocated singletons. Equality, ordering and hashing all read only
    /// _tag, never object identity.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class FlowFilterMode : IEquatable<FlowFilterMode>, IStructuralEquatable, IComparable<FlowFilterMode>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Case number 0 to 3, matching the Tags constants. It is the only state, so it drives every
    /// comparison and hash below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Integer case numbers that callers can switch on through Tag. These values also fix the sort
    /// order General &lt; UserAction &lt; EventPublisher &lt; CRUD.
    /// </summary>
    public static class Tags
    {
      public const int General = 0;
      public const int UserAction = 1;
      public const int EventPublisher = 2;
      public const int CRUD = 3;
    }

    /// <summary>
    /// Created once at type initialization. The static case properties return these shared
    /// instances rather than allocating new ones.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FlowFilterMode _unique_General = new FlowFilterMode(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FlowFilterMode _unique_UserAction = new FlowFilterMode(1);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FlowFilterMode _unique_EventPublisher = new FlowFilterMode(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FlowFilterMode _unique_CRUD = new FlowFilterMode(3);

        /// <summary>
        /// Internal, so code outside this assembly can only obtain the four shared instances. A tag
        /// outside 0 to 3 would produce a value that no IsX property recognizes.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FlowFilterMode))]
        [DebuggerNonUserCode]
    internal FlowFilterMode(int _tag)
    {
      this._tag = _tag;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static FlowFilterMode General
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get => _unique_General;
    }

    /// <summary>
    /// Each IsX test reads Tag, so it holds for any instance carrying that tag, not only the shared
    /// singleton.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsGeneral => Tag == 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static FlowFilterMode UserAction
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get => _unique_UserAction;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsUserAction => Tag == 1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static FlowFilterMode EventPublisher
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get => _unique_EventPublisher;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsEventPublisher => Tag == 2;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static FlowFilterMode CRUD
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get => _unique_CRUD;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCRUD => Tag == 3;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag => _tag;

        #region Equality and comparison operations
        /// <summary>
        /// Used by the DebuggerDisplay attribute on the type; it renders the value with the F#
        /// structured printf formatter.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlowFilterMode, string>>(new PrintfFormat<FSharpFunc<FlowFilterMode, string>, Unit, string, string, FlowFilterMode>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same F# %A structured formatter as the debugger display.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlowFilterMode, string>>(new PrintfFormat<FSharpFunc<FlowFilterMode, string>, Unit, string, string, FlowFilterMode>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by the difference of the tags, so the result's magnitude can exceed 1: General (0)
    /// against CRUD (3) gives 0 − 3 = −3. A null is ordered before any value, and two nulls compare
    /// equal.
    /// </summary>
    public int CompareTo(FlowFilterMode obj)
    {
      if (!(this == null))
      {
        if (obj != null)
        {
          int num = _tag;
          int num2 = obj._tag;
          if (num == num2)
          {
            return 0;
          }
          return num - num2;
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Casts the argument, so an object of another type throws InvalidCastException, while null
    /// reaches the null handling of the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((FlowFilterMode)obj);
    }

    /// <summary>
    /// Gives the same ordering as the typed overload. comp is not used because the tag is a plain
    /// int.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      FlowFilterMode obj2 = (FlowFilterMode)obj;
      if (!(this == null))
      {
        if ((FlowFilterMode)obj != null)
        {
          int num = _tag;
          int num2 = obj2._tag;
          if (num == num2)
          {
            return 0;
          }
          return num - num2;
        }
        return 1;
      }
      if ((FlowFilterMode)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// The hash is the tag itself (0 to 3), which is consistent with Equals comparing only tags.
    /// comp is not consulted.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int tag = _tag;
        return tag;
      }
      return 0;
    }

    /// <summary>
    /// Routes through the comparer overload so that both hash paths give the same value.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// When this is non-null, any argument that is not a FlowFilterMode, including null, yields
    /// false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (!(this == null))
      {
        if (!(obj is FlowFilterMode))
        {
          return false;
        }
        int num = _tag;
        int num2 = ((FlowFilterMode)obj)._tag;
        return num == num2;
      }
      return obj == null;
    }

    public bool Equals(FlowFilterMode obj)
    {
      if (!(this == null))
      {
        if (obj != null)
        {
          int num = _tag;
          int num2 = obj._tag;
          return num == num2;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// The type test comes first, so null and foreign types return false before the typed Equals
    /// runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (!(obj is FlowFilterMode))
      {
        return false;
      }
      return Equals((FlowFilterMode)obj);
    }
    #endregion
  }

  /// <summary>
  /// Immutable record holding every option a node search applies. Fields are assigned in the
  /// constructor and exposed through read-only properties.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class NodeFilter : IEquatable<NodeFilter>, IStructuralEquatable, IComparable<NodeFilter>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// May be null. Ordering sorts null first through CompareOrdinal, equality treats two nulls as
    /// equal, and hashing uses 0 for null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string searchText;

    /// <summary>
    /// Within this type it is compared only as an enum value and is never applied to searchText,
    /// which is compared ordinally here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal StringComparison stringComparison;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FlowFilterMode mode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool includeUnpinned;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool includeIntermediateFlowChildSteps;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool includeFlowChildSteps;

    /// <summary>
    /// Compared by its underlying integer value in both ordering and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CrudFilter crud;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string SearchText
    {
      [DebuggerNonUserCode]
      get
      {
        return searchText;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public StringComparison StringComparison
    {
      [DebuggerNonUserCode]
      get
      {
        return stringComparison;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FlowFilterMode Mode
    {
      [DebuggerNonUserCode]
      get
      {
        return mode;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IncludeUnpinned
    {
      [DebuggerNonUserCode]
      get
      {
        return includeUnpinned;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool IncludeIntermediateFlowChildSteps
    {
      [DebuggerNonUserCode]
      get
      {
        return includeIntermediateFlowChildSteps;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool IncludeFlowChildSteps
    {
      [DebuggerNonUserCode]
      get
      {
        return includeFlowChildSteps;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public CrudFilter Crud
    {
      [DebuggerNonUserCode]
      get
      {
        return crud;
      }
    }

    /// <summary>
    /// Parameters follow the properties' field indices 0 to 6, which is also the order in which
    /// comparison and equality check the fields.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NodeFilter))]
    public NodeFilter(string searchText, StringComparison stringComparison, FlowFilterMode mode, bool includeUnpinned, bool includeIntermediateFlowChildSteps, bool includeFlowChildSteps, CrudFilter crud)
    {
        this.searchText = searchText;
        this.stringComparison = stringComparison;
        this.mode = mode;
        this.includeUnpinned = includeUnpinned;
        this.includeIntermediateFlowChildSteps = includeIntermediateFlowChildSteps;
        this.includeFlowChildSteps = includeFlowChildSteps;
        this.crud = crud;
    }

    #region Equality and comparison operations

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NodeFilter, string>>(new PrintfFormat<FSharpFunc<NodeFilter, string>, Unit, string, string, NodeFilter>("%+A")).Invoke(this);

    /// <summary>
    /// Lexicographic over fields in declaration order: the first field that differs decides the
    /// result. searchText is compared ordinally, so "B" sorts before "a" (66 &lt; 97) whatever
    /// stringComparison says. Flags sort false before true, and crud yields −1, 0 or 1. Example:
    /// with equal text and comparison, modes UserAction against CRUD give 1 − 3 = −2, and the
    /// remaining fields are not read.
    /// </summary>
    public int CompareTo(NodeFilter obj)
    {
      if (!(this == null))
      {
        if (obj != null)
        {
          int num = string.CompareOrdinal(searchText, obj.searchText);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          int num2 = stringComparison.CompareTo(obj.stringComparison);
          if (num2 < 0)
          {
            return num2;
          }
          if (num2 > 0)
          {
            return num2;
          }
          // The mode is compared with the generic comparer, which gives the same result as the
          // IComparer overload.
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          int num3 = mode.CompareTo(obj.mode, genericComparer);
          if (num3 < 0)
          {
            return num3;
          }
          if (num3 > 0)
          {
            return num3;
          }
          // Three-way test on a boolean: true sorts after false, and equal flags fall through to
          // the next field.
          bool flag = includeUnpinned;
          bool flag2 = obj.includeUnpinned;
          if (flag)
          {
            if (!flag2)
            {
              return 1;
            }
          }
          else if (flag2)
          {
            return -1;
          }
          bool flag3 = includeIntermediateFlowChildSteps;
          bool flag4 = obj.includeIntermediateFlowChildSteps;
          if (flag3)
          {
            if (!flag4)
            {
              return 1;
            }
          }
          else if (flag4)
          {
            return -1;
          }
          bool flag5 = includeFlowChildSteps;
          bool flag6 = obj.includeFlowChildSteps;
          if (flag5)
          {
            if (!flag6)
            {
              return 1;
            }
          }
          else if (flag6)
          {
            return -1;
          }
          // Takes the sign of the difference without subtracting: crud values 2 and 5 give 0 − 1 =
          // −1.
          CrudFilter crudFilter = crud;
          CrudFilter crudFilter2 = obj.crud;
          return ((int)crudFilter > (int)crudFilter2 ? 1 : 0) - ((int)crudFilter < (int)crudFilter2 ? 1 : 0);
        }
        // A non-null filter sorts after null.
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Casts the argument, so a foreign type throws InvalidCastException; null sorts first through
    /// the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((NodeFilter)obj);
    }

    /// <summary>
    /// Checks fields in the same order as the typed overload, but compares booleans by subtracting
    /// their 0/1 values and passes comp to the mode comparison. For the same inputs it returns the
    /// same results as the typed overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      NodeFilter obj2 = (NodeFilter)obj;
      if (!(this == null))
      {
        if ((NodeFilter)obj != null)
        {
          int num = string.CompareOrdinal(searchText, obj2.searchText);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          int num2 = stringComparison.CompareTo(obj2.stringComparison);
          if (num2 < 0)
          {
            return num2;
          }
          if (num2 > 0)
          {
            return num2;
          }
          int num3 = mode.CompareTo(obj2.mode, comp);
          if (num3 < 0)
          {
            return num3;
          }
          if (num3 > 0)
          {
            return num3;
          }
          int num4 = (includeUnpinned ? 1 : 0) - (obj2.includeUnpinned ? 1 : 0);
          if (num4 < 0)
          {
            return num4;
          }
          if (num4 > 0)
          {
            return num4;
          }
          int num5 = (includeIntermediateFlowChildSteps ? 1 : 0) - (obj2.includeIntermediateFlowChildSteps ? 1 : 0);
          if (num5 < 0)
          {
            return num5;
          }
          if (num5 > 0)
          {
            return num5;
          }
          int num6 = (includeFlowChildSteps ? 1 : 0) - (obj2.includeFlowChildSteps ? 1 : 0);
          if (num6 < 0)
          {
            return num6;
          }
          if (num6 > 0)
          {
            return num6;
          }
          CrudFilter crudFilter = crud;
          CrudFilter crudFilter2 = obj2.crud;
          return ((int)crudFilter > (int)crudFilter2 ? 1 : 0) - ((int)crudFilter < (int)crudFilter2 ? 1 : 0);
        }
        return 1;
      }
      if ((NodeFilter)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, crud first and searchText last. Each step
    /// computes num = C + (field + (num &lt;&lt; 6) + (num &gt;&gt; 2)) with a fixed constant C, so
    /// the first step from num = 0 gives C + crud. Int arithmetic wraps on overflow in the default
    /// unchecked context. Only the fields that Equals compares feed the hash, so equal filters get
    /// equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        num = -1640531527 + ((int)crud + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((includeFlowChildSteps ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((includeIntermediateFlowChildSteps ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((includeUnpinned ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (mode.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((int)stringComparison + ((num << 6) + (num >> 2)));
        // Null text contributes 0, matching Equals, where two nulls are equal.
        num = -1640531527 + (((searchText != null) ? ((object)searchText).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Makes the same field checks as the typed Equals, in declaration order, and stops at the
    /// first mismatch. comp is passed only to the mode check.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (!(this == null))
      {
        if (!(obj is NodeFilter))
        {
          return false;
        }
        NodeFilter nodeFilter = (NodeFilter)obj;
        // Static string.Equals is ordinal and case-sensitive, which is consistent with the ordinal
        // ordering and the string hash.
        if (string.Equals(searchText, nodeFilter.searchText))
        {
          if (stringComparison == nodeFilter.stringComparison)
          {
            FlowFilterMode flowFilterMode = mode;
            FlowFilterMode flowFilterMode2 = nodeFilter.mode;
            if (flowFilterMode.Equals(flowFilterMode2, comp))
            {
              if (includeUnpinned == nodeFilter.includeUnpinned)
              {
                if (includeIntermediateFlowChildSteps == nodeFilter.includeIntermediateFlowChildSteps)
                {
                  if (includeFlowChildSteps == nodeFilter.includeFlowChildSteps)
                  {
                    return crud == nodeFilter.crud;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Returns false for a null argument when this is non-null, and true only when both sides are
    /// null.
    /// </summary>
    public bool Equals(NodeFilter obj)
    {
      if (!(this == null))
      {
        if (obj != null)
        {
          if (string.Equals(searchText, obj.searchText))
          {
            if (stringComparison == obj.stringComparison)
            {
              if (mode.Equals(obj.mode))
              {
                if (includeUnpinned == obj.includeUnpinned)
                {
                  if (includeIntermediateFlowChildSteps == obj.includeIntermediateFlowChildSteps)
                  {
                    if (includeFlowChildSteps == obj.includeFlowChildSteps)
                    {
                      return crud == obj.crud;
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// The type test comes first, so null and foreign objects return false without a cast.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (!(obj is NodeFilter))
      {
        return false;
      }
      return Equals((NodeFilter)obj);
    }
    #endregion
  }
}
