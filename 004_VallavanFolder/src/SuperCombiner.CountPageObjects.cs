/*
 * Supplies the int-returning callbacks used when folded syntax (procedures, page blocks, page
 * extensions) is reduced to a count, with each callback reading ResultValue from values that are
 * already folded. The selectors pass one folded count through unchanged. The accumulators are
 * curried: a five-argument Invoke captures the property total and the optional layout, actions and
 * views totals in a new counter object, and that counter's later Invoke adds the analysis-views
 * total and sometimes a trailing tuple total. An absent optional section is an F# None, which is
 * null at runtime, and adds zero. The stateless types share one Instance, while counters are built
 * per call because they hold captured totals.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class ProcedureCountSelector : FSharpFunc<Unit, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// The context, the string, the reference list and the positions do not affect the
            /// result; the count comes only from the folded accumulator.
            /// </summary>
            public override int Invoke(Unit ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, int> ibacc, ImmutableArray<Position> p)
            {
                // The result is the int already stored in the folded value, so a procedure's count
                // is whatever its inner fold produced, with nothing added here.
                return ibacc.ResultValue;
            }

            /// <summary>
            /// One shared instance works for every call because the class has no fields.
            /// </summary>
            internal static readonly ProcedureCountSelector Instance = new ProcedureCountSelector();
        }

        /// <summary>
        /// First stage of a curried page total. The five-argument Invoke cannot return the int yet,
        /// because the analysis-views and trailing tuple totals arrive later, so it returns a
        /// closure that waits for them.
        /// </summary>
        [Serializable]
        internal sealed class PageLayerAccumulator : FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageLayout, int>>, FSharpOption<Folded<PageActions, int>>, FSharpOption<Folded<PageViews, int>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>>>
        {
            [DebuggerNonUserCode]
            internal PageLayerAccumulator() { }

            /// <summary>
            /// Returns a PageTotalCounter holding these five inputs. Nothing is added at this
            /// point, and each call builds a new counter, so two pages never share captured totals.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, FSharpOption<Folded<PageViews, int>> pvacc)
            {
                return new PageTotalCounter(this, ctx, pacc, placc, paacc, pvacc);
            }

            /// <summary>
            /// Shared because the accumulator keeps no state; the per-call state lives in the
            /// PageTotalCounter it returns.
            /// </summary>
            internal static readonly PageLayerAccumulator Instance = new PageLayerAccumulator();
        }

        /// <summary>
        /// Second stage of the page total. Its two-argument Invoke supplies the last two totals and
        /// adds them to the values captured by PageLayerAccumulator.
        /// </summary>
        [Serializable]
        internal sealed class PageTotalCounter : FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageLayerAccumulator owner;
            /// <summary>
            /// Copied from the first stage. The page arithmetic here does not read it.
            /// </summary>
            public Unit ctx;
            /// <summary>
            /// Folded property total. It is always present and is the starting value of the sum.
            /// </summary>
            public Folded<Property, int> pacc;
            /// <summary>
            /// Optional layout total. Null stands for None, and then layout adds nothing.
            /// </summary>
            public FSharpOption<Folded<PageLayout, int>> placc;
            public FSharpOption<Folded<PageActions, int>> paacc;
            public FSharpOption<Folded<PageViews, int>> pvacc;

            [DebuggerNonUserCode]
            internal PageTotalCounter(PageLayerAccumulator owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, FSharpOption<Folded<PageViews, int>> pvacc) : base()
            {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Sum order is properties, layout, actions, views, analysis, then cacc, with any None
            /// skipped. Example: properties 3, layout Some 2, actions None, views Some 4, analysis
            /// Some 1, cacc 5 gives 3, 5, 5, 9, 10, then 15.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<AnalysisViews, int>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
            {
                int afterViews;
                int afterActions;
                int afterLayout;
                int propertyTotal;
                FSharpOption<Folded<PageLayout, int>> layoutOption;
                Folded<PageLayout, int> layout;
                FSharpOption<Folded<PageActions, int>> actionsOption;
                Folded<PageActions, int> actions;
                FSharpOption<Folded<PageViews, int>> viewsOption;
                Folded<PageViews, int> views;
                FSharpOption<Folded<AnalysisViews, int>> analysisOption;
                Folded<AnalysisViews, int> analysis;
                // The captured fields are read into locals once, so the arithmetic below works on
                // a stable snapshot of this counter.
                Folded<Property, int> properties = this.pacc;
                FSharpOption<Folded<PageLayout, int>> layoutAcc = this.placc;
                FSharpOption<Folded<PageActions, int>> actionsAcc = this.paacc;
                FSharpOption<Folded<PageViews, int>> viewsAcc = this.pvacc;
                // Every later step adds to this running value, so a page with only properties
                // returns properties plus cacc.
                propertyTotal = properties.ResultValue;
                int withLayout;
                // An F# None option is a null reference, so this test tells Some from None.
                // Reading Value is reached only on the non-null branch.
                if (layoutAcc != null)
                {
                    layoutOption = layoutAcc;
                    int beforeLayout = propertyTotal;
                    layout = layoutOption.Value;
                    withLayout = beforeLayout + layout.ResultValue;
                }
                else
                {
                    // A missing layout section keeps the running total unchanged rather than
                    // adding zero through a folded value.
                    withLayout = propertyTotal;
                }
                afterLayout = withLayout;
                int withActions;
                // The same Some-or-None test as for layout, applied to the actions total.
                if (actionsAcc != null)
                {
                    actionsOption = actionsAcc;
                    int beforeActions = afterLayout;
                    actions = actionsOption.Value;
                    withActions = beforeActions + actions.ResultValue;
                }
                else
                {
                    withActions = afterLayout;
                }
                afterActions = withActions;
                int withViews;
                // The same test again, applied to the views total.
                if (viewsAcc != null)
                {
                    viewsOption = viewsAcc;
                    int beforeViews = afterActions;
                    views = viewsOption.Value;
                    withViews = beforeViews + views.ResultValue;
                }
                else
                {
                    withViews = afterActions;
                }
                afterViews = withViews;
                int withAnalysis;
                // The analysis total comes from this call's argument rather than from a captured
                // field, because it was not known when the first stage ran.
                if (avacc != null)
                {
                    analysisOption = avacc;
                    int beforeAnalysis = afterViews;
                    analysis = analysisOption.Value;
                    withAnalysis = beforeAnalysis + analysis.ResultValue;
                }
                else
                {
                    withAnalysis = afterViews;
                }
                // cacc is not an option, so its total is always added; it is the last term of the
                // page sum.
                return withAnalysis + cacc.ResultValue;
            }
        }

        /// <summary>
        /// Reduces a whole folded page block to its count by passing through the result already
        /// folded for the block's contents.
        /// </summary>
        [Serializable]
        internal sealed class PageBlockCountSelector : FSharpFunc<Unit, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal PageBlockCountSelector() { }

            /// <summary>
            /// The id, name and positions are ignored. Two blocks with the same folded contents
            /// give the same count.
            /// </summary>
            public override int Invoke(Unit ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> pbacc, ImmutableArray<Position> p)
            {
                return pbacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance, like the other selectors.
            /// </summary>
            internal static readonly PageBlockCountSelector Instance = new PageBlockCountSelector();
        }

        /// <summary>
        /// First stage of the page-extension total. It mirrors PageLayerAccumulator but works on
        /// the extension section types, and it returns a PageExtensionTotalCounter.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionLayerAccumulator : FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, FSharpOption<Folded<PageExtensionActions, int>>, FSharpOption<Folded<PageExtensionViews, int>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionLayerAccumulator() : base()
            {
            }

            /// <summary>
            /// Captures the five inputs without adding anything, and builds a new counter for each
            /// call.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                return new PageExtensionTotalCounter(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly PageExtensionLayerAccumulator Instance = new PageExtensionLayerAccumulator();
        }

        /// <summary>
        /// Second stage of the page-extension total. It adds the analysis total and the trailing
        /// tuple total to the captured extension section totals.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionTotalCounter : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageExtensionLayerAccumulator owner;
            public Unit ctx;
            /// <summary>
            /// Folded property total. It is always present and starts the sum.
            /// </summary>
            public Folded<Property, int> pacc;
            /// <summary>
            /// Optional extension layout total. Null means None and adds nothing.
            /// </summary>
            public FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt;

            [DebuggerNonUserCode]
            internal PageExtensionTotalCounter(PageExtensionLayerAccumulator owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt) : base()
            {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// Adds views before actions, unlike PageTotalCounter. With plain int addition the
            /// order does not change the result: properties 2, layout None, views Some 3, actions
            /// Some 1, analysis None, cacc 4 gives 2, 2, 5, 6, 6, then 10.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, int>> peavaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
            {
                int afterActions;
                int afterViews;
                int afterLayout;
                int propertyTotal;
                FSharpOption<Folded<PageExtensionLayout, int>> layoutOption;
                Folded<PageExtensionLayout, int> layout;
                FSharpOption<Folded<PageExtensionViews, int>> viewsOption;
                Folded<PageExtensionViews, int> views;
                FSharpOption<Folded<PageExtensionActions, int>> actionsOption;
                Folded<PageExtensionActions, int> actions;
                FSharpOption<Folded<PageExtensionAnalysisViews, int>> analysisOption;
                Folded<PageExtensionAnalysisViews, int> analysis;
                Folded<Property, int> properties = this.pacc;
                FSharpOption<Folded<PageExtensionLayout, int>> layoutAcc = this.pelaccOpt;
                FSharpOption<Folded<PageExtensionActions, int>> actionsAcc = this.peaaccOpt;
                FSharpOption<Folded<PageExtensionViews, int>> viewsAcc = this.pvaccOpt;
                // This is the base of the running total. Each optional section below either adds
                // its ResultValue or leaves the total as it was.
                propertyTotal = properties.ResultValue;
                int withLayout;
                if (layoutAcc != null)
                {
                    layoutOption = layoutAcc;
                    int beforeLayout = propertyTotal;
                    layout = layoutOption.Value;
                    withLayout = beforeLayout + layout.ResultValue;
                }
                else
                {
                    withLayout = propertyTotal;
                }
                afterLayout = withLayout;
                // Views are handled second in this counter. Its None branch passes afterLayout
                // straight through.
                int withViews;
                if (viewsAcc != null)
                {
                    viewsOption = viewsAcc;
                    int beforeViews = afterLayout;
                    views = viewsOption.Value;
                    withViews = beforeViews + views.ResultValue;
                }
                else
                {
                    withViews = afterLayout;
                }
                afterViews = withViews;
                // Actions are added third here, after views. A None option keeps afterViews.
                int withActions;
                if (actionsAcc != null)
                {
                    actionsOption = actionsAcc;
                    int beforeActions = afterViews;
                    actions = actionsOption.Value;
                    withActions = beforeActions + actions.ResultValue;
                }
                else
                {
                    withActions = afterViews;
                }
                afterActions = withActions;
                int withAnalysis;
                // The analysis option comes from this call's argument, not from a captured field.
                // Null means no analysis section.
                if (peavaccOpt != null)
                {
                    analysisOption = peavaccOpt;
                    int beforeAnalysis = afterActions;
                    analysis = analysisOption.Value;
                    withAnalysis = beforeAnalysis + analysis.ResultValue;
                }
                else
                {
                    withAnalysis = afterActions;
                }
                // The trailing tuple total is required and is added last, so it counts even when
                // every optional section is None.
                return withAnalysis + cacc.ResultValue;
            }
        }

        /// <summary>
        /// Builds the counter for a folded page-extension block. After the five-argument Invoke,
        /// one more argument (the positions) is needed before the count is returned.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionBlockFactory : FSharpFunc<Unit, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            [DebuggerNonUserCode]
            internal ExtensionBlockFactory() : base()
            {
            }

            /// <summary>
            /// Stores all five arguments in a new ExtensionBlockCounter. Nothing is computed until
            /// that counter receives the positions.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> pebacc)
            {
                return new ExtensionBlockCounter(this, ctx, id, name, oref, pebacc);
            }

            internal static readonly ExtensionBlockFactory Instance = new ExtensionBlockFactory();
        }

        /// <summary>
        /// Final stage of an extension block count. It holds the arguments given to
        /// ExtensionBlockFactory until the position array arrives.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionBlockCounter : FSharpFunc<ImmutableArray<Position>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExtensionBlockFactory factory;
            public Unit ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// Folded count for the whole extension block. It is the only captured value the result
            /// depends on.
            /// </summary>
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> pebacc;

            [DebuggerNonUserCode]
            internal ExtensionBlockCounter(ExtensionBlockFactory factory, Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> pebacc) : base()
            {
                this.factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// The position array does not change the result. Every call on one counter returns the
            /// same stored ResultValue.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return this.pebacc.ResultValue;
            }
        }

        /// <summary>
        /// First stage of a page-extension total that stops at the analysis views. The closure it
        /// returns takes only the analysis option and has no trailing tuple term.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionAccumulator : FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, FSharpOption<Folded<PageExtensionActions, int>>, FSharpOption<Folded<PageExtensionViews, int>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionAccumulator() : base()
            {
            }

            /// <summary>
            /// Returns a PageExtensionAnalysisCounter over these five inputs, built new for each
            /// call.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                return new PageExtensionAnalysisCounter(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly PageExtensionAccumulator Instance = new PageExtensionAccumulator();
        }

        /// <summary>
        /// Sums the captured extension totals and the analysis option. Unlike
        /// PageExtensionTotalCounter, its Invoke takes a single argument and adds no cacc.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionAnalysisCounter : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageExtensionAccumulator owner;
            public Unit ctx;
            public Folded<Property, int> pacc;
            public FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt;

            [DebuggerNonUserCode]
            internal PageExtensionAnalysisCounter(PageExtensionAccumulator owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt) : base()
            {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// Order is properties, layout, actions, views, then analysis. Example: properties 4,
            /// layout Some 1, actions Some 2, views None, analysis None returns 4, 5, 7, 7, then 7.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, int>> avsaccOpt)
            {
                int afterViews;
                int afterActions;
                int afterLayout;
                int propertyTotal;
                FSharpOption<Folded<PageExtensionLayout, int>> layoutOption;
                Folded<PageExtensionLayout, int> layout;
                FSharpOption<Folded<PageExtensionActions, int>> actionsOption;
                Folded<PageExtensionActions, int> actions;
                FSharpOption<Folded<PageExtensionViews, int>> viewsOption;
                Folded<PageExtensionViews, int> views;
                FSharpOption<Folded<PageExtensionAnalysisViews, int>> analysisOption;
                Folded<PageExtensionAnalysisViews, int> analysis;
                Folded<Property, int> properties = this.pacc;
                FSharpOption<Folded<PageExtensionLayout, int>> layoutAcc = this.pelaccOpt;
                FSharpOption<Folded<PageExtensionActions, int>> actionsAcc = this.peaaccOpt;
                FSharpOption<Folded<PageExtensionViews, int>> viewsAcc = this.pvaccOpt;
                propertyTotal = properties.ResultValue;
                int withLayout;
                if (layoutAcc != null)
                {
                    layoutOption = layoutAcc;
                    int beforeLayout = propertyTotal;
                    layout = layoutOption.Value;
                    withLayout = beforeLayout + layout.ResultValue;
                }
                else
                {
                    withLayout = propertyTotal;
                }
                afterLayout = withLayout;
                int withActions;
                if (actionsAcc != null)
                {
                    actionsOption = actionsAcc;
                    int beforeActions = afterLayout;
                    actions = actionsOption.Value;
                    withActions = beforeActions + actions.ResultValue;
                }
                else
                {
                    withActions = afterLayout;
                }
                afterActions = withActions;
                int withViews;
                if (viewsAcc != null)
                {
                    viewsOption = viewsAcc;
                    int beforeViews = afterActions;
                    views = viewsOption.Value;
                    withViews = beforeViews + views.ResultValue;
                }
                else
                {
                    withViews = afterActions;
                }
                afterViews = withViews;
                // When analysis is Some, its total is added and returned right away.
                if (avsaccOpt != null)
                {
                    analysisOption = avsaccOpt;
                    int beforeAnalysis = afterViews;
                    analysis = analysisOption.Value;
                    return beforeAnalysis + analysis.ResultValue;
                }
                // Reached only when the analysis option is None, so the result is the sum of
                // properties and whichever of layout, actions and views are present.
                return afterViews;
            }
        }

        [Serializable]
        internal sealed partial class ObjectReferenceFolder : FSharpFunc<Unit, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Takes no arguments and stores nothing.
            /// </summary>
            [DebuggerNonUserCode]
            internal ObjectReferenceFolder() : base()
            {
            }
        }
    }
}
