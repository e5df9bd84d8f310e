/*
 * Adapts folded object declarations into positional nodes: every class is a singleton F# function
 * object that the fold calls with a node path, the object's header values, the accumulator holding
 * the child nodes already produced, and the object's positions. Each Invoke reads the
 * accumulator's Result and hands it, with the path and positions, to PositionalNodeFolders.cvy, so
 * all object kinds end in one shared call. Five of the classes take all five arguments at once.
 * AliasedNodes, CodeunitNodes and PageExtensionObjectNodes take five arguments and return a nested
 * closure that waits for the positions, so their accumulator is only read when that second call
 * happens.
 */
namespace Vallavan.Semantics.PositionalTree {
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System.Collections.Immutable;
    using System.Collections.Generic;
    using System;
    using Vallavan.Syntax;
    using Vallavan.Semantics;
    using System.Diagnostics;
    internal static partial class PositionalNodeFolders {
        /// <summary>
        /// Folder for a plain object declaration; it derives the result from the path, the
        /// positions and the property accumulator's Result only, passing them straight to cvy.
        /// </summary>
        [Serializable]
        internal sealed class ObjectNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal ObjectNodes() {
            }
            /// <summary>
            /// Reads pacc.Result here, at call time, so any deferred work behind the accumulator
            /// runs only when the fold reaches this object.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, int id, Identifier name, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, ImmutableArray<Position> p) {
                var patternInput = pacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            /// <summary>
            /// Shared stateless instance; the type has no fields, so one object serves every call
            /// and callers should use this rather than constructing new ones.
            /// </summary>
            internal static readonly ObjectNodes Instance = new ObjectNodes();
        }
        /// <summary>
        /// Folder for a declaration that carries both properties and nested type declarations,
        /// whose two child sequences are merged before the common cvy step.
        /// </summary>
        [Serializable]
        internal sealed class DotNetNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, Vallavan.Folder.Folded<DotNetTypeDeclaration, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal DotNetNodes() {
            }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, Vallavan.Folder.Folded<DotNetTypeDeclaration, IEnumerable<PositionalNode>> tacc, ImmutableArray<Position> p) {
                // SeqModule.Append is lazy and keeps order, so if pacc.Result yields a, b and
                // tacc.Result yields c, cvy sees a, b, c; neither input is enumerated until the
                // combined sequence is.
                var patternInput = Microsoft.FSharp.Collections.SeqModule.Append(pacc.Result, tacc.Result);
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            internal static readonly DotNetNodes Instance = new DotNetNodes();
        }
        /// <summary>
        /// Five-argument folder whose result is itself a function from positions to nodes, so the
        /// fold can supply the positions in a later, separate call.
        /// </summary>
        [Serializable]
        internal sealed class AliasedNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Expression, FSharpOption<Identifier>, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> {
            [DebuggerNonUserCode]
            internal AliasedNodes() {
            }
            /// <summary>
            /// Does no work beyond capturing its arguments in an AliasedNodesAt; nothing is read
            /// from pacc yet.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) {
                return new AliasedNodesAt(this, ctx, id, exp, @alias, pacc);
            }
            internal static readonly AliasedNodes Instance = new AliasedNodes();
        }
        /// <summary>
        /// Closure holding the AliasedNodes arguments; the fold later calls Invoke with the
        /// positions to finish the conversion.
        /// </summary>
        [Serializable]
        internal sealed class AliasedNodesAt : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            /// <summary>
            /// Back-reference to the singleton that created this closure, hidden from the
            /// debugger's variable views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public AliasedNodes owner;
            /// <summary>
            /// The captured fields are public and writable, so a change made after construction
            /// alters what a later Invoke uses.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Identifier id;
            public Expression exp;
            public FSharpOption<Identifier> alias;
            public Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
            [DebuggerNonUserCode]
            internal AliasedNodesAt(AliasedNodes a, SemanticAnalysis.NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) {
                owner = a;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.alias = alias;
                this.pacc = pacc;
            }
            /// <summary>
            /// Only ctx, pacc and the supplied positions determine the returned nodes; Result is
            /// read now, not when the closure was built.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) {
                var patternInput = pacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
        }
        /// <summary>
        /// Codeunit folder in curried form: the first call captures path, number, name, implemented
        /// interfaces and the body accumulator, and the returned closure takes the positions.
        /// </summary>
        [Serializable]
        internal sealed class CodeunitNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, FSharpList<ObjectReference>, Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> {
            [DebuggerNonUserCode]
            internal CodeunitNodes() {
            }
            /// <summary>
            /// Returns a fresh CodeunitNodesAt per call, so each codeunit gets its own captured
            /// state while the outer instance stays shared.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> cbacc) {
                return new CodeunitNodesAt(this, ctx, id, name, interfaces, cbacc);
            }
            internal static readonly CodeunitNodes Instance = new CodeunitNodes();
        }
        /// <summary>
        /// Pending codeunit conversion; calling Invoke with positions completes it through cvy.
        /// </summary>
        [Serializable]
        internal sealed class CodeunitNodesAt : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CodeunitNodes owner;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public FSharpList<ObjectReference> interfaces;
            /// <summary>
            /// Accumulator over the codeunit body tuple of property, variable sections, procedures,
            /// events and positions; only its Result reaches cvy.
            /// </summary>
            public Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> cbacc;
            [DebuggerNonUserCode]
            internal CodeunitNodesAt(CodeunitNodes a, SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> cbacc) {
                owner = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }
            /// <summary>
            /// Same final step as the other folders: cvy receives the path, the positions passed to
            /// this call and the body nodes from cbacc.Result.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) {
                var patternInput = cbacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
        }
        /// <summary>
        /// Interface folder taking all five arguments at once; its body accumulator pairs
        /// properties with procedure declarations.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, FSharpList<ObjectReference>, Vallavan.Folder.Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal InterfaceNodes() {
            }
            /// <summary>
            /// The result comes from ctx, p and ibacc.Result passed to cvy.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string name, FSharpList<ObjectReference> extends, Vallavan.Folder.Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<PositionalNode>> ibacc, ImmutableArray<Position> p) {
                var patternInput = ibacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            internal static readonly InterfaceNodes Instance = new InterfaceNodes();
        }
        /// <summary>
        /// Page object folder; its body accumulator covers properties, optional layout, actions and
        /// views, and the shared variable, procedure and event tuple.
        /// </summary>
        [Serializable]
        internal sealed class PageObjectNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal PageObjectNodes() {
            }
            /// <summary>
            /// Accumulated page body nodes go through the same cvy step as every other object kind.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pbacc, ImmutableArray<Position> p) {
                var patternInput = pbacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            internal static readonly PageObjectNodes Instance = new PageObjectNodes();
        }
        /// <summary>
        /// Page extension folder in curried form; it captures the extended object reference
        /// together with the body accumulator and defers the positions.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionObjectNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> {
            [DebuggerNonUserCode]
            internal PageExtensionObjectNodes() {
            }
            /// <summary>
            /// Builds a PageExtensionNodesAt; the shared instance is never mutated by this call.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pebacc) {
                return new PageExtensionNodesAt(this, ctx, id, name, oref, pebacc);
            }
            internal static readonly PageExtensionObjectNodes Instance = new PageExtensionObjectNodes();
        }
        /// <summary>
        /// Closure over the PageExtensionObjectNodes arguments, invoked once the extension's positions
        /// are known.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionNodesAt : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            /// <summary>
            /// Hidden from the debugger like the other back-references; it points at the singleton
            /// that produced this closure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageExtensionObjectNodes owner;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// Body accumulator of the extension, matching the page body shape but with extension
            /// layout, actions and views.
            /// </summary>
            public Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pebacc;
            [DebuggerNonUserCode]
            internal PageExtensionNodesAt(PageExtensionObjectNodes a, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pebacc) {
                owner = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }
            /// <summary>
            /// pebacc.Result is read when the positions arrive, then cvy builds the nodes from it,
            /// ctx and p.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) {
                var patternInput = pebacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
        }
        /// <summary>
        /// Page customization folder; unlike page and page extension bodies, its accumulator tuple
        /// has no variable, procedure or event part.
        /// </summary>
        [Serializable]
        internal sealed class PageCustomizationNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ObjectReference, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal PageCustomizationNodes() {
            }
            /// <summary>
            /// Passes cbacc.Result, the path and the positions to cvy in one step.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string name, ObjectReference @ref, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, IEnumerable<PositionalNode>> cbacc, ImmutableArray<Position> p) {
                var patternInput = cbacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            internal static readonly PageCustomizationNodes Instance = new PageCustomizationNodes();
        }
        /// <summary>
        /// Report folder whose body accumulator holds properties, optional dataset, an optional
        /// nested page-like tuple, optional rendering and labels, and the variable, procedure and
        /// event tuple.
        /// </summary>
        [Serializable]
        internal sealed class ReportNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal ReportNodes() {
            }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> rbacc, ImmutableArray<Position> p) {
                // However deep the report body nesting, only the flattened nodes in rbacc.Result
                // reach cvy, alongside ctx and p.
                var patternInput = rbacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, patternInput);
            }
            internal static readonly ReportNodes Instance = new ReportNodes();
        }
    }
}
