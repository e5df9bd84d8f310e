/*
 * Turns folded report, report-extension and page-customization syntax into lazy sequences of
 * PositionalNode by subclassing the multi-argument FSharpFunc closures from FSharp.Core's
 * OptimizedClosures. PageCustomizationResult and ReportResult are final steps that take a folded
 * body together with names, ids or positions, and hand back only the nodes already gathered in
 * that body. ReportBodyBinder and ReportExtensionBodyBinder take a node path and four
 * accumulators, for properties, a data set or data-set changes, a page tuple and rendering. Each
 * returns a new continuation object that keeps those arguments and still waits for the labels
 * accumulator and then the code accumulator. The binders and result classes have no fields and are
 * reached through one shared static instance each. All per-call state sits in the continuation
 * objects, so calls must go binder first, then labels, then code.
 */
namespace Vallavan.Semantics.PositionalTree {
    static partial class PositionalNodeFolders {
        /// <summary>
        /// Final step for a page customization, with five inputs taken in one Invoke call. Only the
        /// folded body is used, so the output is exactly the node sequence that the body fold
        /// produced.
        /// </summary>
        [System.Serializable]
        sealed internal class PageCustomizationResult : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PageCustomizationResult() {
            }

            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, Vallavan.Syntax.ObjectReference @ref, Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> cbacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // The sequence is returned as it stands, neither enumerated nor copied into a
                // collection. An empty body fold gives an empty result for the customization.
                return cbacc.Result;
            }

