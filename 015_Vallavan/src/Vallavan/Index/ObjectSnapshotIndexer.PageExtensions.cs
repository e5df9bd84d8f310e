/*
 * Turns folded syntax of page extensions, request pages and control or action changes into index
 * nodes, each wrapped in an ObjectIndexSearchResult. Each callback receives the current context
 * plus child results that a fold has already computed as Folded values, and reads either Source
 * (the syntax itself) or Result (the child results). The shared find helpers turn those child
 * results into typed lists. The two request-page visitors take five arguments and return a closure
 * that waits for a keyword identifier and positions before it builds anything. Every node built
 * here gets the context as Some(ctx), and every final Invoke returns a one-element sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSnapshotIndexer
{
    internal sealed partial class ActionAreaIndexer<TContext>
    {
        /// <summary>
        /// Holds one shared instance per closed TContext, because each generic instantiation has
        /// its own static field.
        /// </summary>
        internal static readonly ActionAreaIndexer<TContext> Instance = new ActionAreaIndexer<TContext>();
    }

    [Serializable]
    internal sealed class PageExtensionVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Identifier,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>>,
            ImmutableArray<Position>,
            IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// None of these closure classes has fields, so one shared instance per TContext can serve
        /// every call; the constructors are internal so callers use Instance.
        /// </summary>
        internal static readonly PageExtensionVisitor<TContext> Instance = new PageExtensionVisitor<TContext>();

        internal PageExtensionVisitor()
        {
        }

        /// <summary>
        /// Builds a page view node from the extension's identifier, its folded properties and its
        /// optional folded layout.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(
            TContext ctx,
            Identifier vid,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> laccOpt,
            ImmutableArray<Position> p)
        {
            // Only the Result side of the property fold is read; the Property syntax in Source is
            // not used here.
            var properties = findProperties<TContext>(pacc.Result);
            // F# represents None as null, so this null test means "a layout was present". A
            // missing layout gives an empty list, and the node is still built.
            var controlChanges = laccOpt != null
                ? findPageControlChanges<TContext>(laccOpt.Value.Result)
                : FSharpList<PageControlChangeIndexNode<TContext>>.Empty;

            // The singleton sequence lets the caller merge this node with the results of sibling
            // nodes as plain sequences.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewPageViewIndex(
                    new PageViewIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), vid, properties, controlChanges)));
        }
    }

    /// <summary>
    /// The fold calls this with five arguments, but the request-page node also needs the keyword
    /// identifier and positions. It therefore returns a RequestPageSearch closure that holds the
    /// five values until the last two arrive.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionLayoutVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>>,
            FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<TContext>>>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>
    {
        internal static readonly PageExtensionLayoutVisitor<TContext> Instance = new PageExtensionLayoutVisitor<TContext>();

        internal PageExtensionLayoutVisitor()
        {
        }

        /// <summary>
        /// The returned object is an OptimizedClosures.FSharpFunc with two arguments. A caller can
        /// apply it either as Invoke(id, pos) or curried, one argument at a time, and both routes
        /// reach the two-argument Invoke below.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Invoke(
            TContext ctx,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc,
            FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> placcOpt,
            FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> paaccOpt,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc)
        {
            // Passes this visitor as the factory, and passes every fold value as it is received.
            // The find helpers do not run until the closure is invoked.
            return new RequestPageSearch<TContext>(this, ctx, pacc, placcOpt, paaccOpt, cacc);
        }
    }

    /// <summary>
    /// Stores the captured arguments of PageExtensionLayoutVisitor in public fields and builds the
    /// request page node when given the keyword identifier and its positions.
    /// </summary>
    [Serializable]
    internal sealed class RequestPageSearch<TContext>
        : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// Factory is the visitor that created this closure. The remaining fields are the five
        /// values it captured, and Invoke reads them unchanged.
        /// </summary>
        public PageExtensionLayoutVisitor<TContext> Factory;
        public TContext ctx;
        public Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;
        public FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> placcOpt;
        public FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> paaccOpt;
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc;

        /// <summary>
        /// Only copies the arguments into fields. No option is unwrapped here, so a None layout or
        /// None actions value stays null until Invoke checks it.
        /// </summary>
        internal RequestPageSearch(
            PageExtensionLayoutVisitor<TContext> factory,
            TContext ctx,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc,
            FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> placcOpt,
            FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> paaccOpt,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placcOpt = placcOpt;
            this.paaccOpt = paaccOpt;
            this.cacc = cacc;
        }

        /// <summary>
        /// Builds the node from the captured folds and the keyword identifier. Each call runs every
        /// find helper again on the stored results, with no caching between calls.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(Identifier keywordId, ImmutableArray<Position> pos)
        {
            // Properties and triggers (next steps) both come from the same property fold result.
            var properties = findProperties<TContext>(pacc.Result);
            // Control areas come from the page layout fold and action areas come from the page
            // actions fold. Each option that is None (null) becomes an empty list, so a request
            // page with neither section still yields a node.
            var controlAreas = placcOpt != null
                ? findPageControlAreas<TContext>(placcOpt.Value.Result)
                : FSharpList<PageControlAreaIndexNode<TContext>>.Empty;
            var actionAreas = paaccOpt != null
                ? findPageActionAreas<TContext>(paaccOpt.Value.Result)
                : FSharpList<PageActionAreaIndexNode<TContext>>.Empty;
            var triggers = findTriggers<TContext>(pacc.Result);
            // Variables and procedures both come from the code fold, whose Source holds variable,
            // procedure and event declarations with positions.
            var variables = findVariables<TContext>(cacc.Result);
            var procedures = findProcedures<TContext>(cacc.Result);

            // The position argument is not passed to the node. Only keywordId from this second
            // step is stored, next to the values captured earlier.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewRequestPageIndex(
                    new RequestPageIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), properties, triggers, controlAreas, actionAreas, variables, procedures, keywordId)));
        }
    }

    /// <summary>
    /// Plays the same role as PageExtensionLayoutVisitor for report extension request pages, but
    /// its optional folds hold extension layout and extension actions, not a full layout and
    /// actions.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionActionsVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>>,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<ObjectIndexSearchResult<TContext>>>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>
    {
        internal static readonly PageExtensionActionsVisitor<TContext> Instance = new PageExtensionActionsVisitor<TContext>();

        internal PageExtensionActionsVisitor()
        {
        }

        /// <summary>
        /// Captures the five fold values in a ReportExtensionRequestPageSearch. The node is built
        /// only once that closure gets the keyword identifier and positions.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Invoke(
            TContext ctx,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxlaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxaaccOpt,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc)
        {
            return new ReportExtensionRequestPageSearch<TContext>(this, ctx, pacc, pxlaccOpt, pxaaccOpt, cacc);
        }
    }

    /// <summary>
    /// Stores the values captured by PageExtensionActionsVisitor and builds the report extension
    /// request page node when it is invoked.
    /// </summary>
    [Serializable]
    internal sealed class ReportExtensionRequestPageSearch<TContext>
        : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// Factory is the creating visitor. The other fields mirror the constructor arguments one
        /// to one.
        /// </summary>
        public PageExtensionActionsVisitor<TContext> Factory;
        public TContext ctx;
        public Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;
        public FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxlaccOpt;
        public FSharpOption<Folded<PageExtensionActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxaaccOpt;
        public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc;

        internal ReportExtensionRequestPageSearch(
            PageExtensionActionsVisitor<TContext> factory,
            TContext ctx,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxlaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<ObjectIndexSearchResult<TContext>>>> pxaaccOpt,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<TContext>>> cacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pxlaccOpt = pxlaccOpt;
            this.pxaaccOpt = pxaaccOpt;
            this.cacc = cacc;
        }

        /// <summary>
        /// Produces a single ReportExtensionRequestPageIndex from the captured folds plus
        /// keywordId; p is not part of the node.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            // A None layout or actions option (null in F#) gives an empty change list. For
            // example, an extension with only an actions section gets no control changes and the
            // action changes from pxaaccOpt.
            var pageControlChanges = pxlaccOpt != null
                ? findPageControlChanges<TContext>(pxlaccOpt.Value.Result)
                : FSharpList<PageControlChangeIndexNode<TContext>>.Empty;
            var pageActionChanges = pxaaccOpt != null
                ? findPageActionChanges<TContext>(pxaaccOpt.Value.Result)
                : FSharpList<PageActionChangeIndexNode<TContext>>.Empty;
            // Unlike RequestPageSearch, only triggers are taken from the property fold, because
            // this node type has no properties slot.
            var triggers = findTriggers<TContext>(pacc.Result);
            var variables = findVariables<TContext>(cacc.Result);
            var procedures = findProcedures<TContext>(cacc.Result);

            // The argument order must match the ReportExtensionRequestPageIndexNode constructor:
            // context, triggers, control changes, action changes, variables, procedures, keyword.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewReportExtensionRequestPageIndex(
                    new ReportExtensionRequestPageIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), triggers, pageControlChanges, pageActionChanges, variables, procedures, keywordId)));
        }
    }

    /// <summary>
    /// Builds the Add variant of a page control change, which records the anchor identifier, the
    /// positioning and the new controls.
    /// </summary>
    [Serializable]
    internal sealed class AddControlChangeSearch<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Positioning,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly AddControlChangeSearch<TContext> Instance = new AddControlChangeSearch<TContext>();

        internal AddControlChangeSearch()
        {
        }

        /// <summary>
        /// The identifier fold contributes its Source, which is the anchor Identifier itself, and
        /// its Result is ignored.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(
            TContext ctx,
            Positioning p,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> aidacc,
            Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>> pcacc)
        {
            // New controls come from the Result of the page-control fold, not from the PageControl
            // syntax.
            var controls = findPageControls<TContext>(pcacc.Result);
            // Wraps the node in two layers: first as the Add case of PageControlChangeIndexNode,
            // then as a PageControlChangeIndex search result.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewPageControlChangeIndex(
                    PageControlChangeIndexNode<TContext>.NewAdd(
                        new AddControlChangeIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aidacc.Source, controls, p))));
        }
    }

    /// <summary>
    /// Builds the Modify variant of a page control change from the changed control's identifier and
    /// its property fold.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeNameVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly ControlChangeNameVisitor<TContext> Instance = new ControlChangeNameVisitor<TContext>();

        internal ControlChangeNameVisitor()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(
            TContext ctx,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> aidacc,
            Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            // Properties and triggers both come from the one property fold result, in the same way
            // as for request pages.
            var properties = findProperties<TContext>(pacc.Result);
            var triggers = findTriggers<TContext>(pacc.Result);
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewPageControlChangeIndex(
                    PageControlChangeIndexNode<TContext>.NewModify(
                        new ModifyControlChangeIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aidacc.Source, properties, triggers))));
        }
    }

    /// <summary>
    /// Builds the Move variant of a page control change: which control is the anchor, where it
    /// goes, and which controls move.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeTypeVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Positioning,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly ControlChangeTypeVisitor<TContext> Instance = new ControlChangeTypeVisitor<TContext>();

        internal ControlChangeTypeVisitor()
        {
        }

        /// <summary>
        /// Only Source values are used. This case needs the identifiers as written, not any results
        /// folded from them.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(
            TContext ctx,
            Positioning psng,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> aidacc,
            Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> idsacc)
        {
            // idsacc.Source is the raw list of identifiers to move, kept in the list's order, and
            // psng says where they go relative to the anchor aidacc.Source.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewPageControlChangeIndex(
                    PageControlChangeIndexNode<TContext>.NewMove(
                        new MoveControlChangeIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aidacc.Source, psng, idsacc.Source))));
        }
    }

    [Serializable]
    internal sealed partial class ActionChangeVisitor<TContext>
        : OptimizedClosures.FSharpFunc<
            TContext,
            Positioning,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>,
            IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// There is one shared instance per TContext, like the other stateless visitors here.
        /// </summary>
        internal static readonly ActionChangeVisitor<TContext> Instance = new ActionChangeVisitor<TContext>();

        internal ActionChangeVisitor()
        {
        }

        /// <summary>
        /// Builds the Add variant of a page action change: the actions are the page-action results of
        /// the folded actions, in source order.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(
            TContext ctx,
            Positioning psng,
            Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> aidacc,
            Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>> paacc)
        {
            // Keeps only PageActionIndex results and unwraps their nodes; results of any other
            // case map to None, which Choose drops. For example, results [PageActionIndex a1,
            // PageControlIndex c, PageActionIndex a2] give actions [a1; a2].
            var actions = ListModule.OfSeq(SeqModule.Choose(
                FSharpFunc<ObjectIndexSearchResult<TContext>, FSharpOption<PageActionIndexNode<TContext>>>.FromConverter(r =>
                    r is ObjectIndexSearchResult<TContext>.PageActionIndex a ? FSharpOption<PageActionIndexNode<TContext>>.Some(a.Item) : null),
                paacc.Result));
            // AddActionChangeIndexNode takes its arguments in a different order from the control
            // nodes, with positioning first and context last. Both the identifier and the context
            // are passed as Some.
            return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(
                ObjectIndexSearchResult<TContext>.NewPageActionChangeIndex(
                    PageActionChangeIndexNode<TContext>.NewAdd(
                        new AddActionChangeIndexNode<TContext>(psng, actions, FSharpOption<Identifier>.Some(aidacc.Source), FSharpOption<TContext>.Some(ctx)))));
        }
    }
}
