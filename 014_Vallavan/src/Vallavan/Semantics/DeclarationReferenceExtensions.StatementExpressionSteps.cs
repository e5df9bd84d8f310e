/*
 * Supplies the step functions for a fold over statements, expressions and identifiers whose
 * accumulated value is an optional NodePath. Leaf steps ignore their inputs and return a seed
 * value captured at construction. Single-child steps pass one child's folded Result through
 * unchanged. Multi-child steps return the first child result that is Some, checking children in
 * parameter order and falling through to the next only on None, so the fold surfaces the earliest
 * path found in left-to-right order. The Invoke bodies here ignore the NodePath context and the
 * position array.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Semantics
{
    public static partial class DeclarationReferenceExtensions
    {
        internal sealed partial class FirstOfThreeExpressionsThenStatement : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// Combines the three expression results read from e1acc, e2acc and e3acc with the
            /// statement result passed in here, in fixed priority: first, second, third, then
            /// statement. For example, with first None, second Some X, third Some Y and statement
            /// Some Z, bounds becomes X and X is returned; Y and Z are discarded.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>> sacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                var first = e1acc.Result;

                var second = e2acc.Result;

                // A None from the first expression lets the second's result stand in, whether that
                // is Some or None.
                var bounds = first.IsSome ? first : second;

                var step = e3acc.Result;

                // The third expression is consulted only when neither of the first two produced a
                // path.
                var header = bounds.IsSome ? bounds : step;

                var body = sacc.Result;

                // The statement's result decides only when all three expressions gave None; if it
                // is also None, that None is what the caller receives.
                if (header.IsNone)
                {
                    return body;
                }

                return header;
            }
        }

        /// <summary>
        /// Step for a node with two expression children followed by a statement. It holds no state,
        /// so the shared Instance below can serve any call site.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfTwoExpressionsThenStatement : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal FirstOfTwoExpressionsThenStatement()
            {
            }

            /// <summary>
            /// Priority is first expression, then second, then statement. For example, with both
            /// expressions None and statement Some P, a is None and P is returned. Swapping the
            /// order of these checks would change which path wins when several children report one.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e2acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>> sacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                var first = e1acc.Result;

                var second = e2acc.Result;

                // a is Some if either expression produced a path, and the first one wins when both
                // did.
                var a = first.IsSome ? first : second;

                var c = sacc.Result;

                // Falling back to the statement only on None keeps expression results ahead of the
                // statement's.
                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            /// <summary>
            /// Shared instance; the internal constructor means code outside the assembly cannot
            /// create other instances.
            /// </summary>
            internal static readonly FirstOfTwoExpressionsThenStatement Instance = new FirstOfTwoExpressionsThenStatement();
        }

        /// <summary>
        /// Step for a node with one expression child and one statement child. The expression's
        /// result takes priority over the statement's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfExpressionThenStatement : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal FirstOfExpressionThenStatement()
            {
            }

            /// <summary>
            /// Returns the expression's path when it is Some, otherwise the statement's result,
            /// which may itself be None.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>> sacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                var a = eacc.Result;

                var c = sacc.Result;

                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            internal static readonly FirstOfExpressionThenStatement Instance = new FirstOfExpressionThenStatement();
        }

        /// <summary>
        /// Leaf step that takes only a context and positions and returns the seed it was built
        /// with. Because Invoke reads the public field on each call, assigning a new value to
        /// initial changes what later calls return.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialAtPosition : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// Hidden from debugger variable windows; the value is still read on every Invoke.
            /// </summary>
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            /// <summary>
            /// The seed is stored as given; a None seed makes this leaf report no path.
            /// </summary>
            internal InitialAtPosition(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Step for a node with a single expression child: it passes that child's folded result
        /// through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal ExpressionResult()
            {
            }

            /// <summary>
            /// The context and positions are not consulted; the result depends only on the child.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> eacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly ExpressionResult Instance = new ExpressionResult();
        }

        /// <summary>
        /// Same argument shape and behaviour as InitialAtPosition: returns its stored seed whatever
        /// context and positions it receives.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SecondInitialAtPosition : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal SecondInitialAtPosition(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Returns the stored seed; a None seed makes this node contribute no path.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Step for a node whose only child is a statement: passes the statement's folded result
        /// through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StatementResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal StatementResult()
            {
            }

            /// <summary>
            /// The result is exactly the child statement's accumulated value, so a None from the
            /// child propagates upward.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, FSharpValueOption<NodePath>> sacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return sacc.Result;
            }

            internal static readonly StatementResult Instance = new StatementResult();
        }

        /// <summary>
        /// Unlike the other seed steps, this one derives from the one-argument FSharpFunc and takes
        /// only a context, with no position array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialForContext : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal InitialForContext(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The context argument is ignored; the seed given at construction is returned.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Step for a node made of an identifier followed by an identifier list, taking no position
        /// array. The single identifier's result wins over the list's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfIdentifierAndList : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Identifier>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            internal FirstOfIdentifierAndList()
            {
            }

            /// <summary>
            /// For example, with id1acc None and id2acc Some Q, Q is returned; with both Some, the
            /// single identifier's path is returned.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<NodePath>> id1acc, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Identifier>, FSharpValueOption<NodePath>> id2acc)
            {
                var a = id1acc.Result;

                var c = id2acc.Result;

                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            internal static readonly FirstOfIdentifierAndList Instance = new FirstOfIdentifierAndList();
        }

        /// <summary>
        /// Step for a node with two expression children and no statement. The left child has
        /// priority.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfTwoExpressions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal FirstOfTwoExpressions()
            {
            }

            /// <summary>
            /// Returns e1acc's path when it is Some, otherwise e2acc's result, so None comes back
            /// only when both are None.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e2acc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                var a = e1acc.Result;

                var c = e2acc.Result;

                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            internal static readonly FirstOfTwoExpressions Instance = new FirstOfTwoExpressions();
        }

        /// <summary>
        /// Leaf step for an identifier: the identifier value is not examined, and the stored seed
        /// is returned.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialForIdentifier : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Syntax.Identifier, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal InitialForIdentifier(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Both ctx and id are ignored; the seed is the whole result.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Syntax.Identifier id)
            {
                return initial;
            }
        }

        /// <summary>
        /// Step for a node pairing an identifier with a qualified name, with no position array. The
        /// identifier's result takes priority over the qualified name's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfIdentifierAndQualifiedName : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QualifiedName, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            internal FirstOfIdentifierAndQualifiedName()
            {
            }

            /// <summary>
            /// For example, with id1acc Some A and id2acc Some B, A is returned and B is dropped;
            /// with id1acc None the qualified name's result is used as is.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<NodePath>> id1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QualifiedName, FSharpValueOption<NodePath>> id2acc)
            {
                var a = id1acc.Result;

                var c = id2acc.Result;

                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            internal static readonly FirstOfIdentifierAndQualifiedName Instance = new FirstOfIdentifierAndQualifiedName();
        }

        /// <summary>
        /// Leaf step that receives a string and positions; the string is not read, and the stored
        /// seed is returned.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialForName : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal InitialForName(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The result is the same for any n, so two nodes with different names yield the same
            /// seed.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string n, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same behaviour as ExpressionResult: the single expression child's folded result passes
        /// through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SecondExpressionResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal SecondExpressionResult()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> eacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly SecondExpressionResult Instance = new SecondExpressionResult();
        }

        /// <summary>
        /// Step for a node pairing an identifier with an expression. Only the expression's folded
        /// result is used; the identifier contributes nothing.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BoundExpressionResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal BoundExpressionResult()
            {
            }

            /// <summary>
            /// id is ignored, so a path is reported only if the expression child produced one.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> eacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly BoundExpressionResult Instance = new BoundExpressionResult();
        }

        /// <summary>
        /// Leaf step for a string-bearing node; the string d is ignored and the stored seed is
        /// returned.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialForText : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal InitialForText(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string d, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same shape and behaviour as InitialForText: returns its own stored seed regardless of
        /// the string and positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SecondInitialForText : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal SecondInitialForText(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string d, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Another seed-returning step that takes a context and positions, behaving like
        /// InitialAtPosition with its own stored value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ThirdInitialAtPosition : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal ThirdInitialAtPosition(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf step for an integer-bearing node; the integer n is not read, and the stored seed is
        /// returned.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InitialForNumber : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, int, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            internal InitialForNumber(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Any n, including zero or negative values, gives the same result.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, int n, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Step for a unary operation: the operator is ignored, and the operand's folded result
        /// passes through.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnaryOperandResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Syntax.UnaryOperator, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal UnaryOperandResult()
            {
            }

            /// <summary>
            /// Because op is not consulted, every unary operator yields its operand's result
            /// unchanged.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Syntax.UnaryOperator op, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> eacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly UnaryOperandResult Instance = new UnaryOperandResult();
        }

        /// <summary>
        /// Step for a binary operation, with the operator between the two operand accumulators. The
        /// left operand's result takes priority over the right's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FirstOfBinaryOperands : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Syntax.BinaryOperator, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            internal FirstOfBinaryOperands()
            {
            }

            /// <summary>
            /// For example, with the left operand None and the right Some R, R is returned; with
            /// both Some, the left operand's path wins. The operator is not consulted.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e1acc, global::Vallavan.Syntax.BinaryOperator op, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>> e2acc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                var a = e1acc.Result;

                var c = e2acc.Result;

                // Falling back to the right operand only when the left gives None keeps results in
                // left-to-right order.
                if (a.IsNone)
                {
                    return c;
                }

                return a;
            }

            /// <summary>
            /// Shared instance; the type holds no fields, so a single instance can be reused.
            /// </summary>
            internal static readonly FirstOfBinaryOperands Instance = new FirstOfBinaryOperands();
        }

        [global::System.Serializable]
        internal sealed partial class FirstOfThreeExpressions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// The parameterless internal constructor takes no arguments and sets no state, and
            /// only code inside the assembly can create instances.
            /// </summary>
            internal FirstOfThreeExpressions()
            {
            }
        }
    }
}
