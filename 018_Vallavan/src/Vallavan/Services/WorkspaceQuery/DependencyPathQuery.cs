/*
 * Defines the inputs and outputs of a dependency path query, plus a shared helper that renders
 * values with F# structural formatting. The options object bundles the symbol index, the two
 * endpoint paths, the direction, an optional dependency type filter, three numeric limits and a
 * cancellation token, each exposed through a read-only property. The result holds the found paths,
 * each a list of hops, and an optional cut saying which limit stopped the search. The cut is a
 * two-case union whose equality, ordering and hashing all rest on its integer tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

internal static class DependencyPathFormatting
{
  /// <summary>
  /// Builds an F# printf format with "%+A" on every call, so records and unions print with their
  /// field names, the way F# prints them.
  /// </summary>
  public static string Format<T>(T value)
  {
    return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A"))
      .Invoke(value);
  }
}

[Serializable]
public sealed class DependencyPathQueryOptions
{
  internal WorkspaceSymbolIndex WorkspaceIndex;
  internal PrismPath PathFrom;
  internal PrismPath PathTo;
  internal ObjectDependencyDirection DirectionKind;
  /// <summary>
  /// An F# option, where None is represented by null.
  /// </summary>
  internal FSharpOption<FSharpSet<ObjectDependencyType>> TypeFilterValue;
  internal int DepthLimit;
  internal int PathLimit;
  internal int EdgeLimit;
  internal CancellationToken CancelToken;

  public WorkspaceSymbolIndex Symbols => WorkspaceIndex;
  public PrismPath FromPrismPath => PathFrom;
  public PrismPath ToPrismPath => PathTo;
  public ObjectDependencyDirection Direction => DirectionKind;
  public FSharpOption<FSharpSet<ObjectDependencyType>> DependencyTypeFilter => TypeFilterValue;
  public int MaxDepth => DepthLimit;
  public int MaxPaths => PathLimit;
  public int MaxEdgesExamined => EdgeLimit;
  public CancellationToken CancellationToken => CancelToken;

  public DependencyPathQueryOptions(
    WorkspaceSymbolIndex symbols,
    PrismPath fromPrismPath,
    PrismPath toPrismPath,
    ObjectDependencyDirection direction,
    FSharpOption<FSharpSet<ObjectDependencyType>> dependencyTypeFilter,
    int maxDepth,
    int maxPaths,
    int maxEdgesExamined,
    CancellationToken cancellationToken)
  {
    WorkspaceIndex = symbols;
    PathFrom = fromPrismPath;
    PathTo = toPrismPath;
    DirectionKind = direction;
    TypeFilterValue = dependencyTypeFilter;
    DepthLimit = maxDepth;
    PathLimit = maxPaths;
    EdgeLimit = maxEdgesExamined;
    CancelToken = cancellationToken;
  }

  /// <summary>
  /// Mimics F# record printing: each field is rendered with "%+A" on its own line, indented by two
  /// spaces.
  /// </summary>
  public override string ToString()
  {
    return "{ Symbols = " + DependencyPathFormatting.Format(WorkspaceIndex)
      + "\n  FromPrismPath = " + DependencyPathFormatting.Format(PathFrom)
      + "\n  ToPrismPath = " + DependencyPathFormatting.Format(PathTo)
      + "\n  Direction = " + DependencyPathFormatting.Format(DirectionKind)
      + "\n  DependencyTypeFilter = " + DependencyPathFormatting.Format(TypeFilterValue)
      + "\n  MaxDepth = " + DependencyPathFormatting.Format(DepthLimit)
      + "\n  MaxPaths = " + DependencyPathFormatting.Format(PathLimit)
      + "\n  MaxEdgesExamined = " + DependencyPathFormatting.Format(EdgeLimit)
      + "\n  CancellationToken = " + DependencyPathFormatting.Format(CancelToken)
      + " }";
  }
}

[Serializable]
public sealed class DependencyPathCut
  : IEquatable<DependencyPathCut>, IStructuralEquatable, IComparable<DependencyPathCut>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Tag 0 is MaxPaths and 1 is EdgeBudget; the two static instances are shared, but instances
  /// built through the internal constructor compare equal to them by tag.
  /// </summary>
  internal readonly int tag;

  internal static readonly DependencyPathCut UniqueMaxPaths = new DependencyPathCut(0);
  internal static readonly DependencyPathCut UniqueEdgeBudget = new DependencyPathCut(1);

  internal DependencyPathCut(int tag)
  {
    this.tag = tag;
  }

  public static DependencyPathCut MaxPaths => UniqueMaxPaths;
  public bool IsMaxPaths => Tag == 0;
  public static DependencyPathCut EdgeBudget => UniqueEdgeBudget;
  public bool IsEdgeBudget => Tag == 1;
  public int Tag => tag;

  public override string ToString()
  {
    // Any tag other than 0 prints as "EdgeBudget".
    return Tag == 0 ? "MaxPaths" : "EdgeBudget";
  }

  public int CompareTo(DependencyPathCut obj)
  {
    // A null argument sorts below any instance.
    if (obj == null)
    {
      return 1;
    }
    // Returns the tag difference: EdgeBudget compared with MaxPaths gives 1 - 0 = 1, so MaxPaths
    // sorts first.
    return tag == obj.tag ? 0 : tag - obj.tag;
  }

  public int CompareTo(object obj)
  {
    // A non-null object of another type makes this cast throw InvalidCastException, while null
    // casts to null and yields 1.
    return CompareTo((DependencyPathCut)obj);
  }

  /// <summary>
  /// The supplied comparer is ignored, because a bare integer tag needs no custom comparison.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    var other = (DependencyPathCut)obj;
    if (other == null)
    {
      return 1;
    }
    return tag == other.tag ? 0 : tag - other.tag;
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    // The hash is just the tag, so it is either 0 or 1.
    return tag;
  }

  public override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(DependencyPathCut obj, IEqualityComparer comp)
  {
    if (obj == null)
    {
      return false;
    }
    return tag == obj.tag;
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    // Any object that is not a DependencyPathCut, including null, is unequal.
    var other = obj as DependencyPathCut;
    if (other != null)
    {
      return Equals(other, comp);
    }
    return false;
  }

  public bool Equals(DependencyPathCut obj)
  {
    if (obj == null)
    {
      return false;
    }
    return tag == obj.tag;
  }

  public override bool Equals(object obj)
  {
    var other = obj as DependencyPathCut;
    if (other != null)
    {
      return Equals(other);
    }
    return false;
  }
}

[Serializable]
public sealed class DependencyPathQueryResult
{
  /// <summary>
  /// The outer list holds the paths and each inner list is the ordered hops of one path.
  /// </summary>
  internal FSharpList<FSharpList<DependencyPathHop>> PathLists;
  internal FSharpOption<DependencyPathCut> CutValue;

  public FSharpList<FSharpList<DependencyPathHop>> Paths => PathLists;
  public FSharpOption<DependencyPathCut> Cut => CutValue;
  /// <summary>
  /// Because F# None is null, this is true exactly when a cut reason was recorded.
  /// </summary>
  public bool Truncated => (object)CutValue != null;

  public DependencyPathQueryResult(
    FSharpList<FSharpList<DependencyPathHop>> paths,
    FSharpOption<DependencyPathCut> cut)
  {
    PathLists = paths;
    CutValue = cut;
  }

  public override string ToString()
  {
    return "{ Paths = " + DependencyPathFormatting.Format(PathLists)
      + "\n  Cut = " + DependencyPathFormatting.Format(CutValue)
      + " }";
  }
}