            /// <summary>
            /// Single shared instance. The class has no fields, so one object can serve every call
            /// without a per-call allocation.
            /// </summary>
            internal static readonly PositionalNodeFolders.PageCustomizationResult ddt = new();
        }

        /// <summary>
        /// First stage of the report-body fold. It receives the node path and four accumulators at
        /// once: properties, then optional data set, optional page tuple and optional rendering. It
        /// returns a curried function for the last two, so a full body needs six accumulators
        /// supplied in two steps. The optional accumulators are FSharpOption values, in which null
        /// stands for None.
        /// </summary>
        [System.Serializable]
        sealed internal class ReportBodyBinder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSet, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportBodyBinder() {
            }

            // No accumulator's Result is read here; the arguments are only stored. Their sequences
            // are therefore untouched until the returned function has been given both labels and
            // code, and even then they are only chained, not enumerated.
            [System.Diagnostics.DebuggerNonUserCode]
            public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSet, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dsacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc) {
                // The first four folded parts are captured in a ReportBodyContinuation instance, which returns a
                // function still waiting for the labels and code accumulators. This split matches
                // the curried shape of the base type. Both ReportBodyContinuation and ReportExtensionBodyContinuation keep a reference to the
                // closure that created them, although ReportBodyContinuation.Invoke does not use it.
                return new ReportBodyContinuation(this, ctx, pacc, dsacc, rpacc, reacc);
            }
            // This shared instance holds no state. Per-call state lives only in the ReportBodyContinuation instances
            // it creates.
            internal static readonly PositionalNodeFolders.ReportBodyBinder ddu = new();
        }

        /// <summary>
        /// Holds the partially applied arguments from ReportBodyBinder. Instances are created only by ReportBodyBinder.Invoke.
        /// </summary>
        [System.Serializable]
        sealed internal class ReportBodyContinuation : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// DebuggerBrowsable Never hides this field from debugger variable windows. Inspecting
            /// a continuation then shows only the captured fold state and not the shared binder.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.ReportBodyBinder parent;
            /// <summary>
            /// Node path that the binder received, kept for the lifetime of this closure together
            /// with the accumulators.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// Properties accumulator. It is not an option, so its nodes always open the merged
            /// sequence.
            /// </summary>
            public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;
            /// <summary>
            /// Optional data-set accumulator. A null reference is the FSharpOption None case, which
            /// makes Invoke leave it out.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSet, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dsacc;
            /// <summary>
            /// Optional accumulator over a tuple of property, optional PageLayout, optional
            /// PageActions, a code tuple, an Identifier and positions. When it is present, its
            /// nodes come right after the data-set nodes.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpacc;
            /// <summary>
            /// Optional rendering accumulator. When present, its nodes follow the page-tuple nodes
            /// and come before labels.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc;

            /// <summary>
            /// Stores every argument unchanged and validates none of them. A bad accumulator
            /// therefore only shows up when Invoke reads its Result.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportBodyContinuation(PositionalNodeFolders.ReportBodyBinder parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSet, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dsacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc) {
                // ReportBodyBinder.Invoke passes itself as parent, so a continuation made through
                // the shared instance ddu points back to ddu.
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Final stage of the curried closure built by ReportBodyBinder. The labels and code accumulators
            /// arrive here, and the four captured accumulators are merged with them into one
            /// sequence. ctx and parent are held but not read here.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> lsacc, Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> cacc) {
                // Starts from the properties nodes. Each step below wraps nodes in one more lazy
                // Seq.append, so the order of these checks sets the output order: properties, data
                // set, page tuple, rendering, labels, code.
                System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> nodes = pacc.Result;
                // FSharpOption encodes None as null, so this test picks out the Some case. Value
                // is read only after the test passes.
                if (dsacc is not null) {
                    // SeqModule.Append enumerates nothing here. It builds a sequence that later
                    // yields all of nodes first and then the data-set nodes.
                    nodes = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(nodes, dsacc.Value.Result);
                }
                // Example: pacc has 2 nodes, dsacc is None, rpacc has 3 nodes, reacc and lsacc are
                // None, and cacc has 1 node. The result has 6 nodes: the 2 property nodes, the 3
                // page-tuple nodes, then the 1 code node.
                if (rpacc is not null) {
                    nodes = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(nodes, rpacc.Value.Result);
                }
                // Rendering nodes go after the page tuple and ahead of labels. When reacc is None,
                // labels follow the page tuple directly.
                if (reacc is not null) {
                    nodes = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(nodes, reacc.Value.Result);
                }
                // lsacc is the first argument of this Invoke, yet it is appended after all four
                // captured accumulators. Its nodes therefore sit between the rendering nodes and
                // the code nodes.
                if (lsacc is not null) {
                    nodes = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(nodes, lsacc.Value.Result);
                }
                // cacc is not an option, so the code nodes always close the sequence. Seq.append
                // enumerates its sources again on every enumeration, so every Result sequence is
                // walked again each time the returned sequence is enumerated.
                return Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(nodes, cacc.Result);
            }
        }

        /// <summary>
        /// Final step for a whole report, taking node path, id, name, folded body and positions in
        /// one call. The body tuple has six parts: property, optional DataSet, optional page tuple,
        /// optional Rendering, optional Labels and code tuple. These match, in the same order and
        /// kind, the six accumulators that ReportBodyBinder and ReportBodyContinuation take.
        /// </summary>
        [System.Serializable]
        sealed internal class ReportResult : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSet>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportResult() {
            }

            /// <summary>
            /// Only rbacc.Result is returned, so ctx, id, name and p add no node of their own. A
            /// report body that folded to an empty sequence gives an empty result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSet>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> rbacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return rbacc.Result;
            }

            /// <summary>
            /// Single shared instance. With no fields to hold, one object can be reused for every
            /// report.
            /// </summary>
            internal static readonly PositionalNodeFolders.ReportResult ddw = new();
        }

        /// <summary>
        /// Extension counterpart of ReportBodyBinder. Its accumulators use DataSetChanges and
        /// PageExtensionLayout/PageExtensionActions in place of DataSet and PageLayout/PageActions,
        /// while the rendering, labels and code slots keep the same shapes.
        /// </summary>
        [System.Serializable]
        sealed internal class ReportExtensionBodyBinder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChanges, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportExtensionBodyBinder() {
            }

            // Like the report binder, this allocates a new continuation on every call, even when
            // all optional accumulators are None, because each call's arguments must be kept
            // separately. dscacc and rpeacc are only stored here and are not read.
            [System.Diagnostics.DebuggerNonUserCode]
            public override Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChanges, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dscacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpeacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc) {
                // As in ReportBodyBinder, this captures the first four accumulators in a ReportExtensionBodyContinuation instance, which is
                // returned to await the labels and code accumulators. Here the data-set slot holds
                // data-set changes and the page slot holds page-extension parts.
                return new ReportExtensionBodyContinuation(this, ctx, pacc, dscacc, rpeacc, reacc);
            }

            // This shared instance holds no state. Per-call state lives in the ReportExtensionBodyContinuation instances it
            // creates.
            internal static readonly PositionalNodeFolders.ReportExtensionBodyBinder ddx = new();
        }

        [System.Serializable]
        sealed internal partial class ReportExtensionBodyContinuation : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Labels, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>, Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Back-reference to the ReportExtensionBodyBinder instance that created this closure, kept as the ReportBodyContinuation parent
            /// field is.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.ReportExtensionBodyBinder ddy;
            /// <summary>
            /// Node path that the extension binder received, held alongside the accumulators.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// Properties accumulator, not optional and of the same type as
            /// ReportBodyContinuation.pacc.
            /// </summary>
            public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;
            /// <summary>
            /// Optional data-set-changes accumulator, with null meaning None. It fills the slot
            /// that dsacc fills in ReportBodyContinuation.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChanges, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dscacc;
            /// <summary>
            /// Optional accumulator over a tuple of property, optional PageExtensionLayout,
            /// optional PageExtensionActions, a code tuple, an Identifier and positions. It takes
            /// the place of ReportBodyContinuation.rpacc.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpeacc;
            /// <summary>
            /// Rendering accumulator, of the same type as ReportBodyContinuation.reacc, so
            /// rendering folds work unchanged for reports and report extensions.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc;

            /// <summary>
            /// Stores the arguments as given, without validating any of them. The parent parameter
            /// is kept in ddy rather than in a field named parent.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportExtensionBodyContinuation(PositionalNodeFolders.ReportExtensionBodyBinder parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.DataSetChanges, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> dscacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> rpeacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.Rendering, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> reacc) {
                // ReportExtensionBodyBinder.Invoke passes itself here, so ddy refers to the shared
                // ddx instance when the binder is reached through it.
                ddy = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }
        }
    }
}
