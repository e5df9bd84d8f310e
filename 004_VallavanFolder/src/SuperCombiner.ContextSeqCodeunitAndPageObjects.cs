/*
 * Supplies the function objects a fold over syntax nodes uses to build each node's result as a
 * sequence of TResult or r values, made from results already folded for the node's children. Each
 * type derives from FSharpFunc so F# code can apply it curried. The stateless combiners share one
 * static Instance per type-argument pair. The factories capture their first arguments into a
 * closure that later takes the rest. Most combiners either pass one child's ResultValue through
 * unchanged, dropping context, ids, names and positions, or join child sequences with
 * SeqModule.Append, which is lazy, so nothing is enumerated here.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class AliasedPropertyBinding<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>
        {
            /// <summary>
            /// Captures the binder and the bound property's identifier, expression, optional alias
            /// and folded result; the Invoke below reads only pacc.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AliasedPropertyBinding(AliasedPropertyBinder<TContext, TResult> binder, TContext ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, IEnumerable<TResult>> pacc)
            {
                Binder = binder;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.@alias = @alias;
                this.pacc = pacc;
            }

            /// <summary>
            /// Ignores the position list and yields the folded property result as it is, so the
            /// binding adds no values of its own.
            /// </summary>
            public override IEnumerable<TResult> Invoke(ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }
        }

        /// <summary>
        /// Combines a node's property results with the results folded for its code part (variable
        /// declarations, procedure, event and positions tuple), property results first; ctx is not
        /// read.
        /// </summary>
        [Serializable]
        internal sealed class AppendPropertyFolds<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AppendPropertyFolds()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                // Append is lazy and keeps order: pacc yielding [a] and cacc yielding [b, c] gives
                // [a, b, c] once enumerated.
                return SeqModule.Append(pacc.ResultValue, cacc.ResultValue);
            }

            /// <summary>
            /// The combiner holds no state, so this single instance can be reused for every call
            /// with the same type arguments.
            /// </summary>
            internal static readonly AppendPropertyFolds<c, r> Instance = new AppendPropertyFolds<c, r>();
        }

        /// <summary>
        /// Splits a six-argument interface fold into two stages: the first five arguments are
        /// captured here, and the returned function still waits for the position list.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceFoldFactory()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc)
            {
                // Only captures the arguments; this is passed so the closure keeps a link to the
                // factory that built it.
                return new InterfaceFoldClosure<c, r>(this, ctx, id, name, interfaces, cbacc);
            }

            internal static readonly InterfaceFoldFactory<c, r> Instance = new InterfaceFoldFactory<c, r>();
        }

        /// <summary>
        /// Second stage of the interface fold, holding the factory's arguments until the position
        /// list arrives.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Hidden from the debugger's variable view; the Invoke below does not read it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public InterfaceFoldFactory<c, r> OwnerFactory;
            public c ctx;
            public int id;
            public string name;
            public FSharpList<ObjectReference> interfaces;
            public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceFoldClosure(InterfaceFoldFactory<c, r> ownerFactory, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> cbacc)
            {
                OwnerFactory = ownerFactory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            /// <summary>
            /// Returns the combined property-and-code result unchanged; the id, name, interface
            /// references and positions add nothing to the sequence.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return cbacc.ResultValue;
            }
        }

        /// <summary>
        /// Same shape as AppendPropertyFolds, but the second part is the result folded for a single
        /// procedure declaration; property results still come first.
        /// </summary>
        [Serializable]
        internal sealed class AppendProcedureFolds<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AppendProcedureFolds()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc)
            {
                return SeqModule.Append(pacc.ResultValue, pdacc.ResultValue);
            }

            internal static readonly AppendProcedureFolds<c, r> Instance = new AppendProcedureFolds<c, r>();
        }

        /// <summary>
        /// For an extending object the result is just the one folded for its property and procedure
        /// pair; the extends name, object references and positions are dropped.
        /// </summary>
        [Serializable]
        internal sealed class ExtendsFold<c, r> : OptimizedClosures.FSharpFunc<c, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtendsFold()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<r>> ibacc, ImmutableArray<Position> p)
            {
                return ibacc.ResultValue;
            }

            internal static readonly ExtendsFold<c, r> Instance = new ExtendsFold<c, r>();
        }

        /// <summary>
        /// First stage of the page fold. FSharpFunc's optimized closures take at most five
        /// arguments, so the seven-part fold takes context, property result and the optional
        /// layout, actions and views results here, then returns a closure for the optional analysis
        /// views result and the code result.
        /// </summary>
        [Serializable]
        internal sealed class PageFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageLayout, IEnumerable<r>>>, FSharpOption<Folded<PageActions, IEnumerable<r>>>, FSharpOption<Folded<PageViews, IEnumerable<r>>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PageFoldFactory()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
            {
                // Nothing is combined yet; the five values are only stored in the closure.
                return new PageFoldClosure<c, r>(this, ctx, pacc, placc, paacc, pvacc);
            }

            internal static readonly PageFoldFactory<c, r> Instance = new PageFoldFactory<c, r>();
        }

        /// <summary>
        /// Second stage of the page fold, holding the first-stage values until the analysis views
        /// and code results arrive.
        /// </summary>
        [Serializable]
        internal sealed class PageFoldClosure<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// Link back to the creating factory, hidden from the debugger; Invoke does not read
            /// it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public PageFoldFactory<c, r> OwnerFactory;
            public c ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            public FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc;
            public FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc;
            public FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PageFoldClosure(PageFoldFactory<c, r> ownerFactory, c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
            {
                OwnerFactory = ownerFactory;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Builds the page result in a fixed order: properties, layout, actions, views,
            /// analysis views, then code.
            /// </summary>
            public override IEnumerable<r> Invoke(FSharpOption<Folded<AnalysisViews, IEnumerable<r>>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                // Property results are not optional and form the start of the sequence.
                IEnumerable<r> propertyValues = pacc.ResultValue;
                IEnumerable<r> withLayout;
                // A null FSharpOption is F#'s None, so an absent layout is skipped rather than
                // appended as an empty sequence; Value is read only after this check.
                if (placc != null)
                {
                    Folded<PageLayout, IEnumerable<r>> layout = placc.Value;
                    withLayout = SeqModule.Append(propertyValues, layout.ResultValue);
                }
                else
                {
                    withLayout = propertyValues;
                }

                IEnumerable<r> withActions;
                // Actions follow the layout, or follow the properties directly when there was no
                // layout.
                if (paacc != null)
                {
                    Folded<PageActions, IEnumerable<r>> actions = paacc.Value;
                    withActions = SeqModule.Append(withLayout, actions.ResultValue);
                }
                else
                {
                    withActions = withLayout;
                }

                IEnumerable<r> withViews;
                // Views go after whatever has been built so far, so later parts never come before
                // earlier ones even when some are missing.
                if (pvacc != null)
                {
                    Folded<PageViews, IEnumerable<r>> views = pvacc.Value;
                    withViews = SeqModule.Append(withActions, views.ResultValue);
                }
                else
                {
                    withViews = withActions;
                }

                IEnumerable<r> withAnalysisViews;
                // Example: properties [p], layout None, actions [a1, a2], views None, analysis
                // views [v] and code [c] end up as [p, a1, a2, v, c].
                if (avacc != null)
                {
                    Folded<AnalysisViews, IEnumerable<r>> analysisViews = avacc.Value;
                    withAnalysisViews = SeqModule.Append(withViews, analysisViews.ResultValue);
                }
                else
                {
                    withAnalysisViews = withViews;
                }

                // The code result is required and is always appended last.
                return SeqModule.Append(withAnalysisViews, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Folds a page node: its result is the one already combined for its six-part body, so the
        /// page's enumeration order is the one PageFoldClosure set.
        /// </summary>
        [Serializable]
        internal sealed class PropertyBindingFold<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyBindingFold()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> pbacc, ImmutableArray<Position> p)
            {
                // ctx, id, name and positions are not read; only the body's result is passed on.
                return pbacc.ResultValue;
            }

            internal static readonly PropertyBindingFold<c, r> Instance = new PropertyBindingFold<c, r>();
        }

        /// <summary>
        /// Page-extension counterpart of PageFoldFactory: takes context, property result and the
        /// optional extension layout, actions and views results, and returns an
        /// AnalysisViewsAppender for the remaining analysis views and code arguments.
        /// </summary>
        [Serializable]
        internal sealed class FoldClosure<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FoldClosure()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt)
            {
                // Only captures the arguments; this is passed so the appender keeps a link back to
                // this closure.
                return new AnalysisViewsAppender<c, r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly FoldClosure<c, r> Instance = new FoldClosure<c, r>();
        }

        [Serializable]
        internal sealed partial class AnalysisViewsAppender<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// The fields below hold the page extension's first-stage results; Owner links to the
            /// FoldClosure that created this appender and is hidden from the debugger.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FoldClosure<c, r> Owner;
            public c ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// The three optional results keep F#'s None as null, so any reader must check for null
            /// before using Value.
            /// </summary>
            public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt;

            /// <summary>
            /// Stores each argument in the field of the same name and combines nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AnalysisViewsAppender(FoldClosure<c, r> owner, c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt)
            {
                Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }
        }
    }
}
