/*
 * Supplies the callback objects that a generic fold over the syntax tree calls at each node kind.
 * They are written as F# function values so F# code can apply them with several arguments at once.
 * Each class takes one of three shapes. A combiner merges two child results by applying a curried
 * combine function as combine(first)(second). A pass-through returns the ResultValue of its single
 * folded child. A constant function returns a stored initial value for leaves. None of the results
 * depend on the context, positions, identifiers or other unfolded arguments, which are accepted
 * only so each class fits the signature it is called with.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class ViewChangeFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ViewChange, r>, r>
        {
            /// <summary>
            /// Shared instance. It holds no state, so one object per c/r pair is
            /// enough and can be reused by every fold.
            /// </summary>
            internal static readonly ViewChangeFold<c, r> Instance = new ViewChangeFold<c, r>();
        }

        /// <summary>
        /// Merges the result for one analysis view change with the result for a list of such
        /// changes; the single change's result is passed to combine first and the list's result
        /// second.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<AnalysisViewChange, TResult>, Folded<FSharpList<AnalysisViewChange>, TResult>, TResult>
        {
            /// <summary>
            /// Curried two-argument merge function, held in a public mutable field and read on
            /// every Invoke, so assigning a new function changes all later results from this
            /// instance.
            /// </summary>
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            /// <summary>
            /// Only stores the function; a null combine is not rejected here and would surface only
            /// when Invoke applies it.
            /// </summary>
            [DebuggerNonUserCode]
            internal AnalysisViewChangeCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// ctx is not used; only the two ResultValue values reach combine, so the same children
            /// give the same result under any context.
            /// </summary>
            public override TResult Invoke(TContext ctx, Folded<AnalysisViewChange, TResult> aview1acc, Folded<FSharpList<AnalysisViewChange>, TResult> aview2acc)
            {
                // InvokeFast applies the curried function to both arguments in one call when
                // combine is an optimized two-argument closure, and one argument at a time
                // otherwise. The order matters for a non-commutative combine: with string
                // concatenation, results "a" and "b" give "ab", not "ba".
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, aview1acc.ResultValue, aview2acc.ResultValue);
            }
        }

        /// <summary>
        /// Combines the results for a keyword node's optional identifier and its list of analysis
        /// views. The positioning and the keyword identifier itself do not contribute to the
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class KeywordAnalysisViewCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<FSharpOption<Identifier>, TResult>, Folded<FSharpList<AnalysisView>, TResult>, Identifier, TResult>
        {
            /// <summary>
            /// Same role as in the other combiners: the curried merge applied to the two folded
            /// results.
            /// </summary>
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal KeywordAnalysisViewCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// Deriving from the five-argument optimized closure base lets F# callers pass all five
            /// arguments at once instead of building intermediate partial applications.
            /// </summary>
            public override TResult Invoke(TContext ctx, Positioning p, Folded<FSharpOption<Identifier>, TResult> idOptAcc, Folded<FSharpList<AnalysisView>, TResult> avsacc, Identifier keywordId)
            {
                // The option's folded result is used whether or not the option holds an
                // identifier; the option is never inspected here, so the None case contributes
                // whatever ResultValue the fold stored for it.
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idOptAcc.ResultValue, avsacc.ResultValue);
            }
        }

        /// <summary>
        /// Merges an identifier's result with a property's result. The position array is accepted
        /// but unused, so two nodes that differ only in positions fold to the same value.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdentifierCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, TResult>, Folded<Property, TResult>, ImmutableArray<Position>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal PropertyIdentifierCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<Identifier, TResult> idacc, Folded<Property, TResult> pacc, ImmutableArray<Position> p)
            {
                // Identifier result first, property result second; swapping them changes the
                // outcome for an order-sensitive combine.
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Same shape as KeywordAnalysisViewCombiner, but the second folded child is a list of
        /// identifiers. The positioning and the keyword identifier are ignored.
        /// </summary>
        [Serializable]
        internal sealed class KeywordIdentifierCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<FSharpOption<Identifier>, TResult>, Folded<FSharpList<Identifier>, TResult>, Identifier, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal KeywordIdentifierCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Positioning p, Folded<FSharpOption<Identifier>, TResult> idOptAcc, Folded<FSharpList<Identifier>, TResult> avsacc, Identifier keyword)
            {
                // The optional identifier's result goes first and the identifier list's result
                // second, matching the order used by the other keyword combiner.
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idOptAcc.ResultValue, avsacc.ResultValue);
            }
        }

        /// <summary>
        /// Pass-through for a node whose only folded child is a list of analysis view changes. The
        /// list's result becomes the node's result unchanged, with no call to any combine function.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeListFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<AnalysisViewChange>, TResult>, TResult>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangeListFolder()
            {
            }

            /// <summary>
            /// Returns the child's ResultValue as is, so an empty list yields whatever result the
            /// fold produced for the empty case.
            /// </summary>
            public override TResult Invoke(TContext ctx, Folded<FSharpList<AnalysisViewChange>, TResult> avsacc)
            {
                return avsacc.ResultValue;
            }

            /// <summary>
            /// Stateless, so one shared instance per TContext/TResult pair is enough. A static
            /// readonly field in a generic class exists once for each closed type.
            /// </summary>
            internal static readonly AnalysisViewChangeListFolder<TContext, TResult> Instance = new AnalysisViewChangeListFolder<TContext, TResult>();
        }

        /// <summary>
        /// Pass-through for a node holding one ReportDataItems child plus positions. The positions
        /// are dropped and the child's result is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, TResult>, ImmutableArray<Position>, TResult>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsFolder()
            {
            }

            public override TResult Invoke(TContext ctx, Folded<ReportDataItems, TResult> dsiacc, ImmutableArray<Position> p)
            {
                return dsiacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance, one per closed generic type.
            /// </summary>
            internal static readonly ReportDataItemsFolder<TContext, TResult> Instance = new ReportDataItemsFolder<TContext, TResult>();
        }

        /// <summary>
        /// Leaf function that ignores its context and returns the same initial value every time,
        /// giving nodes with no folded children the fold's starting value.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            /// <summary>
            /// Returned as is on every call. If TResult is a reference type, every leaf shares this
            /// one object, so mutating it would change all leaf results at once.
            /// </summary>
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges the results of two ReportDataItems children in order. The first child's result
        /// goes into combine first.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, TResult>, Folded<ReportDataItems, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportDataItemsCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<ReportDataItems, TResult> dsi1acc, Folded<ReportDataItems, TResult> dsi2acc)
            {
                // With list append as combine, results [x] and [y] give [x; y]; the order of the
                // two arguments fixes the order of the merged output.
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, dsi1acc.ResultValue, dsi2acc.ResultValue);
            }
        }

        /// <summary>
        /// Returns a function still waiting for the position array, instead of a final result. The
        /// returned closure holds the element's and property's folded results along with the
        /// context, identifier and object reference. Nothing is combined at this point: combine
        /// runs only when that closure is applied, and runs again on each application.
        /// </summary>
        [Serializable]
        internal sealed class ElementPropertyClosureFactory<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<ReportDataItemElement, TResult>, Folded<Property, TResult>, FSharpFunc<ImmutableArray<Position>, TResult>>
        {
            /// <summary>
            /// Handed to each closure this factory creates, and the closure also keeps a reference
            /// to the factory itself.
            /// </summary>
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ElementPropertyClosureFactory(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, TResult> Invoke(TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, TResult> eltacc, Folded<Property, TResult> pacc)
            {
                // Passing this lets the closure reach combine through the factory when it is
                // applied.
                return new ElementPropertyClosure<TContext, TResult>(combine, this, ctx, id, tref, eltacc, pacc);
            }
        }

        /// <summary>
        /// Captured state of a partially applied element-property callback; applying it to a
        /// position array completes the call.
        /// </summary>
        [Serializable]
        internal sealed class ElementPropertyClosure<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            /// <summary>
            /// Hidden from debugger variable windows; Invoke reads combine through this reference
            /// rather than through the closure's own field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ElementPropertyClosureFactory<TContext, TResult> Factory;

            /// <summary>
            /// ctx, id and tref are kept only as captured arguments; the result does not depend on
            /// them.
            /// </summary>
            public TContext ctx;

            public Identifier id;

            public ObjectReference tref;

            public Folded<ReportDataItemElement, TResult> eltacc;

            public Folded<Property, TResult> pacc;

            [DebuggerNonUserCode]
            internal ElementPropertyClosure(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine, ElementPropertyClosureFactory<TContext, TResult> factory, TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, TResult> eltacc, Folded<Property, TResult> pacc)
            {
                this.combine = combine;
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.eltacc = eltacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// The position array is ignored. Applying this closure to different positions gives
            /// the same result, as long as both ResultValue values and the factory's combine stay
            /// unchanged.
            /// </summary>
            public override TResult Invoke(ImmutableArray<Position> p)
            {
                var elementResult = eltacc.ResultValue;
                var propertyResult = pacc.ResultValue;
                // Element result first, property result second. At construction, Factory.combine
                // is the same function the factory copied into this closure's combine field.
                return FSharpFunc<TResult, TResult>.InvokeFast(Factory.combine, elementResult, propertyResult);
            }
        }

        /// <summary>
        /// Same body as ConstantValueFunc: returns initial for any context. It is kept as a
        /// separate type.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc2<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc2(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges the results of two ReportColumns children, with the first child's result applied
        /// to combine first.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnsCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportColumns, TResult>, Folded<ReportColumns, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportColumnsCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<ReportColumns, TResult> dsi1acc, Folded<ReportColumns, TResult> dsi2acc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, dsi1acc.ResultValue, dsi2acc.ResultValue);
            }
        }

        /// <summary>
        /// Same deferred pattern as ElementPropertyClosureFactory, here for an expression paired
        /// with a property. The expression's position epos is captured as well. The result is
        /// computed only when the returned closure receives the position array.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyClosureFactory<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, TResult>, Folded<Property, TResult>, Position, FSharpFunc<ImmutableArray<Position>, TResult>>
        {
            /// <summary>
            /// Passed into each created closure; the closure reads it back through its Factory
            /// reference.
            /// </summary>
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ExpressionPropertyClosureFactory(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, TResult> Invoke(TContext ctx, Identifier id, Folded<Expression, TResult> eacc, Folded<Property, TResult> pacc, Position epos)
            {
                // The closure receives this factory so that combine is read through Factory when
                // the closure is invoked.
                return new ExpressionPropertyClosure<TContext, TResult>(combine, this, ctx, id, eacc, pacc, epos);
            }
        }

        /// <summary>
        /// Captured state of a partially applied expression-property callback; applying it to
        /// positions completes the call.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyClosure<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExpressionPropertyClosureFactory<TContext, TResult> Factory;

            public TContext ctx;

            public Identifier id;

            public Folded<Expression, TResult> eacc;

            public Folded<Property, TResult> pacc;

            /// <summary>
            /// Stored but not read by Invoke. The position array passed later is ignored too, so
            /// neither kind of position affects the result.
            /// </summary>
            public Position epos;

            [DebuggerNonUserCode]
            internal ExpressionPropertyClosure(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine, ExpressionPropertyClosureFactory<TContext, TResult> factory, TContext ctx, Identifier id, Folded<Expression, TResult> eacc, Folded<Property, TResult> pacc, Position epos)
            {
                this.combine = combine;
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }

            /// <summary>
            /// Called once per application; each call runs combine again on the two stored
            /// ResultValue values.
            /// </summary>
            public override TResult Invoke(ImmutableArray<Position> p)
            {
                var expressionResult = eacc.ResultValue;
                var propertyResult = pacc.ResultValue;
                // Expression result first, property result second, combined with the factory's
                // function.
                return FSharpFunc<TResult, TResult>.InvokeFast(Factory.combine, expressionResult, propertyResult);
            }
        }

        /// <summary>
        /// Same body as ConstantValueFunc: a leaf that returns initial whatever the context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc3<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc3(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two ReportDataItemElement results in order, the first child's result going first
        /// into combine.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemElementCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItemElement, TResult>, Folded<ReportDataItemElement, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportDataItemElementCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<ReportDataItemElement, TResult> di1acc, Folded<ReportDataItemElement, TResult> di2acc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, di1acc.ResultValue, di2acc.ResultValue);
            }
        }

        /// <summary>
        /// Pass-through: a node with a single ReportElement child takes that child's result
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportElement, TResult>, TResult>
        {
            [DebuggerNonUserCode]
            internal ReportElementFolder()
            {
            }

            public override TResult Invoke(TContext ctx, Folded<ReportElement, TResult> reacc)
            {
                return reacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance, one per closed generic type.
            /// </summary>
            internal static readonly ReportElementFolder<TContext, TResult> Instance = new ReportElementFolder<TContext, TResult>();
        }

        /// <summary>
        /// Pass-through: a node with a single ReportLayout child takes that child's result
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, TResult>, TResult>
        {
            [DebuggerNonUserCode]
            internal ReportLayoutFolder()
            {
            }

            public override TResult Invoke(TContext ctx, Folded<ReportLayout, TResult> rlacc)
            {
                return rlacc.ResultValue;
            }

            internal static readonly ReportLayoutFolder<TContext, TResult> Instance = new ReportLayoutFolder<TContext, TResult>();
        }

        /// <summary>
        /// Same body as ConstantValueFunc: a leaf that returns initial whatever the context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc4<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc4(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two ReportLayout results in order through the curried combine function.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, TResult>, Folded<ReportLayout, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportLayoutCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<ReportLayout, TResult> rl1acc, Folded<ReportLayout, TResult> rl2acc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, rl1acc.ResultValue, rl2acc.ResultValue);
            }
        }

        /// <summary>
        /// Returns only the property's result. The identifier is not a folded child here and adds
        /// nothing, unlike PropertyByIdentifierCombiner, which also merges an identifier's folded
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, TResult>, TResult>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyFolder()
            {
            }

            public override TResult Invoke(TContext ctx, Identifier lid, Folded<Property, TResult> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyFolder<TContext, TResult> Instance = new IdentifierPropertyFolder<TContext, TResult>();
        }

        /// <summary>
        /// Pass-through for a node with one ReportLabel child; the positions are dropped.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, TResult>, ImmutableArray<Position>, TResult>
        {
            [DebuggerNonUserCode]
            internal ReportLabelFolder()
            {
            }

            public override TResult Invoke(TContext ctx, Folded<ReportLabel, TResult> rlacc, ImmutableArray<Position> p)
            {
                return rlacc.ResultValue;
            }

            internal static readonly ReportLabelFolder<TContext, TResult> Instance = new ReportLabelFolder<TContext, TResult>();
        }

        /// <summary>
        /// Same body as ConstantValueFunc: a leaf that returns initial whatever the context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc5<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc5(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two ReportLabel results in order through combine.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, TResult>, Folded<ReportLabel, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportLabelCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<ReportLabel, TResult> rl1acc, Folded<ReportLabel, TResult> rl2acc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, rl1acc.ResultValue, rl2acc.ResultValue);
            }
        }

        /// <summary>
        /// Leaf callback for a label. The identifier, text, optional attributes and positions are
        /// all ignored, and initial is returned. Label text therefore never reaches the fold's
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class ConstantLabelFunc<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantLabelFunc(TResult initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// A null or empty string, or a missing attributes option, still yields initial, since
            /// no argument is read.
            /// </summary>
            public override TResult Invoke(TContext ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf callback for an identifier with a list of identifier-string pairs. The list is
        /// never read, so an empty list and a long one both yield initial.
        /// </summary>
        [Serializable]
        internal sealed class ConstantIdentifierEqualsStringsFunc<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantIdentifierEqualsStringsFunc(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges an identifier's folded result with a ReportColumns result, the identifier's
        /// result first.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnsByIdentifierCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, TResult>, Folded<ReportColumns, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal ReportColumnsByIdentifierCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<Identifier, TResult> idacc, Folded<ReportColumns, TResult> rcacc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idacc.ResultValue, rcacc.ResultValue);
            }
        }

        /// <summary>
        /// Merges an identifier's result with a ReportDataItems result. The Positioning value is
        /// accepted but ignored.
        /// </summary>
        [Serializable]
        internal sealed class PositionedDataItemsCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<Identifier, TResult>, Folded<ReportDataItems, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal PositionedDataItemsCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// With integer addition as combine, identifier result 2 and data items result 3 give
            /// 5. With subtraction, they give -1, because combine is applied as combine(2)(3).
            /// </summary>
            public override TResult Invoke(TContext ctx, Positioning pos, Folded<Identifier, TResult> idacc, Folded<ReportDataItems, TResult> rdiacc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idacc.ResultValue, rdiacc.ResultValue);
            }
        }

        /// <summary>
        /// Same merge as PropertyIdentifierCombiner but without a position array: the identifier's
        /// result first, then the property's.
        /// </summary>
        [Serializable]
        internal sealed class PropertyByIdentifierCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, TResult>, Folded<Property, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal PropertyByIdentifierCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<Identifier, TResult> idacc, Folded<Property, TResult> pacc)
            {
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, idacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Same body as ConstantValueFunc: a leaf that returns initial whatever the context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantValueFunc6<TContext, TResult> : FSharpFunc<TContext, TResult>
        {
            public TResult initial;

            [DebuggerNonUserCode]
            internal ConstantValueFunc6(TResult initial)
            {
                this.initial = initial;
            }

            public override TResult Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two DataSetChange results in order through combine.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<DataSetChange, TResult>, Folded<DataSetChange, TResult>, TResult>
        {
            public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

            [DebuggerNonUserCode]
            internal DataSetChangeCombiner(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
            {
                this.combine = combine;
            }

            public override TResult Invoke(TContext ctx, Folded<DataSetChange, TResult> dsc1acc, Folded<DataSetChange, TResult> dsc2acc)
            {
                // The first change's result is applied first, so an order-sensitive combine sees
                // the changes in the order the fold passes them.
                return FSharpFunc<TResult, TResult>.InvokeFast(combine, dsc1acc.ResultValue, dsc2acc.ResultValue);
            }
        }

        [Serializable]
        internal sealed partial class ConcreteChangeFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcreteDataSetChange, TResult>, ImmutableArray<Position>, TResult>
        {
            /// <summary>
            /// Parameterless and stateless: Invoke passes the concrete change's folded result
            /// through unchanged.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConcreteChangeFolder()
            {
            }

            /// <summary>
            /// The position array is ignored; only cdscacc.ResultValue is returned.
            /// </summary>
            public override TResult Invoke(TContext ctx, Folded<ConcreteDataSetChange, TResult> cdscacc, ImmutableArray<Position> pos)
            {
                return cdscacc.ResultValue;
            }
        }
    }
}
