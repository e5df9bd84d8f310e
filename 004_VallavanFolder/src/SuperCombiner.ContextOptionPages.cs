/*
 * Supplies the small function objects that a fold over page syntax calls to merge child results
 * when each result is an optional value and the first value found wins. Each combiner reads the
 * ResultValue of the Folded accumulators it receives and returns the leftmost one that is Some. F#
 * represents None as null at runtime, so the C# ?? operator makes that choice directly. Context,
 * identifier and position arguments fill out each FSharpFunc shape but never change which result
 * is chosen. Stateless combiners are shared through one static Instance per generic instantiation,
 * while the constant functions and PageGroupFolder keep captured values in fields set by their
 * constructors.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Closure that already holds the property and page-control accumulators and receives the
        /// page-action accumulator last. It yields the first Some among the three. Deriving from
        /// FSharpFunc lets F# code apply it as an ordinary one-argument function.
        /// </summary>
        internal sealed class PageGroupFolder<TContext, TResult> : FSharpFunc<Folded<PageAction, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            public PageActionClosureFactory<TContext, TResult> Owner;
            public TContext ctx;
            public PageGroupKind kind;
            public Identifier id;
            /// <summary>
            /// Property accumulator; its result takes precedence over both the control and the
            /// action results.
            /// </summary>
            public Folded<Property, FSharpOption<TResult>> pacc;
            /// <summary>
            /// Page-control accumulator, consulted only when the property result is None.
            /// </summary>
            public Folded<PageControl, FSharpOption<TResult>> pcacc;

            /// <summary>
            /// Stores each captured value exactly as given; nothing is validated or copied here.
            /// </summary>
            internal PageGroupFolder(PageActionClosureFactory<TContext, TResult> owner, TContext ctx, PageGroupKind kind, Identifier id, Folded<Property, FSharpOption<TResult>> pacc, Folded<PageControl, FSharpOption<TResult>> pcacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// Priority is property, then control, then action. For example, with pacc giving None,
            /// pcacc giving Some 5 and paacc giving Some 9, groupResult is Some 5, and the 9 is
            /// never returned.
            /// </summary>
            public override FSharpOption<TResult> Invoke(Folded<PageAction, FSharpOption<TResult>> paacc)
            {
                // Because None is null, ?? falls through to the control result only when the
                // property fold found nothing.
                FSharpOption<TResult> groupResult = pacc.ResultValue ?? pcacc.ResultValue;
                // If all three accumulators hold None, null flows through both ?? steps and the
                // caller receives None.
                return groupResult ?? paacc.ResultValue;
            }
        }

        /// <summary>
        /// Function of the context that ignores its argument and returns the option stored at
        /// construction. Every call gives the same object, including None when null was passed in.
        /// </summary>
        internal sealed class InitialValueFunction2<TContext, TResult> : FSharpFunc<TContext, FSharpOption<TResult>>
        {
            /// <summary>
            /// Value returned for every context; it is assigned once by the constructor and never
            /// changed here.
            /// </summary>
            public FSharpOption<TResult> initial;

            internal InitialValueFunction2(FSharpOption<TResult> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<TResult> Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges the results of two page-control-area accumulators, preferring the first. For
        /// example, None and Some x give Some x, while Some a and Some b give Some a.
        /// </summary>
        internal sealed class PageControlAreaCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<PageControlArea, FSharpOption<TResult>>, Folded<PageControlArea, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PageControlAreaCombiner2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<PageControlArea, FSharpOption<TResult>> pca1acc, Folded<PageControlArea, FSharpOption<TResult>> pca2acc)
            {
                return pca1acc.ResultValue ?? pca2acc.ResultValue;
            }

            /// <summary>
            /// One shared instance per TContext and TResult pair is enough because the combiner
            /// holds no fields.
            /// </summary>
            internal static readonly PageControlAreaCombiner2<TContext, TResult> Instance = new PageControlAreaCombiner2<TContext, TResult>();
        }

        /// <summary>
        /// Merges a page control's accumulator with its property accumulator. The control result
        /// comes first and the property result is used only when it is None; the identifier and
        /// positions do not affect the outcome.
        /// </summary>
        internal sealed class PageControlPropertyCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<PageControl, FSharpOption<TResult>>, Folded<Property, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal PageControlPropertyCombiner2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<PageControl, FSharpOption<TResult>> pcacc, Folded<Property, FSharpOption<TResult>> pacc, ImmutableArray<Position> _p)
            {
                return pcacc.ResultValue ?? pacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance, created once per generic instantiation when the type is
            /// first used.
            /// </summary>
            internal static readonly PageControlPropertyCombiner2<TContext, TResult> Instance = new PageControlPropertyCombiner2<TContext, TResult>();
        }

        /// <summary>
        /// Constant function of the context: whatever context arrives, it hands back the captured
        /// option unchanged.
        /// </summary>
        internal sealed class ConstantContextFunction<TContext, TResult> : FSharpFunc<TContext, FSharpOption<TResult>>
        {
            public FSharpOption<TResult> initial;

            internal ConstantContextFunction(FSharpOption<TResult> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<TResult> Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combines two page-action accumulators so that the first action's Some wins; the second
        /// is used only when the first is None.
        /// </summary>
        internal sealed class PageActionCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<PageAction, FSharpOption<TResult>>, Folded<PageAction, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PageActionCombiner2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<PageAction, FSharpOption<TResult>> pa1cc, Folded<PageAction, FSharpOption<TResult>> pa2cc)
            {
                return pa1cc.ResultValue ?? pa2cc.ResultValue;
            }

            internal static readonly PageActionCombiner2<TContext, TResult> Instance = new PageActionCombiner2<TContext, TResult>();
        }

        /// <summary>
        /// Returns the property accumulator's result unchanged. The context and identifier take no
        /// part, so the output is Some exactly when the property fold produced Some.
        /// </summary>
        internal sealed class PropertyFirstSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PropertyFirstSelector()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Property, FSharpOption<TResult>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyFirstSelector<TContext, TResult> Instance = new PropertyFirstSelector<TContext, TResult>();
        }

        /// <summary>
        /// Two-argument constant: for any context and identifier it returns the captured option.
        /// Deriving from the optimized closure type lets F# apply both arguments in one call.
        /// </summary>
        internal sealed class ConstantIdentifierFunction<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, FSharpOption<TResult>>
        {
            public FSharpOption<TResult> initial;

            internal ConstantIdentifierFunction(FSharpOption<TResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Neither argument is read, so the same captured option is returned for every
            /// identifier.
            /// </summary>
            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid)
            {
                return initial;
            }
        }

        /// <summary>
        /// Prefers the property result and falls back to the page-action result. This is the
        /// reverse of ActionPropertyCombiner, so swapping one for the other changes which result
        /// wins when both are Some.
        /// </summary>
        internal sealed class PropertyOrActionCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, Folded<PageAction, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PropertyOrActionCombiner()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Property, FSharpOption<TResult>> pacc, Folded<PageAction, FSharpOption<TResult>> paacc)
            {
                return pacc.ResultValue ?? paacc.ResultValue;
            }

            internal static readonly PropertyOrActionCombiner<TContext, TResult> Instance = new PropertyOrActionCombiner<TContext, TResult>();
        }

        /// <summary>
        /// Prefers the identifier accumulator's result over the property accumulator's. For
        /// example, Some r and Some p give Some r, while None and Some p give Some p.
        /// </summary>
        internal sealed class IdentifierPropertyCombiner8<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Identifier, FSharpOption<TResult>>, Folded<Property, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal IdentifierPropertyCombiner8()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Identifier, FSharpOption<TResult>> ridacc, Folded<Property, FSharpOption<TResult>> pacc)
            {
                return ridacc.ResultValue ?? pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyCombiner8<TContext, TResult> Instance = new IdentifierPropertyCombiner8<TContext, TResult>();
        }

        /// <summary>
        /// Property pass-through with the same signature and behavior as PropertyFirstSelector: it
        /// returns the property result as is.
        /// </summary>
        internal sealed class PropertyPassThrough2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PropertyPassThrough2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Property, FSharpOption<TResult>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyPassThrough2<TContext, TResult> Instance = new PropertyPassThrough2<TContext, TResult>();
        }

        /// <summary>
        /// Another property pass-through of the same shape: context and identifier are ignored, and
        /// the property result is returned.
        /// </summary>
        internal sealed class PropertyResultSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PropertyResultSelector()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Property, FSharpOption<TResult>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyResultSelector<TContext, TResult> Instance = new PropertyResultSelector<TContext, TResult>();
        }

        /// <summary>
        /// Same selection as the other property pass-throughs: the output equals pacc.ResultValue.
        /// </summary>
        internal sealed class PropertyValueSelector3<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PropertyValueSelector3()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aid, Folded<Property, FSharpOption<TResult>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyValueSelector3<TContext, TResult> Instance = new PropertyValueSelector3<TContext, TResult>();
        }

        /// <summary>
        /// Returns the concrete page action's accumulated result; the position array does not take
        /// part.
        /// </summary>
        internal sealed class ConcreteActionSelector2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcretePageAction, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal ConcreteActionSelector2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<ConcretePageAction, FSharpOption<TResult>> cpaacc, ImmutableArray<Position> p)
            {
                return cpaacc.ResultValue;
            }

            internal static readonly ConcreteActionSelector2<TContext, TResult> Instance = new ConcreteActionSelector2<TContext, TResult>();
        }

        /// <summary>
        /// Constant function of the context; it behaves like the other single-argument constant
        /// functions and returns its captured option on every call.
        /// </summary>
        internal sealed class ConstantResultFunction2<TContext, TResult> : FSharpFunc<TContext, FSharpOption<TResult>>
        {
            public FSharpOption<TResult> initial;

            internal ConstantResultFunction2(FSharpOption<TResult> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<TResult> Invoke(TContext ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two page-action-area accumulators with the first area taking precedence, and
        /// yields None only when both are None.
        /// </summary>
        internal sealed class PageActionAreaCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<PageActionArea, FSharpOption<TResult>>, Folded<PageActionArea, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal PageActionAreaCombiner2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<PageActionArea, FSharpOption<TResult>> paa1cc, Folded<PageActionArea, FSharpOption<TResult>> paa2cc)
            {
                return paa1cc.ResultValue ?? paa2cc.ResultValue;
            }

            internal static readonly PageActionAreaCombiner2<TContext, TResult> Instance = new PageActionAreaCombiner2<TContext, TResult>();
        }

        /// <summary>
        /// Prefers the page-action result over the property result. Keep this order distinct from
        /// PropertyOrActionCombiner, which checks the property result first.
        /// </summary>
        internal sealed class ActionPropertyCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<PageAction, FSharpOption<TResult>>, Folded<Property, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal ActionPropertyCombiner()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier aaid, Folded<PageAction, FSharpOption<TResult>> paacc, Folded<Property, FSharpOption<TResult>> pacc, ImmutableArray<Position> _p)
            {
                return paacc.ResultValue ?? pacc.ResultValue;
            }

            internal static readonly ActionPropertyCombiner<TContext, TResult> Instance = new ActionPropertyCombiner<TContext, TResult>();
        }

        /// <summary>
        /// Combines a property accumulator with an optional layout accumulator. The layout argument
        /// is itself an FSharpOption, so it may be absent altogether rather than merely holding a
        /// None result.
        /// </summary>
        internal sealed class ExtensionLayoutCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, FSharpOption<Folded<PageExtensionLayout, FSharpOption<TResult>>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal ExtensionLayoutCombiner()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier vid, Folded<Property, FSharpOption<TResult>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpOption<TResult>>> laccOpt, ImmutableArray<Position> p)
            {
                FSharpOption<TResult> propertyResult = pacc.ResultValue;
                // A null laccOpt is None, meaning there is no layout accumulator; reading .Value
                // would then fail, so the property result is returned alone.
                if (laccOpt == null)
                {
                    return propertyResult;
                }
                FSharpOption<TResult> layoutResult = laccOpt.Value.ResultValue;
                // Property result first: Some p with a layout Some l gives Some p, while None with
                // Some l gives Some l.
                return propertyResult ?? layoutResult;
            }

            internal static readonly ExtensionLayoutCombiner<TContext, TResult> Instance = new ExtensionLayoutCombiner<TContext, TResult>();
        }

        /// <summary>
        /// Combines one view tuple's accumulator with a list accumulator. The single element's
        /// result is checked before the list's, so when the list holds the remaining elements, the
        /// earliest Some decides.
        /// </summary>
        internal sealed class ViewTupleCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpOption<TResult>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal ViewTupleCombiner()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpOption<TResult>> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<TResult>> pv2acc)
            {
                return pv1acc.ResultValue ?? pv2acc.ResultValue;
            }

            /// <summary>
            /// Shared instance; the combiner has no fields, so one object per type pair serves
            /// every call.
            /// </summary>
            internal static readonly ViewTupleCombiner<TContext, TResult> Instance = new ViewTupleCombiner<TContext, TResult>();
        }

        /// <summary>
        /// Returns the property result and takes no account of the identifier or the positions.
        /// </summary>
        internal sealed class PropertyPositionSelector2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal PropertyPositionSelector2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Identifier vid, Folded<Property, FSharpOption<TResult>> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyPositionSelector2<TContext, TResult> Instance = new PropertyPositionSelector2<TContext, TResult>();
        }

        /// <summary>
        /// Combines one analysis view's accumulator with an analysis-view list accumulator. The
        /// single view's result is preferred, and the list result is used only when that view
        /// yields None.
        /// </summary>
        internal sealed class AnalysisViewCombiner2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<AnalysisView, FSharpOption<TResult>>, Folded<FSharpList<AnalysisView>, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal AnalysisViewCombiner2()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<AnalysisView, FSharpOption<TResult>> av1acc, Folded<FSharpList<AnalysisView>, FSharpOption<TResult>> av2acc)
            {
                return av1acc.ResultValue ?? av2acc.ResultValue;
            }

            internal static readonly AnalysisViewCombiner2<TContext, TResult> Instance = new AnalysisViewCombiner2<TContext, TResult>();
        }

        /// <summary>
        /// Returns the page-action-area accumulator's result unchanged; the positions are not
        /// consulted.
        /// </summary>
        internal sealed class PageActionAreaSelector3<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<PageActionArea, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal PageActionAreaSelector3()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<PageActionArea, FSharpOption<TResult>> paaacc, ImmutableArray<Position> p)
            {
                return paaacc.ResultValue;
            }

            internal static readonly PageActionAreaSelector3<TContext, TResult> Instance = new PageActionAreaSelector3<TContext, TResult>();
        }

        /// <summary>
        /// Returns the page-control-area accumulator's result unchanged, with the context and
        /// positions ignored.
        /// </summary>
        internal sealed class PageControlAreaSelector3<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<PageControlArea, FSharpOption<TResult>>, ImmutableArray<Position>, FSharpOption<TResult>>
        {
            internal PageControlAreaSelector3()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<PageControlArea, FSharpOption<TResult>> pcaacc, ImmutableArray<Position> p)
            {
                return pcaacc.ResultValue;
            }

            internal static readonly PageControlAreaSelector3<TContext, TResult> Instance = new PageControlAreaSelector3<TContext, TResult>();
        }

        /// <summary>
        /// Returns the result already accumulated for a whole list of view tuples; any merging
        /// across its elements happened inside that accumulator.
        /// </summary>
        internal sealed class ExtensionLayoutListSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal ExtensionLayoutListSelector()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, FSharpOption<TResult>> pvlacc)
            {
                return pvlacc.ResultValue;
            }

            internal static readonly ExtensionLayoutListSelector<TContext, TResult> Instance = new ExtensionLayoutListSelector<TContext, TResult>();
        }

        /// <summary>
        /// Returns the accumulated result of an analysis-view list unchanged, and gives None when
        /// that accumulator holds None.
        /// </summary>
        internal sealed class AnalysisViewListSelector3<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<AnalysisView>, FSharpOption<TResult>>, FSharpOption<TResult>>
        {
            internal AnalysisViewListSelector3()
            {
            }

            public override FSharpOption<TResult> Invoke(TContext ctx, Folded<FSharpList<AnalysisView>, FSharpOption<TResult>> avlacc)
            {
                return avlacc.ResultValue;
            }

            internal static readonly AnalysisViewListSelector3<TContext, TResult> Instance = new AnalysisViewListSelector3<TContext, TResult>();
        }
    }
}
