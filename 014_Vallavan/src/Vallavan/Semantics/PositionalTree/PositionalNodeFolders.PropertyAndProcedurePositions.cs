/*
 * Supplies F# closure objects that a fold over the syntax tree calls at property, procedure and
 * page-element nodes, each turning a node path, folded child results and the node's positions into
 * a sequence of PositionalNode. The property handlers ignore their folded child accumulators and
 * give cvy only the path, the positions and an empty sequence, while the page-control handler
 * passes its children's folded results on. Procedure handling is curried in two stages:
 * ProcedurePropertyPositions captures the first five arguments and returns
 * ProcedurePropertyPositionsApplied, which takes the last three and builds a lazy
 * ProcedurePositions sequence. Each handler class exposes one static instance that callers reuse.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        internal sealed partial class TableRelationsPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<TableRelation>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// The folded table relations in trsacc are not read; only ctx and p reach cvy, paired
            /// with an empty child sequence, so no nodes from inside the property are added here.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>,IEnumerable<PositionalNode>> trsacc, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            /// <summary>
            /// Single shared instance; the class holds no fields, so one object can serve every
            /// call.
            /// </summary>
            internal static readonly TableRelationsPropertyPositions dga = new TableRelationsPropertyPositions();
        }

        /// <summary>
        /// Handler for view properties, following the same pattern as the table-relation handler
        /// above.
        /// </summary>
        [Serializable]
        internal sealed class ViewPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<ViewExpression,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal ViewPropertyPositions()
            {
            }

            /// <summary>
            /// The folded view expression in ve is dropped and cvy gets an empty child sequence, so
            /// the result depends only on ctx and p.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<ViewExpression,IEnumerable<PositionalNode>> ve, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            /// <summary>
            /// Shared stateless instance, used instead of building a new closure for each call.
            /// </summary>
            internal static readonly ViewPropertyPositions dgb = new ViewPropertyPositions();
        }

        [Serializable]
        internal sealed class OrderByPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<OrderByExpression>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal OrderByPropertyPositions()
            {
            }

            /// <summary>
            /// obes, the folded order-by expressions, is not consulted; only the property's own
            /// positions p are passed on.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>,IEnumerable<PositionalNode>> obes, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            internal static readonly OrderByPropertyPositions dgc = new OrderByPropertyPositions();
        }

        [Serializable]
        internal sealed class ConditionListPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal ConditionListPropertyPositions()
            {
            }

            /// <summary>
            /// leacc is ignored; cvy receives ctx, p and an empty sequence.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<FSharpList<Condition>,IEnumerable<PositionalNode>> leacc, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            internal static readonly ConditionListPropertyPositions dgd = new ConditionListPropertyPositions();
        }

        [Serializable]
        internal sealed class CalcFormulaPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<CalcFormula,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal CalcFormulaPropertyPositions()
            {
            }

            /// <summary>
            /// The folded calc formula in cfacc is not used; positions come only from p.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier k, Folded<CalcFormula,IEnumerable<PositionalNode>> cfacc, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            internal static readonly CalcFormulaPropertyPositions dge = new CalcFormulaPropertyPositions();
        }

        [Serializable]
        internal sealed class FieldListPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<Identifier>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal FieldListPropertyPositions()
            {
            }

            /// <summary>
            /// ids, the folded identifier list, is ignored and an empty child sequence is passed.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<FSharpList<Identifier>,IEnumerable<PositionalNode>> ids, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            internal static readonly FieldListPropertyPositions dgf = new FieldListPropertyPositions();
        }

        [Serializable]
        internal sealed class IdentifierPropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<Identifier,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyPositions()
            {
            }

            /// <summary>
            /// idacc is ignored; like the other property handlers here, the result depends only on
            /// ctx and p.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<Identifier,IEnumerable<PositionalNode>> idacc, ImmutableArray<Position> p) => PositionalNodeFolders.cvy(ctx, p, SeqModule.Empty<PositionalNode>());

            internal static readonly IdentifierPropertyPositions dgg = new IdentifierPropertyPositions();
        }

        /// <summary>
        /// Lazy sequence of the positions belonging to a procedure. Nothing is stored in a list:
        /// each enumeration walks the captured values again and reads pbacc.Result at that moment.
        /// </summary>
        internal sealed class ProcedurePositions : IEnumerable<Position>
        {
            /// <summary>
            /// Folded annotations; only Source, the annotation list itself, is read, not the folded
            /// result.
            /// </summary>
            private readonly Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annos;

            private readonly Identifier n;

            /// <summary>
            /// Folded procedure body; only its Result is read, through PositionalNode.Positions.
            /// </summary>
            private readonly Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>> pbacc;

            /// <summary>
            /// The procedure's own positions, yielded before anything else.
            /// </summary>
            private readonly ImmutableArray<Position> p;

            public ProcedurePositions(Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annos, Identifier n, Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>> pbacc, ImmutableArray<Position> p)
            {
                this.annos = annos;
                this.n = n;
                this.pbacc = pbacc;
                this.p = p;
            }

            /// <summary>
            /// Yields in a fixed order: p, then each annotation's positions in list order, then the
            /// name's single position, then the positions of the body's folded nodes. Example: p
            /// with two positions, one annotation with one position and a body yielding three gives
            /// 2 + 1 + 1 + 3 = 7 positions. Duplicates are not removed.
            /// </summary>
            public IEnumerator<Position> GetEnumerator()
            {
                foreach (Position position in this.p)
                {
                    yield return position;
                }
                // Annotations with no positions contribute nothing, and an empty annotation list
                // moves straight on to the name.
                foreach (Annotation annotation in this.annos.Source)
                {
                    foreach (Position position in annotation.Positions)
                    {
                        yield return position;
                    }
                }
                // Exactly one position for the name, placed between the annotations and the body.
                yield return this.n.Position;
                foreach (Position position in PositionalNode.Positions(this.pbacc.Result))
                {
                    yield return position;
                }
            }

            /// <summary>
            /// The non-generic enumerator delegates to the generic iterator, so both yield the same
            /// order.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
        }

        /// <summary>
        /// Fold handler for procedure properties; its eight arguments are split so the first five
        /// are taken here and the remaining three by ProcedurePropertyPositionsApplied.
        /// </summary>
        [Serializable]
        internal sealed class ProcedurePropertyPositions : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>>, Identifier, Folded<ParameterDeclaration,IEnumerable<PositionalNode>>,FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>>,FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<PositionalNode>>>>>
        {
            [DebuggerNonUserCode]
            internal ProcedurePropertyPositions()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>>,FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<PositionalNode>>>> Invoke(SemanticAnalysis.NodePath ctx, Property node, Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annos, Identifier n, Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc)
            {
                // Partial application: the first five arguments are captured in ProcedurePropertyPositionsApplied, and the
                // remaining three are supplied when ProcedurePropertyPositionsApplied is invoked.
                return new PositionalNodeFolders.ProcedurePropertyPositionsApplied(this, ctx, node, annos, n, paramacc);
            }

            /// <summary>
            /// Shared instance; each Invoke returns a fresh ProcedurePropertyPositionsApplied, so
            /// per-call state lives there and not here.
            /// </summary>
            internal static readonly ProcedurePropertyPositions dgh = new ProcedurePropertyPositions();
        }

        /// <summary>
        /// Second stage of the curried procedure handler, holding the arguments already supplied to
        /// ProcedurePropertyPositions.
        /// </summary>
        [Serializable]
        internal sealed class ProcedurePropertyPositionsApplied : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>>,Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Handler that created this closure, set from the owner argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ProcedurePropertyPositions dgi;
            /// <summary>
            /// Arguments captured at the first stage; they stay fixed for every later Invoke of
            /// this instance.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Property node;
            public Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos;
            public Identifier n;
            public Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc;

            [DebuggerNonUserCode]
            internal ProcedurePropertyPositionsApplied(ProcedurePropertyPositions owner,SemanticAnalysis.NodePath ctx,Property node,Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos,Identifier n,Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc)
            {
                dgi = owner;
                this.ctx = ctx;
                this.node = node;
                this.annos = annos;
                this.n = n;
                this.paramacc = paramacc;
            }

            /// <summary>
            /// pbacc.Result must hold at least one node, because SeqModule.Head throws
            /// ArgumentException on an empty sequence. The head node's cjc value becomes the third
            /// argument to cvy, next to the lazily gathered positions.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>> retopt,Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>,IEnumerable<PositionalNode>> pbacc,ImmutableArray<Position> p)
            {
                // Positions are gathered lazily: the ProcedurePositions instance reads annos, n, pbacc and p only
                // when the caller enumerates it, so nothing is copied into a list here.
                IEnumerable<Position> positions = new ProcedurePositions(this.annos, this.n, pbacc, p);
                // Only the first folded body node is taken here; later nodes still contribute
                // their positions through ProcedurePositions but not their cjc values.
                PositionalNode head = SeqModule.Head<PositionalNode>(pbacc.Result);
                // ctx here is the field captured at the first stage, not an argument of this call.
                return PositionalNodeFolders.cvy(ctx, positions, head.cjc);
            }
        }

        /// <summary>
        /// Fold handler for concrete page controls; unlike the property handlers, it keeps the
        /// folded children.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageControlNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<ConcretePageControl,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal ConcretePageControlNodes()
            {
            }

            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<ConcretePageControl,IEnumerable<PositionalNode>> cpcacc, ImmutableArray<Position> p)
            {
                // The folded control's result is handed to cvy as the child sequence, so nodes
                // built for the control's contents stay in the output instead of being replaced by
                // an empty sequence.
                IEnumerable<PositionalNode> cpcacc2 = cpcacc.Result;
                return PositionalNodeFolders.cvy(ctx, p, cpcacc2);
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly ConcretePageControlNodes dgj = new ConcretePageControlNodes();
        }

        [Serializable]
        internal sealed partial class ConcretePageActionNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<ConcretePageAction,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// The constructor takes no arguments and sets no state, so all instances behave alike.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConcretePageActionNodes()
            {
            }
        }
    }
}
