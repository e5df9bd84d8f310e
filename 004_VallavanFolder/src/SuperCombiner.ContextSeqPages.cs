/*
 * Provides fold callbacks for page-related syntax. Each one reduces already-folded child results
 * to a single lazy IEnumerable<r>, either by returning a fixed sequence, by passing one child's
 * ResultValue through, or by concatenating several with SeqModule.Append. None of these callbacks
 * read the context c, the identifiers or the position arrays; they are accepted only to match the
 * callback shapes. Callbacks without fields are shared through a static Instance per <c, r> pair,
 * while the constant callbacks and PageClosure carry captured values. PageClosureFactory is called
 * first with a page's folded parts and returns a PageClosure, which is later given a keyword
 * identifier and positions and yields the property, layout, actions and code results in that
 * order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class ConstantFunc<c, r> : Microsoft.FSharp.Core.FSharpFunc<c, System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Stores the sequence that every later Invoke returns unchanged.
        /// </summary>
        internal ConstantFunc(System.Collections.Generic.IEnumerable<r> initial) => this.initial = initial;
        /// <summary>
        /// Returns the same sequence reference whatever the context, so every caller shares it and
        /// enumerates it again on its own.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx) => initial;
    }

    /// <summary>
    /// Joins the folded results of two sibling page actions into one sequence, keeping the first
    /// action's items ahead of the second's.
    /// </summary>
    internal sealed class AppendPageActionSeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>>, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// The type has no fields, so one instance serves every caller for a given c and r.
        /// </summary>
        internal static readonly AppendPageActionSeqs<c, r> Instance = new AppendPageActionSeqs<c, r>();
        /// <summary>
        /// Append is lazy, so neither input is enumerated here; if pa1cc yields [x, y] and pa2cc
        /// yields [z], enumerating the result gives x, y, z.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>> pa1cc, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>> pa2cc) => Microsoft.FSharp.Collections.SeqModule.Append(pa1cc.ResultValue, pa2cc.ResultValue);
    }

    /// <summary>
    /// Returns the folded property result as the node's result and ignores the identifier.
    /// </summary>
    internal sealed class PassThroughPropertySeq<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughPropertySeq<c, r> Instance = new PassThroughPropertySeq<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc) => pacc.ResultValue;
    }

    /// <summary>
    /// A two-argument constant callback that returns the stored sequence whatever the context and
    /// identifier.
    /// </summary>
    internal sealed class ConstantIdSeq<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Public and writable, so assigning a new sequence changes what later Invoke calls return
        /// on this instance.
        /// </summary>
        public System.Collections.Generic.IEnumerable<r> initial;
        internal ConstantIdSeq(System.Collections.Generic.IEnumerable<r> initial) => this.initial = initial;
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid) => initial;
    }

    /// <summary>
    /// Property items come first, then page action items; the identifier is not used.
    /// </summary>
    internal sealed class AppendPropertyAndActionSeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendPropertyAndActionSeqs<c, r> Instance = new AppendPropertyAndActionSeqs<c, r>();
        /// <summary>
        /// For example, pacc yielding [p1] and paacc yielding [a1, a2] gives p1, a1, a2 when
        /// enumerated.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>> paacc) => Microsoft.FSharp.Collections.SeqModule.Append(pacc.ResultValue, paacc.ResultValue);
    }

    /// <summary>
    /// Concatenates the result folded from an identifier child with the property result, with the
    /// identifier items first.
    /// </summary>
    internal sealed class AppendIdAndPropertySeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Identifier, System.Collections.Generic.IEnumerable<r>>, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendIdAndPropertySeqs<c, r> Instance = new AppendIdAndPropertySeqs<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Identifier, System.Collections.Generic.IEnumerable<r>> ridacc, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc) => Microsoft.FSharp.Collections.SeqModule.Append(ridacc.ResultValue, pacc.ResultValue);
    }

    /// <summary>
    /// Has the same body as PassThroughPropertySeq: it forwards pacc.ResultValue and ignores ctx
    /// and aid. It is a distinct type with its own Instance.
    /// </summary>
    internal sealed class PassThroughProperties<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughProperties<c, r> Instance = new PassThroughProperties<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc) => pacc.ResultValue;
    }

    /// <summary>
    /// Another property pass-through with the same behaviour as PassThroughPropertySeq; only the
    /// type and its Instance differ.
    /// </summary>
    internal sealed class PassThroughPropertyList<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughPropertyList<c, r> Instance = new PassThroughPropertyList<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc) => pacc.ResultValue;
    }

    /// <summary>
    /// Also forwards the property result unchanged; the context and identifier do not affect the
    /// output.
    /// </summary>
    internal sealed class PassThroughPropertyAccumulator<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughPropertyAccumulator<c, r> Instance = new PassThroughPropertyAccumulator<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc) => pacc.ResultValue;
    }

    /// <summary>
    /// Forwards the folded concrete page action result and drops the position array.
    /// </summary>
    internal sealed class PassThroughConcreteActions<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.ConcretePageAction, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughConcreteActions<c, r> Instance = new PassThroughConcreteActions<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.ConcretePageAction, System.Collections.Generic.IEnumerable<r>> cpaacc, System.Collections.Immutable.ImmutableArray<Syntax.Position> p) => cpaacc.ResultValue;
    }

    /// <summary>
    /// A one-argument constant callback with the same behaviour as ConstantFunc, except that its
    /// sequence is held in a public field.
    /// </summary>
    internal sealed class ConstantSeqThunk4<c, r> : Microsoft.FSharp.Core.FSharpFunc<c, System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Writable, so replacing it changes the result of every later Invoke on this instance.
        /// </summary>
        public System.Collections.Generic.IEnumerable<r> initial;
        internal ConstantSeqThunk4(System.Collections.Generic.IEnumerable<r> initial) => this.initial = initial;
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx) => initial;
    }

    /// <summary>
    /// Concatenates the results of two page action areas, keeping the first area's items ahead of
    /// the second's.
    /// </summary>
    internal sealed class AppendActionAreaSeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>>, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendActionAreaSeqs<c, r> Instance = new AppendActionAreaSeqs<c, r>();
        /// <summary>
        /// Lazy concatenation; an empty first area simply leaves the second area's items as the
        /// whole result.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>> paa1cc, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>> paa2cc) => Microsoft.FSharp.Collections.SeqModule.Append(paa1cc.ResultValue, paa2cc.ResultValue);
    }

    /// <summary>
    /// Combines a page action's result with its property result and ignores the identifier and
    /// positions.
    /// </summary>
    internal sealed class AppendActionAndPropertySeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>>, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendActionAndPropertySeqs<c, r> Instance = new AppendActionAndPropertySeqs<c, r>();
        /// <summary>
        /// The action items come before the property items, which matches the parameter order
        /// rather than the property-first order used by AppendPropertyAndActionSeqs.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier aaid, Folded<Syntax.PageAction, System.Collections.Generic.IEnumerable<r>> paacc, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, System.Collections.Immutable.ImmutableArray<Syntax.Position> _p) => Microsoft.FSharp.Collections.SeqModule.Append(paacc.ResultValue, pacc.ResultValue);
    }

    /// <summary>
    /// Combines a view's property result with the result of its optional extension layout, if there
    /// is one.
    /// </summary>
    internal sealed class AppendOptionalLayoutSeq<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageExtensionLayout, System.Collections.Generic.IEnumerable<r>>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendOptionalLayoutSeq<c, r> Instance = new AppendOptionalLayoutSeq<c, r>();
        /// <summary>
        /// get_IsNone is a static check that is true for None, which is null at runtime, so it does
        /// not dereference laccOpt. For example, None gives just the property items, while Some of
        /// a layout yielding [l1] after properties [p1] gives p1, l1.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier vid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageExtensionLayout, System.Collections.Generic.IEnumerable<r>>> laccOpt, System.Collections.Immutable.ImmutableArray<Syntax.Position> p) => Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageExtensionLayout, System.Collections.Generic.IEnumerable<r>>>.get_IsNone(laccOpt) ? pacc.ResultValue : Microsoft.FSharp.Collections.SeqModule.Append(pacc.ResultValue, laccOpt.Value.ResultValue);
    }

    /// <summary>
    /// Concatenates the result for one view tuple (identifier, property, optional layout,
    /// positions) with the result for a list of such tuples.
    /// </summary>
    internal sealed class AppendViewTupleLists<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>>, Folded<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendViewTupleLists<c, r> Instance = new AppendViewTupleLists<c, r>();
        /// <summary>
        /// The single tuple's items come first and the list's items follow, so repeated use along a
        /// list keeps element order.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>> pv1acc, Folded<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>>, System.Collections.Generic.IEnumerable<r>> pv2acc) => Microsoft.FSharp.Collections.SeqModule.Append(pv1acc.ResultValue, pv2acc.ResultValue);
    }

    /// <summary>
    /// Forwards the view's property result and discards the identifier and positions.
    /// </summary>
    internal sealed class PassThroughPropertyPositions<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughPropertyPositions<c, r> Instance = new PassThroughPropertyPositions<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Syntax.Identifier vid, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, System.Collections.Immutable.ImmutableArray<Syntax.Position> p) => pacc.ResultValue;
    }

    /// <summary>
    /// Concatenates one analysis view's result with the result for a list of analysis views.
    /// </summary>
    internal sealed class AppendAnalysisViewSeqs<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.AnalysisView, System.Collections.Generic.IEnumerable<r>>, Folded<Microsoft.FSharp.Collections.FSharpList<Syntax.AnalysisView>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly AppendAnalysisViewSeqs<c, r> Instance = new AppendAnalysisViewSeqs<c, r>();
        /// <summary>
        /// The single view's items precede the list's items; nothing is enumerated until the caller
        /// enumerates the result.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.AnalysisView, System.Collections.Generic.IEnumerable<r>> av1acc, Folded<Microsoft.FSharp.Collections.FSharpList<Syntax.AnalysisView>, System.Collections.Generic.IEnumerable<r>> av2acc) => Microsoft.FSharp.Collections.SeqModule.Append(av1acc.ResultValue, av2acc.ResultValue);
    }

    /// <summary>
    /// Forwards the folded action area result and ignores the positions.
    /// </summary>
    internal sealed class PassThroughActionAreas<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughActionAreas<c, r> Instance = new PassThroughActionAreas<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.PageActionArea, System.Collections.Generic.IEnumerable<r>> paaacc, System.Collections.Immutable.ImmutableArray<Syntax.Position> p) => paaacc.ResultValue;
    }

    /// <summary>
    /// Forwards the folded control area result and ignores the positions.
    /// </summary>
    internal sealed class PassThroughControlAreas<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.PageControlArea, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughControlAreas<c, r> Instance = new PassThroughControlAreas<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Syntax.PageControlArea, System.Collections.Generic.IEnumerable<r>> pcaacc, System.Collections.Immutable.ImmutableArray<Syntax.Position> p) => pcaacc.ResultValue;
    }

    /// <summary>
    /// Returns the folded result for the whole list of view tuples without changing it.
    /// </summary>
    internal sealed class PassThroughViewTuples<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughViewTuples<c, r> Instance = new PassThroughViewTuples<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Syntax.Identifier, Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>>, System.Collections.Generic.IEnumerable<r>> pvlacc) => pvlacc.ResultValue;
    }

    /// <summary>
    /// Returns the folded result for the analysis view list without changing it.
    /// </summary>
    internal sealed class PassThroughAnalysisViews<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Microsoft.FSharp.Collections.FSharpList<Syntax.AnalysisView>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
        internal static readonly PassThroughAnalysisViews<c, r> Instance = new PassThroughAnalysisViews<c, r>();
        public override System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Microsoft.FSharp.Collections.FSharpList<Syntax.AnalysisView>, System.Collections.Generic.IEnumerable<r>> avlacc) => avlacc.ResultValue;
    }

    /// <summary>
    /// The first stage of a curried page callback: it takes the context and the folded property,
    /// optional layout, optional actions and code results, and returns a function that still needs
    /// an identifier and a position array.
    /// </summary>
    internal sealed class PageClosureFactory<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>>, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageLayout, System.Collections.Generic.IEnumerable<r>>>, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageActions, System.Collections.Generic.IEnumerable<r>>>, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>>, Microsoft.FSharp.Core.FSharpFunc<Syntax.Identifier, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>>>
    {
        internal static readonly PageClosureFactory<c, r> Instance = new PageClosureFactory<c, r>();
        /// <summary>
        /// Each call allocates a new PageClosure that holds these arguments; no combining happens
        /// until that closure is invoked.
        /// </summary>
        public override Microsoft.FSharp.Core.FSharpFunc<Syntax.Identifier, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>> Invoke(c ctx, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageLayout, System.Collections.Generic.IEnumerable<r>>> placc, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageActions, System.Collections.Generic.IEnumerable<r>>> paacc, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>> cacc) =>
            new PageClosure<c, r>(this, ctx, pacc, placc, paacc, cacc);
    }

    /// <summary>
    /// Holds a page's folded parts until the identifier and positions arrive, then concatenates
    /// them in a fixed order.
    /// </summary>
    internal sealed class PageClosure<c, r> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Syntax.Position>, System.Collections.Generic.IEnumerable<r>>
    {
        public PageClosureFactory<c, r> Factory;
        public c ctx;
        public Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc;
        /// <summary>
        /// Null stands for None, meaning the page had no layout; Invoke checks for null before
        /// reading Value.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageLayout, System.Collections.Generic.IEnumerable<r>>> placc;
        /// <summary>
        /// Null stands for None, meaning the page had no actions section.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageActions, System.Collections.Generic.IEnumerable<r>>> paacc;
        /// <summary>
        /// Not optional, so Invoke always appends its ResultValue.
        /// </summary>
        public Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>> cacc;

        internal PageClosure(PageClosureFactory<c, r> factory, c ctx, Folded<Syntax.Property, System.Collections.Generic.IEnumerable<r>> pacc, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageLayout, System.Collections.Generic.IEnumerable<r>>> placc, Microsoft.FSharp.Core.FSharpOption<Folded<Syntax.PageActions, System.Collections.Generic.IEnumerable<r>>> paacc, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Syntax.Position>>, System.Collections.Generic.IEnumerable<r>> cacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }

        /// <summary>
        /// keywordId and p are accepted to complete the curried call but do not affect the sequence
        /// produced.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<r> Invoke(Syntax.Identifier keywordId, System.Collections.Immutable.ImmutableArray<Syntax.Position> p)
        {
            // Starts from the property items and appends layout items only when a layout was
            // present. For example, pacc [a], placc None, paacc Some [b] and cacc [c] give a, b,
            // c.
            var withLayout = placc == null
                ? pacc.ResultValue
                : Microsoft.FSharp.Collections.SeqModule.Append(pacc.ResultValue, placc.Value.ResultValue);
            // Adds action items after the properties and layout when present; if they are absent,
            // withLayout is passed on unchanged.
            var withActions = paacc == null
                ? withLayout
                : Microsoft.FSharp.Collections.SeqModule.Append(withLayout, paacc.Value.ResultValue);
            // The code results always come last, so their items follow everything else from the
            // page.
            return Microsoft.FSharp.Collections.SeqModule.Append(withActions, cacc.ResultValue);
        }
    }
}
