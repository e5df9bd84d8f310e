/*
 * Provides small F# function objects that each turn a context plus one or more already computed
 * child results into a single IEnumerable<TResult>. Combiners with two child results read each
 * one's ResultValue and join them with Seq.append, left argument first. Pass-through combiners
 * return one child's sequence unchanged. Constant combiners return a sequence fixed at
 * construction, whatever they are called with. Two combiners first capture their arguments in a
 * second closure and only join the sequences once that closure is given the position array. None
 * of them reads the context, identifiers or positions when building its result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class AnalysisViewCombiner3<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<AnalysisView>, IEnumerable<r>>, Identifier, IEnumerable<r>>
        {
            /// <summary>
            /// Takes all five arguments in one call, so no partial application is needed. Only the
            /// two accumulators matter: if idOptAcc yields [a] and avsacc yields [b, c], the result
            /// yields a, b, c. Seq.append is lazy, so neither source is enumerated until the result
            /// is, and each new enumeration of the result enumerates both sources again.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptAcc, Folded<FSharpList<AnalysisView>, IEnumerable<r>> avsacc, Identifier keywordId)
            {
                return SeqModule.Append<r>(idOptAcc.ResultValue, avsacc.ResultValue);
            }
            /// <summary>
            /// One shared instance per closed pair of type arguments, because the class holds no
            /// per-call state; Instance for &lt;X, Y&gt; and for &lt;X, Z&gt; are separate objects.
            /// </summary>
            internal static readonly AnalysisViewCombiner3<c, r> Instance = new AnalysisViewCombiner3<c, r>();
        }
        /// <summary>
        /// Combiner for a node made of an identifier and a property plus a position array; the
        /// identifier's results come first, then the property's.
        /// </summary>
        [Serializable]
        internal sealed class AppendIdAndProperties<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendIdAndProperties()
            {
            }
            /// <summary>
            /// If idacc yields nothing and pacc yields [p1, p2], the result yields p1, p2; an empty
            /// side adds no items and changes no order.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<Identifier, IEnumerable<TResult>> idacc, Folded<Property, IEnumerable<TResult>> pacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append<TResult>(idacc.ResultValue, pacc.ResultValue);
            }
            /// <summary>
            /// Shared instance, safe to reuse across calls since the class holds no instance
            /// fields.
            /// </summary>
            internal static readonly AppendIdAndProperties<TContext, TResult> Instance = new AppendIdAndProperties<TContext, TResult>();
        }
        /// <summary>
        /// Same shape as AnalysisViewCombiner3 except the second accumulator comes from a list of
        /// identifiers; the result is the optional identifier's results followed by the list's
        /// results.
        /// </summary>
        [Serializable]
        internal sealed class AppendIdOptionAndIdentifiers<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<TResult>>, Folded<FSharpList<Identifier>, IEnumerable<TResult>>, Identifier, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendIdOptionAndIdentifiers()
            {
            }
            /// <summary>
            /// The keyword identifier and Positioning argument do not affect the output; only the
            /// order idOptAcc then avsacc does.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<TResult>> idOptAcc, Folded<FSharpList<Identifier>, IEnumerable<TResult>> avsacc, Identifier keyword)
            {
                return SeqModule.Append<TResult>(idOptAcc.ResultValue, avsacc.ResultValue);
            }
            internal static readonly AppendIdOptionAndIdentifiers<TContext, TResult> Instance = new AppendIdOptionAndIdentifiers<TContext, TResult>();
        }
        /// <summary>
        /// Joins the result of a single change with the result of a following list of changes, the
        /// single change first.
        /// </summary>
        [Serializable]
        internal sealed class AppendAnalysisViewChanges<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<AnalysisViewChange, IEnumerable<TResult>>, Folded<FSharpList<AnalysisViewChange>, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendAnalysisViewChanges()
            {
            }
            /// <summary>
            /// For aview1acc yielding [x] and aview2acc yielding [y, z], enumeration gives x, y, z;
            /// swapping the arguments would put the single change after the list.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<AnalysisViewChange, IEnumerable<TResult>> aview1acc, Folded<FSharpList<AnalysisViewChange>, IEnumerable<TResult>> aview2acc)
            {
                return SeqModule.Append<TResult>(aview1acc.ResultValue, aview2acc.ResultValue);
            }
            internal static readonly AppendAnalysisViewChanges<TContext, TResult> Instance = new AppendAnalysisViewChanges<TContext, TResult>();
        }
        /// <summary>
        /// Takes a whole list of changes and returns its combined result as is, adding nothing and
        /// reordering nothing.
        /// </summary>
        [Serializable]
        internal sealed class FlattenAnalysisViewChanges<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<AnalysisViewChange>, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal FlattenAnalysisViewChanges()
            {
            }
            /// <summary>
            /// The returned object is the accumulator's own sequence, not a copy, so callers see
            /// exactly what the list's fold produced.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<FSharpList<AnalysisViewChange>, IEnumerable<TResult>> avsacc)
            {
                return avsacc.ResultValue;
            }
            internal static readonly FlattenAnalysisViewChanges<TContext, TResult> Instance = new FlattenAnalysisViewChanges<TContext, TResult>();
        }
        /// <summary>
        /// Returns the data-items result unchanged; the position array is accepted only to fit the
        /// expected function shape.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsPassthrough()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportDataItems, IEnumerable<TResult>> dsiacc, ImmutableArray<Position> p)
            {
                return dsiacc.ResultValue;
            }
            internal static readonly ReportDataItemsPassthrough<TContext, TResult> Instance = new ReportDataItemsPassthrough<TContext, TResult>();
        }
        /// <summary>
        /// Function of the context alone that always answers with the sequence given to the
        /// constructor.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>>
        {
            /// <summary>
            /// Set once by the constructor and hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            /// <summary>
            /// Returns the same reference on every call, so every caller shares one sequence; if it
            /// can be enumerated only once, later callers depend on that.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantSequence(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins the results of two data-items values, first argument first; e.g. [a] and [b] give
        /// a, b.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportDataItems<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, IEnumerable<TResult>>, Folded<ReportDataItems, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendReportDataItems()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportDataItems, IEnumerable<TResult>> dsi1acc, Folded<ReportDataItems, IEnumerable<TResult>> dsi2acc)
            {
                return SeqModule.Append<TResult>(dsi1acc.ResultValue, dsi2acc.ResultValue);
            }
            internal static readonly AppendReportDataItems<TContext, TResult> Instance = new AppendReportDataItems<TContext, TResult>();
        }
        /// <summary>
        /// Two-stage combiner: the first call with context, identifier, object reference and two
        /// accumulators returns a closure, and only calling that closure with a position array
        /// produces the sequence.
        /// </summary>
        [Serializable]
        internal sealed class ElementAndPropertyCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<ReportDataItemElement, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>>
        {
            [DebuggerNonUserCode]
            internal ElementAndPropertyCombiner()
            {
            }
            /// <summary>
            /// Captures every argument in a new ElementAndPropertyCombinedSequence instead of
            /// computing anything, so no ResultValue is read until the closure runs.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> Invoke(TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<TResult>> eltacc, Folded<Property, IEnumerable<TResult>> pacc)
            {
                return new ElementAndPropertyCombinedSequence<TContext, TResult>(this, ctx, id, tref, eltacc, pacc);
            }
            /// <summary>
            /// Shared across calls; each Invoke still allocates a fresh closure object holding that
            /// call's arguments.
            /// </summary>
            internal static readonly ElementAndPropertyCombiner<TContext, TResult> Instance = new ElementAndPropertyCombiner<TContext, TResult>();
        }
        /// <summary>
        /// Closure returned by ElementAndPropertyCombiner, carrying the arguments of that earlier
        /// call until the position array arrives.
        /// </summary>
        [Serializable]
        internal sealed class ElementAndPropertyCombinedSequence<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>
        {
            /// <summary>
            /// Points back to the combiner that created this closure; the remaining public fields
            /// hold the earlier call's arguments.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ElementAndPropertyCombiner<TContext, TResult> Owner;
            public TContext ctx;
            public Identifier id;
            public ObjectReference tref;
            public Folded<ReportDataItemElement, IEnumerable<TResult>> eltacc;
            public Folded<Property, IEnumerable<TResult>> pacc;
            /// <summary>
            /// Reads eltacc.ResultValue then pacc.ResultValue at this moment and appends them,
            /// element results first; the position array p is not used.
            /// </summary>
            public override IEnumerable<TResult> Invoke(ImmutableArray<Position> p)
            {
                return SeqModule.Append<TResult>(this.eltacc.ResultValue, this.pacc.ResultValue);
            }
            [DebuggerNonUserCode]
            internal ElementAndPropertyCombinedSequence(ElementAndPropertyCombiner<TContext, TResult> owner, TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<TResult>> eltacc, Folded<Property, IEnumerable<TResult>> pacc)
            {
                this.Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.eltacc = eltacc;
                this.pacc = pacc;
            }
        }
        /// <summary>
        /// Behaves like ConstantSequence: a function of the context returning the sequence fixed at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceFactory<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            /// <summary>
            /// Each call hands back the same stored reference, whatever the context.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantSequenceFactory(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins the results of two column groups in argument order, the first group's items before
        /// the second's.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportColumns<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportColumns, IEnumerable<TResult>>, Folded<ReportColumns, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendReportColumns()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportColumns, IEnumerable<TResult>> dsi1acc, Folded<ReportColumns, IEnumerable<TResult>> dsi2acc)
            {
                return SeqModule.Append<TResult>(dsi1acc.ResultValue, dsi2acc.ResultValue);
            }
            internal static readonly AppendReportColumns<TContext, TResult> Instance = new AppendReportColumns<TContext, TResult>();
        }
        /// <summary>
        /// Two-stage combiner for an identifier with an expression and a property: the first call,
        /// with an expression position, returns a closure, and that closure builds the sequence
        /// when given a position array.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<global::Vallavan.Syntax.Expression, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPropertyCombiner2()
            {
            }
            /// <summary>
            /// Allocates a closure holding all five arguments; no accumulator is read yet.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> Invoke(TContext ctx, Identifier id, Folded<global::Vallavan.Syntax.Expression, IEnumerable<TResult>> eacc, Folded<Property, IEnumerable<TResult>> pacc, Position epos)
            {
                return new ExpressionPropertyCombinedSequence<TContext, TResult>(this, ctx, id, eacc, pacc, epos);
            }
            internal static readonly ExpressionPropertyCombiner2<TContext, TResult> Instance = new ExpressionPropertyCombiner2<TContext, TResult>();
        }
        /// <summary>
        /// Closure produced by ExpressionPropertyCombiner2, holding its arguments until called with
        /// positions.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyCombinedSequence<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExpressionPropertyCombiner2<TContext, TResult> Owner;
            public TContext ctx;
            public Identifier id;
            public Folded<global::Vallavan.Syntax.Expression, IEnumerable<TResult>> eacc;
            public Folded<Property, IEnumerable<TResult>> pacc;
            public Position epos;
            /// <summary>
            /// Appends the expression's results before the property's; e.g. eacc [e1] and pacc [p1]
            /// yield e1, p1. Neither id, epos nor p affects the output.
            /// </summary>
            public override IEnumerable<TResult> Invoke(ImmutableArray<Position> p)
            {
                return SeqModule.Append<TResult>(this.eacc.ResultValue, this.pacc.ResultValue);
            }
            [DebuggerNonUserCode]
            internal ExpressionPropertyCombinedSequence(ExpressionPropertyCombiner2<TContext, TResult> owner, TContext ctx, Identifier id, Folded<global::Vallavan.Syntax.Expression, IEnumerable<TResult>> eacc, Folded<Property, IEnumerable<TResult>> pacc, Position epos)
            {
                this.Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }
        }
        /// <summary>
        /// Another constant function of the context: the sequence passed in is returned for every
        /// context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceHolder2<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            /// <summary>
            /// The same stored sequence is returned on each call, shared by all callers.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantSequenceHolder2(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins the results of two data-item elements, the first element's items first.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportDataItemElements<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItemElement, IEnumerable<TResult>>, Folded<ReportDataItemElement, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendReportDataItemElements()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportDataItemElement, IEnumerable<TResult>> di1acc, Folded<ReportDataItemElement, IEnumerable<TResult>> di2acc)
            {
                return SeqModule.Append<TResult>(di1acc.ResultValue, di2acc.ResultValue);
            }
            internal static readonly AppendReportDataItemElements<TContext, TResult> Instance = new AppendReportDataItemElements<TContext, TResult>();
        }
        /// <summary>
        /// Returns the result of a single report element as the result for its parent, unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementsPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportElement, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal ReportElementsPassthrough()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportElement, IEnumerable<TResult>> reacc)
            {
                return reacc.ResultValue;
            }
            internal static readonly ReportElementsPassthrough<TContext, TResult> Instance = new ReportElementsPassthrough<TContext, TResult>();
        }
        /// <summary>
        /// Returns the layout's result as is; nothing is added before or after it.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal ReportLayoutPassthrough()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportLayout, IEnumerable<TResult>> rlacc)
            {
                return rlacc.ResultValue;
            }
            internal static readonly ReportLayoutPassthrough<TContext, TResult> Instance = new ReportLayoutPassthrough<TContext, TResult>();
        }
        /// <summary>
        /// Constant function of the context used where a fixed layout result is needed; it returns
        /// its stored sequence every time.
        /// </summary>
        [Serializable]
        internal sealed class ConstantLayoutSequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            public override IEnumerable<TResult> Invoke(TContext ctx)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantLayoutSequence(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins two layout results in argument order, rl1acc then rl2acc.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportLayouts<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, IEnumerable<TResult>>, Folded<ReportLayout, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendReportLayouts()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportLayout, IEnumerable<TResult>> rl1acc, Folded<ReportLayout, IEnumerable<TResult>> rl2acc)
            {
                return SeqModule.Append<TResult>(rl1acc.ResultValue, rl2acc.ResultValue);
            }
            internal static readonly AppendReportLayouts<TContext, TResult> Instance = new AppendReportLayouts<TContext, TResult>();
        }
        /// <summary>
        /// Takes an identifier and a property result and returns the property's result alone; the
        /// identifier adds no items.
        /// </summary>
        [Serializable]
        internal sealed class PropertyPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal PropertyPassthrough()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Identifier lid, Folded<Property, IEnumerable<TResult>> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly PropertyPassthrough<TContext, TResult> Instance = new PropertyPassthrough<TContext, TResult>();
        }
        /// <summary>
        /// Returns the label result unchanged; the position array is not used.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelsPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal ReportLabelsPassthrough()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportLabel, IEnumerable<TResult>> rlacc, ImmutableArray<Position> p)
            {
                return rlacc.ResultValue;
            }
            internal static readonly ReportLabelsPassthrough<TContext, TResult> Instance = new ReportLabelsPassthrough<TContext, TResult>();
        }
        /// <summary>
        /// Constant function of the context returning the sequence given at construction.
        /// </summary>
        [Serializable]
        internal sealed class ConstantLabelSequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            public override IEnumerable<TResult> Invoke(TContext ctx)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantLabelSequence(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins two label results, rl1acc's items first; if both are empty the result is empty.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportLabels<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, IEnumerable<TResult>>, Folded<ReportLabel, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendReportLabels()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<ReportLabel, IEnumerable<TResult>> rl1acc, Folded<ReportLabel, IEnumerable<TResult>> rl2acc)
            {
                return SeqModule.Append<TResult>(rl1acc.ResultValue, rl2acc.ResultValue);
            }
            internal static readonly AppendReportLabels<TContext, TResult> Instance = new AppendReportLabels<TContext, TResult>();
        }
        /// <summary>
        /// Five-argument constant combiner: whatever identifier, text, optional attributes or
        /// positions arrive, the stored sequence is the answer.
        /// </summary>
        [Serializable]
        internal sealed class ConstantLabelSequenceWithAttributes<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            /// <summary>
            /// The string and attributes option are never inspected, so a missing attributes value
            /// and a present one give the same result.
            /// </summary>
            public override IEnumerable<TResult> Invoke(TContext ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
            {
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantLabelSequenceWithAttributes(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Constant combiner for an identifier with a list of identifier-equals-string entries; the
        /// list's length or content does not change the stored sequence it returns.
        /// </summary>
        [Serializable]
        internal sealed class ConstantIdentifierEqualsSequence<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<TResult>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<TResult> initial;
            public override IEnumerable<TResult> Invoke(TContext ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
            {
                // Returns the same reference on every call, even when idss is empty.
                return this.initial;
            }
            [DebuggerNonUserCode]
            internal ConstantIdentifierEqualsSequence(IEnumerable<TResult> initial)
            {
                this.initial = initial;
            }
        }
        /// <summary>
        /// Joins an identifier's results with a column group's results, the identifier's items
        /// first; e.g. idacc [i] and rcacc [c1, c2] yield i, c1, c2.
        /// </summary>
        [Serializable]
        internal sealed class AppendIdentifierAndColumns<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, IEnumerable<TResult>>, Folded<ReportColumns, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            [DebuggerNonUserCode]
            internal AppendIdentifierAndColumns()
            {
            }
            public override IEnumerable<TResult> Invoke(TContext ctx, Folded<Identifier, IEnumerable<TResult>> idacc, Folded<ReportColumns, IEnumerable<TResult>> rcacc)
            {
                return SeqModule.Append<TResult>(idacc.ResultValue, rcacc.ResultValue);
            }
            /// <summary>
            /// One shared instance per type-argument pair; no per-call state is kept.
            /// </summary>
            internal static readonly AppendIdentifierAndColumns<TContext, TResult> Instance = new AppendIdentifierAndColumns<TContext, TResult>();
        }
        [Serializable]
        internal sealed partial class IdentifierDataItemsCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<Identifier, IEnumerable<TResult>>, Folded<ReportDataItems, IEnumerable<TResult>>, IEnumerable<TResult>>
        {
            /// <summary>
            /// Internal and parameterless, so instances are created from inside this assembly; the
            /// constructor sets no state.
            /// </summary>
            [DebuggerNonUserCode]
            internal IdentifierDataItemsCombiner()
            {
            }
        }
    }
}
