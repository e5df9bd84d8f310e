/*
 * Resolves the object named by a Prism Path's head step, maps it to the index's own reference,
 * then walks the WorkspaceSymbolIndex dependency edges breadth first from there.
 * objectReferenceFromPrismPath and ObjectReferenceFromHeadStep turn the path into a name
 * reference. find drives the walk level by level. edgesOf supplies each object's edges in the
 * requested direction, narrowed through a DependencyTypeFilter closure when a type filter is
 * given. find keeps all walk state in locals for that call: the seen set, the current frontier,
 * the per-object type sets and the discovery order.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

/// <summary>
/// Queries over the object dependency graph held by <c>WorkspaceSymbolIndex</c>.
/// </summary>
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectDependencyQuery
{
    /// <summary>
    /// Upper bound for the clamp in find: a requested MaxDepth of 50 walks 20 levels, and a
    /// MaxDepth of 0 or less walks 1.
    /// </summary>
    [Literal]
    public const int MaxDepthLimit = 20;

    internal static FSharpOption<ObjectReference> objectReferenceFromPrismPath(PrismPath path)
    {
        FSharpList<PrismPathStep> steps = path.Steps;
        // An empty F# list has a null TailOrNull, so an empty path yields None before any head is
        // read; only the head step is examined, and later steps are ignored.
        if (steps.TailOrNull is null)
        {
            return null;
        }
        return ObjectReferenceFromHeadStep(steps, null);
    }

    /// <summary>
    /// Collapse the head step of a path onto a flat ObjectReference.  Steps that do not name an
    /// object give null.
    /// </summary>
    internal static FSharpOption<ObjectReference> ObjectReferenceFromHeadStep(FSharpList<PrismPathStep> matchValue, Unit unitVar)
    {
        // Only reached with a non-empty list, because objectReferenceFromPrismPath checks for the
        // empty case first.
        PrismPathStep head = matchValue.HeadOrDefault;
        PrismPathStepValue value = head.Value;
        // Only name-valued steps map to objects, and every branch builds a name reference; find
        // later converts it to the index's reference through IdReference.
        if (value is PrismPathStepValue.Name nameStep)
        {
            string name = nameStep.Value;
            PrismPathStepKind kind = head.Kind;
            if (kind is PrismPathStepKind.Codeunit)
            {
                FSharpOption<ObjectReference> some = new(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(name)));
                return some;
            }
            else if (kind is PrismPathStepKind.Table)
            {
                FSharpOption<ObjectReference> some2 = new(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
                return some2;
            }
            else if (kind is PrismPathStepKind.Form)
            {
                FSharpOption<ObjectReference> some3 = new(new ObjectReference(ObjectType.Form, Reference.NewNameReference(name)));
                return some3;
            }
            else if (kind is PrismPathStepKind.Page)
            {
                FSharpOption<ObjectReference> some4 = new(new ObjectReference(ObjectType.Page, Reference.NewNameReference(name)));
                return some4;
            }
            else if (kind is PrismPathStepKind.Report)
            {
                FSharpOption<ObjectReference> some5 = new(new ObjectReference(ObjectType.Report, Reference.NewNameReference(name)));
                return some5;
            }
            else if (kind is PrismPathStepKind.MenuSuite)
            {
                FSharpOption<ObjectReference> some6 = new(new ObjectReference(ObjectType.MenuSuite, Reference.NewNameReference(name)));
                return some6;
            }
            else if (kind is PrismPathStepKind.Query)
            {
                FSharpOption<ObjectReference> some7 = new(new ObjectReference(ObjectType.Query, Reference.NewNameReference(name)));
                return some7;
            }
            else if (kind is PrismPathStepKind.XmlPort)
            {
                FSharpOption<ObjectReference> some8 = new(new ObjectReference(ObjectType.XmlPort, Reference.NewNameReference(name)));
                return some8;
            }
            else if (kind is PrismPathStepKind.Dataport)
            {
                FSharpOption<ObjectReference> some9 = new(new ObjectReference(ObjectType.Dataport, Reference.NewNameReference(name)));
                return some9;
            }
            else
            {
                // Any other step kind gives None even when it carries a name.
                return null;
            }
        }

        return null;
    }

    /// <summary>
    /// Usages or Usings for the given object, restricted to <paramref name="typeFilter"/> when set.
    /// </summary>
    internal static FSharpSet<ObjectDependency> edgesOf(
        WorkspaceSymbolIndex symbols,
        ObjectDependencyDirection direction,
        FSharpOption<FSharpSet<ObjectDependencyType>> typeFilter,
        ObjectReference oref)
    {
        // Direction tag 1 selects the index's Usages and every other tag selects its Usings; with
        // no filter the set is returned as is.
        FSharpSet<ObjectDependency> edges = direction.Tag == 1
            ? symbols.Usages(oref)
            : symbols.Usings(oref);
        if (typeFilter is null)
        {
            return edges;
        }
        FSharpSet<ObjectDependencyType> filter = typeFilter.Value;
        // SetModule.Filter builds a new set holding just the edges whose UsageType passes
        // passesTypeFilter.
        return SetModule.Filter(new DependencyTypeFilter(filter), edges);
    }

    /// <summary>
    /// Walks the dependency graph from the object a Prism Path names, breadth first, in the options' direction,
    /// up to MaxDepth levels (1..MaxDepthLimit). Each object reached is listed once, in the order found, with
    /// the dependency types of the edges that led to it on the level it was found. An edge back to an object
    /// already listed (or to the start) counts as a cycle.
    /// </summary>
    public static FSharpResult<ObjectDependencyQueryResult, ObjectDependencyQueryError> find(ObjectDependencyQueryOptions options)
    {
        FSharpOption<ObjectReference> named = objectReferenceFromPrismPath(options.TargetPrismPath);
        if (named is null)
            return FSharpResult<ObjectDependencyQueryResult, ObjectDependencyQueryError>.NewError(
                ObjectDependencyQueryError.NewInvalidRequest("The path does not name a C/AL object: " + options.TargetPrismPath));
        WorkspaceSymbolIndex symbols = options.Symbols;
        // Converting the name reference to the index's own reference lets the start compare equal
        // to targets resolved the same way below; a name the index cannot resolve is reported as
        // ObjectNotFound instead of being walked.
        FSharpOption<ObjectReference> start = symbols.IdReference(named.Value);
        if (start is null)
            return FSharpResult<ObjectDependencyQueryResult, ObjectDependencyQueryError>.NewError(ObjectDependencyQueryError.ObjectNotFound);
        int maxDepth = Math.Clamp(options.MaxDepth, 1, MaxDepthLimit);
        var order = new System.Collections.Generic.List<ObjectReference>();
        var types = new System.Collections.Generic.Dictionary<ObjectReference, FSharpSet<ObjectDependencyType>>();
        // The start is marked seen from the outset, so an edge back to it counts as a cycle and it
        // never appears in the result.
        var seen = new System.Collections.Generic.HashSet<ObjectReference> { start.Value };
        var frontier = new System.Collections.Generic.List<ObjectReference> { start.Value };
        // depthReached keeps the last level that found a new object: if the start has one
        // dependency and that has none, level 1 sets it to 1, level 2 finds nothing, and the loop
        // stops at 1.
        int cycles = 0, depthReached = 0;
        for (int depth = 1; depth <= maxDepth && frontier.Count > 0; depth++)
        {
            // Cancellation is checked once per level, so a wide level runs to its end before a
            // cancel takes effect.
            options.CancellationToken.ThrowIfCancellationRequested();
            var next = new System.Collections.Generic.List<ObjectReference>();
            foreach (ObjectReference from in frontier)
            {
                foreach (ObjectDependency d in edgesOf(symbols, options.Direction, options.DependencyTypeFilter, from))
                {
                    FSharpOption<ObjectReference> resolved = symbols.IdReference(d.Reference);
                    // Resolving each target merges name and ID references to the same object; a
                    // target the index cannot resolve is kept as given and still joins the next
                    // frontier.
                    ObjectReference target = resolved is null ? d.Reference : resolved.Value;
                    // This check must come before seen.Add, because a target found earlier on this
                    // same level is already in seen. For example, two frontier objects using T
                    // through different types give T one entry carrying both types, where seen.Add
                    // alone would count the second edge as a cycle.
                    if (next.Contains(target))
                    {
                        types[target] = types[target].Add(d.UsageType);
                    }
                    else if (seen.Add(target))
                    {
                        next.Add(target);
                        order.Add(target);
                        types[target] = SetModule.Singleton(d.UsageType);
                    }
                    else
                    {
                        // Any edge to an object listed on an earlier level, or to the start, lands
                        // here, whichever level the edge comes from.
                        cycles++;
                    }
                }
            }
            if (next.Count > 0) depthReached = depth;
            frontier = next;
        }
        // Pairs each object, in discovery order, with the edge types gathered on the level it was
        // found; every listed object has a dictionary entry, so the lookup cannot miss.
        var deps = ListModule.OfSeq(System.Linq.Enumerable.Select(order, r => Tuple.Create(r, types[r])));
        return FSharpResult<ObjectDependencyQueryResult, ObjectDependencyQueryError>.NewOk(new ObjectDependencyQueryResult(deps, cycles, depthReached));
    }

    /// <summary>
    /// Wraps the type set as an F# function value, so SetModule.Filter in edgesOf can call it once
    /// per edge.
    /// </summary>
    [Serializable]
    internal sealed class DependencyTypeFilter : FSharpFunc<ObjectDependency, bool>
    {
        public FSharpSet<ObjectDependencyType> filter;

        internal DependencyTypeFilter(FSharpSet<ObjectDependencyType> filter)
        {
            this.filter = filter;
        }

        public override bool Invoke(ObjectDependency d)
        {
            return ObjectDependencyQuery.passesTypeFilter(filter, d.UsageType);
        }
    }

    [Serializable]
    internal sealed class ObjectReferenceSelector : FSharpFunc<Tuple<ObjectReference, FSharpSet<ObjectDependencyType>>, ObjectReference>
    {
        /// <summary>
        /// One shared instance serves every call because the selector holds no state; it returns
        /// the reference half of a (reference, types) pair like those find builds.
        /// </summary>
        internal static readonly ObjectReferenceSelector Instance = new ObjectReferenceSelector();

        internal ObjectReferenceSelector()
        {
        }

        public override ObjectReference Invoke(Tuple<ObjectReference, FSharpSet<ObjectDependencyType>> tupledArg)
        {
            return tupledArg.Item1;
        }
    }
}
