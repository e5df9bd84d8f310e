/*
 * Helpers for turning node paths into prism path steps and for resolving prism paths
 * asynchronously. Name helpers choose the identifier a step is known by. The async closures chain
 * a workspace object lookup to ResolveLocalPath and deliver its result. The failure handlers turn
 * exceptions raised while parsing into SyntaxError results and raise any other exception again.
 * LocalPathOf walks a node path up to its object step and rebuilds the steps from the outermost
 * node down.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution
    {
        /// <summary>The declared (unqualified) name of an object.</summary>
        internal static string ObjectNameValue(AlObject alObject)
        {
            // The cast throws InvalidCastException if the object's reference is not a
            // NameReference.
            var ids = ((Reference.NameReference)alObject.NameReference.Reference).Item.Identifiers;
            // The last identifier is the unqualified name: for identifiers [A, B] the result is B.
            return ids[ids.Length - 1].Name;
        }

        /// <summary>
        /// The view a view change is known by: its anchor, else the first view it adds or the first
        /// view it moves.
        /// </summary>
        internal static Identifier ViewChangeName(SemanticAnalysis.PageViewChangeStep step)
        {
            // An anchor, when the change has one, wins over every other choice.
            FSharpOption<Identifier> anchor = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetViewChangeIdentifier(step.Change);
            if (anchor != null)
                return anchor.Value;
            switch (step.Change)
            {
                // Cases with an empty list fall through to the default instead of reading Head.
                case ConcreteViewChange.Add add when !add.views.IsEmpty:
                    return add.views.Head.Item1;
                case ConcreteViewChange.Move move when !move.subjects.IsEmpty:
                    return move.subjects.Head;
                default:
                    // Last resort: the first descendant, or else an identifier with no name text
                    // at a zero position.
                    return step.Descendants.IsEmpty ? new Identifier("", new Position(0, 0, 0, 0)) : step.Descendants.Head;
            }
        }

        /// <summary>
        /// The report parts captured by ReportBodyHandler. It takes the labels fold and then the code fold; none
        /// of the folds is read, the report adds nothing beyond what its parts did.
        /// </summary>
        [Serializable]
        internal sealed class ReportBodyPartsStep
          : FSharpFunc<
              FSharpOption<Folder.Folded<Labels, Unit>>,
              FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>
        {
            /// <summary>
            /// Handler that created this step; the step itself does not read it or any other
            /// captured fold.
            /// </summary>
            public ReportBodyHandler ctw;
            public NodePath ctx;
            public Folder.Folded<Property, Unit> pacc;
            public FSharpOption<Folder.Folded<DataSet, Unit>> dsacc;
            public FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc;
            public FSharpOption<Folder.Folded<Rendering, Unit>> reacc;

            /// <summary>
            /// Stores the handler and the report's folded property, dataset, request page and
            /// rendering sections.
            /// </summary>
            internal ReportBodyPartsStep(ReportBodyHandler a, NodePath ctx, Folder.Folded<Property, Unit> pacc, FSharpOption<Folder.Folded<DataSet, Unit>> dsacc,
                FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc,
                FSharpOption<Folder.Folded<Rendering, Unit>> reacc)
            {
                ctw = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Both stages ignore their argument and return null, which is F# unit, because the
            /// walk needs no value from the report.
            /// </summary>
            public override FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> Invoke(FSharpOption<Folder.Folded<Labels, Unit>> lacc) =>
                FuncConvert.FromFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>(_ => null);
        }

        internal sealed partial class PathResolutionThunk
        {
            /// <summary>
            /// Path to resolve and the index to resolve it against, captured for later use.
            /// </summary>
            public global::Vallavan.Syntax.AlPrismPath.PrismPath path;
            public global::Vallavan.Index.WorkspaceSymbolIndex symbols;

            internal PathResolutionThunk(global::Vallavan.Syntax.AlPrismPath.PrismPath path, global::Vallavan.Index.WorkspaceSymbolIndex symbols)
            {
                this.path = path;
                this.symbols = symbols;
            }
        }

        /// <summary>
        /// Resolves the steps after the object step inside the object the workspace returned; no
        /// object gives Ok with no node.
        /// </summary>
        internal sealed class LocalObjectPathResolver : FSharpFunc<FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>>, Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>
        {
            /// <summary>
            /// Index used for resolution, the steps that follow the object step, and the object's
            /// symbol.
            /// </summary>
            public global::Vallavan.Index.WorkspaceSymbolIndex symbols;
            public FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathStep> steps;
            public int objectSymbol;

            internal LocalObjectPathResolver(global::Vallavan.Index.WorkspaceSymbolIndex symbols, FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathStep> steps, int objectSymbol)
            {
                this.symbols = symbols;
                this.steps = steps;
                this.objectSymbol = objectSymbol;
            }

            /// <summary>
            /// The lookup result is turned into a resolution result right away, and the async only
            /// hands that value on.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> Invoke(FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>> found)
            {
                // None, which is null, means no object was found; that is Ok with no node rather
                // than an error. A null step list is resolved as an empty path.
                var result = found == null
                    ? FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewOk(null)
                    : ResolveLocalPath(new global::Vallavan.Syntax.AlPrismPath.PrismPath(steps ?? FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathStep>.Empty), objectSymbol, found.Value.ModuleId, found.Value.Item, symbols);
                // Wraps the already computed result in an async that completes with it.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new SuccessActivationFunc(result));
            }
        }

        /// <summary>Runs the object lookup, then hands its result to the continuation.</summary>
        internal sealed class AsyncBindContinuation : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Workspace object lookup to run first, and the continuation that turns its result
            /// into a resolution.
            /// </summary>
            public Microsoft.FSharp.Control.FSharpAsync<FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>>> part1;
            public FSharpFunc<FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>>, Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>> part2;

            internal AsyncBindContinuation(Microsoft.FSharp.Control.FSharpAsync<FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>>> part1, FSharpFunc<FSharpOption<global::Vallavan.Workspace.ModuleItem<AlObject>>, Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>> part2)
            {
                this.part1 = part1;
                this.part2 = part2;
            }

            /// <summary>
            /// Bind runs part1 in the caller's activation and passes its result to part2.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ctxt) =>
                Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, part1, part2);
        }

        /// <summary>
        /// Failure handler of a Uri link resolution: an exception raised while parsing becomes a
        /// SyntaxError result; any later exception is raised again.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> cjn(FSharpRef<bool> isParsing, Exception x) =>
            ParsingFailure(isParsing, x);

        /// <summary>The same failure handling for a string link.</summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> cjo(FSharpRef<bool> isParsing, Exception x) =>
            ParsingFailure(isParsing, x);

        /// <summary>
        /// isParsing is a shared ref cell, so its value when the exception arrives decides the
        /// outcome.
        /// </summary>
        private static Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ParsingFailure(FSharpRef<bool> isParsing, Exception x)
        {
            // Raised during parsing: becomes an Error SyntaxError result instead of propagating.
            if (isParsing.contents)
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new SuccessActivationFunc(
                    FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewError(PrismPathResolutionError.NewSyntaxError(x))));
            // Delay makes the exception surface when the async runs, not when this handler is
            // called.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Microsoft.FSharp.Control.FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>>>(() =>
                {
                    // Capture and Throw raise the exception again while keeping its original stack
                    // trace.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x).Throw();
                    // Unreachable, but the lambda must return a value.
                    return null;
                }));
        }

        /// <summary>
        /// The path of a node inside its object: the steps of every node below the object step,
        /// from the outermost down to the node itself, with names unqualified and no overload marker.
        /// </summary>
        internal static global::Vallavan.Syntax.AlPrismPath.PrismPath LocalPathOf(NodePath nodePath)
        {
            // Built by consing onto the front, so nodes visited later, which are higher in the
            // path, end up first.
            var steps = FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathStep>.Empty;
            // Walks upward and stops at the object step, at Top, or when TryUp is None, which is
            // null.
            for (var node = nodePath; node != null && !(node is NodePath.ObjectStep) && !(node is NodePath.Top); node = node.TryUp?.Value)
            {
                // Steps for this node only: unqualified names, no overload index and no symbol
                // index.
                var nodeSteps = new System.Collections.Generic.List<global::Vallavan.Syntax.AlPrismPath.PrismPathStep>(
                    new NodeStepPathSteps(nodePath, QNaming.Unqualified, null, null, node, 0, default));
                // Consing from the last step to the first keeps each node's own steps in their
                // order. Example: for a trigger under a field, the trigger's steps [t] are taken
                // first, then the field's [f], giving [f, t].
                for (var i = nodeSteps.Count - 1; i >= 0; i--)
                    steps = FSharpList<global::Vallavan.Syntax.AlPrismPath.PrismPathStep>.Cons(nodeSteps[i], steps);
            }
            return new global::Vallavan.Syntax.AlPrismPath.PrismPath(steps);
        }
    }
}
