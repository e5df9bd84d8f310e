/*
 * Supplies the combining functions for an integer fold over page-extension, control, action, view,
 * analysis-view and report data-item syntax, where each node yields one number. Each combiner
 * either returns the larger of two or more child accumulators' ResultValue, passes a single
 * child's ResultValue through unchanged, or returns 0 for a case with no child values. Most
 * combiners hold no state and are shared through a static Instance field, so the fold can reuse
 * one object per case. PageExtensionBuilderClosure instead carries its accumulators as fields set
 * in its constructor. CombineScope returns a further function that still needs the positions
 * before it yields a number.
 */
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
	public static partial class SuperCombiner
	{
		/// <summary>
		/// Combines the results of a page-extension node into one number: the largest of the
		/// property, optional layout, optional actions and combined-declarations accumulators.
		/// Unlike the singletons below, each instance carries its own accumulators, so a new
		/// closure is built per node and the fold later calls Invoke with the keyword identifier
		/// and positions.
		/// </summary>
		[Serializable]
		internal sealed class PageExtensionBuilderClosure : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, int>
		{
			public PageCombinerScope Scope;
			public Microsoft.FSharp.Core.Unit ctx;
			/// <summary>
			/// Accumulator for the node's property part; it is always included in the maximum, with
			/// no null check.
			/// </summary>
			public Folded<Property, int> pacc;
			/// <summary>
			/// Optional layout accumulator; an F# None arrives as null, and in that case Invoke
			/// leaves it out of the maximum.
			/// </summary>
			public Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, int>> pelacc;
			/// <summary>
			/// Optional actions accumulator, handled the same way as the layout option: it counts
			/// only when present.
			/// </summary>
			public Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, int>> peaacc;
			/// <summary>
			/// Accumulator for the tuple of variable declarations, procedure, event and positions;
			/// like pacc, it is always part of the maximum.
			/// </summary>
			public Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc;

			/// <summary>
			/// Stores every captured value unchanged; Invoke reads only the four accumulators, so
			/// their ResultValue must be ready before Invoke runs.
			/// </summary>
			internal PageExtensionBuilderClosure(PageCombinerScope scope, Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, int>> pelacc, Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, int>> peaacc, Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
			{
				Scope = scope;
				this.ctx = ctx;
				this.pacc = pacc;
				this.pelacc = pelacc;
				this.peaacc = peaacc;
				this.cacc = cacc;
			}

			/// <summary>
			/// Starts from the property value and raises it by each present option, then by the
			/// combined value. Example: pacc 2, pelacc None, peaacc Some 5, cacc 3 gives 2, then 2
			/// again because the layout is skipped, then 5, then max(5, 3) = 5.
			/// </summary>
			public override int Invoke(Identifier keywordId, ImmutableArray<Position> p)
			{
				int result = pacc.ResultValue;
				// F# represents None as null, so this test is what lets an absent layout add
				// nothing instead of throwing on .Value.
				if (pelacc != null)
				{
					int layoutValue = pelacc.Value.ResultValue;
					// A tie keeps the current value; with ints, either choice gives the same
					// number.
					result = result > layoutValue ? result : layoutValue;
				}
				if (peaacc != null)
				{
					int actionsValue = peaacc.Value.ResultValue;
					result = result > actionsValue ? result : actionsValue;
				}
				// The combined-declarations value goes last and is compared without a null test,
				// so the result is never below it. With both options absent, the result reduces to
				// max(pacc, cacc).
				int combinedValue = cacc.ResultValue;
				return result > combinedValue ? result : combinedValue;
			}
		}

		/// <summary>
		/// Passes one concrete control change's folded value through unchanged. The positions
		/// argument plays no part in the result.
		/// </summary>
		[Serializable]
		internal sealed class ControlChangeSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ConcreteControlChange, int>, ImmutableArray<Position>, int>
		{
			internal ControlChangeSelector()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ConcreteControlChange, int> cccacc, ImmutableArray<Position> p)
			{
				return cccacc.ResultValue;
			}

			/// <summary>
			/// A single shared instance is enough because the class holds no fields.
			/// </summary>
			internal static readonly ControlChangeSelector Instance = new ControlChangeSelector();
		}

		/// <summary>
		/// Gives a control entry the larger of its identifier value and its page-control value.
		/// Example: identifier 1, control 4 returns 4. The Positioning argument does not change the
		/// result.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPageControlMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Identifier, int>, Folded<PageControl, int>, int>
		{
			internal IdentifierPageControlMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Identifier, int> aidacc, Folded<PageControl, int> pcacc)
			{
				int first = aidacc.ResultValue;
				int second = pcacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPageControlMax Instance = new IdentifierPageControlMax();
		}

		/// <summary>
		/// Gives an identifier-with-property pair the larger of the two folded values. The strict
		/// greater-than returns the property value on a tie, which is the same number.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPropertyMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Identifier, int>, Folded<Property, int>, int>
		{
			internal IdentifierPropertyMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> aidacc, Folded<Property, int> pacc)
			{
				int first = aidacc.ResultValue;
				int second = pacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPropertyMax Instance = new IdentifierPropertyMax();
		}

		/// <summary>
		/// Takes the larger of a positioned identifier's value and the value folded from its
		/// identifier list. Example: 3 and 0 gives 3.
		/// </summary>
		[Serializable]
		internal sealed class PositionedIdentifierListMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Identifier, int>, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, int>
		{
			internal PositionedIdentifierListMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning psng, Folded<Identifier, int> aidacc, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> cidsacc)
			{
				int first = aidacc.ResultValue;
				int second = cidsacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly PositionedIdentifierListMax Instance = new PositionedIdentifierListMax();
		}

		/// <summary>
		/// Supplies 0 for a case that has no child accumulators, so such a node contributes 0 to
		/// any enclosing maximum.
		/// </summary>
		[Serializable]
		internal sealed class ZeroDepth2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
		{
			internal ZeroDepth2()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
			{
				return 0;
			}

			/// <summary>
			/// Shared because Invoke always returns the constant 0 and depends on no state.
			/// </summary>
			internal static readonly ZeroDepth2 Instance = new ZeroDepth2();
		}

		/// <summary>
		/// Merges two control-change results by keeping the larger, for a node that holds two
		/// control changes. Example: 2 and 7 gives 7.
		/// </summary>
		[Serializable]
		internal sealed class ControlChangePairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ControlChange, int>, Folded<ControlChange, int>, int>
		{
			internal ControlChangePairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ControlChange, int> cc1acc, Folded<ControlChange, int> cc2acc)
			{
				int first = cc1acc.ResultValue;
				int second = cc2acc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly ControlChangePairMax Instance = new ControlChangePairMax();
		}

		/// <summary>
		/// Returns the value of a single wrapped control change unchanged, so that wrapper adds
		/// nothing to the number.
		/// </summary>
		[Serializable]
		internal sealed class ControlChangeDepth : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ControlChange, int>, int>
		{
			internal ControlChangeDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ControlChange, int> ccacc)
			{
				return ccacc.ResultValue;
			}

			internal static readonly ControlChangeDepth Instance = new ControlChangeDepth();
		}

		/// <summary>
		/// Passes a concrete action change's value through unchanged. As with the other
		/// position-taking combiners, the positions do not affect the number.
		/// </summary>
		[Serializable]
		internal sealed class ConcreteActionChangeDepth : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ConcreteActionChange, int>, ImmutableArray<Position>, int>
		{
			internal ConcreteActionChangeDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ConcreteActionChange, int> cacacc, ImmutableArray<Position> p)
			{
				return cacacc.ResultValue;
			}

			internal static readonly ConcreteActionChangeDepth Instance = new ConcreteActionChangeDepth();
		}

		/// <summary>
		/// Gives an action entry the larger of its identifier value and its page-action value,
		/// mirroring IdentifierPageControlMax for actions.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPageActionMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Identifier, int>, Folded<PageAction, int>, int>
		{
			internal IdentifierPageActionMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Identifier, int> aidacc, Folded<PageAction, int> paacc)
			{
				int first = aidacc.ResultValue;
				int second = paacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPageActionMax Instance = new IdentifierPageActionMax();
		}

		/// <summary>
		/// Has the same arithmetic as IdentifierPropertyMax, max(identifier, property), and is kept
		/// as its own instance for a different fold case.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPropertyBoundMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Identifier, int>, Folded<Property, int>, int>
		{
			internal IdentifierPropertyBoundMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> aidacc, Folded<Property, int> pacc)
			{
				int first = aidacc.ResultValue;
				int second = pacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPropertyBoundMax Instance = new IdentifierPropertyBoundMax();
		}

		/// <summary>
		/// Takes the larger of an identifier's value and the value of an identifier list. Example:
		/// 5 and 5 gives 5 through the second branch.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierListPathMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Identifier, int>, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, int>
		{
			internal IdentifierListPathMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning psng, Folded<Identifier, int> aidacc, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> idsacc)
			{
				int first = aidacc.ResultValue;
				int second = idsacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierListPathMax Instance = new IdentifierListPathMax();
		}

		/// <summary>
		/// Another zero-valued case for a node with no child accumulators; its result matches
		/// ZeroDepth2, NoDepth and FallbackDepth.
		/// </summary>
		[Serializable]
		internal sealed class EmptyDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
		{
			internal EmptyDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
			{
				return 0;
			}

			internal static readonly EmptyDepth Instance = new EmptyDepth();
		}

		/// <summary>
		/// Merges two action-change results by keeping the larger. Example: 0 and 3 gives 3.
		/// </summary>
		[Serializable]
		internal sealed class ActionChangePairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ActionChange, int>, Folded<ActionChange, int>, int>
		{
			internal ActionChangePairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ActionChange, int> ac1acc, Folded<ActionChange, int> ac2acc)
			{
				int first = ac1acc.ResultValue;
				int second = ac2acc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly ActionChangePairMax Instance = new ActionChangePairMax();
		}

		/// <summary>
		/// Passes one action change's value through unchanged.
		/// </summary>
		[Serializable]
		internal sealed class ActionChangeValue : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ActionChange, int>, int>
		{
			internal ActionChangeValue()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ActionChange, int> acacc)
			{
				return acacc.ResultValue;
			}

			internal static readonly ActionChangeValue Instance = new ActionChangeValue();
		}

		/// <summary>
		/// Passes a concrete view change's value through unchanged, whatever positions come with
		/// it.
		/// </summary>
		[Serializable]
		internal sealed class ConcreteViewChangeDepth : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ConcreteViewChange, int>, ImmutableArray<Position>, int>
		{
			internal ConcreteViewChangeDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ConcreteViewChange, int> cvcacc, ImmutableArray<Position> p)
			{
				return cvcacc.ResultValue;
			}

			internal static readonly ConcreteViewChangeDepth Instance = new ConcreteViewChangeDepth();
		}

		/// <summary>
		/// Takes the larger of the optional identifier's folded value and the value folded over the
		/// list of identifier, property, optional layout and positions tuples. The trailing keyword
		/// identifier and the Positioning are accepted but do not enter the comparison.
		/// </summary>
		[Serializable]
		internal sealed class OptionalIdentifierViewMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int>, Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, int>, Identifier, int>
		{
			internal OptionalIdentifierViewMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int> idOptacc, Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, int> viewacc, Identifier keywordId)
			{
				int first = idOptacc.ResultValue;
				int second = viewacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly OptionalIdentifierViewMax Instance = new OptionalIdentifierViewMax();
		}

		/// <summary>
		/// Has the same max(identifier, property) rule as the other identifier-property combiners,
		/// used for its own fold case.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPropertyPairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Identifier, int>, Folded<Property, int>, int>
		{
			internal IdentifierPropertyPairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc)
			{
				int first = idacc.ResultValue;
				int second = pacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPropertyPairMax Instance = new IdentifierPropertyPairMax();
		}

		/// <summary>
		/// Same comparison as OptionalIdentifierViewMax, but the second value is folded from a
		/// plain identifier list. Example: 1 and 6 gives 6.
		/// </summary>
		[Serializable]
		internal sealed class OptionalIdentifierListMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int>, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, Identifier, int>
		{
			internal OptionalIdentifierListMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int> idOptacc, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> viewacc, Identifier keywordId)
			{
				int first = idOptacc.ResultValue;
				int second = viewacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly OptionalIdentifierListMax Instance = new OptionalIdentifierListMax();
		}

		/// <summary>
		/// Returns 0 for another case with no child values.
		/// </summary>
		[Serializable]
		internal sealed class NoDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
		{
			internal NoDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
			{
				return 0;
			}

			internal static readonly NoDepth Instance = new NoDepth();
		}

		/// <summary>
		/// Merges two view-change results by keeping the larger. Example: 4 and 2 gives 4 through
		/// the first branch.
		/// </summary>
		[Serializable]
		internal sealed class ViewChangePairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ViewChange, int>, Folded<ViewChange, int>, int>
		{
			internal ViewChangePairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ViewChange, int> view1acc, Folded<ViewChange, int> view2acc)
			{
				int first = view1acc.ResultValue;
				int second = view2acc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly ViewChangePairMax Instance = new ViewChangePairMax();
		}

		/// <summary>
		/// Passes one view change's value through unchanged.
		/// </summary>
		[Serializable]
		internal sealed class ViewChangeValue : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ViewChange, int>, int>
		{
			internal ViewChangeValue()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ViewChange, int> viewacc)
			{
				return viewacc.ResultValue;
			}

			internal static readonly ViewChangeValue Instance = new ViewChangeValue();
		}

		/// <summary>
		/// Takes the larger of the optional identifier's value and the value folded over a list of
		/// analysis views; the keyword identifier does not affect the result.
		/// </summary>
		[Serializable]
		internal sealed class OptionalIdentifierAnalysisMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int>, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisView>, int>, Identifier, int>
		{
			internal OptionalIdentifierAnalysisMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int> idOptAcc, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisView>, int> avsacc, Identifier keywordId)
			{
				int first = idOptAcc.ResultValue;
				int second = avsacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly OptionalIdentifierAnalysisMax Instance = new OptionalIdentifierAnalysisMax();
		}

		/// <summary>
		/// Has the identifier-and-property maximum with an extra positions argument, which does not
		/// change the number.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierPropertyPositionMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Identifier, int>, Folded<Property, int>, ImmutableArray<Position>, int>
		{
			internal IdentifierPropertyPositionMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc, ImmutableArray<Position> p)
			{
				int first = idacc.ResultValue;
				int second = pacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly IdentifierPropertyPositionMax Instance = new IdentifierPropertyPositionMax();
		}

		/// <summary>
		/// Same arithmetic as OptionalIdentifierListMax, kept as a separate instance for a
		/// keyword-carrying case.
		/// </summary>
		[Serializable]
		internal sealed class OptionalIdentifierKeywordMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Positioning, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int>, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, Identifier, int>
		{
			internal OptionalIdentifierKeywordMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Positioning p, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int> idOptAcc, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> avsacc, Identifier keyword)
			{
				int first = idOptAcc.ResultValue;
				int second = avsacc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly OptionalIdentifierKeywordMax Instance = new OptionalIdentifierKeywordMax();
		}

		/// <summary>
		/// Compares one analysis-view change's value with the value already folded over a list of
		/// such changes and keeps the larger. Pairing a head value with a list value lets the fold
		/// carry a maximum across a whole list.
		/// </summary>
		[Serializable]
		internal sealed class AnalysisViewChangePairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<AnalysisViewChange, int>, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisViewChange>, int>, int>
		{
			internal AnalysisViewChangePairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<AnalysisViewChange, int> aview1acc, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisViewChange>, int> aview2acc)
			{
				int first = aview1acc.ResultValue;
				int second = aview2acc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly AnalysisViewChangePairMax Instance = new AnalysisViewChangePairMax();
		}

		/// <summary>
		/// Passes the value folded over an analysis-view-change list through unchanged.
		/// </summary>
		[Serializable]
		internal sealed class AnalysisViewChangeListValue : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisViewChange>, int>, int>
		{
			internal AnalysisViewChangeListValue()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Microsoft.FSharp.Collections.FSharpList<AnalysisViewChange>, int> avsacc)
			{
				return avsacc.ResultValue;
			}

			internal static readonly AnalysisViewChangeListValue Instance = new AnalysisViewChangeListValue();
		}

		/// <summary>
		/// Passes a report data-items value through unchanged; its positions do not change the
		/// number.
		/// </summary>
		[Serializable]
		internal sealed class ReportDataItemsValue : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ReportDataItems, int>, ImmutableArray<Position>, int>
		{
			internal ReportDataItemsValue()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ReportDataItems, int> dsiacc, ImmutableArray<Position> p)
			{
				return dsiacc.ResultValue;
			}

			internal static readonly ReportDataItemsValue Instance = new ReportDataItemsValue();
		}

		/// <summary>
		/// Returns 0 for another case with no child values; it is interchangeable in result with
		/// the other zero-returning combiners.
		/// </summary>
		[Serializable]
		internal sealed class FallbackDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
		{
			internal FallbackDepth()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
			{
				return 0;
			}

			internal static readonly FallbackDepth Instance = new FallbackDepth();
		}

		/// <summary>
		/// Merges two report data-items results by keeping the larger. Example: 2 and 9 gives 9.
		/// </summary>
		[Serializable]
		internal sealed class ReportDataItemsPairMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<ReportDataItems, int>, Folded<ReportDataItems, int>, int>
		{
			internal ReportDataItemsPairMax()
			{
			}

			public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<ReportDataItems, int> dsi1acc, Folded<ReportDataItems, int> dsi2acc)
			{
				int first = dsi1acc.ResultValue;
				int second = dsi2acc.ResultValue;
				if (first > second)
				{
					return first;
				}
				return second;
			}

			internal static readonly ReportDataItemsPairMax Instance = new ReportDataItemsPairMax();
		}

		/// <summary>
		/// Builds the combiner for a report data-item node in two steps. This call takes the
		/// context, identifier, object reference and the element and property accumulators. It does
		/// not compute a number yet; it returns a function that still needs the positions.
		/// </summary>
		[Serializable]
		internal sealed class CombineScope : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, ObjectReference, Folded<ReportDataItemElement, int>, Folded<Property, int>, Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, int>>
		{
			internal CombineScope()
			{
			}

			public override Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, int> Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, int> eltacc, Folded<Property, int> pacc)
			{
				// Captures this combiner and all five arguments in a new
				// MaxElementPropertyPositions closure. The number is produced only when the fold
				// applies the returned function to the node's positions.
				return new MaxElementPropertyPositions(this, ctx, id, tref, eltacc, pacc);
			}

			internal static readonly CombineScope Instance = new CombineScope();
		}
	}
}
