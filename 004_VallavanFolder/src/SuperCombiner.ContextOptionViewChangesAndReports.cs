/*
 * Closure objects that merge the results of a fold over view changes, action changes, analysis
 * views, report data items, report columns and expressions, each result being an F# option whose
 * None value is null. Most types are combiners that read each child accumulator's ResultValue and
 * return the first one that is Some, so the left-hand or earlier child always wins. Selectors pass
 * one accumulator's result through unchanged, and the constant classes return a stored option for
 * any context. Two factories take their arguments in two stages: they capture them in a closure,
 * and the final position array triggers the same first-Some choice.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using System.Diagnostics;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Pass-through selector for action-change nodes: the folded result of the single child is
        /// the node's result, with no merging.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ActionChange, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ActionChangeSelector2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ActionChange, FSharpOption<r>> acacc)
            {
                // None (null) and Some pass through alike, so an empty child result makes the
                // node's result empty too.
                return acacc.ResultValue;
            }
            /// <summary>
            /// The class holds no fields, so one shared instance per closed generic type serves
            /// every caller. A static readonly field in a generic class is created once per
            /// distinct &lt;c, r&gt; pair.
            /// </summary>
            internal static readonly ActionChangeSelector2<c, r> ActionChangeInstance = new ActionChangeSelector2<c, r>();
        }
        /// <summary>
        /// Selector for concrete view changes: the result comes from cvcacc alone and does not
        /// depend on the context or the position array.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteViewChangeSelector3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteViewChange, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ConcreteViewChangeSelector3() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ConcreteViewChange, FSharpOption<r>> cvcacc, ImmutableArray<Position> p)
            {
                return cvcacc.ResultValue;
            }
            internal static readonly ConcreteViewChangeSelector3<c, r> ConcreteViewChangeInstance = new ConcreteViewChangeSelector3<c, r>();
        }
        /// <summary>
        /// Combines an optional identifier accumulator with an accumulator over a list of view
        /// entries, each a tuple of identifier, property, optional page-extension layout and
        /// positions. The identifier side takes priority.
        /// </summary>
        [Serializable]
        internal sealed class IdOrViewCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, FSharpOption<r>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<r>>, Identifier, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrViewCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpOption<r>> idOptacc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<r>> viewacc, Identifier keywordId)
            {
                // Both child results are read before the test. Neither value is computed here;
                // each is already stored on its accumulator.
                var matchValue = idOptacc.ResultValue;
                var matchValue_1 = viewacc.ResultValue;
                // F# represents None as null, so this is the None check. Traced cases: identifier
                // None with view Some(v) gives Some(v); both Some gives the identifier's value;
                // both None gives None (null).
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly IdOrViewCombiner<c, r> IdOrViewInstance = new IdOrViewCombiner<c, r>();
        }
        /// <summary>
        /// Two-way first-Some merge of an identifier accumulator and a property accumulator, with
        /// the identifier result preferred.
        /// </summary>
        [Serializable]
        internal sealed class IdOrPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrPropertyCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> idacc, Folded<Property, FSharpOption<r>> pacc)
            {
                var matchValue = idacc.ResultValue;
                var matchValue_1 = pacc.ResultValue;
                // If the identifier result is None, the property result is returned as it is, even
                // when it is also None.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly IdOrPropertyCombiner<c, r> IdOrPropertyInstance = new IdOrPropertyCombiner<c, r>();
        }
        /// <summary>
        /// First-Some merge of an optional identifier with an identifier-list accumulator. It has
        /// the same signature as IdOrIdentifierListKeywordCombiner and the same behaviour, but
        /// keeps its own shared instance.
        /// </summary>
        [Serializable]
        internal sealed class IdOrIdentifierListCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, FSharpOption<r>>, Folded<FSharpList<Identifier>, FSharpOption<r>>, Identifier, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrIdentifierListCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpOption<r>> idOptacc, Folded<FSharpList<Identifier>, FSharpOption<r>> viewacc, Identifier keywordId)
            {
                var matchValue = idOptacc.ResultValue;
                var matchValue_1 = viewacc.ResultValue;
                // Null means None here. A Some on the optional-identifier side hides whatever the
                // list side produced.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly IdOrIdentifierListCombiner<c, r> IdOrIdentifierListInstance = new IdOrIdentifierListCombiner<c, r>();
        }
        /// <summary>
        /// Constant function of the context: it returns the option given at construction for every
        /// ctx. Because it carries a value, callers build a new instance per value rather than
        /// using a shared singleton.
        /// </summary>
        [Serializable]
        internal sealed class ConstantCtxResult<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            /// <summary>
            /// Public so the stored option can be read directly. Hidden from debugger variable
            /// views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantCtxResult(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges the results of two ViewChange children. The first child's Some wins; the second
        /// is used only when the first is None.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangePairCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ViewChange, FSharpOption<r>>, Folded<ViewChange, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ViewChangePairCombiner2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ViewChange, FSharpOption<r>> view1acc, Folded<ViewChange, FSharpOption<r>> view2acc)
            {
                var matchValue = view1acc.ResultValue;
                var matchValue_1 = view2acc.ResultValue;
                // Example: view1 None with view2 Some(x) gives Some(x); view1 Some(y) with view2
                // Some(x) gives Some(y).
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly ViewChangePairCombiner2<c, r> ViewChangePairInstance = new ViewChangePairCombiner2<c, r>();
        }
        /// <summary>
        /// Pass-through selector for a single ViewChange child; its ResultValue becomes the node
        /// result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ViewChange, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ViewChangeSelector2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ViewChange, FSharpOption<r>> viewacc)
            {
                return viewacc.ResultValue;
            }
            internal static readonly ViewChangeSelector2<c, r> ViewChangeInstance = new ViewChangeSelector2<c, r>();
        }
        /// <summary>
        /// First-Some merge of an optional identifier accumulator with an accumulator over a list
        /// of analysis views. The identifier side is checked first.
        /// </summary>
        [Serializable]
        internal sealed class IdOrAnalysisViewsCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, FSharpOption<r>>, Folded<FSharpList<AnalysisView>, FSharpOption<r>>, Identifier, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrAnalysisViewsCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpOption<r>> idOptAcc, Folded<FSharpList<AnalysisView>, FSharpOption<r>> avsacc, Identifier keywordId)
            {
                var matchValue = idOptAcc.ResultValue;
                var matchValue_1 = avsacc.ResultValue;
                // When the identifier side is None, the analysis-view list result is returned,
                // whether it is Some or None.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly IdOrAnalysisViewsCombiner<c, r> IdOrAnalysisViewsInstance = new IdOrAnalysisViewsCombiner<c, r>();
        }
        /// <summary>
        /// Like IdOrPropertyCombiner, but the signature also takes a position array; the result
        /// still comes only from the two accumulators.
        /// </summary>
        [Serializable]
        internal sealed class IdOrPropertyPositionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrPropertyPositionCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> idacc, Folded<Property, FSharpOption<r>> pacc, ImmutableArray<Position> p)
            {
                var matchValue = idacc.ResultValue;
                var matchValue_1 = pacc.ResultValue;
                // Null is None, so the property result is chosen only when the identifier result
                // is empty.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly IdOrPropertyPositionCombiner<c, r> IdOrPropertyPositionInstance = new IdOrPropertyPositionCombiner<c, r>();
        }
        /// <summary>
        /// Same shape as IdOrIdentifierListCombiner: the optional identifier result is preferred
        /// over the identifier-list result.
        /// </summary>
        [Serializable]
        internal sealed class IdOrIdentifierListKeywordCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, FSharpOption<r>>, Folded<FSharpList<Identifier>, FSharpOption<r>>, Identifier, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal IdOrIdentifierListKeywordCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<FSharpOption<Identifier>, FSharpOption<r>> idOptAcc, Folded<FSharpList<Identifier>, FSharpOption<r>> avsacc, Identifier keyword)
            {
                var matchValue = idOptAcc.ResultValue;
                var matchValue_1 = avsacc.ResultValue;
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            /// <summary>
            /// The field name differs from the class name; callers must refer to
            /// IdOrKeywordListInstance.
            /// </summary>
            internal static readonly IdOrIdentifierListKeywordCombiner<c, r> IdOrKeywordListInstance = new IdOrIdentifierListKeywordCombiner<c, r>();
        }
        /// <summary>
        /// Merges a single analysis-view change with a list of further changes, so results are
        /// searched head first and then the rest.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangePairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AnalysisViewChange, FSharpOption<r>>, Folded<FSharpList<AnalysisViewChange>, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangePairCombiner() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<AnalysisViewChange, FSharpOption<r>> aview1acc, Folded<FSharpList<AnalysisViewChange>, FSharpOption<r>> aview2acc)
            {
                var matchValue = aview1acc.ResultValue;
                var matchValue_1 = aview2acc.ResultValue;
                // Example: head None with tail Some(z) gives Some(z). If the head is Some, the
                // tail's result is not used.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly AnalysisViewChangePairCombiner<c, r> AnalysisViewChangePairInstance = new AnalysisViewChangePairCombiner<c, r>();
        }
        /// <summary>
        /// Pass-through selector for a list of analysis-view changes: the list accumulator's result
        /// is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeListSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<AnalysisViewChange>, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangeListSelector2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<FSharpList<AnalysisViewChange>, FSharpOption<r>> avsacc)
            {
                return avsacc.ResultValue;
            }
            internal static readonly AnalysisViewChangeListSelector2<c, r> AnalysisViewChangeListInstance = new AnalysisViewChangeListSelector2<c, r>();
        }
        /// <summary>
        /// Selector for report data items: returns dsiacc's result and does not depend on the
        /// position array p.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ReportDataItems, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsSelector2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ReportDataItems, FSharpOption<r>> dsiacc, ImmutableArray<Position> p)
            {
                return dsiacc.ResultValue;
            }
            internal static readonly ReportDataItemsSelector2<c, r> ReportDataItemsInstance = new ReportDataItemsSelector2<c, r>();
        }
        /// <summary>
        /// Constant context function holding one option value, returned for every ctx passed to
        /// Invoke.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSourceResult<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantSourceResult(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two ReportDataItems accumulators, preferring the first non-None result.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsPairCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ReportDataItems, FSharpOption<r>>, Folded<ReportDataItems, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsPairCombiner2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ReportDataItems, FSharpOption<r>> dsi1acc, Folded<ReportDataItems, FSharpOption<r>> dsi2acc)
            {
                var matchValue = dsi1acc.ResultValue;
                var matchValue_1 = dsi2acc.ResultValue;
                // dsi1 None falls through to dsi2's result; dsi1 Some(a) returns Some(a)
                // regardless of dsi2.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly ReportDataItemsPairCombiner2<c, r> ReportDataItemsPairInstance = new ReportDataItemsPairCombiner2<c, r>();
        }
        /// <summary>
        /// Curried in two stages: Invoke takes context, identifier, object reference and two
        /// accumulators and returns a function that still awaits the position array. No merging
        /// happens at this stage.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemSetupFunction<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<ReportDataItemElement, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemSetupFunction() { }
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, FSharpOption<r>> eltacc, Folded<Property, FSharpOption<r>> pacc)
            {
                // A new closure is allocated on every call, because it captures the five arguments
                // plus this factory.
                return new ReportDataItemClosure<c, r>(this, ctx, id, tref, eltacc, pacc);
            }
            internal static readonly ReportDataItemSetupFunction<c, r> ReportDataItemSetupInstance = new ReportDataItemSetupFunction<c, r>();
        }
        [Serializable]
        internal sealed class ReportDataItemClosure<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            /// <summary>
            /// Back-reference to the factory that built this closure. Invoke does not read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ReportDataItemSetupFunction<c, r> Creator;
            public c ctx;
            public Identifier id;
            public ObjectReference tref;
            public Folded<ReportDataItemElement, FSharpOption<r>> eltacc;
            public Folded<Property, FSharpOption<r>> pacc;
            [DebuggerNonUserCode]
            internal ReportDataItemClosure(ReportDataItemSetupFunction<c, r> creator, c ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, FSharpOption<r>> eltacc, Folded<Property, FSharpOption<r>> pacc) { this.Creator = creator; this.ctx = ctx; this.id = id; this.tref = tref; this.eltacc = eltacc; this.pacc = pacc; }
            /// <summary>
            /// Final stage: once the positions arrive, the element accumulator's result is
            /// preferred over the property accumulator's result.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                // The captured fields are copied into locals before use, so the rest of Invoke
                // reads them through the locals.
                Folded<ReportDataItemElement, FSharpOption<r>> eltacc = this.eltacc;
                Folded<Property, FSharpOption<r>> pacc = this.pacc;
                var matchValue = eltacc.ResultValue;
                var matchValue_1 = pacc.ResultValue;
                // Element None with property Some(q) gives Some(q); element Some(e) gives Some(e).
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
        }
        /// <summary>
        /// Another constant context function: whatever option it was built with is returned
        /// unchanged on each Invoke.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionHolder<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantOptionHolder(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two ReportColumns accumulators; the first column set's Some result takes priority
        /// over the second.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnsPairCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ReportColumns, FSharpOption<r>>, Folded<ReportColumns, FSharpOption<r>>, FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal ReportColumnsPairCombiner2() { }
            public override FSharpOption<r> Invoke(c ctx, Folded<ReportColumns, FSharpOption<r>> dsi1acc, Folded<ReportColumns, FSharpOption<r>> dsi2acc)
            {
                var matchValue = dsi1acc.ResultValue;
                var matchValue_1 = dsi2acc.ResultValue;
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
            internal static readonly ReportColumnsPairCombiner2<c, r> ReportColumnsPairInstance = new ReportColumnsPairCombiner2<c, r>();
        }
        /// <summary>
        /// Two-stage factory for an expression paired with a property: the first five arguments,
        /// including the expression position epos, are captured, and the position array is supplied
        /// later.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyFactory2<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, Position, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPropertyFactory2() { }
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Identifier id, Folded<Expression, FSharpOption<r>> eacc, Folded<Property, FSharpOption<r>> pacc, Position epos)
            {
                // Returns a closure over this factory and all five arguments; each call builds a
                // separate instance.
                return new ExpressionPropertyClosure3<c, r>(this, ctx, id, eacc, pacc, epos);
            }
            internal static readonly ExpressionPropertyFactory2<c, r> ExpressionPropertyInstance = new ExpressionPropertyFactory2<c, r>();
        }
        [Serializable]
        internal sealed class ExpressionPropertyClosure3<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExpressionPropertyFactory2<c, r> Creator;
            public c ctx;
            public Identifier id;
            public Folded<Expression, FSharpOption<r>> eacc;
            public Folded<Property, FSharpOption<r>> pacc;
            /// <summary>
            /// The expression position is stored with the other captured arguments, but Invoke's
            /// choice does not read it.
            /// </summary>
            public Position epos;
            [DebuggerNonUserCode]
            internal ExpressionPropertyClosure3(ExpressionPropertyFactory2<c, r> creator, c ctx, Identifier id, Folded<Expression, FSharpOption<r>> eacc, Folded<Property, FSharpOption<r>> pacc, Position epos) { this.Creator = creator; this.ctx = ctx; this.id = id; this.eacc = eacc; this.pacc = pacc; this.epos = epos; }
            /// <summary>
            /// The expression result wins over the property result whenever it is Some. The
            /// position array p does not change the outcome.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                Folded<Expression, FSharpOption<r>> eacc = this.eacc;
                Folded<Property, FSharpOption<r>> pacc = this.pacc;
                var matchValue = eacc.ResultValue;
                var matchValue_1 = pacc.ResultValue;
                // Example: expression None with property Some(k) gives Some(k); both None gives
                // None.
                if (matchValue == null)
                {
                    return matchValue_1;
                }
                else
                {
                    return matchValue;
                }
            }
        }
        /// <summary>
        /// Constant context function, structurally the same as ConstantCtxResult and
        /// ConstantOptionHolder, returning its stored option for every ctx.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionThunk2<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantOptionThunk2(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }
        [Serializable]
        internal sealed partial class DataItemFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ReportDataItemElement, FSharpOption<r>>, Folded<ReportDataItemElement, FSharpOption<r>>, FSharpOption<r>>
        {
            /// <summary>
            /// The constructor is internal, so instances can be created only from within this
            /// assembly.
            /// </summary>
            [DebuggerNonUserCode]
            internal DataItemFirstSome() { }
        }
    }
}
