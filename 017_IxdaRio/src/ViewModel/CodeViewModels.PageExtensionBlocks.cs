/*
 * Builds the flat sequence of containers for page and page-extension blocks during a fold over
 * syntax. It does this by concatenating the already-folded results of each child section. The
 * builder objects are F# function values: PageExtensionBlockBuilder takes the property, layout,
 * actions and views results and returns a PageExtensionBlockContent that waits for the code block
 * result, so the sections must be supplied first and the code block last. The pass-through classes
 * ignore the node path, id, name, reference and positions and return the result already folded for
 * the whole block. Missing optional sections are skipped, and each join uses Seq.append, which is
 * lazy, so nothing is enumerated until the final sequence is read.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Containers = System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>;
using CodeBlock = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

#nullable enable
namespace IxdaRio.ViewModel {

    public static partial class CodeViewModels {

        internal sealed partial class PageBlockContent : FSharpFunc<Folded<CodeBlock, Containers>, Containers> {
            /// <summary>
            /// These hold the folded results for the property, layout, actions and views sections.
            /// At runtime an F# None option is represented as null, which is why Invoke tests the
            /// optional fields against null.
            /// </summary>
            internal Folded<Property, Containers> pacc;
            internal FSharpOption<Folded<PageLayout, Containers>> placc;
            internal FSharpOption<Folded<PageActions, Containers>> paacc;
            internal FSharpOption<Folded<PageViews, Containers>> pvacc;

            internal PageBlockContent(Folded<Property, Containers> pacc, FSharpOption<Folded<PageLayout, Containers>> placc, FSharpOption<Folded<PageActions, Containers>> paacc, FSharpOption<Folded<PageViews, Containers>> pvacc) {
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Concatenates in a fixed order: properties first, then layout, actions and views when
            /// present, and the code block last. For example, with layout absent and actions and
            /// views present, the result is properties, actions, views, code.
            /// </summary>
            public override Containers Invoke(Folded<CodeBlock, Containers> cacc) {
                Containers result = pacc.Result;
                if (placc != null) {
                    result = SeqModule.Append(result, placc.Value.Result);
                }
                if (paacc != null) {
                    result = SeqModule.Append(result, paacc.Value.Result);
                }
                if (pvacc != null) {
                    result = SeqModule.Append(result, pvacc.Value.Result);
                }
                return SeqModule.Append(result, cacc.Result);
            }
        }

        /// <summary>
        /// This is the final step for a page block. Every argument except the folded tuple
        /// accumulator is ignored, so the containers come only from the block's combined result and
        /// position data does not affect them.
        /// </summary>
        [Serializable]
        internal sealed class PageBlockPassThrough : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, CodeBlock>, Containers>, ImmutableArray<Position>, Containers> {
            internal PageBlockPassThrough() {
            }

            public override Containers Invoke(NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, CodeBlock>, Containers> pbacc, ImmutableArray<Position> p) {
                return pbacc.Result;
            }

            /// <summary>
            /// One shared instance is enough because the class holds no state.
            /// </summary>
            internal static readonly PageBlockPassThrough Instance = new PageBlockPassThrough();
        }

        /// <summary>
        /// Takes the five section arguments in one call and returns a closure for the remaining
        /// code block argument. This matches curried application, where the code block result
        /// arrives last.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBlockBuilder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, Containers>, FSharpOption<Folded<PageExtensionLayout, Containers>>, FSharpOption<Folded<PageExtensionActions, Containers>>, FSharpOption<Folded<PageExtensionViews, Containers>>, FSharpFunc<Folded<CodeBlock, Containers>, Containers>> {
            internal PageExtensionBlockBuilder() {
            }

            public override FSharpFunc<Folded<CodeBlock, Containers>, Containers> Invoke(NodePath ctx, Folded<Property, Containers> pacc, FSharpOption<Folded<PageExtensionLayout, Containers>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Containers>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Containers>> pvaccOpt) {
                return new PageExtensionBlockContent(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly PageExtensionBlockBuilder Instance = new PageExtensionBlockBuilder();
        }

        [Serializable]
        internal sealed class PageExtensionBlockContent : FSharpFunc<Folded<CodeBlock, Containers>, Containers> {
            /// <summary>
            /// These are the arguments captured from the builder call, held here until the code
            /// block result is supplied to Invoke.
            /// </summary>
            public PageExtensionBlockBuilder owner;
            public NodePath ctx;
            public Folded<Property, Containers> pacc;
            public FSharpOption<Folded<PageExtensionLayout, Containers>>? pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, Containers>>? peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, Containers>>? pvaccOpt;

            internal PageExtensionBlockContent(PageExtensionBlockBuilder owner, NodePath ctx, Folded<Property, Containers> pacc, FSharpOption<Folded<PageExtensionLayout, Containers>>? pelaccOpt, FSharpOption<Folded<PageExtensionActions, Containers>>? peaaccOpt, FSharpOption<Folded<PageExtensionViews, Containers>>? pvaccOpt) {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// Unlike PageBlockContent, the order here is properties, layout, views, actions, then
            /// code, and changing it changes the order in which containers appear. With all three
            /// optional sections absent, the result is the properties followed by the code.
            /// </summary>
            public override Containers Invoke(Folded<CodeBlock, Containers> cacc) {
                Containers result = pacc.Result;
                if (pelaccOpt != null) {
                    result = SeqModule.Append(result, pelaccOpt.Value.Result);
                }
                if (pvaccOpt != null) {
                    result = SeqModule.Append(result, pvaccOpt.Value.Result);
                }
                if (peaaccOpt != null) {
                    result = SeqModule.Append(result, peaaccOpt.Value.Result);
                }
                return SeqModule.Append(result, cacc.Result);
            }
        }

        /// <summary>
        /// Takes the first five arguments and returns a closure that waits for the positions, so
        /// application happens in two steps. The final result is still just the folded block
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionPassThrough : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBlock>, Containers>, FSharpFunc<ImmutableArray<Position>, Containers>> {
            internal PageExtensionPassThrough() {
            }

            public override FSharpFunc<ImmutableArray<Position>, Containers> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBlock>, Containers> pebacc) {
                return new PageExtensionPassThroughAtPosition(this, ctx, id, name, oref, pebacc);
            }

            internal static readonly PageExtensionPassThrough Instance = new PageExtensionPassThrough();
        }

        [Serializable]
        internal sealed class PageExtensionPassThroughAtPosition : FSharpFunc<ImmutableArray<Position>, Containers> {
            /// <summary>
            /// These are the captured values; only pebacc is read when the positions arrive.
            /// </summary>
            public PageExtensionPassThrough owner;
            public NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBlock>, Containers> pebacc;

            internal PageExtensionPassThroughAtPosition(PageExtensionPassThrough owner, NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBlock>, Containers> pebacc) {
                this.owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// The positions are ignored; the result is the accumulator already computed for the
            /// whole page extension.
            /// </summary>
            public override Containers Invoke(ImmutableArray<Position> p) {
                return pebacc.Result;
            }
        }

        /// <summary>
        /// Combines a page extension's sections when no code block is involved. It uses the same
        /// properties, layout, views, actions order as PageExtensionBlockContent.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionContent : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, Containers>, FSharpOption<Folded<PageExtensionLayout, Containers>>, FSharpOption<Folded<PageExtensionActions, Containers>>, FSharpOption<Folded<PageExtensionViews, Containers>>, Containers> {
            internal PageExtensionContent() {
            }

            public override Containers Invoke(NodePath ctx, Folded<Property, Containers> pacc, FSharpOption<Folded<PageExtensionLayout, Containers>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Containers>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Containers>> pvaccOpt) {
                // Each step appends to the running sequence, so an absent section contributes
                // nothing and leaves the earlier parts in place.
                Containers result = pacc.Result;
                if (pelaccOpt != null) {
                    result = SeqModule.Append(result, pelaccOpt.Value.Result);
                }
                if (pvaccOpt != null) {
                    result = SeqModule.Append(result, pvaccOpt.Value.Result);
                }
                // The actions step returns directly. With actions absent, the result is the
                // properties plus any layout and views.
                if (peaaccOpt != null) {
                    return SeqModule.Append(result, peaaccOpt.Value.Result);
                }
                return result;
            }

            internal static readonly PageExtensionContent Instance = new PageExtensionContent();
        }

        /// <summary>
        /// This is the final step for a control block. The name, object reference and positions are
        /// ignored, and the folded tuple's result is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ControlBlockPassThrough : OptimizedClosures.FSharpFunc<NodePath, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, Containers>, ImmutableArray<Position>, Containers> {
            internal ControlBlockPassThrough() {
            }

            public override Containers Invoke(NodePath ctx, string name, ObjectReference @ref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, Containers> cbacc, ImmutableArray<Position> p) {
                return cbacc.Result;
            }

            internal static readonly ControlBlockPassThrough Instance = new ControlBlockPassThrough();
        }
    }
}
