/*
 * Folder callbacks for a generic fold over page and page-extension syntax trees, where every
 * node's accumulator is a sequence of NameResolutionResult. Each class is an F# closure object
 * with a shared static Instance. The fold hands each callback the current NodePath, the
 * already-folded children (each Folded exposes the child's accumulated sequence as Result) and
 * sometimes positions. Most callbacks ignore the path and positions and either pass one child's
 * Result through or join two with SeqModule.Append, which enumerates the first sequence and then
 * the second. The page-body and page-extension folders are curried: they capture their children in
 * a resolver that joins property, optional layout, optional actions and code results once an
 * identifier and positions arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace IxdaRio.Reporting
{
    using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

    /// Checks for any potential name resolution problems in files.
    public static partial class NameResolutionReport
    {
        internal sealed partial class AppendResultsFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Joins the results already gathered for one page-extension tuple with those gathered
            /// for the tuple list, with the tuple's results first. The node path is not read.
            /// Because SeqModule.Append builds a lazy sequence, nothing is enumerated here, so deep
            /// lists only stack up sequence wrappers rather than copying results.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> pv2acc)
            {
                return SeqModule.Append(pv1acc.Result, pv2acc.Result);
            }

            /// <summary>
            /// The folder has no fields, so a single shared instance serves every fold.
            /// </summary>
            internal static readonly AppendResultsFolder Instance = new AppendResultsFolder();
        }

        [Serializable]
        internal sealed class PageActionsFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal PageActionsFolder()
            {
            }

            /// <summary>
            /// An action area adds no results of its own: the folded area's results are returned
            /// unchanged, and the path and positions are ignored.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<PageActionArea, IEnumerable<NameResolutionResult>> paaacc, ImmutableArray<Position> p)
            {
                return paaacc.Result;
            }

            internal static readonly PageActionsFolder Instance = new PageActionsFolder();
        }

        [Serializable]
        internal sealed class PageLayoutAreaFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal PageLayoutAreaFolder()
            {
            }

            /// <summary>
            /// A control area contributes exactly what its folded contents produced; the path and
            /// positions are not consulted.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<PageControlArea, IEnumerable<NameResolutionResult>> pcaacc, ImmutableArray<Position> p)
            {
                return pcaacc.Result;
            }

            internal static readonly PageLayoutAreaFolder Instance = new PageLayoutAreaFolder();
        }

        [Serializable]
        internal sealed class PageExtensionTupleListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal PageExtensionTupleListFolder()
            {
            }

            /// <summary>
            /// Passes the tuple list's accumulated results through as they are, so this node adds
            /// nothing beyond its children.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> pvlacc)
            {
                return pvlacc.Result;
            }

            internal static readonly PageExtensionTupleListFolder Instance = new PageExtensionTupleListFolder();
        }

        [Serializable]
        internal sealed class PageBodyFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>>
        {
            internal PageBodyFolder()
            {
            }

            /// <summary>
            /// Combines nothing yet. The return type is a curried function (identifier, then
            /// positions), so this returns a resolver that holds all five arguments and does the
            /// joining only when it is applied to those two remaining values.
            /// </summary>
            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc)
            {
                return new PropertyKeywordResolver(this, ctx, pacc, placc, paacc, cacc);
            }

            internal static readonly PageBodyFolder Instance = new PageBodyFolder();
        }

        /// Processes property that is also a referenced extendable code control.
        [Serializable]
        internal sealed class PropertyKeywordResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Back-reference to the folder that created this resolver.
            /// </summary>
            public PageBodyFolder Owner;
            public NodePath ctx;
            /// <summary>
            /// Results folded from the page's properties. This one is always present, unlike the
            /// two optional accumulators that follow.
            /// </summary>
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// Optional accumulators use FSharpOption, whose None is represented as null, which is
            /// why Invoke tests these fields against null rather than calling a method on them.
            /// </summary>
            public FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc;
            public FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc;
            /// <summary>
            /// Results folded from the code section: variable declarations, procedures, events and
            /// their positions.
            /// </summary>
            public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc;

            internal PropertyKeywordResolver(PageBodyFolder owner, NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// Builds the page body's results in a fixed order: property, then layout if present,
            /// then actions if present, then code. The keyword identifier and positions are
            /// accepted only to complete the curried signature and are not read. Example: with no
            /// layout but with actions, the result enumerates the property results, then the action
            /// results, then the code results.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(Identifier keywordId, ImmutableArray<Position> p)
            {
                IEnumerable<NameResolutionResult> layoutAcc;
                // A null option means the page has no layout, so only the property results carry
                // forward.
                if (placc != null)
                {
                    layoutAcc = SeqModule.Append(pacc.Result, placc.Value.Result);
                }
                else
                {
                    layoutAcc = pacc.Result;
                }

                IEnumerable<NameResolutionResult> actionsAcc;
                // Actions are appended after whatever the layout step produced, keeping the layout
                // results ahead of the action results.
                if (paacc != null)
                {
                    actionsAcc = SeqModule.Append(layoutAcc, paacc.Value.Result);
                }
                else
                {
                    actionsAcc = layoutAcc;
                }

                // Code results always come last, whether or not either optional section existed.
                return SeqModule.Append(actionsAcc, cacc.Result);
            }
        }

        [Serializable]
        internal sealed class ExtensionBindingFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>>
        {
            internal ExtensionBindingFactory()
            {
            }

            /// <summary>
            /// Mirrors the page-body folder for page extensions: it captures the path, the
            /// property, the optional extension layout, the optional extension actions and the code
            /// accumulators in a resolver. The resolver joins them only after it receives the
            /// identifier and positions.
            /// </summary>
            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelacc, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc)
            {
                return new ExtensionKeywordResolver(this, ctx, pacc, pelacc, peaacc, cacc);
            }

            internal static readonly ExtensionBindingFactory Instance = new ExtensionBindingFactory();
        }

        /// Processes property that is also a referenced extendable code control.
        [Serializable]
        internal sealed class ExtensionKeywordResolver : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            public ExtensionBindingFactory Owner;
            public NodePath ctx;
            /// <summary>
            /// Property results for the extension; always present.
            /// </summary>
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// Either option may be null (None) when the extension declares no layout changes or no
            /// action changes.
            /// </summary>
            public FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelacc;
            public FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaacc;
            public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc;

            internal ExtensionKeywordResolver(ExtensionBindingFactory owner, NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelacc, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelacc = pelacc;
                this.peaacc = peaacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// Same order as the page-body resolver: property, then extension layout if present,
            /// then extension actions if present, then code. The identifier and positions are
            /// unused. Example: with both options null, the result is exactly the property results
            /// followed by the code results.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(Identifier keywordId, ImmutableArray<Position> p)
            {
                IEnumerable<NameResolutionResult> layoutAcc;
                // A null option means there is no extension layout, so only the property results
                // carry forward.
                if (pelacc != null)
                {
                    layoutAcc = SeqModule.Append(pacc.Result, pelacc.Value.Result);
                }
                else
                {
                    layoutAcc = pacc.Result;
                }

                IEnumerable<NameResolutionResult> actionsAcc;
                // Action results are added only when the extension has actions, and always after
                // the layout step.
                if (peaacc != null)
                {
                    actionsAcc = SeqModule.Append(layoutAcc, peaacc.Value.Result);
                }
                else
                {
                    actionsAcc = layoutAcc;
                }

                // Appending the code results last keeps the output order the same as the page-body
                // case.
                return SeqModule.Append(actionsAcc, cacc.Result);
            }
        }

        [Serializable]
        internal sealed class ConcreteControlChangeFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcreteControlChange, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            internal ConcreteControlChangeFolder()
            {
            }

            /// <summary>
            /// A control change wrapper reports only what its concrete change produced; the path
            /// and positions play no part.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<ConcreteControlChange, IEnumerable<NameResolutionResult>> cccacc, ImmutableArray<Position> p)
            {
                return cccacc.Result;
            }

            internal static readonly ConcreteControlChangeFolder Instance = new ConcreteControlChangeFolder();
        }

        [Serializable]
        internal sealed class ControlChangePositionFolder : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<PageControl, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal ControlChangePositionFolder()
            {
            }

            /// <summary>
            /// The positioning value is ignored. The anchor identifier's results come first,
            /// followed by those of the control being placed.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Positioning p, Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc, Folded<PageControl, IEnumerable<NameResolutionResult>> pcacc)
            {
                return SeqModule.Append(aidacc.Result, pcacc.Result);
            }

            internal static readonly ControlChangePositionFolder Instance = new ControlChangePositionFolder();
        }

        [Serializable]
        internal sealed class ControlPropertyFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal ControlPropertyFolder()
            {
            }

            /// <summary>
            /// Puts the identifier's results ahead of the property's results; the node path is not
            /// read.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc, Folded<Property, IEnumerable<NameResolutionResult>> pacc)
            {
                return SeqModule.Append(aidacc.Result, pacc.Result);
            }

            internal static readonly ControlPropertyFolder Instance = new ControlPropertyFolder();
        }

        [Serializable]
        internal sealed class ControlNamesFolder : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            internal ControlNamesFolder()
            {
            }

            /// <summary>
            /// Neither the path nor the positioning affects the result, which lists the anchor
            /// identifier's results before the results for the list of control identifiers.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Positioning psng, Folded<Identifier, IEnumerable<NameResolutionResult>> aidacc, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> cidsacc)
            {
                return SeqModule.Append(aidacc.Result, cidsacc.Result);
            }

            internal static readonly ControlNamesFolder Instance = new ControlNamesFolder();
        }

        [Serializable]
        internal sealed class ConstantResultFunction : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Sequence captured at construction and handed back unchanged on every call.
            /// </summary>
            public IEnumerable<NameResolutionResult> initial;

            internal ConstantResultFunction(IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Ignores the node path, so every node this function is applied to yields the same
            /// sequence object.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        [Serializable]
        internal sealed partial class ControlChangeAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<ControlChange, IEnumerable<NameResolutionResult>>, Folded<ControlChange, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Holds no state and takes no constructor arguments.
            /// </summary>
            internal ControlChangeAppender()
            {
            }
        }
    }
}
