/*
 * Supplies the leaf and combiner functions for a fold over syntax trees whose per-node result is
 * an optional value, packaged as F# closure objects that F# code can call directly. Most combiners
 * choose among folded child results: they return the first child ResultValue that is Some, in
 * argument order, so the leftmost hit wins. The leaf functions ignore the context, strings,
 * indices and positions they receive and return the option captured when they were built,
 * typically the fold's starting value. Stateless combiners are shared through a static Instance,
 * while each leaf closure is built with its own captured option.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Combines a node that has an expression child and a statement child: the expression
        /// result wins when it is Some, otherwise the statement result is returned, even if that is
        /// also None.
        /// </summary>
        [Serializable]
        internal sealed class PreferExpressionThenStatement<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, Folded<Statement, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            /// <summary>
            /// One shared instance is enough because the class has no fields; repeated folds can
            /// reuse it instead of allocating.
            /// </summary>
            internal static readonly PreferExpressionThenStatement<c, r> Instance = new PreferExpressionThenStatement<c, r>();

            internal PreferExpressionThenStatement()
            {
            }

            /// <summary>
            /// Deriving from OptimizedClosures.FSharpFunc lets F# callers pass all four arguments
            /// in one call rather than through curried partial application. ctx and p are accepted
            /// to fit the fold's signature but do not affect the result.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> eacc, Folded<Statement, FSharpOption<r>> sacc, ImmutableArray<Position> p)
            {
                // Both child results are read up front; only whether each is Some or None matters
                // here.
                FSharpOption<r> val = eacc.ResultValue;
                FSharpOption<r> val2 = sacc.ResultValue;
                // F# represents None as a null FSharpOption reference, so this null test is the
                // None check. Example: eacc Some 3 with sacc Some 7 returns Some 3; eacc None with
                // sacc Some 7 returns Some 7; both None returns None.
                if (val == null)
                {
                    // The caller sees None only when neither child produced a value.
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Leaf function for nodes that carry only positions; it always returns the captured
        /// option, so such a leaf contributes the fold's starting value rather than anything found
        /// in the tree.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithPositions<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, FSharpOption<r>>
        {
            /// <summary>
            /// Public and writable: Invoke returns whatever this field holds at call time, so
            /// assigning it after construction changes every later result of this closure.
            /// </summary>
            public FSharpOption<r> initial;

            internal InitialWithPositions(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// p is ignored; the same option comes back for every position array, empty or not.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Pass-through for nodes with one expression child: the node's result is exactly the
        /// child's folded result, Some or None.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionResult<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly ExpressionResult<c, r> Instance = new ExpressionResult<c, r>();

            internal ExpressionResult()
            {
            }

            /// <summary>
            /// Example: a child that folded to Some x yields Some x here; a child that folded to
            /// None yields None, since nothing at this node can supply a value.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// Behaves like InitialWithPositions: the captured option is returned for any context and
        /// any positions.
        /// </summary>
        [Serializable]
        internal sealed class DefaultWithPositions<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal DefaultWithPositions(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Pass-through for nodes with a single statement child; the statement's folded option
        /// becomes the node's result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class StatementResult<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly StatementResult<c, r> Instance = new StatementResult<c, r>();

            internal StatementResult()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Statement, FSharpOption<r>> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }
        }

        /// <summary>
        /// A plain single-argument F# function rather than an optimized closure, since it takes
        /// only the context; it returns the captured option whatever context it is given.
        /// </summary>
        [Serializable]
        internal sealed class InitialValue<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialValue(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combines an identifier result with the result for a list of identifiers; the single
        /// identifier is preferred and the list result is used only when the identifier gave None.
        /// </summary>
        [Serializable]
        internal sealed class PreferIdentifierThenList<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<FSharpList<Identifier>, FSharpOption<r>>, FSharpOption<r>>
        {
            internal static readonly PreferIdentifierThenList<c, r> Instance = new PreferIdentifierThenList<c, r>();

            internal PreferIdentifierThenList()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> id1acc, Folded<FSharpList<Identifier>, FSharpOption<r>> id2acc)
            {
                FSharpOption<r> val = id1acc.ResultValue;
                FSharpOption<r> val2 = id2acc.ResultValue;
                // Example: id1acc None with id2acc Some y returns Some y; id1acc Some x returns
                // Some x whatever the list produced.
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Left-biased choice between two expression children: the first child's Some result wins
        /// and the second is only a fallback.
        /// </summary>
        [Serializable]
        internal sealed class PreferLeftExpression<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly PreferLeftExpression<c, r> Instance = new PreferLeftExpression<c, r>();

            internal PreferLeftExpression()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> e1acc, Folded<Expression, FSharpOption<r>> e2acc, ImmutableArray<Position> p)
            {
                FSharpOption<r> val = e1acc.ResultValue;
                FSharpOption<r> val2 = e2acc.ResultValue;
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Leaf for an identifier: the identifier itself is not inspected, so every identifier
        /// yields the captured option.
        /// </summary>
        [Serializable]
        internal sealed class InitialForIdentifier<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialForIdentifier(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier id)
            {
                return initial;
            }
        }

        /// <summary>
        /// Prefers the identifier's result over the qualified name's result; None from both gives
        /// None.
        /// </summary>
        [Serializable]
        internal sealed class PreferIdentifierThenQualifiedName<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<QualifiedName, FSharpOption<r>>, FSharpOption<r>>
        {
            internal static readonly PreferIdentifierThenQualifiedName<c, r> Instance = new PreferIdentifierThenQualifiedName<c, r>();

            internal PreferIdentifierThenQualifiedName()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> id1acc, Folded<QualifiedName, FSharpOption<r>> id2acc)
            {
                FSharpOption<r> val = id1acc.ResultValue;
                FSharpOption<r> val2 = id2acc.ResultValue;
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Leaf taking a string and positions; neither is read, so the name text has no influence
        /// on the result.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithName<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithName(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string n, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same pass-through as ExpressionResult: the single expression child's option is returned
        /// as is.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPassThrough2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly ExpressionPassThrough2<c, r> Instance = new ExpressionPassThrough2<c, r>();

            internal ExpressionPassThrough2()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// The identifier argument is ignored; only the folded expression that follows it decides
        /// the result.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAfterIdentifier<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly ExpressionAfterIdentifier<c, r> Instance = new ExpressionAfterIdentifier<c, r>();

            internal ExpressionAfterIdentifier()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier id, Folded<Expression, FSharpOption<r>> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// Leaf for a string-carrying node; the string d and the positions are ignored and the
        /// captured option is returned.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithDeclaration<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithDeclaration(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same shape and behaviour as InitialWithDeclaration: any label string maps to the
        /// captured option.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithLabel<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithLabel(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Positions-only leaf returning the captured option; in behaviour it matches
        /// InitialWithPositions and InitialWithSpan.
        /// </summary>
        [Serializable]
        internal sealed class InitialAtPositions<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialAtPositions(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// The integer n is ignored, so every index, including zero or negative values, yields the
        /// captured option.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithIndex<c, r> : OptimizedClosures.FSharpFunc<c, int, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithIndex(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, int n, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// The unary operator does not affect the result; the operand's folded option is passed
        /// straight through.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAfterUnary<c, r> : OptimizedClosures.FSharpFunc<c, UnaryOperator, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly ExpressionAfterUnary<c, r> Instance = new ExpressionAfterUnary<c, r>();

            internal ExpressionAfterUnary()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, UnaryOperator op, Folded<Expression, FSharpOption<r>> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// Combines both operands of a binary node: the left operand's Some result wins, otherwise
        /// the right operand's result is returned. The operator op is never consulted.
        /// </summary>
        [Serializable]
        internal sealed class PreferExpressionAroundBinary<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, BinaryOperator, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly PreferExpressionAroundBinary<c, r> Instance = new PreferExpressionAroundBinary<c, r>();

            internal PreferExpressionAroundBinary()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> e1acc, BinaryOperator op, Folded<Expression, FSharpOption<r>> e2acc, ImmutableArray<Position> p)
            {
                FSharpOption<r> val = e1acc.ResultValue;
                FSharpOption<r> val2 = e2acc.ResultValue;
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Combines the three children of a conditional expression by taking the first Some among
        /// condition, ifTrue and ifFalse, in that order.
        /// </summary>
        [Serializable]
        internal sealed class PreferConditionalBranch<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, Folded<Expression, FSharpOption<r>>, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly PreferConditionalBranch<c, r> Instance = new PreferConditionalBranch<c, r>();

            internal PreferConditionalBranch()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> condition, Folded<Expression, FSharpOption<r>> ifTrue, Folded<Expression, FSharpOption<r>> ifFalse, ImmutableArray<Position> p)
            {
                // First stage of the chain: condition if it is Some, otherwise ifTrue. The cast to
                // object makes this a plain reference test against null, which is how None is
                // represented. Example: condition None, ifTrue Some a and ifFalse Some b give val
                // Some a and a final result of Some a.
                FSharpOption<r> val = ((object)condition.ResultValue != null) ? condition.ResultValue : ifTrue.ResultValue;
                FSharpOption<r> val2 = ifFalse.ResultValue;
                // Second stage: falls back to ifFalse only when both condition and ifTrue were
                // None; if all three are None the result is None.
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// Another left-biased two-expression combiner with the same rule as PreferLeftExpression:
        /// e1acc if Some, else e2acc.
        /// </summary>
        [Serializable]
        internal sealed class PreferFirstOfTwoExpressions<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly PreferFirstOfTwoExpressions<c, r> Instance = new PreferFirstOfTwoExpressions<c, r>();

            internal PreferFirstOfTwoExpressions()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> e1acc, Folded<Expression, FSharpOption<r>> e2acc, ImmutableArray<Position> p)
            {
                FSharpOption<r> val = e1acc.ResultValue;
                FSharpOption<r> val2 = e2acc.ResultValue;
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// The choice is ordered: when both children are Some, e1acc wins, so swapping the
        /// arguments can change the result.
        /// </summary>
        [Serializable]
        internal sealed class PreferEitherExpression<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, FSharpOption<r>>, Folded<Expression, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal static readonly PreferEitherExpression<c, r> Instance = new PreferEitherExpression<c, r>();

            internal PreferEitherExpression()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Expression, FSharpOption<r>> e1acc, Folded<Expression, FSharpOption<r>> e2acc, ImmutableArray<Position> p)
            {
                FSharpOption<r> val = e1acc.ResultValue;
                FSharpOption<r> val2 = e2acc.ResultValue;
                if (val == null)
                {
                    return val2;
                }
                return val;
            }
        }

        /// <summary>
        /// String leaf: s and p are ignored and the captured option is returned for any text, empty
        /// or not.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithString<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithString(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same behaviour as InitialWithString: the text argument never influences the returned
        /// option.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithText<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithText(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Literal text is not parsed or inspected; every literal yields the captured option.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithLiteral<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithLiteral(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Positions-only leaf; whatever span p describes, the captured option is returned.
        /// </summary>
        [Serializable]
        internal sealed class InitialWithSpan<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialWithSpan(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Single-argument function like InitialValue; it returns its captured option for any
        /// context.
        /// </summary>
        [Serializable]
        internal sealed class InitialValueAlternative<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialValueAlternative(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        [Serializable]
        internal sealed partial class VariableDeclarationPreference<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Tuple<VariableDeclaration, VariableScope>, FSharpOption<r>>, Folded<Tuple<VariableDeclaration, VariableScope>, FSharpOption<r>>, FSharpOption<r>>
        {
            /// <summary>
            /// Closure over two folded pairs of VariableDeclaration and VariableScope; its
            /// constructor takes no arguments and stores no state.
            /// </summary>
            internal VariableDeclarationPreference()
            {
            }
        }
    }
}
