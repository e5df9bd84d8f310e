/*
 * Finds chains of dependencies between two objects in the workspace symbol index. find resolves
 * both Prism Paths to object references and validates them, then SearchPaths runs a breadth-first
 * walk over the neighbours hopsOf produces and records each chain of hops that reaches the target.
 * The walk is bounded by depth, edge and path limits from the options, and it reports a cut when
 * the edge or path budget runs out. The nested function classes supply the filters and keys that
 * hopsOf and SearchPaths hand to the F# collection modules.
 */
namespace Vallavan.Services.WorkspaceQuery {
  using System.Collections.Generic;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Vallavan.Syntax;
  using Vallavan.Index;
  
  [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
  public static partial class DependencyPathQuery {
    [LiteralAttribute]
    public const int MaxDepthLimit = 20;
    
    [LiteralAttribute]
    public const int MaxPathsLimit = 50;
    
    /// <summary>
    /// An empty step list has a null TailOrNull, so it yields None before any step is read;
    /// otherwise the first step alone decides the reference.
    /// </summary>
    internal static FSharpOption<ObjectReference> objectReferenceFromPrismPath(PrismPath path) {
      FSharpList<PrismPathStep> steps = path.Steps;
      if (steps.TailOrNull == null) {
        return null;
      }
      return DependencyPathQuery.ObjectReferenceFromFirstStep(steps, null);
    }
    
    /// <summary>
    /// Lists the distinct neighbours of oref. A direction whose tag is 1 reads Usages and any other
    /// tag reads Usings, and a None filter keeps every dependency. Dependencies are grouped by the
    /// object they point at, and each group becomes one tuple whose set merges the group's usage
    /// types. For example, two dependencies on the same object with different usage types give one
    /// neighbour with a two-entry set. Sorting by reference fixes the order in which SearchPaths
    /// visits neighbours.
    /// </summary>
    internal static FSharpList<System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>> hopsOf(WorkspaceSymbolIndex symbols, ObjectDependencyDirection direction, FSharpOption<FSharpSet<ObjectDependencyType>> typeFilter, ObjectReference oref) {
      FSharpSet<ObjectDependency> dependencies = direction.Tag == 1 ? symbols.Usages(oref) : symbols.Usings(oref);
      FSharpSet<ObjectDependency> filtered = typeFilter == null
        ? dependencies
        : SetModule.Filter<ObjectDependency>(new DependencyPathQuery.UsageTypeFilter(typeFilter.Value), dependencies);
      return SeqModule.ToList<System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>>(
        SeqModule.SortBy<System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>, ObjectReference>(DependencyPathQuery.GroupKeySelector.SharedInstance,
          SeqModule.Map<System.Tuple<ObjectReference, IEnumerable<ObjectDependency>>, System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>>(DependencyPathQuery.UsageTypeSetBuilder.SharedInstance,
            SeqModule.GroupBy<ObjectDependency, ObjectReference>(DependencyPathQuery.DependencyReferenceSelector.SharedInstance, filtered))));
    }
    
    /// <summary>The id reference of the object a Prism Path names, when the index holds it.</summary>
    internal static FSharpOption<ObjectReference> tryResolve(WorkspaceSymbolIndex symbols, PrismPath path) {
      FSharpOption<ObjectReference> named = ObjectDependencyQuery.objectReferenceFromPrismPath(path);
      if (named == null) return null;
      FSharpOption<ObjectReference> id = symbols.IdReference(named.Value);
      // With no id mapping in the index, the name reference is returned unchanged, so a name the
      // index lacks still resolves here and is turned away later by the Contains checks in find.
      return id ?? named;
    }

    /// <summary>
    /// Validates in a fixed order and returns the first error met: unresolved from, unresolved to,
    /// and both resolving to one object give InvalidRequest, then either object missing from the
    /// index gives ObjectNotFound. Equality is tested on resolved references, so a name and an id
    /// that map to the same object are rejected.
    /// </summary>
    public static FSharpResult<DependencyPathQueryResult, DependencyPathQueryError> find(DependencyPathQueryOptions options) {
      FSharpOption<ObjectReference> fromOption = tryResolve(options.WorkspaceIndex, options.PathFrom);
      if (fromOption == null) {
        return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewError(DependencyPathQueryError.NewInvalidRequest("Could not resolve \'from\' to a C/AL object reference."));
      }
      ObjectReference fromRef = fromOption.Value;
      FSharpOption<ObjectReference> toOption = tryResolve(options.WorkspaceIndex, options.PathTo);
      if (toOption == null) {
        return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewError(DependencyPathQueryError.NewInvalidRequest("Could not resolve \'to\' to a C/AL object reference."));
      }
      ObjectReference toRef = toOption.Value;
      if (fromRef.Equals(toRef, LanguagePrimitives.GenericEqualityComparer)) {
        return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewError(DependencyPathQueryError.NewInvalidRequest("\'from\' and \'to\' must be different objects."));
      }
      if (!options.WorkspaceIndex.Contains(fromRef)) {
        return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewError(DependencyPathQueryError.NewObjectNotFound(options.PathFrom.ToString()));
      }
      if (!options.WorkspaceIndex.Contains(toRef)) {
        return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewError(DependencyPathQueryError.NewObjectNotFound(options.PathTo.ToString()));
      }
      return DependencyPathQuery.SearchPaths(options, fromRef, toRef, null);
    }
    
    /// <summary>
    /// Only a name-valued step whose kind is one of the object kinds below gives a reference; any
    /// other kind or value gives None. The list must be non-empty, since an empty one makes step
    /// null and step.Value would throw.
    /// </summary>
    internal static FSharpOption<ObjectReference> ObjectReferenceFromFirstStep(FSharpList<PrismPathStep> steps, Unit unitVar) {
      PrismPathStep step = steps.HeadOrDefault;
      PrismPathStepValue value = step.Value;
      if (value is PrismPathStepValue.Name nameValue) {
        string name = nameValue.Value;
        switch (step.Kind) {
          case PrismPathStepKind.Codeunit:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(name)));
          case PrismPathStepKind.Table:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
          case PrismPathStepKind.Form:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Form, Reference.NewNameReference(name)));
          case PrismPathStepKind.Page:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Page, Reference.NewNameReference(name)));
          case PrismPathStepKind.Report:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Report, Reference.NewNameReference(name)));
          case PrismPathStepKind.MenuSuite:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.MenuSuite, Reference.NewNameReference(name)));
          case PrismPathStepKind.Query:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Query, Reference.NewNameReference(name)));
          case PrismPathStepKind.XmlPort:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.XmlPort, Reference.NewNameReference(name)));
          case PrismPathStepKind.Dataport:
            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Dataport, Reference.NewNameReference(name)));
          default:
            return null;
        }
      } else {
        return null;
      }
    }
    
    /// <summary>
    /// Each queue entry carries its own depth, its hops in reverse order and the set of objects
    /// already on that chain. Because the visited set belongs to the chain rather than the whole
    /// search, several chains can share an object and so reach toRef by different routes, while no
    /// single chain revisits an object.
    /// </summary>
    internal static FSharpResult<DependencyPathQueryResult, DependencyPathQueryError> SearchPaths(DependencyPathQueryOptions options, ObjectReference fromRef, ObjectReference toRef, Unit unitVar) {
      List<FSharpList<DependencyPathHop>> paths = new List<FSharpList<DependencyPathHop>>();
      FSharpOption<DependencyPathCut> cut = null;
      // A zero or negative EdgeLimit starts the budget at 0, so the first edge examined ends the
      // search.
      int edgesLeft = 0 < options.EdgeLimit ? options.EdgeLimit : 0;
      Queue<(ObjectReference, int, FSharpList<DependencyPathHop>, FSharpSet<ObjectReference>)> queue = new Queue<(ObjectReference, int, FSharpList<DependencyPathHop>, FSharpSet<ObjectReference>)>();
      queue.Enqueue((fromRef, 0, FSharpList<DependencyPathHop>.Empty, SetModule.Singleton<ObjectReference>(fromRef)));
      // Stops when the queue drains or a budget sets cut; cancellation is checked once per
      // dequeued entry.
      while (queue.Count > 0 && cut == null) {
        options.CancelToken.ThrowIfCancellationRequested();
        (ObjectReference current, int depth, FSharpList<DependencyPathHop> hops, FSharpSet<ObjectReference> visited) = queue.Dequeue();
        // Entries at DepthLimit are not expanded, so no path has more than DepthLimit hops. With
        // DepthLimit 2, fromRef at depth 0 and its neighbours at depth 1 are expanded, but objects
        // at depth 2 are not.
        if (depth < options.DepthLimit) {
          foreach (System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>> neighbour in hopsOf(options.WorkspaceIndex, options.DirectionKind, options.TypeFilterValue, current)) {
            FSharpSet<ObjectDependencyType> usageTypes = neighbour.Item2;
            ObjectReference next = neighbour.Item1;
            // After cut is set, the remaining neighbours are skipped. Objects already on this
            // chain are skipped too, and they cost no budget.
            if (cut == null && !visited.Contains(next)) {
              // The budget is spent before the edge is used, so a limit of n admits n - 1 edges:
              // with EdgeLimit 3, two edges are processed and the third sets EdgeBudget.
              edgesLeft = edgesLeft - 1;
              if (edgesLeft <= 0) {
                cut = FSharpOption<DependencyPathCut>.Some(DependencyPathCut.EdgeBudget);
              } else {
                DependencyPathHop hop = new DependencyPathHop(current, next, usageTypes);
                // A chain ends at toRef: reaching it records a path instead of enqueuing the
                // target, so no path runs through toRef.
                if (!next.Equals(toRef, LanguagePrimitives.GenericEqualityComparer)) {
                  queue.Enqueue((next, depth + 1, FSharpList<DependencyPathHop>.Cons(hop, hops), visited.Add(next)));
                } else if (paths.Count < options.PathLimit) {
                  // Hops were consed onto the front, so the chain is reversed to run from fromRef
                  // to toRef.
                  paths.Add(ListModule.Reverse<DependencyPathHop>(FSharpList<DependencyPathHop>.Cons(hop, hops)));
                } else {
                  // A match found after PathLimit paths are stored is dropped; it sets MaxPaths
                  // and ends the search.
                  cut = FSharpOption<DependencyPathCut>.Some(DependencyPathCut.MaxPaths);
                }
              }
            }
          }
        }
      }
      FSharpList<FSharpList<DependencyPathHop>> sorted = ListModule.SortBy<FSharpList<DependencyPathHop>, System.Tuple<int, FSharpList<DependencyPathHop>>>(DependencyPathQuery.PathLengthKeySelector.SharedInstance, SeqModule.ToList<FSharpList<DependencyPathHop>>(paths));
      return FSharpResult<DependencyPathQueryResult, DependencyPathQueryError>.NewOk(new DependencyPathQueryResult(sorted, cut));
    }
    
    /// <summary>
    /// Keeps a dependency when passesTypeFilter accepts its usage type under the captured set.
    /// </summary>
    [System.Serializable]
    internal sealed class UsageTypeFilter : FSharpFunc<ObjectDependency, bool> {
      public FSharpSet<ObjectDependencyType> filter;
      
      [DebuggerNonUserCode]
      internal UsageTypeFilter(FSharpSet<ObjectDependencyType> filter) {
        this.filter = filter;
      }
      
      public override bool Invoke(ObjectDependency d) {
        return ObjectDependencyQuery.passesTypeFilter(filter, d.UsageType);
      }
    }
    
    /// <summary>
    /// Sort key in hopsOf: the neighbour reference of a grouped tuple.
    /// </summary>
    [System.Serializable]
    internal sealed class GroupKeySelector : FSharpFunc<System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>, ObjectReference> {
      [DebuggerNonUserCode]
      internal GroupKeySelector() {
      }
      
      public override ObjectReference Invoke(System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>> tupledArg) {
        return tupledArg.Item1;
      }
      
      internal static readonly DependencyPathQuery.GroupKeySelector SharedInstance = new DependencyPathQuery.GroupKeySelector();
    }
    
    [System.Serializable]
    internal sealed class UsageTypeSelector : FSharpFunc<ObjectDependency, ObjectDependencyType> {
      [DebuggerNonUserCode]
      internal UsageTypeSelector() {
      }
      
      public override ObjectDependencyType Invoke(ObjectDependency d) {
        return d.UsageType;
      }
      
      internal static readonly DependencyPathQuery.UsageTypeSelector SharedInstance = new DependencyPathQuery.UsageTypeSelector();
    }
    
    /// <summary>
    /// Collapses one group into its reference and the set of its usage types; repeated usage types
    /// merge because the result is a set.
    /// </summary>
    [System.Serializable]
    internal sealed class UsageTypeSetBuilder : FSharpFunc<System.Tuple<ObjectReference, IEnumerable<ObjectDependency>>, System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>> {
      [DebuggerNonUserCode]
      internal UsageTypeSetBuilder() {
      }
      
      public override System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>> Invoke(System.Tuple<ObjectReference, IEnumerable<ObjectDependency>> tupledArg) {
        ObjectReference reference = tupledArg.Item1; IEnumerable<ObjectDependency> dependencies = tupledArg.Item2;
        return new System.Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>(reference, new FSharpSet<ObjectDependencyType>(SeqModule.Map<ObjectDependency, ObjectDependencyType>(DependencyPathQuery.UsageTypeSelector.SharedInstance, dependencies)));
      }
      
      internal static readonly DependencyPathQuery.UsageTypeSetBuilder SharedInstance = new DependencyPathQuery.UsageTypeSetBuilder();
    }
    
    /// <summary>
    /// Grouping key in hopsOf: the object a dependency points at.
    /// </summary>
    [System.Serializable]
    internal sealed class DependencyReferenceSelector : FSharpFunc<ObjectDependency, ObjectReference> {
      [DebuggerNonUserCode]
      internal DependencyReferenceSelector() {
      }
      
      public override ObjectReference Invoke(ObjectDependency d) {
        return d.Reference;
      }
      
      internal static readonly DependencyPathQuery.DependencyReferenceSelector SharedInstance = new DependencyPathQuery.DependencyReferenceSelector();
    }
    
    /// <summary>
    /// Sort key in SearchPaths: hop count first, then the path itself, so shorter paths come first
    /// and equal-length paths keep a fixed order.
    /// </summary>
    [System.Serializable]
    internal sealed class PathLengthKeySelector : FSharpFunc<FSharpList<DependencyPathHop>, System.Tuple<int, FSharpList<DependencyPathHop>>> {
      [DebuggerNonUserCode]
      internal PathLengthKeySelector() {
      }
      
      public override System.Tuple<int, FSharpList<DependencyPathHop>> Invoke(FSharpList<DependencyPathHop> p) {
        return new System.Tuple<int, FSharpList<DependencyPathHop>>(p.Length, p);
      }
      
      internal static readonly DependencyPathQuery.PathLengthKeySelector SharedInstance = new DependencyPathQuery.PathLengthKeySelector();
    }
  }
}
