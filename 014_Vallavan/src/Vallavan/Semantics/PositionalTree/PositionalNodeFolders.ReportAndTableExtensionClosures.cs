/*
 * Builds flat sequences of PositionalNode values out of the already folded children of report
 * extension and table declarations. Each binder class has one shared static instance. A binder
 * takes the folded pieces of a declaration in one call and either returns the finished sequence or
 * returns a continuation closure that stores those pieces. The caller then applies the
 * continuation to the remaining argument to get the sequence. Optional pieces arrive as
 * FSharpOption values, where null means None, and are skipped when absent. SeqModule.Append joins
 * the pieces lazily, so no child sequence is enumerated until the caller walks the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        internal sealed partial class ReportExtensionBodyContinuation : OptimizedClosures.FSharpFunc<FSharpOption<Vallavan.Folder.Folded<Labels, IEnumerable<PositionalNode>>>, Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Concatenates the node sequences of a report extension body in a fixed order:
            /// properties, data set changes, report-page extension, rendering, labels, and code
            /// last. The labels accumulator comes in as an argument, while the earlier pieces are
            /// read from this closure's fields. For example, suppose properties give 2 nodes, only
            /// labels are present with 1 node, and cacc gives 3. The result is 6 nodes: the 2
            /// property nodes, then the label node, then the 3 code nodes.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke (FSharpOption<Vallavan.Folder.Folded<Labels, IEnumerable<PositionalNode>>> lsacc, Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc)
            {
                // The properties accumulator has no null check, so it must always be set before
                // Invoke runs. Every other piece is appended after it.
                var properties = this.pacc.Result;
                IEnumerable<PositionalNode> withChanges;
                // In F# a None option is a null reference, so a null here means the data set
                // changes section is absent. The running sequence then passes through unchanged.
                if (this.dscacc != null)
                {
                    var changes = this.dscacc.Value;
                    withChanges = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (properties, changes.Result);
                }
                else
                {
                    withChanges = properties;
                }
                IEnumerable<PositionalNode> withExtension;
                // Same None-as-null test for the optional extension piece, which is appended after
                // the data set changes.
                if (this.rpeacc != null)
                {
                    var extension = this.rpeacc.Value;
                    withExtension = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (withChanges, extension.Result);
                }
                else
                {
                    withExtension = withChanges;
                }
                IEnumerable<PositionalNode> withRendering;
                // Rendering is optional as well and keeps its slot after the extension piece.
                if (this.reacc != null)
                {
                    var rendering = this.reacc.Value;
                    withRendering = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (withExtension, rendering.Result);
                }
                else
                {
                    withRendering = withExtension;
                }
                IEnumerable<PositionalNode> withLabels;
                // lsacc is tested the same way as the captured fields, even though it is a
                // parameter rather than a field.
                if (lsacc != null)
                {
                    var labels = lsacc.Value;
                    withLabels = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (withRendering, labels.Result);
                }
                else
                {
                    withLabels = withRendering;
                }
                // The code accumulator is not optional, so its nodes are always appended, and they
                // always come last.
                return Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (withLabels, cacc.Result);
            }
        }

        /// <summary>
        /// Binds the identifying arguments of a report extension together with its folded body. It
        /// returns a one-argument closure so that the positions can be applied separately, which
        /// suits curried F# callers.
        /// </summary>
        [Serializable]
        internal sealed class ReportExtensionBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
        {
            internal ReportExtensionBinder ()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke (SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> rebacc)
            {
                // Captures the arguments into a ReportExtensionContinuation so the position argument can be supplied later
                // as a separate application.
                return new PositionalNodeFolders.ReportExtensionContinuation (this, ctx, id, name, oref, rebacc);
            }

            /// <summary>
            /// The constructor stores no state, so this single shared instance can serve every
            /// call.
            /// </summary>
            internal static readonly PositionalNodeFolders.ReportExtensionBinder ddz = new PositionalNodeFolders.ReportExtensionBinder ();
        }

        [Serializable]
        internal sealed class ReportExtensionContinuation : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// All binder arguments are stored here, but Invoke reads only rebacc. The other fields
            /// affect nothing that this class returns.
            /// </summary>
            public PositionalNodeFolders.ReportExtensionBinder outer;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> rebacc;

            internal ReportExtensionContinuation (PositionalNodeFolders.ReportExtensionBinder owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> rebacc)
            {
                outer = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }

            /// <summary>
            /// The positions argument p is ignored. The result is exactly the sequence the folded
            /// report extension body already produced, so positions never change the output.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke (ImmutableArray<Position> p)
            {
                return this.rebacc.Result;
            }
        }

        /// <summary>
        /// Takes the folded properties, fields, keys and optional field groups of a table body in
        /// one application. It returns a continuation that still waits for the folded code section
        /// before it builds the node sequence.
        /// </summary>
        [Serializable]
        internal sealed class TableBodyBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, Vallavan.Folder.Folded<Fields, IEnumerable<PositionalNode>>, Vallavan.Folder.Folded<Keys, IEnumerable<PositionalNode>>, FSharpOption<Vallavan.Folder.Folded<FieldGroups, IEnumerable<PositionalNode>>>, FSharpFunc<Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>>
        {
            internal TableBodyBinder ()
            {
            }

            public override FSharpFunc<Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>> Invoke (SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, Vallavan.Folder.Folded<Fields, IEnumerable<PositionalNode>> facc, Vallavan.Folder.Folded<Keys, IEnumerable<PositionalNode>> kacc, FSharpOption<Vallavan.Folder.Folded<FieldGroups, IEnumerable<PositionalNode>>> gacc)
            {
                // Only stores the pieces. No concatenation happens until the returned closure is
                // applied to the code accumulator.
                return new PositionalNodeFolders.TableBodyContinuation (this, ctx, pacc, facc, kacc, gacc);
            }

            /// <summary>
            /// Stateless shared instance, in the same way as the other binders in this class.
            /// </summary>
            internal static readonly PositionalNodeFolders.TableBodyBinder deb = new PositionalNodeFolders.TableBodyBinder ();
        }

        [Serializable]
        internal sealed class TableBodyContinuation : FSharpFunc<Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// These fields hold the binder arguments in order. ctx and outer are stored but never
            /// read by Invoke.
            /// </summary>
            public PositionalNodeFolders.TableBodyBinder outer;
            public SemanticAnalysis.NodePath ctx;
            public Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
            public Vallavan.Folder.Folded<Fields, IEnumerable<PositionalNode>> facc;
            public Vallavan.Folder.Folded<Keys, IEnumerable<PositionalNode>> kacc;
            public FSharpOption<Vallavan.Folder.Folded<FieldGroups, IEnumerable<PositionalNode>>> gacc;

            internal TableBodyContinuation (PositionalNodeFolders.TableBodyBinder owner, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, Vallavan.Folder.Folded<Fields, IEnumerable<PositionalNode>> facc, Vallavan.Folder.Folded<Keys, IEnumerable<PositionalNode>> kacc, FSharpOption<Vallavan.Folder.Folded<FieldGroups, IEnumerable<PositionalNode>>> gacc)
            {
                outer = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.facc = facc;
                this.kacc = kacc;
                this.gacc = gacc;
            }

            /// <summary>
            /// Produces table body nodes in the order properties, fields, keys, field groups, then
            /// code. For example, with 1 property node, 4 field nodes, 2 key nodes, no field groups
            /// and 0 code nodes, the result has 7 nodes. The first is the property node and the key
            /// nodes come last.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke (Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc)
            {
                // The three required accumulators are joined first. Their Result values are read
                // without null checks, so all three must be present.
                var nodes = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (this.pacc.Result, this.facc.Result), this.kacc.Result);
                IEnumerable<PositionalNode> withGroups;
                // Field groups are the only optional part of a table body. A null option means
                // None, and in that case no nodes are added at this point.
                if (this.gacc != null)
                {
                    var groups = this.gacc.Value;
                    withGroups = Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (nodes, groups.Result);
                }
                else
                {
                    withGroups = nodes;
                }
                // The code nodes are appended after any field group nodes, which makes them the
                // last entries of the sequence.
                return Microsoft.FSharp.Collections.SeqModule.Append<PositionalNode> (withGroups, cacc.Result);
            }
        }

        /// <summary>
        /// Takes all five arguments, including the positions, in a single application and returns
        /// the sequence of the folded table body unchanged. ctx, id, name and p do not affect the
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class TableResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            internal TableResult ()
            {
            }

            public override IEnumerable<PositionalNode> Invoke (SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> tbacc, ImmutableArray<Position> p)
            {
                // The table body fold has already built the full node sequence, as
                // TableBodyContinuation does, so the sequence is passed through as it is.
                return tbacc.Result;
            }

            /// <summary>
            /// Stateless shared instance. TableExtensionBinder follows the same pattern with its
            /// own static field.
            /// </summary>
            internal static readonly PositionalNodeFolders.TableResult ded = new PositionalNodeFolders.TableResult ();
        }

        /// <summary>
        /// Like TableResult, but it also takes an object reference and defers the positions argument,
        /// returning a TableExtensionContinuation closure.
        /// </summary>
        [Serializable]
        internal sealed class TableExtensionBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
        {
            internal TableExtensionBinder ()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke (SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Vallavan.Folder.Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> tbacc)
            {
                // Captures all five arguments. The positions are supplied later when TableExtensionContinuation is
                // invoked.
                return new PositionalNodeFolders.TableExtensionContinuation (this, ctx, id, name, bid, tbacc);
            }

            /// <summary>
            /// Only one instance is needed, because each call stores its arguments in a new
            /// TableExtensionContinuation rather than in the binder itself.
            /// </summary>
            internal static readonly PositionalNodeFolders.TableExtensionBinder dee = new PositionalNodeFolders.TableExtensionBinder ();
        }

        [Serializable]
        internal sealed partial class TableExtensionContinuation : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Fields captured from TableExtensionBinder. tbacc holds the accumulated body whose Result is the node
            /// sequence.
            /// </summary>
            public PositionalNodeFolders.TableExtensionBinder def;
            /// <summary>
            /// These mirror the binder's parameters in order. bid is the ObjectReference argument,
            /// and ctx, id and name record the declaration these nodes were folded from.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference bid;
            public Vallavan.Folder.Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> tbacc;
        }
    }
}
