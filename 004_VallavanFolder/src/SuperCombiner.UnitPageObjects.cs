/*
 * Defines the F# function objects SuperCombiner uses when folding over page and page-extension
 * objects, each of whose final result is Unit. The factory classes hold no fields and are reached
 * through their static Instance. Their multi-argument Invoke captures the arguments supplied so
 * far in a new closure object, which is returned as the function of the remaining arguments. The
 * closures' own Invoke then finishes the call: the combine closures return the unit value (null),
 * while the selectors and ObjectRefFolderClosure return the ResultValue of the folded accumulator
 * handed to them. No state passes between instances beyond what each closure captures at
 * construction.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Two-argument closure for the page case. It is built with the fold state, the context and
        /// the property, layout, actions and views accumulators, then invoked with the
        /// analysis-views and triggers accumulators. As an OptimizedClosures function, it can be
        /// called with both arguments at once or one at a time through the inherited curried form.
        /// </summary>
        [Serializable]
        internal sealed class PageCombineClosure : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, Unit>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>,
            Unit>
        {
            /// <summary>
            /// Holds the FoldState passed at construction and is hidden from debugger variable
            /// windows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FoldState State;
            public Unit ctx;
            public Folded<Property, Unit> pacc;
            public FSharpOption<Folded<PageLayout, Unit>> placc;
            public FSharpOption<Folded<PageActions, Unit>> paacc;
            public FSharpOption<Folded<PageViews, Unit>> pvacc;

            /// <summary>
            /// Stores each argument in the same-named public field with no checks, so an option
            /// passed as None is kept as null.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageCombineClosure(FoldState state, Unit ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageLayout, Unit>> placc,
                FSharpOption<Folded<PageActions, Unit>> paacc, FSharpOption<Folded<PageViews, Unit>> pvacc)
            {
                State = state;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Ignores both arguments and every captured field, and returns null, which is how F#
            /// represents the unit value.
            /// </summary>
            public override Unit Invoke(FSharpOption<Folded<AnalysisViews, Unit>> avacc,
                Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                return null;
            }
        }

        /// <summary>
        /// Four-argument selector that takes the context, an integer id, a name, the combined page
        /// accumulator and a position array, of which only the accumulator shapes the result.
        /// </summary>
        [Serializable]
        internal sealed class ArrayResultSelector : OptimizedClosures.FSharpFunc<Unit, int, string,
            Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>,
            ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ArrayResultSelector()
            {
            }

            /// <summary>
            /// Returns pbacc.ResultValue, and ctx, id, name and p have no influence on the outcome.
            /// </summary>
            public override Unit Invoke(Unit ctx, int id, string name,
                Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pbacc,
                ImmutableArray<Position> p)
            {
                return pbacc.ResultValue;
            }

            /// <summary>
            /// One shared instance serves every call because the class has no fields.
            /// </summary>
            internal static readonly ArrayResultSelector Instance = new ArrayResultSelector();
        }

        /// <summary>
        /// First stage of a curried function for page extensions. Its five-argument Invoke takes
        /// the context and the property, layout, actions and views accumulators, and returns a
        /// function that still awaits the analysis-views accumulator and then the triggers
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionFolderFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>,
            FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>,
            FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>,
                FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionFolderFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>,
                FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>
                Invoke(Unit ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt,
                    FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                // Captures all five arguments and this factory in a PageExtensionAnalysisClosure.
                // That class derives from a two-argument optimized function, which is why it fits
                // the nested FSharpFunc return type.
                return new PageExtensionAnalysisClosure(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            /// <summary>
            /// Shared instance of the stateless factory, and each closure it creates points back to
            /// it.
            /// </summary>
            internal static readonly PageExtensionFolderFactory Instance = new PageExtensionFolderFactory();
        }

        /// <summary>
        /// Second stage of PageExtensionFolderFactory, carrying the five values given to that
        /// factory's Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionAnalysisClosure : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>,
            Unit>
        {
            /// <summary>
            /// Back-reference to the factory that created this closure, hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageExtensionFolderFactory Factory;
            public Unit ctx;
            public Folded<Property, Unit> pacc;
            /// <summary>
            /// The three option fields hold null when None was passed, so code that reads them must
            /// test for that before use.
            /// </summary>
            public FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt;

            [DebuggerNonUserCode]
            internal PageExtensionAnalysisClosure(PageExtensionFolderFactory factory, Unit ctx, Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                Factory = factory;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// Returns the unit value (null) without reading peavaccOpt, cacc or any captured
            /// field.
            /// </summary>
            public override Unit Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, Unit>> peavaccOpt,
                Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                return null;
            }
        }

        /// <summary>
        /// Curries the object-reference case. The context, id, name, referenced object and combined
        /// page-extension accumulator are taken together, leaving a function of the position array.
        /// </summary>
        [Serializable]
        internal sealed class ObjectRefFolderFactory : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference,
            Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>,
            FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            [DebuggerNonUserCode]
            internal ObjectRefFolderFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, int id, string name, ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc)
            {
                // Bundles the five arguments with this factory into an ObjectRefFolderClosure, so
                // the positions can be supplied in a later call.
                return new ObjectRefFolderClosure(this, ctx, id, name, oref, pebacc);
            }

            /// <summary>
            /// Shared instance, since the factory keeps no per-call state.
            /// </summary>
            internal static readonly ObjectRefFolderFactory Instance = new ObjectRefFolderFactory();
        }

        /// <summary>
        /// Single-argument function that completes ObjectRefFolderFactory. A plain FSharpFunc is
        /// enough because only the position array remains to be given.
        /// </summary>
        [Serializable]
        internal sealed class ObjectRefFolderClosure : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Back-reference to the creating factory, hidden from debugger windows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectRefFolderFactory Factory;
            public Unit ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc;

            [DebuggerNonUserCode]
            internal ObjectRefFolderClosure(ObjectRefFolderFactory factory, Unit ctx, int id, string name, ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// Returns the captured accumulator's ResultValue, and neither p nor the other captured
            /// values play any part. The result matches what ArrayResultSelector gives, but the
            /// arguments arrive across two calls.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return pebacc.ResultValue;
            }
        }

        /// <summary>
        /// Has the same five leading parameters as PageExtensionFolderFactory, but the returned
        /// function takes only the analysis-views option and no triggers accumulator after it.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewsFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>,
            FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>,
            FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit>>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewsFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit> Invoke(Unit ctx, Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                // Captures the five arguments with this factory, so that the analysis-views option
                // alone completes the call.
                return new AnalysisViewsClosure(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            /// <summary>
            /// Shared instance of a class that has no fields.
            /// </summary>
            internal static readonly AnalysisViewsFactory Instance = new AnalysisViewsFactory();
        }

        /// <summary>
        /// Closure that finishes AnalysisViewsFactory once the analysis-views option is supplied.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewsClosure : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AnalysisViewsFactory Factory;
            public Unit ctx;
            public Folded<Property, Unit> pacc;
            public FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt;

            [DebuggerNonUserCode]
            internal AnalysisViewsClosure(AnalysisViewsFactory factory, Unit ctx, Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                Factory = factory;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            public override Unit Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, Unit>> avsaccOpt)
            {
                // Reads the property accumulator's ResultValue and discards it, and the returned
                // value is null (unit) whatever avsaccOpt holds.
                _ = pacc.ResultValue;
                return null;
            }
        }

        /// <summary>
        /// Selector for the object-reference case. Its accumulator tuple has five items, without
        /// the triggers tuple that ObjectRefFolderFactory's version carries, and it takes no
        /// integer id.
        /// </summary>
        [Serializable]
        internal sealed class ObjectRefResultSelector : OptimizedClosures.FSharpFunc<Unit, string, ObjectReference,
            Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit>,
            ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ObjectRefResultSelector()
            {
            }

            public override Unit Invoke(Unit ctx, string name, ObjectReference @ref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit> cbacc,
                ImmutableArray<Position> p)
            {
                // Returns cbacc.ResultValue, and ctx, name, @ref and p are ignored.
                return cbacc.ResultValue;
            }

            /// <summary>
            /// Shared instance, safe to reuse because the selector holds no fields.
            /// </summary>
            internal static readonly ObjectRefResultSelector Instance = new ObjectRefResultSelector();
        }

        [Serializable]
        internal sealed partial class PageAccumulatorFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>,
            FSharpOption<Folded<DataSet, Unit>>,
            FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>>,
            FSharpOption<Folded<Rendering, Unit>>,
            FSharpFunc<FSharpOption<Folded<Labels, Unit>>,
                FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>>
        {
            /// <summary>
            /// Declares no fields here, so an instance carries no captured values. Its type curries
            /// the context, property, data set, nested page tuple and rendering accumulators, then
            /// the labels option, then the triggers-and-variables accumulator, and ends in Unit.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageAccumulatorFactory()
            {
            }
        }
    }
}
