/*
 * Builds the fold callbacks that turn a procedure header or declaration, plus the results already
 * folded from its children, into sequences of PositionalNode and Position values. The header
 * callback is curried: ProcedureHeaderCheck takes the first five arguments and returns a
 * ProcedureHeaderCheckRest that holds them until the return-type result and positions arrive, then
 * forwards everything to CheckProcedureHeader. The declaration callback gathers positions from the
 * header result, the optional body result and its own positions, and hands them with the combined
 * child nodes to cvy. Methods written with yield are lazy, so their work starts only when a caller
 * enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        /// <summary>
        /// Stateless first stage of the curried header callback; because it holds no state, the
        /// single shared Instance is enough.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureHeaderCheck : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, IEnumerable<PositionalNode>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureHeaderCheck()
            {
            }

            /// <summary>
            /// Needs no work at this stage, so it just captures the five arguments for the second
            /// stage, which runs once the return-type result and positions are supplied.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<PositionalNode>> pdacc)
            {
                return new PositionalNodeFolders.ProcedureHeaderCheckRest(this, ctx, annos, ps, id, pdacc);
            }

            /// <summary>
            /// Reused by every fold, since each call builds its own ProcedureHeaderCheckRest to
            /// carry per-call state.
            /// </summary>
            internal static readonly ProcedureHeaderCheck Instance = new ProcedureHeaderCheck();
        }

        [System.Serializable]
        internal sealed class ProcedureHeaderCheckRest : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.ProcedureHeaderCheck parent;
            /// <summary>
            /// These fields are set once by the constructor and read when Invoke later runs the
            /// check.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos;
            public ProcedureScope ps;
            public Identifier id;
            public Folded<ParameterDeclaration, IEnumerable<PositionalNode>> pdacc;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureHeaderCheckRest(PositionalNodeFolders.ProcedureHeaderCheck parent, SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<PositionalNode>> pdacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.annos = annos;
                this.ps = ps;
                this.id = id;
                this.pdacc = pdacc;
            }

            /// <summary>
            /// Completes the curried call by passing the captured values and the last two arguments
            /// to CheckProcedureHeader.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>> rtoacc, ImmutableArray<Position> p)
            {
                return PositionalNodeFolders.CheckProcedureHeader(this.ctx, this.annos, this.ps, this.pdacc, rtoacc, p);
            }
        }

        /// <summary>
        /// Runs as an iterator, so cvy is not called until the returned sequence is first
        /// enumerated, and it runs again on every fresh enumeration.
        /// </summary>
        internal static IEnumerable<PositionalNode> CheckProcedureHeader(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ProcedureScope ps, Folded<ParameterDeclaration, IEnumerable<PositionalNode>> pdacc, Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>> rtoacc, ImmutableArray<Position> p)
        {
            // Only the annotations, scope, return-type result and positions go into the ProcedureHeaderPositions
            // record; the remaining slots are null or zero. The parameter result is passed
            // separately as the nodes to check.
            foreach (PositionalNode node in PositionalNodeFolders.cvy(ctx, new PositionalNodeFolders.ProcedureHeaderPositions(annos, ps, rtoacc, p, null, null, null, null, 0, default(Position)), pdacc.Result))
            {
                yield return node;
            }
        }

        /// <summary>
        /// Yields positions in a fixed order: header nodes first, then body nodes if there is a
        /// body, then the declaration's own positions. For example, header nodes at a and b, body
        /// at c and p holding d and e yield a, b, c, d, e.
        /// </summary>
        internal static IEnumerable<Position> ProcedureDeclarationPositions(Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<PositionalNode>> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, ImmutableArray<Position>>, IEnumerable<PositionalNode>>> pbaccOpt, ImmutableArray<Position> p)
        {
            foreach (Position position in PositionalNode.Positions(phacc.Result))
            {
                yield return position;
            }
            // The F# option None is represented as null, so a null here means the procedure has no
            // body and its positions are skipped.
            if (pbaccOpt != null)
            {
                foreach (Position position in PositionalNode.Positions(pbaccOpt.Value.Result))
                {
                    yield return position;
                }
            }
            // The declaration's own positions always come last, after any child positions.
            foreach (Position position in p)
            {
                yield return position;
            }
        }

        /// <summary>
        /// Stateless callback for a whole procedure declaration that merges the folded header and
        /// optional body results.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureDeclarationCheck : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, ImmutableArray<Position>>, IEnumerable<PositionalNode>>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureDeclarationCheck()
            {
            }

            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<PositionalNode>> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, ImmutableArray<Position>>, IEnumerable<PositionalNode>>> pbaccOpt, ImmutableArray<Position> p)
            {
                // Built lazily, so header and body positions are only read when cvy enumerates
                // them.
                IEnumerable<Position> positions = PositionalNodeFolders.ProcedureDeclarationPositions(phacc, pbaccOpt, p);
                FSharpList<PositionalNode> bodyNodes;
                // With no body (None is null), only the header's nodes are passed on.
                if (pbaccOpt == null)
                {
                    bodyNodes = FSharpList<PositionalNode>.Empty;
                }
                else
                {
                    // Seq.head throws on an empty sequence, so a present body result must contain
                    // at least one node, and only that first node's cjc list is used.
                    PositionalNode head = SeqModule.Head<PositionalNode>(pbaccOpt.Value.Result);
                    bodyNodes = head.cjc;
                }
                // Header nodes come before the body nodes, keeping the same header-then-body order
                // as the positions.
                return PositionalNodeFolders.cvy(ctx, positions, SeqModule.Append<PositionalNode>(phacc.Result, bodyNodes));
            }

            /// <summary>
            /// A single shared instance is used, since the callback has no fields.
            /// </summary>
            internal static readonly ProcedureDeclarationCheck Instance = new ProcedureDeclarationCheck();
        }

        /// <summary>
        /// Lazily yields each annotation's positions in source list order, followed by the
        /// positions in p. An empty annotation list yields just p.
        /// </summary>
        internal static IEnumerable<Position> AnnotationPositions(Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ImmutableArray<Position> p)
        {
            // This walks the original annotations in annos.Source rather than the folded
            // annos.Result nodes.
            foreach (Annotation annotation in annos.Source)
            {
                foreach (Position position in annotation.Positions)
                {
                    yield return position;
                }
            }
            foreach (Position position in p)
            {
                yield return position;
            }
        }
    }
}
