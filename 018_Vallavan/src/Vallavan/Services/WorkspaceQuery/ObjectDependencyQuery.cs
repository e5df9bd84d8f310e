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
    [Literal]
    public const int MaxDepthLimit = 20;

    internal static FSharpOption<ObjectReference> objectReferenceFromPrismPath(PrismPath path)
    {
        FSharpList<PrismPathStep> steps = path.Steps;
        // An F# list's empty node is the only one with a null tail, so this test catches an empty
        // path, which maps to no reference.
        if (steps.TailOrNull is null)
        {
            // A null FSharpOption is None, so callers see "no object" rather than an exception.
            return null;
        }
        // Only the first step decides the result. Any later steps of the path are ignored here.
        return ObjectReferenceFromHeadStep(steps, null);
    }

    /// <summary>
    /// Collapse the head step of a path onto a flat ObjectReference.  Steps that do not name an
    /// object give null.
    /// </summary>
    internal static FSharpOption<ObjectReference> ObjectReferenceFromHeadStep(FSharpList<PrismPathStep> matchValue, Unit unitVar)
    {
        // HeadOrDefault relies on the caller having already rejected an empty list. Calling this
        // with an empty list would give a default step.
        PrismPathStep head = matchValue.HeadOrDefault;
        PrismPathStepValue value = head.Value;
        // Only name-valued steps can be turned into a reference. Any other step value falls
        // through to None.
        if (value is PrismPathStepValue.Name nameStep)
        {
            string name = nameStep.Name;
            PrismPathStepKind kind = head.Kind;
            if (kind is PrismPathStepKind.Codeunit)
            {
                // Each supported kind wraps the step's name in a NameReference of the matching
                // object type. The name is passed through unchanged.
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
                // Step kinds without an object type here give None, not an error.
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
        // A direction with Tag 1 reads Usages of the object. Every other tag reads Usings, so
        // adding a direction case changes this branch.
        FSharpSet<ObjectDependency> edges = direction.Tag == 1
            ? symbols.Usages(oref)
            : symbols.Usings(oref);
        // No filter means the full edge set is returned as the same instance.
        if (typeFilter is null)
        {
            return edges;
        }
        FSharpSet<ObjectDependencyType> filter = typeFilter.Value;
        // The result keeps only edges whose UsageType passes the filter set. An empty result set
        // is possible.
        return SetModule.Filter(new DependencyTypeFilter(filter), edges);
    }

    /// <summary>
    /// This is the closure used by the filter. It holds the chosen type set so that Set.filter can
    /// call it once per edge.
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
        /// It holds no state, so one shared instance serves every call.
        /// </summary>
        internal static readonly ObjectReferenceSelector Instance = new ObjectReferenceSelector();

        internal ObjectReferenceSelector()
        {
        }

        public override ObjectReference Invoke(Tuple<ObjectReference, FSharpSet<ObjectDependencyType>> tupledArg)
        {
            // Only the reference is kept, and its paired dependency-type set is dropped.
            return tupledArg.Item1;
        }
    }
}
