/*
 * Folding callbacks that turn already-folded results of page and page-extension syntax into one
 * flat sequence of r values. Each class is an FSharpFunc. The multi-argument ones derive from
 * OptimizedClosures so F# callers can pass every argument in a single call. Builders return a
 * one-argument function object that keeps the earlier arguments in fields and finishes the work
 * when the last folded value arrives. Results are joined by chaining SeqModule.Append in a fixed
 * section order, skipping optional sections that are None (null at runtime). Stateless classes
 * share a single Instance per type argument.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        /// <summary>
        /// Function object that holds the section results a page builder has already folded and
        /// completes the page once the folded member-declarations value (variables, procedures,
        /// events, positions) is passed to Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PageContextClosure<r> : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NodePathContextBuilder.PageContextBuilder<r> parent;
            public SemanticAnalysis.NodePath ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// A null here means the page has no layout section, because F# represents None as
            /// null; the same holds for paacc and pvacc.
            /// </summary>
            public FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc;
            public FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc;
            public FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc;

            [DebuggerNonUserCode]
            internal PageContextClosure(NodePathContextBuilder.PageContextBuilder<r> parent, SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
                : base()
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Produces the page sequence in this order: properties, layout, actions, views, then
            /// members. For example, pacc [a], placc None, paacc [b], pvacc [c] and cacc [d] give
            /// a, b, c, d. Seq.append is lazy, so no inner sequence is enumerated here; only each
            /// Result property is read.
            /// </summary>
            public override IEnumerable<r> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                IEnumerable<r> propertyResults = this.pacc.Result;
                IEnumerable<r> withLayout;
                // The null test is the None check, so an absent section adds nothing instead of
                // throwing on Value.
                if (this.placc != null)
                {
                    Folded<PageLayout, IEnumerable<r>> layout = this.placc.Value;
                    withLayout = SeqModule.Append<r>(propertyResults, layout.Result);
                }
                else
                {
                    withLayout = propertyResults;
                }
                IEnumerable<r> withActions;
                if (this.paacc != null)
                {
                    Folded<PageActions, IEnumerable<r>> actions = this.paacc.Value;
                    withActions = SeqModule.Append<r>(withLayout, actions.Result);
                }
                else
                {
                    withActions = withLayout;
                }
                IEnumerable<r> withViews;
                if (this.pvacc != null)
                {
                    Folded<PageViews, IEnumerable<r>> views = this.pvacc.Value;
                    withViews = SeqModule.Append<r>(withActions, views.Result);
                }
                else
                {
                    withViews = withActions;
                }
                // Member results from cacc always come after every section result.
                return SeqModule.Append<r>(withViews, cacc.Result);
            }
        }

        /// <summary>
        /// Handler for a complete page body. The folded body value pbacc already holds the combined
        /// result, so Invoke returns pbacc.Result unchanged and ignores the context, id, name and
        /// positions.
        /// </summary>
        [Serializable]
        internal sealed class PageBodyResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal PageBodyResult()
                : base()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> pbacc, ImmutableArray<Position> p)
            {
                return pbacc.Result;
            }

            /// <summary>
            /// The class has no fields, so one shared object per r is enough.
            /// </summary>
            internal static readonly PageBodyResult<r> Instance = new PageBodyResult<r>();
        }

        /// <summary>
        /// First stage of a two-step call for page extensions. It takes the context and the folded
        /// section results, and returns a function that still expects the folded member
        /// declarations.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionContextBuilder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionContextBuilder()
                : base()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt)
            {
                // Captures every argument in the returned closure and passes itself in as its
                // parent.
                return new NodePathContextBuilder.PageExtensionContextClosure<r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly PageExtensionContextBuilder<r> Instance = new PageExtensionContextBuilder<r>();
        }

        /// <summary>
        /// Counterpart of PageContextClosure for page extensions. It holds the extension's section
        /// results until the folded member declarations arrive.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionContextClosure<r> : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NodePathContextBuilder.PageExtensionContextBuilder<r> parent;
            public SemanticAnalysis.NodePath ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt;

            [DebuggerNonUserCode]
            internal PageExtensionContextClosure(NodePathContextBuilder.PageExtensionContextBuilder<r> parent, SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt)
                : base()
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// The order differs from pages: views come before actions here. For example, pacc [a],
            /// layout [b], actions [c], views [d] and cacc [e] give a, b, d, c, e. An extension
            /// with no optional sections yields only the property results followed by the member
            /// results.
            /// </summary>
            public override IEnumerable<r> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                IEnumerable<r> propertyResults = this.pacc.Result;
                IEnumerable<r> withLayout;
                if (this.pelaccOpt != null)
                {
                    Folded<PageExtensionLayout, IEnumerable<r>> layout = this.pelaccOpt.Value;
                    withLayout = SeqModule.Append<r>(propertyResults, layout.Result);
                }
                else
                {
                    withLayout = propertyResults;
                }
                IEnumerable<r> withViews;
                // This check reads pvaccOpt before peaaccOpt, and that is what places the views
                // ahead of the actions.
                if (this.pvaccOpt != null)
                {
                    Folded<PageExtensionViews, IEnumerable<r>> views = this.pvaccOpt.Value;
                    withViews = SeqModule.Append<r>(withLayout, views.Result);
                }
                else
                {
                    withViews = withLayout;
                }
                IEnumerable<r> withActions;
                if (this.peaaccOpt != null)
                {
                    Folded<PageExtensionActions, IEnumerable<r>> actions = this.peaaccOpt.Value;
                    withActions = SeqModule.Append<r>(withViews, actions.Result);
                }
                else
                {
                    withActions = withViews;
                }
                // Member results go last, as in PageContextClosure.
                return SeqModule.Append<r>(withActions, cacc.Result);
            }
        }

        /// <summary>
        /// Curried handler for a page-extension body. It takes the context, id, name, object
        /// reference and the folded body, and returns a function that still needs the position
        /// array.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyBuilder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionBodyBuilder()
                : base()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> pebacc)
            {
                // Nothing is computed yet; the result is produced only when the returned closure
                // is called with positions.
                return new NodePathContextBuilder.PageExtensionBodyClosure<r>(this, ctx, id, name, oref, pebacc);
            }

            internal static readonly PageExtensionBodyBuilder<r> Instance = new PageExtensionBodyBuilder<r>();
        }

        /// <summary>
        /// Second stage of PageExtensionBodyBuilder. It stores that builder's five arguments.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyClosure<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NodePathContextBuilder.PageExtensionBodyBuilder<r> parent;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> pebacc;

            [DebuggerNonUserCode]
            internal PageExtensionBodyClosure(NodePathContextBuilder.PageExtensionBodyBuilder<r> parent, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> pebacc)
                : base()
            {
                this.parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// The positions argument does not affect the result. Invoke returns the body's
            /// already-folded sequence as-is.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return this.pebacc.Result;
            }
        }

        /// <summary>
        /// Joins page-extension section results in one call, with no member-declarations part. It
        /// uses the same order as PageExtensionContextClosure (properties, layout, views, actions),
        /// so the sequence ends with the actions.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionSectionsCombiner<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionSectionsCombiner()
                : base()
            {
            }

            /// <summary>
            /// For example, an empty pacc, layout None, views [x] and actions None give just x.
            /// Property results are always read, so pacc must be non-null.
            /// </summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt)
            {
                IEnumerable<r> propertyResults = pacc.Result;
                IEnumerable<r> withLayout;
                if (pelaccOpt != null)
                {
                    Folded<PageExtensionLayout, IEnumerable<r>> layout = pelaccOpt.Value;
                    withLayout = SeqModule.Append<r>(propertyResults, layout.Result);
                }
                else
                {
                    withLayout = propertyResults;
                }
                IEnumerable<r> withViews;
                if (pvaccOpt != null)
                {
                    Folded<PageExtensionViews, IEnumerable<r>> views = pvaccOpt.Value;
                    withViews = SeqModule.Append<r>(withLayout, views.Result);
                }
                else
                {
                    withViews = withLayout;
                }
                // The last optional section returns directly rather than going through another
                // temporary variable.
                if (peaaccOpt != null)
                {
                    Folded<PageExtensionActions, IEnumerable<r>> actions = peaaccOpt.Value;
                    return SeqModule.Append<r>(withViews, actions.Result);
                }
                // With no actions section, the result is properties, layout and views only.
                return withViews;
            }

            internal static readonly PageExtensionSectionsCombiner<r> Instance = new PageExtensionSectionsCombiner<r>();
        }

        /// <summary>
        /// Final handler for a page extension whose folded body cbacc has only the four section
        /// parts, the same shape that PageExtensionSectionsCombiner takes.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionContextResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionContextResult()
                : base()
            {
            }

            /// <summary>
            /// Returns cbacc.Result unchanged. The name, the object reference, the context and the
            /// positions do not change the result.
            /// </summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, string name, ObjectReference @ref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, IEnumerable<r>> cbacc, ImmutableArray<Position> p)
            {
                return cbacc.Result;
            }

            /// <summary>
            /// Stateless, so one shared object per r serves every call.
            /// </summary>
            internal static readonly PageExtensionContextResult<r> Instance = new PageExtensionContextResult<r>();
        }
    }
}
