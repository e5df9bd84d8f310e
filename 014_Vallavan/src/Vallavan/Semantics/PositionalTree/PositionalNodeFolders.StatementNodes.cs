/*
 * Supplies the callbacks that a fold over statements, expressions and case lists uses to collect
 * PositionalNode sequences, each written as an F# function object. Every combining callback
 * receives its already-folded parts as Folder.Folded values and lazily appends their Result
 * sequences in the order the parts appear in source, ignoring its path and any position array. The
 * seed callbacks ignore the path and return a sequence fixed at construction. ForNodes and
 * ForBodyNodes split the for-statement callback into two calls: the first captures the path and
 * three expressions, the second receives the body and positions. PositionsOf and TryFindAt read a
 * finished node's positions and look up an index in it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Folder = Vallavan.Folder;


namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        /// <summary>
        /// Builds a compact tag:start/stop label; only the two indices are printed, so two
        /// positions with equal start and stop indices give the same text.
        /// </summary>
        internal static string FormatPosition(string tag, Vallavan.Syntax.Position pos)
        {
            // For example, tag "x" with start 3 and stop 7 gives "x:3/7".
            return $"{tag}:{pos.StartIndex}/{pos.StopIndex}";
        }

        /// <summary>
        /// Reads a node's positions as a lazy sequence: because Invoke is an iterator, nothing is
        /// read from the node until the result is enumerated, and each new enumeration reads the
        /// node again.
        /// </summary>
        [Serializable]
        internal sealed class PositionsOf : FSharpFunc<Vallavan.Semantics.PositionalNode, IEnumerable<Position>>
        {
            /// <summary>
            /// Has no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly PositionalNodeFolders.PositionsOf Instance = new PositionalNodeFolders.PositionsOf();

            [DebuggerNonUserCode]
            internal PositionsOf()
            {
            }

            /// <summary>
            /// Example: a node whose ciz spans 0/4, whose cja is None and whose cjb spans 10/12
            /// yields 0/4 then 10/12; with cja present its position sits between those two.
            /// </summary>
            public override IEnumerable<Position> Invoke(Vallavan.Semantics.PositionalNode node)
            {
                // Yields the mandatory positions in a fixed order, with the optional one between
                // them only when present, so a node gives either two or three positions.
                yield return node.ciz;
                // A null option means the optional position is absent; reading Value without this
                // check would throw.
                if (node.cja != null)
                {
                    yield return node.cja.Value;
                }
                // Reached whether or not the optional position was yielded, so the last position
                // is always cjb.
                yield return node.cjb;
            }
        }

        /// <summary>
        /// Adapts a node's TryFind to an F# function from node to option, so it can be passed
        /// wherever such a function is expected.
        /// </summary>
        [Serializable]
        internal sealed class TryFindAt : FSharpFunc<Vallavan.Semantics.PositionalNode, FSharpOption<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Public and writable; Invoke reads it on every call, so a change after construction
            /// affects every later lookup made through this instance.
            /// </summary>
            public int index;

            [DebuggerNonUserCode]
            internal TryFindAt(int index)
            {
                // Fixed at construction, so one instance answers lookups for a single index only.
                this.index = index;
            }

            public override FSharpOption<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.PositionalNode node)
            {
                // Returns None when this node does not contain the index; callers that search many
                // nodes pick the first Some.
                return node.TryFind(index);
            }
        }

        /// <summary>
        /// Combines the accumulations of two adjacent statements in a sequence into one node
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class SequenceNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Has no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly PositionalNodeFolders.SequenceNodes Instance = new PositionalNodeFolders.SequenceNodes();

            [DebuggerNonUserCode]
            internal SequenceNodes()
            {
            }

            /// <summary>
            /// Example: if s1acc.Result yields a, b and s2acc.Result yields c, the result yields a,
            /// b, c; neither ctx nor p changes it.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> s1acc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> s2acc, ImmutableArray<Position> p)
            {
                // Appending is lazy, so long statement sequences build nested sequences that are
                // only walked when enumerated; the first statement's nodes always come before the
                // second's.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(s1acc.Result, s2acc.Result);
            }
        }

        /// <summary>
        /// Wraps a fixed sequence as a callback from a node path, for use as the fold's seed for
        /// statements.
        /// </summary>
        [Serializable]
        internal sealed class InitialNodes : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Returned as is by Invoke, not copied, so every call hands back the very sequence
            /// passed to the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

            [DebuggerNonUserCode]
            internal InitialNodes(IEnumerable<Vallavan.Semantics.PositionalNode> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                // Ignores the path and returns the same starting sequence for every leaf, so the
                // fold's seed is shared by all of them.
                return initial;
            }
        }

        /// <summary>
        /// Handles a statement that wraps one inner statement by forwarding the inner
        /// accumulation's result.
        /// </summary>
        [Serializable]
        internal sealed class StatementNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Single shared instance; the class has no fields, so one object serves every fold.
            /// </summary>
            internal static readonly PositionalNodeFolders.StatementNodes Instance = new PositionalNodeFolders.StatementNodes();

            [DebuggerNonUserCode]
            internal StatementNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, ImmutableArray<Position> p)
            {
                // Passes the inner statement's nodes through unchanged; the wrapper's positions
                // contribute nothing.
                return sacc.Result;
            }
        }

        /// <summary>
        /// Folds an assignment from its folded target and value expressions; the operator is
        /// received but plays no part in the result.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, AssignOperator, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Single shared instance; the class has no fields to differ between calls.
            /// </summary>
            internal static readonly PositionalNodeFolders.AssignmentNodes Instance = new PositionalNodeFolders.AssignmentNodes();

            [DebuggerNonUserCode]
            internal AssignmentNodes()
            {
            }

            /// <summary>
            /// Example: target nodes t1 and value nodes v1, v2 give t1, v1, v2 whatever the
            /// operator is.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e1acc, AssignOperator op, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e2acc, ImmutableArray<Position> p)
            {
                // Target nodes are appended before value nodes; the operator and positions add no
                // nodes of their own.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(e1acc.Result, e2acc.Result);
            }
        }

        /// <summary>
        /// Forwards the folded result of an expression in statement position; unlike the other
        /// combiners here it takes no position array.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.ExpressionNodes Instance = new PositionalNodeFolders.ExpressionNodes();

            [DebuggerNonUserCode]
            internal ExpressionNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc)
            {
                // Passes the inner expression's nodes through unchanged.
                return eacc.Result;
            }
        }

        /// <summary>
        /// Folds an if statement that has an else branch, from its condition and the two branch
        /// accumulations.
        /// </summary>
        [Serializable]
        internal sealed class IfElseNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.IfElseNodes Instance = new PositionalNodeFolders.IfElseNodes();

            [DebuggerNonUserCode]
            internal IfElseNodes()
            {
            }

            /// <summary>
            /// Append nests left to right as (condition + first branch) + second branch. Example:
            /// condition nodes c, a first branch yielding t and an empty second branch give c, t.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> s1acc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> s2acc, ImmutableArray<Position> p)
            {
                // Order is condition, then first branch, then second branch, so enumerated nodes
                // follow the source order of the if/else parts.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(SeqModule.Append<Vallavan.Semantics.PositionalNode>(eacc.Result, s1acc.Result), s2acc.Result);
            }
        }

        /// <summary>
        /// Folds a construct made of one condition expression and one statement.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.ConditionalNodes Instance = new PositionalNodeFolders.ConditionalNodes();

            [DebuggerNonUserCode]
            internal ConditionalNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, ImmutableArray<Position> p)
            {
                // The condition's nodes come before the guarded statement's nodes.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(eacc.Result, sacc.Result);
            }
        }

        /// <summary>
        /// Folds a selection from its selector expression, the accumulated case list and the
        /// case-else accumulation.
        /// </summary>
        [Serializable]
        internal sealed class SelectNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<CaseElse, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.SelectNodes Instance = new PositionalNodeFolders.SelectNodes();

            [DebuggerNonUserCode]
            internal SelectNodes()
            {
            }

            /// <summary>
            /// Example: selector nodes s, case nodes c1, c2 and an empty case-else accumulation
            /// give s, c1, c2.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>> cacc, Folder.Folded<CaseElse, IEnumerable<Vallavan.Semantics.PositionalNode>> ceacc, ImmutableArray<Position> p)
            {
                // The selector expression comes first, then all case nodes, then the case-else
                // nodes, which keeps the enumerated nodes in source order.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(SeqModule.Append<Vallavan.Semantics.PositionalNode>(eacc.Result, cacc.Result), ceacc.Result);
            }
        }

        /// <summary>
        /// Joins two case-list accumulations into one sequence, earlier cases first.
        /// </summary>
        [Serializable]
        internal sealed class CaseListNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.CaseListNodes Instance = new PositionalNodeFolders.CaseListNodes();

            [DebuggerNonUserCode]
            internal CaseListNodes()
            {
            }

            /// <summary>
            /// Append copies nothing: the result enumerates c1acc.Result and then c2acc.Result each
            /// time it is walked.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>> c1acc, Folder.Folded<Case, IEnumerable<Vallavan.Semantics.PositionalNode>> c2acc, ImmutableArray<Position> p)
            {
                // Joins consecutive case accumulations in order, so the nodes of earlier cases
                // always come before those of later ones.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(c1acc.Result, c2acc.Result);
            }
        }

        /// <summary>
        /// Same shape as InitialNodes: wraps a fixed sequence as a callback from a node path, here
        /// used as the case-list seed.
        /// </summary>
        [Serializable]
        internal sealed class InitialCaseNodes : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

            [DebuggerNonUserCode]
            internal InitialCaseNodes(IEnumerable<Vallavan.Semantics.PositionalNode> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                // Seed for an empty case list; the same sequence is returned whatever the path.
                return initial;
            }
        }

        /// <summary>
        /// Folds a single case from its match expression accumulation and its statement
        /// accumulation.
        /// </summary>
        [Serializable]
        internal sealed class CaseNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Single shared instance; the class has no fields.
            /// </summary>
            internal static readonly PositionalNodeFolders.CaseNodes Instance = new PositionalNodeFolders.CaseNodes();

            [DebuggerNonUserCode]
            internal CaseNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, ImmutableArray<Position> p)
            {
                // A case's match expression nodes come before the nodes of its statements.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(eacc.Result, sacc.Result);
            }
        }

        /// <summary>
        /// Same shape as InitialNodes and InitialCaseNodes, wrapping a fixed sequence as the
        /// case-else seed.
        /// </summary>
        [Serializable]
        internal sealed class InitialCaseElseNodes : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

            [DebuggerNonUserCode]
            internal InitialCaseElseNodes(IEnumerable<Vallavan.Semantics.PositionalNode> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                // Seed for a missing case-else; the same sequence is returned whatever the path.
                return initial;
            }
        }

        /// <summary>
        /// Folds a case-else branch, which has no expression of its own, from its statement
        /// accumulation.
        /// </summary>
        [Serializable]
        internal sealed class CaseElseNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.CaseElseNodes Instance = new PositionalNodeFolders.CaseElseNodes();

            [DebuggerNonUserCode]
            internal CaseElseNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, ImmutableArray<Position> p)
            {
                // A case-else contributes only its statements' nodes; its own positions are
                // ignored.
                return sacc.Result;
            }
        }

        /// <summary>
        /// Folds a loop from one expression accumulation followed by one statement accumulation.
        /// </summary>
        [Serializable]
        internal sealed class LoopNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Single shared instance; the class has no fields.
            /// </summary>
            internal static readonly PositionalNodeFolders.LoopNodes Instance = new PositionalNodeFolders.LoopNodes();

            [DebuggerNonUserCode]
            internal LoopNodes()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, ImmutableArray<Position> p)
            {
                // Condition nodes come before body nodes, matching a loop whose test precedes its
                // body.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(eacc.Result, sacc.Result);
            }
        }

        /// <summary>
        /// Folds a loop whose callback receives the statement accumulation before the expression
        /// accumulation, and keeps that order in the result.
        /// </summary>
        [Serializable]
        internal sealed class PostLoopNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            internal static readonly PositionalNodeFolders.PostLoopNodes Instance = new PositionalNodeFolders.PostLoopNodes();

            [DebuggerNonUserCode]
            internal PostLoopNodes()
            {
            }

            /// <summary>
            /// Example: body nodes b1, b2 and condition nodes c give b1, b2, c.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>> sacc, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, ImmutableArray<Position> p)
            {
                // Body before condition here, unlike LoopNodes, because in this loop form the
                // condition follows the body in the source.
                return SeqModule.Append<Vallavan.Semantics.PositionalNode>(sacc.Result, eacc.Result);
            }
        }

        /// <summary>
        /// First stage of the for-statement callback: takes path, start, end, direction and step,
        /// and returns a closure that later takes the body and positions.
        /// OptimizedClosures.FSharpFunc accepts at most five arguments, so the last two arrive
        /// through the returned FSharpFunc.
        /// </summary>
        [Serializable]
        internal sealed class ForNodes : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, ForDirection, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>>>
        {
            /// <summary>
            /// Has no state; the per-call values live in the closure it returns.
            /// </summary>
            internal static readonly PositionalNodeFolders.ForNodes Instance = new PositionalNodeFolders.ForNodes();

            [DebuggerNonUserCode]
            internal ForNodes()
            {
            }

            /// <summary>
            /// Each call allocates a new ForBodyNodes, so two for statements never share captured
            /// accumulations.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e1acc, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e2acc, ForDirection d, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e3acc)
            {
                // Captures everything the for-loop callback has received so far; the returned
                // closure still needs the body accumulation and the position array before it can
                // produce a result.
                return new PositionalNodeFolders.ForBodyNodes(this, ctx, e1acc, e2acc, d, e3acc);
            }
        }

        [Serializable]
        internal sealed partial class ForBodyNodes : OptimizedClosures.FSharpFunc<Folder.Folded<Statement, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Reference to the ForNodes that created this closure; the other fields hold the
            /// values it received and are read when Invoke gets the body accumulation and
            /// positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.ForNodes outer;

            /// <summary>
            /// Path of the for statement, as given to ForNodes.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Start expression accumulation; its nodes come first in the result of Invoke.
            /// </summary>
            public Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e1acc;

            /// <summary>
            /// End expression accumulation, appended after the start nodes.
            /// </summary>
            public Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e2acc;

            public ForDirection d;

            /// <summary>
            /// Step expression accumulation, appended after the end nodes and before the body
            /// nodes.
            /// </summary>
            public Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e3acc;

            /// <summary>
            /// Stores each argument unchanged; nothing is enumerated or combined until Invoke runs.
            /// </summary>
            [DebuggerNonUserCode]
            internal ForBodyNodes(PositionalNodeFolders.ForNodes outer, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e1acc, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e2acc, ForDirection d, Folder.Folded<Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> e3acc)
            {
                this.outer = outer;
                this.ctx = ctx;
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                // Kept with the three expression accumulations so the closure can use them once
                // the body and positions arrive.
                this.d = d;
                this.e3acc = e3acc;
            }
        }
    }
}
