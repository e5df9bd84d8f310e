/*
 * Supplies fold callbacks for report, label, analysis-view and data-set syntax, and every
 * callback's result type is Unit, so a fold built from them yields only the unit value. Callbacks
 * with several arguments derive from OptimizedClosures.FSharpFunc, so F# callers can pass all
 * curried arguments in a single Invoke call instead of applying them one at a time. Merger classes
 * receive two accumulators, Result classes hand back the ResultValue already held in an
 * accumulator, and the UnitThunk classes receive only the context. The two binder classes take
 * every argument except the position array and return a binding object that captures them; the
 * step finishes when that binding is invoked with the positions. Most classes expose a static
 * Singleton per closed TContext type, and all are marked Serializable, so a binding serializes
 * together with its captured arguments.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Fold step for a keyword that receives a positioning, an optional-identifier accumulator and
    /// an analysis-view list accumulator. Because every accumulator carries Unit, there is nothing
    /// to combine.
    /// </summary>
    [Serializable]
    internal sealed class KeywordViewFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<AnalysisView>, Unit>, Identifier, Unit> {
        /// <summary>
        /// The constructor body is empty because the callback holds no per-instance state.
        /// DebuggerNonUserCode lets the debugger step over it.
        /// </summary>
        [DebuggerNonUserCode]
        internal KeywordViewFolder() {
        }
        public override Unit Invoke(TContext ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptAcc, Folded<FSharpList<AnalysisView>, Unit> avsacc, Identifier keywordId)
        {
            // Returns null, which is how F# represents the unit value. The result is unit whatever
            // the keyword or accumulators contain, including None for the optional identifier.
            return null;
        }

        /// <summary>
        /// One shared instance exists per closed TContext type. The class has no fields, so reusing
        /// it behaves exactly like creating a new one, and it avoids an allocation on every fold.
        /// </summary>
        internal static readonly KeywordViewFolder<TContext> Singleton = new KeywordViewFolder<TContext>();
    }

    /// <summary>
    /// Fold step that pairs an identifier accumulator with a property accumulator and receives the
    /// node's position array as its last argument.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierFolder2<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
        [DebuggerNonUserCode]
        internal PropertyIdentifierFolder2() {
        }
        public override Unit Invoke(TContext ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
        {
            // Returns unit regardless of the accumulators. The position array is accepted and not
            // consulted, so an empty array gives the same result.
            return null;
        }

        internal static readonly PropertyIdentifierFolder2<TContext> Singleton = new PropertyIdentifierFolder2<TContext>();
    }

    /// <summary>
    /// Same argument shape as KeywordViewFolder, except the second accumulator is a list of
    /// identifiers rather than analysis views.
    /// </summary>
    [Serializable]
    internal sealed class KeywordListFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier, Unit> {
        [DebuggerNonUserCode]
        internal KeywordListFolder() {
        }
        public override Unit Invoke(TContext ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptAcc, Folded<FSharpList<Identifier>, Unit> avsacc, Identifier keyword)
        {
            return null;
        }

        internal static readonly KeywordListFolder<TContext> Singleton = new KeywordListFolder<TContext>();
    }

    /// <summary>
    /// Combines a single analysis-view change accumulator with a list-of-changes accumulator. Both
    /// carry Unit, so the merged result is unit.
    /// </summary>
    [Serializable]
    internal sealed class AnalysisViewChangeMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<AnalysisViewChange, Unit>, Folded<FSharpList<AnalysisViewChange>, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal AnalysisViewChangeMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<AnalysisViewChange, Unit> aview1acc, Folded<FSharpList<AnalysisViewChange>, Unit> aview2acc)
        {
            return null;
        }

        internal static readonly AnalysisViewChangeMerger<TContext> Singleton = new AnalysisViewChangeMerger<TContext>();
    }

    /// <summary>
    /// Final step for a list of analysis-view changes.
    /// </summary>
    [Serializable]
    internal sealed class AnalysisViewChangeListResult<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<AnalysisViewChange>, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal AnalysisViewChangeListResult() {
        }
        public override Unit Invoke(TContext ctx, Folded<FSharpList<AnalysisViewChange>, Unit> avsacc)
        {
            // Unwraps the accumulator by returning its ResultValue, so whatever the fold stored
            // there becomes this callback's result.
            return avsacc.ResultValue;
        }

        internal static readonly AnalysisViewChangeListResult<TContext> Singleton = new AnalysisViewChangeListResult<TContext>();
    }

    /// <summary>
    /// Result step for report data items that also receives the node positions.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemsResult<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, Unit>, ImmutableArray<Position>, Unit> {
        [DebuggerNonUserCode]
        internal ReportDataItemsResult() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportDataItems, Unit> dsiacc, ImmutableArray<Position> p)
        {
            // Only the accumulator's ResultValue is returned, and the position array plays no part
            // in it.
            return dsiacc.ResultValue;
        }

        internal static readonly ReportDataItemsResult<TContext> Singleton = new ReportDataItemsResult<TContext>();
    }

    /// <summary>
    /// Context-only callback that returns unit. UnitThunkTwo through UnitThunkSix have identical
    /// bodies but are separate types, each with its own Singleton.
    /// </summary>
    [Serializable]
    internal sealed class UnitThunkOne<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkOne() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkOne<TContext> Singleton = new UnitThunkOne<TContext>();
    }

    /// <summary>
    /// Merges two report-data-item accumulators. The order of the two arguments does not affect the
    /// result, because both paths yield unit.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemsMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, Unit>, Folded<ReportDataItems, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportDataItemsMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportDataItems, Unit> dsi1acc, Folded<ReportDataItems, Unit> dsi2acc)
        {
            return null;
        }

        internal static readonly ReportDataItemsMerger<TContext> Singleton = new ReportDataItemsMerger<TContext>();
    }

    /// <summary>
    /// Partially applied fold step. It receives context, identifier, object reference, element
    /// accumulator and property accumulator now, and returns a function that waits for the position
    /// array.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemBinder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<ReportDataItemElement, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
        [DebuggerNonUserCode]
        internal ReportDataItemBinder() {
        }
        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, Unit> eltacc, Folded<Property, Unit> pacc)
        {
            // A new binding is allocated on every call because it captures that call's arguments,
            // unlike the shared Singleton. For example, Invoke(ctx, id, tref, eltacc, pacc)
            // returns a binding b, and b.Invoke(positions) later returns unit.
            return new ReportDataItemBinding<TContext>(this, ctx, id, tref, eltacc, pacc);
        }

        internal static readonly ReportDataItemBinder<TContext> Singleton = new ReportDataItemBinder<TContext>();
    }

    /// <summary>
    /// Function object produced by ReportDataItemBinder that stores the five earlier arguments
    /// until the positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemBinding<TContext> : FSharpFunc<ImmutableArray<Position>, Unit> {
        /// <summary>
        /// Back-reference to the binder that created this binding. It is hidden from debugger
        /// variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ReportDataItemBinder<TContext> Owner;
        /// <summary>
        /// The captured arguments follow, stored exactly as passed to the binder.
        /// </summary>
        public TContext ctx;
        public Identifier id;
        public ObjectReference tref;
        public Folded<ReportDataItemElement, Unit> eltacc;
        public Folded<Property, Unit> pacc;
        [DebuggerNonUserCode]
        internal ReportDataItemBinding(ReportDataItemBinder<TContext> owner, TContext ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, Unit> eltacc, Folded<Property, Unit> pacc) {
            Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.tref = tref;
            this.eltacc = eltacc;
            this.pacc = pacc;
        }
        /// <summary>
        /// Completes the deferred step once the position array arrives, returning unit.
        /// </summary>
        public override Unit Invoke(ImmutableArray<Position> p)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class UnitThunkTwo<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkTwo() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkTwo<TContext> Singleton = new UnitThunkTwo<TContext>();
    }

    /// <summary>
    /// Merges two report-column accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class ReportColumnsMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportColumns, Unit>, Folded<ReportColumns, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportColumnsMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportColumns, Unit> dsi1acc, Folded<ReportColumns, Unit> dsi2acc)
        {
            return null;
        }

        internal static readonly ReportColumnsMerger<TContext> Singleton = new ReportColumnsMerger<TContext>();
    }

    /// <summary>
    /// Partially applied fold step for an expression. It works like ReportDataItemBinder, but it
    /// captures an expression accumulator and the expression's own position instead of an element
    /// accumulator and an object reference.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionBinder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>> {
        [DebuggerNonUserCode]
        internal ExpressionBinder() {
        }
        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(TContext ctx, Identifier id, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos)
        {
            // Allocates a fresh binding per call to hold these five arguments until the position
            // array is supplied.
            return new ExpressionBinding<TContext>(this, ctx, id, eacc, pacc, epos);
        }

        internal static readonly ExpressionBinder<TContext> Singleton = new ExpressionBinder<TContext>();
    }

    /// <summary>
    /// Function object produced by ExpressionBinder that holds the expression arguments until
    /// Invoke receives the positions.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionBinding<TContext> : FSharpFunc<ImmutableArray<Position>, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ExpressionBinder<TContext> Owner;
        public TContext ctx;
        public Identifier id;
        public Folded<Expression, Unit> eacc;
        public Folded<Property, Unit> pacc;
        /// <summary>
        /// Single position of the expression, kept apart from the position array that arrives later
        /// through Invoke.
        /// </summary>
        public Position epos;
        [DebuggerNonUserCode]
        internal ExpressionBinding(ExpressionBinder<TContext> owner, TContext ctx, Identifier id, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos) {
            Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.eacc = eacc;
            this.pacc = pacc;
            this.epos = epos;
        }
        /// <summary>
        /// Finishes the deferred expression step and returns unit.
        /// </summary>
        public override Unit Invoke(ImmutableArray<Position> p)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class UnitThunkThree<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkThree() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkThree<TContext> Singleton = new UnitThunkThree<TContext>();
    }

    /// <summary>
    /// Merges two report-data-item element accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemElementMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItemElement, Unit>, Folded<ReportDataItemElement, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportDataItemElementMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportDataItemElement, Unit> di1acc, Folded<ReportDataItemElement, Unit> di2acc)
        {
            return null;
        }

        internal static readonly ReportDataItemElementMerger<TContext> Singleton = new ReportDataItemElementMerger<TContext>();
    }

    /// <summary>
    /// Result step for a report element. It returns the ResultValue stored in the element
    /// accumulator.
    /// </summary>
    [Serializable]
    internal sealed class ReportElementResult<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportElement, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportElementResult() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportElement, Unit> reacc)
        {
            return reacc.ResultValue;
        }

        internal static readonly ReportElementResult<TContext> Singleton = new ReportElementResult<TContext>();
    }

    /// <summary>
    /// Result step for a report layout. It returns the layout accumulator's ResultValue unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutResult<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportLayoutResult() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportLayout, Unit> rlacc)
        {
            return rlacc.ResultValue;
        }

        internal static readonly ReportLayoutResult<TContext> Singleton = new ReportLayoutResult<TContext>();
    }

    [Serializable]
    internal sealed class UnitThunkFour<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkFour() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkFour<TContext> Singleton = new UnitThunkFour<TContext>();
    }

    /// <summary>
    /// Merges two report-layout accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLayout, Unit>, Folded<ReportLayout, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportLayoutMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportLayout, Unit> rl1acc, Folded<ReportLayout, Unit> rl2acc)
        {
            return null;
        }

        internal static readonly ReportLayoutMerger<TContext> Singleton = new ReportLayoutMerger<TContext>();
    }

    /// <summary>
    /// Result step for a property. The identifier argument does not affect the result, which is the
    /// property accumulator's ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class PropertyResult2<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal PropertyResult2() {
        }
        public override Unit Invoke(TContext ctx, Identifier lid, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertyResult2<TContext> Singleton = new PropertyResult2<TContext>();
    }

    /// <summary>
    /// Result step for a report label. It returns the label accumulator's ResultValue and
    /// disregards the position array.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelResult<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, Unit>, ImmutableArray<Position>, Unit> {
        [DebuggerNonUserCode]
        internal ReportLabelResult() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportLabel, Unit> rlacc, ImmutableArray<Position> p)
        {
            return rlacc.ResultValue;
        }

        internal static readonly ReportLabelResult<TContext> Singleton = new ReportLabelResult<TContext>();
    }

    [Serializable]
    internal sealed class UnitThunkFive<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkFive() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkFive<TContext> Singleton = new UnitThunkFive<TContext>();
    }

    /// <summary>
    /// Merges two report-label accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportLabel, Unit>, Folded<ReportLabel, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal ReportLabelMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<ReportLabel, Unit> rl1acc, Folded<ReportLabel, Unit> rl2acc)
        {
            return null;
        }

        internal static readonly ReportLabelMerger<TContext> Singleton = new ReportLabelMerger<TContext>();
    }

    /// <summary>
    /// Fold step for a label that receives raw values rather than accumulators. These are an
    /// identifier, a string and an optional attribute set that is None when no attributes are
    /// present.
    /// </summary>
    [Serializable]
    internal sealed class LabelWithAttributesFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, Unit> {
        [DebuggerNonUserCode]
        internal LabelWithAttributesFolder() {
        }
        public override Unit Invoke(TContext ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
        {
            // Returns unit for any string, including an empty one, and whether the attribute
            // option is Some or None.
            return null;
        }

        internal static readonly LabelWithAttributesFolder<TContext> Singleton = new LabelWithAttributesFolder<TContext>();
    }

    /// <summary>
    /// Fold step for an identifier followed by a list of IdentifierEqualsString entries and the
    /// node positions.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsStringFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, Unit> {
        [DebuggerNonUserCode]
        internal IdentifierEqualsStringFolder() {
        }
        public override Unit Invoke(TContext ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
        {
            // Returns unit whether the entry list is empty or holds duplicates.
            return null;
        }

        internal static readonly IdentifierEqualsStringFolder<TContext> Singleton = new IdentifierEqualsStringFolder<TContext>();
    }

    /// <summary>
    /// Combines an identifier accumulator with a report-column accumulator into unit.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierColumnsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, Unit>, Folded<ReportColumns, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal IdentifierColumnsFolder() {
        }
        public override Unit Invoke(TContext ctx, Folded<Identifier, Unit> idacc, Folded<ReportColumns, Unit> rcacc)
        {
            return null;
        }

        internal static readonly IdentifierColumnsFolder<TContext> Singleton = new IdentifierColumnsFolder<TContext>();
    }

    /// <summary>
    /// Fold step for data items that receives a positioning value ahead of the identifier and
    /// data-item accumulators.
    /// </summary>
    [Serializable]
    internal sealed class PositionedDataItemsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Positioning, Folded<Identifier, Unit>, Folded<ReportDataItems, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal PositionedDataItemsFolder() {
        }
        public override Unit Invoke(TContext ctx, Positioning pos, Folded<Identifier, Unit> idacc, Folded<ReportDataItems, Unit> rdiacc)
        {
            return null;
        }

        internal static readonly PositionedDataItemsFolder<TContext> Singleton = new PositionedDataItemsFolder<TContext>();
    }

    /// <summary>
    /// Combines an identifier accumulator with a property accumulator into unit. Unlike
    /// PropertyIdentifierFolder2, it takes no position array.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertyFolder4<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal IdentifierPropertyFolder4() {
        }
        public override Unit Invoke(TContext ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc)
        {
            return null;
        }

        internal static readonly IdentifierPropertyFolder4<TContext> Singleton = new IdentifierPropertyFolder4<TContext>();
    }

    [Serializable]
    internal sealed class UnitThunkSix<TContext> : FSharpFunc<TContext, Unit> {
        [DebuggerNonUserCode]
        internal UnitThunkSix() {
        }
        public override Unit Invoke(TContext ctx)
        {
            return null;
        }

        internal static readonly UnitThunkSix<TContext> Singleton = new UnitThunkSix<TContext>();
    }

    /// <summary>
    /// Merges two data-set change accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<DataSetChange, Unit>, Folded<DataSetChange, Unit>, Unit> {
        [DebuggerNonUserCode]
        internal DataSetChangeMerger() {
        }
        public override Unit Invoke(TContext ctx, Folded<DataSetChange, Unit> dsc1acc, Folded<DataSetChange, Unit> dsc2acc)
        {
            return null;
        }

        internal static readonly DataSetChangeMerger<TContext> Singleton = new DataSetChangeMerger<TContext>();
    }

    [Serializable]
    internal sealed partial class ConcreteDataSetChangeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcreteDataSetChange, Unit>, ImmutableArray<Position>, Unit> {
        /// <summary>
        /// Parameterless internal constructor. Instances of this concrete data-set change step
        /// carry no fields of their own.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConcreteDataSetChangeFolder() {
        }
    }
}
