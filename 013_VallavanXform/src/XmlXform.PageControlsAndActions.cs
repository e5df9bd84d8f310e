/*
 * Supplies the page-related cases of a fold that turns the syntax of pages, their controls, views
 * and actions into markup values of type ls. Each method returns a curried F# function built with
 * FuncConvert.FromFunc. That function takes a context first and then the node's fields, and each
 * child arrives as a Folded accumulator whose Result already holds that child's markup. None of
 * the bodies reads the context. Empty and sequence cases produce marker and pair elements,
 * positioned cases pass positions to PositionedElement helpers through a PositionMarkup function
 * supplied by the caller, and several leaf cases return only their properties' markup.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using Markup;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Xform;

using static Markup.ls;

public static partial class XmlXform
{
    /// <summary>
    /// Puts the head expression's markup and the already folded tail's markup side by side as the
    /// two children of one OrderByExpressionList element.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<OrderByExpression, ls>, FSharpFunc<Folded<FSharpList<OrderByExpression>, ls>, ls>>> FoldOrderByExpressions<TContext>()
    {
        return FuncConvert.FromFunc<TContext, Folded<OrderByExpression, ls>, Folded<FSharpList<OrderByExpression>, ls>, ls>((TContext ctx, Folded<OrderByExpression, ls> obeacc, Folded<FSharpList<OrderByExpression>, ls> obesacc) =>
            Element2("OrderByExpressionList", obeacc.Result, obesacc.Result));
    }

    /// <summary>
    /// Only IsDescending is tested, so every other direction yields Ascending.
    /// </summary>
    static string SortDirectionName(SortDirection sd) => sd.IsDescending ? "Descending" : "Ascending";

    /// <summary>
    /// The sort direction as an Order attribute, then the folded field names.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<SortDirection, FSharpFunc<Folded<FSharpList<Identifier>, ls>, ls>>> FoldSortBy<TContext>()
    {
        // For a descending sort on two fields, the element carries Order set to Descending,
        // followed by the markup the identifier-list fold built for both fields.
        return FuncConvert.FromFunc<TContext, SortDirection, Folded<FSharpList<Identifier>, ls>, ls>((TContext ctx, SortDirection sd, Folded<FSharpList<Identifier>, ls> fieldsacc) =>
            Element2("OrderByExpression", NewAttribute("Order", SortDirectionName(sd)), fieldsacc.Result));
    }

    /// <summary>
    /// The sort direction, when the view names one, then the sorting fields and the filters.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<FSharpList<Identifier>, ls>, FSharpFunc<FSharpOption<SortDirection>, FSharpFunc<Folded<FSharpList<Condition>, ls>, ls>>>> FoldTableView<TContext>()
    {
        // F# represents None as null, so a view without a direction gets Empty in the attribute
        // slot and still has three children; a Some descending value gives Order set to
        // Descending.
        return FuncConvert.FromFunc<TContext, Folded<FSharpList<Identifier>, ls>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, ls>, ls>((TContext ctx, Folded<FSharpList<Identifier>, ls> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, ls> filtersacc) =>
            Element3("ViewExpression", sd == null ? Empty : NewAttribute("Order", SortDirectionName(sd.Value)), fieldsacc.Result, filtersacc.Result));
    }

    /// <summary>
    /// An empty control list becomes a PageControlEmpty marker element with no content rather than
    /// producing nothing.
    /// </summary>
    static FSharpFunc<TContext, ls> FoldPageControlEmpty<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx) =>
            NewElement("PageControlEmpty", Empty));
    }

    /// <summary>
    /// Sequences are binary: the two halves become the two children of one element, so a run of
    /// three controls nests one sequence inside another.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<PageControl, ls>, FSharpFunc<Folded<PageControl, ls>, ls>>> FoldPageControlSequence<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Folded<PageControl, ls> pc1acc, Folded<PageControl, ls> pc2acc) =>
            Element2("PageControlSequence", pc1acc.Result, pc2acc.Result));
    }

    /// <summary>
    /// Wraps the concrete control's markup in a PageControl element and hands the whole position
    /// array, with the caller's PositionMarkup, to PositionedElement1.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<ConcretePageControl, ls>, FSharpFunc<ImmutableArray<Position>, ls>>> FoldConcretePageControl<TContext>(FSharpFunc<Position, ls> PositionMarkup)
    {
        return FuncConvert.FromFunc((TContext ctx, Folded<ConcretePageControl, ls> cpcacc, ImmutableArray<Position> p) =>
            PositionedElement1(PositionMarkup, "PageControl", cpcacc.Result, p));
    }

    /// <summary>
    /// Renders the first position in p through PositionMarkup.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<PageControl, ls>, FSharpFunc<ImmutableArray<Position>, ls>>> FoldPageControls<TContext>(FSharpFunc<Position, ls> PositionMarkup)
    {
        // Same shape as FoldConcretePageControl, but the element is named PageControls and wraps
        // the whole folded control tree.
        return FuncConvert.FromFunc((TContext ctx, Folded<PageControl, ls> pcacc, ImmutableArray<Position> p) =>
            PositionedElement1(PositionMarkup, "PageControls", pcacc.Result, p));
    }

    /// <summary>
    /// The label's identifier is dropped; only the properties' markup comes out, so a label adds no
    /// element of its own.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> FoldPageLabel<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier lid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// The single position is wrapped in a one-element ImmutableArray to fit the same helper as the
    /// array-taking cases; the children are the Name attribute, the expression markup and the
    /// properties markup, in that order.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, ls>, FSharpFunc<Folded<Property, ls>, FSharpFunc<Position, ls>>>>> FoldPageField<TContext>(FSharpFunc<Position, ls> PositionMarkup)
    {
        // The position is the one of the source expression.
        return FuncConvert.FromFunc((TContext ctx, Identifier fid, Folded<Expression, ls> eacc, Folded<Property, ls> pacc, Position pos) =>
            PositionedElement3(PositionMarkup, "FieldControl", NewAttribute("Name", fid.Name), eacc.Result, pacc.Result, ImmutableArray.Create(pos)));
    }

    /// <summary>
    /// The part's name and type are dropped; the result is the properties' markup alone.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPagePart<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier pid, Identifier typ, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// As with FoldPagePart, the name and type are not rendered; only the properties' markup is
    /// returned.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageSystemPart<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier pid, Identifier typ, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// The name and the object reference are dropped; only the properties are rendered.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageObjectPart<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier pid, ObjectReference poref, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// The control's name and object reference are dropped; only the properties are rendered.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageUserControl<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier uid, ObjectReference cid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    static FSharpFunc<TContext, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, FSharpFunc<Folded<PageControl, ls>, FSharpFunc<Folded<PageAction, ls>, ls>>>>>> FoldPageGroup<TContext>()
    {
        // Returns a closure after five arguments instead of markup, so the curried signature still
        // has six steps. The element is built when the actions accumulator is applied.
        return FuncConvert.FromFunc<TContext, PageGroupKind, Identifier, Folded<Property, ls>, Folded<PageControl, ls>, FSharpFunc<Folded<PageAction, ls>, ls>>((TContext ctx, PageGroupKind kind, Identifier id, Folded<Property, ls> pacc, Folded<PageControl, ls> pcacc) => new PageGroupClosure<TContext>(ctx, kind, id, pacc, pcacc));
    }

    /// <summary>
    /// Holds the five arguments FoldPageGroup has already received and acts as the function still
    /// waiting for the actions accumulator; applying it builds the PageGroupControl element.
    /// </summary>
    [System.Serializable]
    internal sealed class PageGroupClosure<TContext> : FSharpFunc<Folded<PageAction, ls>, ls> {
        /// <summary>
        /// Kept with the other captured arguments; Invoke does not read it.
        /// </summary>
        public TContext ctx;

        /// <summary>
        /// Rendered as the Kind attribute through ToString.
        /// </summary>
        public PageGroupKind kind;

        /// <summary>
        /// Its Name becomes the Name attribute.
        /// </summary>
        public Identifier id;

        /// <summary>
        /// The properties accumulator, rendered as the third child.
        /// </summary>
        public Folded<Property, ls> pacc;

        /// <summary>
        /// The controls accumulator, rendered as the fourth child, before the actions.
        /// </summary>
        public Folded<PageControl, ls> pcacc;

        /// <summary>
        /// Only stores the arguments; the Result values of the accumulators are read later, in
        /// Invoke.
        /// </summary>
        internal PageGroupClosure(TContext ctx, PageGroupKind kind, Identifier id, Folded<Property, ls> pacc, Folded<PageControl, ls> pcacc) {
            this.ctx = ctx;
            this.kind = kind;
            this.id = id;
            this.pacc = pacc;
            this.pcacc = pcacc;
        }

        /// <summary>
        /// Runs only once all six arguments are present: kind and name, then properties, controls
        /// and actions.
        /// </summary>
        public override ls Invoke(Folded<PageAction, ls> paacc) {
            // The group emits Kind before Name, and its controls sit between the properties and
            // the actions.
            return Element5("PageGroupControl", NewAttribute("Kind", kind.ToString()), NewAttribute("Name", id.Name), pacc.Result, pcacc.Result, paacc.Result);
        }
    }

    /// <summary>
    /// Same marker pattern as PageControlEmpty, applied to control areas.
    /// </summary>
    static FSharpFunc<TContext, ls> FoldPageControlAreaEmpty<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx) =>
            NewElement("PageControlAreaEmpty", Empty));
    }

    /// <summary>
    /// The two area halves become the two children of one sequence element.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<PageControlArea, ls>, FSharpFunc<Folded<PageControlArea, ls>, ls>>> FoldPageControlAreaSequence<TContext>()
    {
        return FuncConvert.FromFunc<TContext, Folded<PageControlArea, ls>, Folded<PageControlArea, ls>, ls>((TContext ctx, Folded<PageControlArea, ls> pca1acc, Folded<PageControlArea, ls> pca2acc) =>
            Element2("PageControlAreaSequence", pca1acc.Result, pca2acc.Result));
    }

    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, ls>, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageControlArea<TContext>()
    {
        // The children are the Name attribute, then the controls, then the properties.
        return FuncConvert.FromFunc<TContext, Identifier, Folded<PageControl, ls>, Folded<Property, ls>, ls>((TContext ctx, Identifier aid, Folded<PageControl, ls> pcacc, Folded<Property, ls> pacc) =>
            Element3("PageControlArea", NewAttribute("Name", aid.Name), pcacc.Result, pacc.Result));
    }

    /// <summary>
    /// An empty action list becomes a PageActionEmpty marker element with no content.
    /// </summary>
    static FSharpFunc<TContext, ls> FoldPageActionEmpty<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx) =>
            NewElement("PageActionEmpty", Empty));
    }

    /// <summary>
    /// Same binary pairing as the control sequence, applied to actions.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<PageAction, ls>, FSharpFunc<Folded<PageAction, ls>, ls>>> FoldPageActionSequence<TContext>()
    {
        return FuncConvert.FromFunc<TContext, Folded<PageAction, ls>, Folded<PageAction, ls>, ls>((TContext ctx, Folded<PageAction, ls> pa1cc, Folded<PageAction, ls> pa2cc) =>
            Element2("PageActionSequence", pa1cc.Result, pa2cc.Result));
    }

    /// <summary>
    /// The action's name is dropped; only its properties are rendered.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> FoldPageAction<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier aid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    static FSharpFunc<TContext, FSharpFunc<Identifier, ls>> FoldPageActionSeparator<TContext>()
    {
        // A separator has no properties, so its element carries only the Name attribute.
        return FuncConvert.FromFunc<TContext, Identifier, ls>((TContext ctx, Identifier aid) =>
            NewElement("ActionSeparator", NewAttribute("Name", aid.Name)));
    }

    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, FSharpFunc<Folded<PageAction, ls>, ls>>>> FoldPageActionGroup<TContext>()
    {
        // Properties come before the grouped actions here, the reverse of the order in
        // PageActionArea.
        return FuncConvert.FromFunc<TContext, Identifier, Folded<Property, ls>, Folded<PageAction, ls>, ls>((TContext ctx, Identifier aid, Folded<Property, ls> pacc, Folded<PageAction, ls> paacc) =>
            Element3("PageActionGroup", NewAttribute("Name", aid.Name), pacc.Result, paacc.Result));
    }

    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, ls>, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageActionReference<TContext>()
    {
        // The children are the Name attribute, then the folded referenced identifier, then the
        // properties.
        return FuncConvert.FromFunc<TContext, Identifier, Folded<Identifier, ls>, Folded<Property, ls>, ls>((TContext ctx, Identifier aid, Folded<Identifier, ls> ridacc, Folded<Property, ls> paacc) =>
            Element3("ActionRef", NewAttribute("Name", aid.Name), ridacc.Result, paacc.Result));
    }

    /// <summary>
    /// The custom action's name is dropped; the result is its properties' markup.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> FoldPageCustomAction<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier aid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// The system action's name is dropped; the result is its properties' markup.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> FoldPageSystemAction<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier aid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    /// <summary>
    /// The upload action's name is dropped; the result is its properties' markup.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> FoldPageFileUploadAction<TContext>()
    {
        return FuncConvert.FromFunc((TContext ctx, Identifier aid, Folded<Property, ls> pacc) =>
            pacc.Result);
    }

    static FSharpFunc<TContext, FSharpFunc<Folded<ConcretePageAction, ls>, FSharpFunc<ImmutableArray<Position>, ls>>> FoldConcretePageAction<TContext>()
    {
        // Positions are ignored and the concrete action's markup passes through unwrapped, whereas
        // FoldConcretePageControl adds a positioned PageControl element.
        return FuncConvert.FromFunc((TContext ctx, Folded<ConcretePageAction, ls> cpaacc, ImmutableArray<Position> p) =>
            cpaacc.Result);
    }

    static FSharpFunc<TContext, ls> FoldPageActionAreaEmpty<TContext>()
    {
        // Same marker pattern as the other empty cases, applied to action areas.
        return FuncConvert.FromFunc((TContext ctx) =>
            NewElement("PageActionAreaEmpty", Empty));
    }

    static FSharpFunc<TContext, FSharpFunc<Folded<PageActionArea, ls>, FSharpFunc<Folded<PageActionArea, ls>, ls>>> FoldPageActionAreaSequence<TContext>()
    {
        // The two action-area halves become the two children of one sequence element.
        return FuncConvert.FromFunc<TContext, Folded<PageActionArea, ls>, Folded<PageActionArea, ls>, ls>((TContext ctx, Folded<PageActionArea, ls> paa1cc, Folded<PageActionArea, ls> paa2cc) =>
            Element2("PageActionAreaSequence", paa1cc.Result, paa2cc.Result));
    }

    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, ls>, FSharpFunc<Folded<Property, ls>, ls>>>> FoldPageActionArea<TContext>()
    {
        // Actions come before properties, the same order FoldPageControlArea uses for controls and
        // properties.
        return FuncConvert.FromFunc<TContext, Identifier, Folded<PageAction, ls>, Folded<Property, ls>, ls>((TContext ctx, Identifier aaid, Folded<PageAction, ls> paacc, Folded<Property, ls> pacc) =>
            Element3("PageActionArea", NewAttribute("Name", aaid.Name), paacc.Result, pacc.Result));
    }

    /// <summary>
    /// The positions go to PositionedElement3; the third child is whatever Optional makes of the
    /// optional layout accumulator.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, ls>>, FSharpFunc<ImmutableArray<Position>, ls>>>>> FoldPageView<TContext>(FSharpFunc<Position, ls> PositionMarkup)
    {
        // The view's layout changes are optional; without them the element holds name and properties.
        return FuncConvert.FromFunc((TContext ctx, Identifier vid, Folded<Property, ls> pacc, FSharpOption<Folded<PageExtensionLayout, ls>> laccOpt, ImmutableArray<Position> p) =>
            PositionedElement3(PositionMarkup, "PageView", NewAttribute("Name", vid.Name), pacc.Result, Optional(laccOpt), p));
    }

    /// <summary>
    /// The first view and the remaining views.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, ls>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, ls>, ls>>> FoldPageViews<TContext>()
    {
        // The head view and the already folded tail become the two children of PageViewList, the
        // same shape as FoldOrderByExpressions.
        return FuncConvert.FromFunc<TContext, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, ls>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, ls>, ls>((TContext ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, ls> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, ls> pv2acc) =>
            Element2("PageViewList", pv1acc.Result, pv2acc.Result));
    }

    static FSharpFunc<TContext, FSharpFunc<Folded<PageActionArea, ls>, FSharpFunc<ImmutableArray<Position>, ls>>> FoldPageActions<TContext>()
    {
        // The action area's markup passes through with its positions ignored, so no element of its
        // own marks the actions section.
        return FuncConvert.FromFunc((TContext ctx, Folded<PageActionArea, ls> paaacc, ImmutableArray<Position> p) =>
            paaacc.Result);
    }
}
