/*
 * Supplies the callback objects that a fold over page-extension syntax calls when the result type
 * it builds is Unit, so each callback only has to yield a unit value. Each callback either returns
 * null, which is how F# represents unit at runtime, or forwards the Unit already held in a child
 * accumulator's ResultValue, so subtree results pass upward unchanged. The stateless callbacks are
 * shared through a static Instance created once at type initialization, while the page-extension
 * closure captures the accumulators it is built with through its constructor. Deriving from
 * OptimizedClosures lets the fold pass every argument in one Invoke call instead of applying them
 * one at a time.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class PageExtensionClosure : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Stores the factory, the context and the child accumulators for the property, the
            /// optional layout, the optional actions and the code tuple, so the fold can later call
            /// Invoke with only a keyword identifier and positions.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageExtensionClosure(SuperCombiner.PageExtensionFactory factory, Unit ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelacc, FSharpOption<Folded<PageExtensionActions, Unit>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                this.Factory = factory;
                this.ctx = ctx;
                this.pacc = pacc;
                // Both of these are FSharpOption values, and F# represents None as null in .NET,
                // so any code that reads pelacc or peaacc must test for null before reading Value.
                this.pelacc = pelacc;
                this.peaacc = peaacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// This is the two-argument Invoke from OptimizedClosures, so the fold supplies the
            /// keyword and its positions in a single call. The result is the unit value whatever
            /// the captured accumulators hold.
            /// </summary>
            public override Unit Invoke(Identifier keywordId, ImmutableArray<Position> p)
            {
                return null;
            }
        }

        /// <summary>
        /// Marked Serializable so that an F# function value holding this closure can still be
        /// serialized.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteControlChangeSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteControlChange, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Takes no arguments and captures nothing, so the shared Instance below can serve
            /// every call.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConcreteControlChangeSelector()
            {
            }

            /// <summary>
            /// Takes the Unit result from the concrete control change accumulator and drops the
            /// context and positions. With Unit results there is nothing for them to add.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ConcreteControlChange, Unit> cccacc, ImmutableArray<Position> p)
            {
                return cccacc.ResultValue;
            }

            /// <summary>
            /// Created once during type initialization, so folds reuse it instead of allocating a
            /// closure at each step.
            /// </summary>
            internal static readonly SuperCombiner.ConcreteControlChangeSelector Instance = new SuperCombiner.ConcreteControlChangeSelector();
        }

        /// <summary>
        /// Receives a page control's positioning, its identifier accumulator and its control
        /// accumulator as four arguments at once.
        /// </summary>
        [Serializable]
        internal sealed class PageControlBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, Unit>, Folded<PageControl, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal PageControlBinder()
            {
            }

            public override Unit Invoke(Unit ctx, Positioning p, Folded<Identifier, Unit> aidacc, Folded<PageControl, Unit> pcacc)
            {
                // Returning null is returning F# unit, the normal result for this fold, so callers
                // get no missing-value signal from it.
                return null;
            }

            internal static readonly SuperCombiner.PageControlBinder Instance = new SuperCombiner.PageControlBinder();
        }

        /// <summary>
        /// Pairs an identifier accumulator with a property accumulator. Both carry Unit, so the
        /// pairing yields Unit.
        /// </summary>
        [Serializable]
        internal sealed class IdentifiedPropertyBinder : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifiedPropertyBinder()
            {
            }

            /// <summary>
            /// Neither child's ResultValue is read here. Since both are Unit, reading them would
            /// give the same answer.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> aidacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.IdentifiedPropertyBinder Instance = new SuperCombiner.IdentifiedPropertyBinder();
        }

        /// <summary>
        /// Takes a positioning, one identifier and an accumulated identifier list. It has the same
        /// signature shape as IdentifierListElementBinder further down.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifierListBinder()
            {
            }

            /// <summary>
            /// The list accumulator cidsacc holds Unit rather than a real list here, so appending
            /// is a no-op and unit is returned.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning psng, Folded<Identifier, Unit> aidacc, Folded<FSharpList<Identifier>, Unit> cidsacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.IdentifierListBinder Instance = new SuperCombiner.IdentifierListBinder();
        }

        /// <summary>
        /// A one-argument FSharpFunc from unit to unit, for fold cases that receive nothing but the
        /// context.
        /// </summary>
        [Serializable]
        internal sealed class UnitStep : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitStep()
            {
            }

            /// <summary>
            /// Given unit, returns unit. Calling it any number of times has no effect.
            /// </summary>
            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly SuperCombiner.UnitStep Instance = new SuperCombiner.UnitStep();
        }

        /// <summary>
        /// Merges two control change accumulators. With Unit results the merge cannot depend on
        /// argument order: for any two inputs the output is the same unit value.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, Unit>, Folded<ControlChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ControlChangeCombiner()
            {
            }

            /// <summary>
            /// The argument order cc1acc then cc2acc is how the fold passes them, but neither is
            /// inspected.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ControlChange, Unit> cc1acc, Folded<ControlChange, Unit> cc2acc)
            {
                return null;
            }

            internal static readonly SuperCombiner.ControlChangeCombiner Instance = new SuperCombiner.ControlChangeCombiner();
        }

        /// <summary>
        /// Unwraps a single control change accumulator by passing its result straight through.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeUnwrapper : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ControlChangeUnwrapper()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ControlChange, Unit> ccacc)
            {
                // Forwards the child's Unit rather than returning null directly, which gives the
                // same value.
                return ccacc.ResultValue;
            }

            internal static readonly SuperCombiner.ControlChangeUnwrapper Instance = new SuperCombiner.ControlChangeUnwrapper();
        }

        /// <summary>
        /// Concrete action changes get the same treatment as concrete control changes above: the
        /// child result is kept and the positions are discarded.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteActionChangeSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteActionChange, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ConcreteActionChangeSelector()
            {
            }

            /// <summary>
            /// The positions p are accepted only so that the signature matches what the fold
            /// expects.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ConcreteActionChange, Unit> cacacc, ImmutableArray<Position> p)
            {
                return cacacc.ResultValue;
            }

            internal static readonly SuperCombiner.ConcreteActionChangeSelector Instance = new SuperCombiner.ConcreteActionChangeSelector();
        }

        /// <summary>
        /// Binds a page action with its positioning and identifier, mirroring PageControlBinder for
        /// actions.
        /// </summary>
        [Serializable]
        internal sealed class PageActionBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, Unit>, Folded<PageAction, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal PageActionBinder()
            {
            }

            /// <summary>
            /// Returns unit regardless of whether aidacc or paacc carry anything.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning p, Folded<Identifier, Unit> aidacc, Folded<PageAction, Unit> paacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.PageActionBinder Instance = new SuperCombiner.PageActionBinder();
        }

        /// <summary>
        /// Has the same type signature as IdentifiedPropertyBinder and IdentifiedPropertyCombiner,
        /// but it is a separate singleton, so the fold can tell the three uses apart by instance.
        /// </summary>
        [Serializable]
        internal sealed class PropertyBinder : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal PropertyBinder()
            {
            }

            /// <summary>
            /// Returns unit without reading either accumulator.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> aidacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.PropertyBinder Instance = new SuperCombiner.PropertyBinder();
        }

        /// <summary>
        /// Adds one identifier to an identifier list accumulator with its positioning. Because the
        /// list result is Unit, no list is ever built.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListElementBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifierListElementBinder()
            {
            }

            /// <summary>
            /// The idsacc accumulator is taken only for its position in the argument order.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning psng, Folded<Identifier, Unit> aidacc, Folded<FSharpList<Identifier>, Unit> idsacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.IdentifierListElementBinder Instance = new SuperCombiner.IdentifierListElementBinder();
        }

        /// <summary>
        /// Another unit-to-unit step that behaves exactly like UnitStep and NoOpStep2 but is kept
        /// as a distinct object.
        /// </summary>
        [Serializable]
        internal sealed class EmptyStep : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal EmptyStep()
            {
            }

            /// <summary>
            /// Returns unit immediately.
            /// </summary>
            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly SuperCombiner.EmptyStep Instance = new SuperCombiner.EmptyStep();
        }

        /// <summary>
        /// Combines two action change accumulators. As with ControlChangeCombiner, the output does
        /// not depend on either input.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<ActionChange, Unit>, Folded<ActionChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ActionChangeCombiner()
            {
            }

            /// <summary>
            /// Neither ac1acc nor ac2acc is read.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ActionChange, Unit> ac1acc, Folded<ActionChange, Unit> ac2acc)
            {
                return null;
            }

            internal static readonly SuperCombiner.ActionChangeCombiner Instance = new SuperCombiner.ActionChangeCombiner();
        }

        /// <summary>
        /// Passes a single action change accumulator's Unit result upward.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeUnwrapper : OptimizedClosures.FSharpFunc<Unit, Folded<ActionChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ActionChangeUnwrapper()
            {
            }

            /// <summary>
            /// The result is the child's ResultValue, so whatever the action change fold produced
            /// is kept.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ActionChange, Unit> acacc)
            {
                return acacc.ResultValue;
            }

            internal static readonly SuperCombiner.ActionChangeUnwrapper Instance = new SuperCombiner.ActionChangeUnwrapper();
        }

        /// <summary>
        /// Selects the concrete view change accumulator's result and discards the positions.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteViewChangeSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteViewChange, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ConcreteViewChangeSelector()
            {
            }

            /// <summary>
            /// The positions are dropped because there is no result to attach them to.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ConcreteViewChange, Unit> cvcacc, ImmutableArray<Position> p)
            {
                return cvcacc.ResultValue;
            }

            internal static readonly SuperCombiner.ConcreteViewChangeSelector Instance = new SuperCombiner.ConcreteViewChangeSelector();
        }

        /// <summary>
        /// A five-argument closure: the fold passes context, positioning, an optional identifier,
        /// the accumulated view tuples and the keyword identifier together.
        /// </summary>
        [Serializable]
        internal sealed class ViewDeclarationBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>, Identifier, Unit>
        {
            [DebuggerNonUserCode]
            internal ViewDeclarationBinder()
            {
            }

            /// <summary>
            /// The optional identifier accumulator and the list of (identifier, property, optional
            /// layout, positions) tuples both reduce to Unit, so the whole declaration folds to
            /// unit.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptacc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit> viewacc, Identifier keywordId)
            {
                return null;
            }

            internal static readonly SuperCombiner.ViewDeclarationBinder Instance = new SuperCombiner.ViewDeclarationBinder();
        }

        /// <summary>
        /// This combines an identifier with a property, using the same signature as the property
        /// binders above.
        /// </summary>
        [Serializable]
        internal sealed class IdentifiedPropertyCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifiedPropertyCombiner()
            {
            }

            /// <summary>
            /// Returns unit, so combining idacc with pacc keeps no information.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly SuperCombiner.IdentifiedPropertyCombiner Instance = new SuperCombiner.IdentifiedPropertyCombiner();
        }

        /// <summary>
        /// Like ViewDeclarationBinder, but the view accumulator holds a plain identifier list
        /// instead of tuples.
        /// </summary>
        [Serializable]
        internal sealed class ViewListBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier, Unit>
        {
            [DebuggerNonUserCode]
            internal ViewListBinder()
            {
            }

            /// <summary>
            /// The keyword identifier is passed last, and like the other arguments it does not
            /// affect the result.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptacc, Folded<FSharpList<Identifier>, Unit> viewacc, Identifier keywordId)
            {
                return null;
            }

            internal static readonly SuperCombiner.ViewListBinder Instance = new SuperCombiner.ViewListBinder();
        }

        /// <summary>
        /// A third standalone unit-to-unit step, interchangeable in behaviour with UnitStep and
        /// EmptyStep.
        /// </summary>
        [Serializable]
        internal sealed class NoOpStep2 : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpStep2()
            {
            }

            /// <summary>
            /// Returns unit.
            /// </summary>
            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly SuperCombiner.NoOpStep2 Instance = new SuperCombiner.NoOpStep2();
        }

        /// <summary>
        /// Merges two view change accumulators. As with the other combiners, two Unit inputs give
        /// one Unit output.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<ViewChange, Unit>, Folded<ViewChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ViewChangeCombiner()
            {
            }

            /// <summary>
            /// The order view1acc then view2acc is fixed by the fold, and nothing here depends on
            /// it.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ViewChange, Unit> view1acc, Folded<ViewChange, Unit> view2acc)
            {
                return null;
            }

            internal static readonly SuperCombiner.ViewChangeCombiner Instance = new SuperCombiner.ViewChangeCombiner();
        }

        /// <summary>
        /// Unwraps a single view change accumulator.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeUnwrapper : OptimizedClosures.FSharpFunc<Unit, Folded<ViewChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ViewChangeUnwrapper()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ViewChange, Unit> viewacc)
            {
                // Forwards the child's Unit result.
                return viewacc.ResultValue;
            }

            internal static readonly SuperCombiner.ViewChangeUnwrapper Instance = new SuperCombiner.ViewChangeUnwrapper();
        }

        /// <summary>
        /// Builds an analysis view entry from positioning, an optional identifier, the accumulated
        /// analysis view list and the keyword identifier.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<AnalysisView>, Unit>, Identifier, Unit>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewBinder()
            {
            }

            /// <summary>
            /// The list of analysis views avsacc is Unit under this fold, so nothing is
            /// accumulated.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptAcc, Folded<FSharpList<AnalysisView>, Unit> avsacc, Identifier keywordId)
            {
                return null;
            }

            internal static readonly SuperCombiner.AnalysisViewBinder Instance = new SuperCombiner.AnalysisViewBinder();
        }

        /// <summary>
        /// Pairs an identifier accumulator with a property accumulator and also receives the
        /// positions for the pair.
        /// </summary>
        [Serializable]
        internal sealed class PositionedPropertyBinder : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal PositionedPropertyBinder()
            {
            }

            /// <summary>
            /// The positions p are accepted and discarded, matching the selectors that take
            /// positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly SuperCombiner.PositionedPropertyBinder Instance = new SuperCombiner.PositionedPropertyBinder();
        }

        /// <summary>
        /// Has the same five-argument shape as ViewListBinder, with the last argument named keyword
        /// rather than keywordId.
        /// </summary>
        [Serializable]
        internal sealed class ViewListKeywordBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier, Unit>
        {
            [DebuggerNonUserCode]
            internal ViewListKeywordBinder()
            {
            }

            /// <summary>
            /// Returns unit regardless of the optional identifier or the keyword.
            /// </summary>
            public override Unit Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, Unit> idOptAcc, Folded<FSharpList<Identifier>, Unit> avsacc, Identifier keyword)
            {
                return null;
            }

            internal static readonly SuperCombiner.ViewListKeywordBinder Instance = new SuperCombiner.ViewListKeywordBinder();
        }

        /// <summary>
        /// Adds one analysis view change to an accumulated list of them. The suffix 2 only
        /// separates it from other combiner names.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeCombiner2 : OptimizedClosures.FSharpFunc<Unit, Folded<AnalysisViewChange, Unit>, Folded<FSharpList<AnalysisViewChange>, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangeCombiner2()
            {
            }

            /// <summary>
            /// Takes a single change aview1acc and a list aview2acc. Because both carry Unit,
            /// prepending or appending makes no difference.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<AnalysisViewChange, Unit> aview1acc, Folded<FSharpList<AnalysisViewChange>, Unit> aview2acc)
            {
                return null;
            }

            internal static readonly SuperCombiner.AnalysisViewChangeCombiner2 Instance = new SuperCombiner.AnalysisViewChangeCombiner2();
        }

        /// <summary>
        /// Unwraps the accumulated list of analysis view changes.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewListUnwrapper : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<AnalysisViewChange>, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewListUnwrapper()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<FSharpList<AnalysisViewChange>, Unit> avsacc)
            {
                // Returns the list accumulator's Unit result as is.
                return avsacc.ResultValue;
            }

            internal static readonly SuperCombiner.AnalysisViewListUnwrapper Instance = new SuperCombiner.AnalysisViewListUnwrapper();
        }

        /// <summary>
        /// Takes the Unit result of the report data items accumulator and drops the accompanying
        /// positions.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsUnwrapper : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItems, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsUnwrapper()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportDataItems, Unit> dsiacc, ImmutableArray<Position> p)
            {
                // The positions p are discarded, and dsiacc's result becomes this step's result.
                return dsiacc.ResultValue;
            }

            internal static readonly SuperCombiner.ReportDataItemsUnwrapper Instance = new SuperCombiner.ReportDataItemsUnwrapper();
        }

        /// <summary>
        /// One more unit-to-unit step, behaving like the other parameterless steps in this class.
        /// </summary>
        [Serializable]
        internal sealed class UnitStepAlt : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitStepAlt()
            {
            }

            /// <summary>
            /// Returns unit.
            /// </summary>
            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly SuperCombiner.UnitStepAlt Instance = new SuperCombiner.UnitStepAlt();
        }

        [Serializable]
        internal sealed partial class CombineReportDataItems : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItems, Unit>, Folded<ReportDataItems, Unit>, Unit>
        {
            /// <summary>
            /// Takes no arguments, so an instance built here holds no captured values.
            /// </summary>
            [DebuggerNonUserCode]
            internal CombineReportDataItems()
            {
            }

            /// <summary>
            /// Merges two report data item accumulators. With Unit results the merge gives unit for
            /// any pair of inputs, in either order.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ReportDataItems, Unit> dsi1acc, Folded<ReportDataItems, Unit> dsi2acc)
            {
                return null;
            }
        }
    }
}
