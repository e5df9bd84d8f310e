/*
 * Builds reusable F# function objects for a fold over syntax trees (expressions, statements,
 * cases, declarations), where each tree shape gets one callback that yields a result of type r.
 * Leaf callbacks ignore their inputs and return a seed value fixed at construction. Node callbacks
 * read the ResultValue of each already-folded child and merge them with a caller-supplied curried
 * combine function, applied left to right in the argument order. Pass-through callbacks return a
 * single child's ResultValue unchanged, and the stateless ones expose a shared static Instance.
 * The context argument and position arrays are accepted to fit the expected function shape, but no
 * shown Invoke reads them to compute its result.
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
        internal sealed partial class CombineTwoExpressions<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, ImmutableArray<Position>, r>
        {
            /// <summary>
            /// Keeps the two-argument combine function; Invoke below merges the two folded operands
            /// with it.
            /// </summary>
            internal CombineTwoExpressions(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> e1acc, Folded<Expression, r> e2acc, ImmutableArray<Position> p)
            {
                // InvokeFast applies the curried combine to both arguments in one call, using the
                // direct two-argument path when combine is an OptimizedClosures instance. Result
                // is combine(left, right); for a list-append combine the left operand's items come
                // first.
                return FSharpFunc<r, r>.InvokeFast(combine, e1acc.ResultValue, e2acc.ResultValue);
            }
        }

        /// <summary>
        /// Merges the results of two folded expressions in argument order; the context and
        /// positions play no part.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairReducer<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, ImmutableArray<Position>, r>
        {
            /// <summary>
            /// Curried merge function of shape r -&gt; r -&gt; r, shared by every Invoke on this
            /// instance.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ExpressionPairReducer(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> e1acc, Folded<Expression, r> e2acc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, e1acc.ResultValue, e2acc.ResultValue);
            }
        }

        /// <summary>
        /// Leaf callback for nodes carrying a string: whatever the string, the result is the seed
        /// value.
        /// </summary>
        [Serializable]
        internal sealed class StringConstantResult<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
        {
            public r initial;

            internal StringConstantResult(r initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Neither s nor p is inspected, so two different strings at different positions fold
            /// to the same result.
            /// </summary>
            public override r Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Behaves exactly like StringConstantResult: returns the stored seed and ignores the
        /// string and positions.
        /// </summary>
        [Serializable]
        internal sealed class StringIgnoringResult<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
        {
            public r initial;

            internal StringIgnoringResult(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Another string-leaf callback with the same behaviour: the stored seed is returned for
        /// any string.
        /// </summary>
        [Serializable]
        internal sealed class StringFixedResult<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
        {
            public r initial;

            internal StringFixedResult(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf callback for nodes with no children and only positions; yields the seed value.
        /// </summary>
        [Serializable]
        internal sealed class PositionIgnoringResult<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, r>
        {
            public r initial;

            internal PositionIgnoringResult(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two folded statements, first statement's result as the left operand of combine.
        /// </summary>
        [Serializable]
        internal sealed class StatementPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal StatementPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// With an addition combine, statement results 2 and 5 give 7; with list append, the
            /// first statement's entries precede the second's.
            /// </summary>
            public override r Invoke(c ctx, Folded<Statement, r> s1acc, Folded<Statement, r> s2acc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, s1acc.ResultValue, s2acc.ResultValue);
            }
        }

        /// <summary>
        /// Single-argument leaf callback: given only the context, returns the seed captured at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class ResultConstant<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal ResultConstant(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Pass-through for a node wrapping one statement: the node contributes nothing of its own
        /// and simply forwards the child's folded result.
        /// </summary>
        [Serializable]
        internal sealed class StatementSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            internal StatementSelector()
            {
            }

            public override r Invoke(c ctx, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            /// <summary>
            /// Holds no state, so one shared instance per type-argument pair serves every fold.
            /// </summary>
            internal static readonly StatementSelector<c, r> Instance = new StatementSelector<c, r>();
        }

        /// <summary>
        /// Callback for an assignment-like node: merges the target and value results and disregards
        /// the operator.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, AssignOperator, Folded<Expression, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal AssignmentCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// The AssignOperator is not consulted, so every operator yields combine(left, right)
            /// for the same operand results.
            /// </summary>
            public override r Invoke(c ctx, Folded<Expression, r> e1acc, AssignOperator op, Folded<Expression, r> e2acc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, e1acc.ResultValue, e2acc.ResultValue);
            }
        }

        /// <summary>
        /// Forwards the single folded expression's result unchanged; takes no position argument.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, r>
        {
            internal ExpressionSelector()
            {
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionSelector<c, r> Instance = new ExpressionSelector<c, r>();
        }

        /// <summary>
        /// Callback for a three-part conditional node: condition, first branch, second branch.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Statement, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal IfStatementCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Statement, r> s1acc, Folded<Statement, r> s2acc, ImmutableArray<Position> p)
            {
                // Folds left: combine(combine(condition, first), second). With addition and
                // results 1, 2 and 3 this traces as (1+2)+3 = 6; with list append the order is
                // condition, first, second.
                return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, s1acc.ResultValue), s2acc.ResultValue);
            }
        }

        /// <summary>
        /// Merges an expression result with a statement result, expression on the left.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ExpressionStatementCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, sacc.ResultValue);
            }
        }

        /// <summary>
        /// Callback for a node with a selector expression, folded cases and a folded default/else
        /// part.
        /// </summary>
        [Serializable]
        internal sealed class SelectCaseCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Case, r>, Folded<CaseElse, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal SelectCaseCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Case, r> cacc, Folded<CaseElse, r> ceacc, ImmutableArray<Position> p)
            {
                // Left-nested like the conditional: combine(combine(selector, cases), else). For a
                // list result the selector's entries come first and the else part's last.
                return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, cacc.ResultValue), ceacc.ResultValue);
            }
        }

        /// <summary>
        /// Merges two folded cases in order, so a chain of cases is reduced pairwise into one
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class CasePairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Case, r>, Folded<Case, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal CasePairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Case, r> c1acc, Folded<Case, r> c2acc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, c1acc.ResultValue, c2acc.ResultValue);
            }
        }

        /// <summary>
        /// Context-only leaf callback that returns the stored seed.
        /// </summary>
        [Serializable]
        internal sealed class ResultThunk<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal ResultThunk(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Expression-then-statement merge: combine(expression, statement).
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementSequencer<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ExpressionStatementSequencer(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, sacc.ResultValue);
            }
        }

        /// <summary>
        /// Context-only leaf callback; returns its seed for any context value.
        /// </summary>
        [Serializable]
        internal sealed class ResultValue<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal ResultValue(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Stateless pass-through that yields the folded statement's result and ignores the
        /// positions.
        /// </summary>
        [Serializable]
        internal sealed class StatementOnlySelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            internal StatementOnlySelector()
            {
            }

            public override r Invoke(c ctx, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementOnlySelector<c, r> Instance = new StatementOnlySelector<c, r>();
        }

        /// <summary>
        /// Merges an expression result and a statement result with the expression as the left
        /// operand.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ExpressionStatementJoiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, sacc.ResultValue);
            }
        }

        /// <summary>
        /// Reverse order of the expression/statement mergers: the statement result is the left
        /// operand.
        /// </summary>
        [Serializable]
        internal sealed class StatementExpressionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, r>, Folded<Expression, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal StatementExpressionCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Statement, r> sacc, Folded<Expression, r> eacc, ImmutableArray<Position> p)
            {
                // Order matters for a non-commutative combine: with list append the statement's
                // entries precede the expression's.
                return FSharpFunc<r, r>.InvokeFast(combine, sacc.ResultValue, eacc.ResultValue);
            }
        }

        /// <summary>
        /// Callback for a loop node with three expressions, a direction and a body, taken in two
        /// stages. The first five arguments are applied here; the body and positions arrive in a
        /// second call.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, ForDirection, Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ForLoopCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>> Invoke(c ctx, Folded<Expression, r> e1acc, Folded<Expression, r> e2acc, ForDirection d, Folded<Expression, r> e3acc)
            {
                // Captures the arguments received so far in a new closure; no combining happens
                // until that closure gets the body result.
                return new ForLoopBodyFolder<c, r>(combine, this, ctx, e1acc, e2acc, d, e3acc);
            }
        }

        /// <summary>
        /// Second stage of the loop callback, holding the first-stage arguments until the body's
        /// folded result is supplied.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopBodyFolder<c, r> : OptimizedClosures.FSharpFunc<Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            /// <summary>
            /// Copy of the combine function handed to the owner; Invoke reads the owner's field
            /// instead.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
            /// <summary>
            /// The ForLoopCombiner that created this closure; its combine field is the one used to
            /// merge results.
            /// </summary>
            public ForLoopCombiner<c, r> Owner;
            /// <summary>
            /// Context captured from the first stage; Invoke does not read it.
            /// </summary>
            public c ctx;
            public Folded<Expression, r> e1acc;
            public Folded<Expression, r> e2acc;
            /// <summary>
            /// Captured loop direction; it does not affect the combined result.
            /// </summary>
            public ForDirection Direction;
            public Folded<Expression, r> e3acc;

            internal ForLoopBodyFolder(FSharpFunc<r, FSharpFunc<r, r>> combine, ForLoopCombiner<c, r> owner, c ctx, Folded<Expression, r> e1acc, Folded<Expression, r> e2acc, ForDirection d, Folded<Expression, r> e3acc)
            {
                this.combine = combine;
                Owner = owner;
                this.ctx = ctx;
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                Direction = d;
                this.e3acc = e3acc;
            }

            /// <summary>
            /// Combines all four parts left to right: ((e1, e2), e3), then the body.
            /// </summary>
            public override r Invoke(Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                // Reads the owner's combine so both stages use the same merge function instance.
                var ownerCombine = Owner.combine;
                // First merge joins the first two loop expressions, e.g. results 1 and 2 give 3
                // under addition.
                var expressions = FSharpFunc<r, r>.InvokeFast(ownerCombine, e1acc.ResultValue, e2acc.ResultValue);
                // Adds the third expression's result; continuing the example with 4, the running
                // result is 7.
                var withStep = FSharpFunc<r, r>.InvokeFast(ownerCombine, expressions, e3acc.ResultValue);
                // Finally appends the body; a body result of 10 gives 17, so the loop's result is
                // ((1+2)+4)+10.
                return FSharpFunc<r, r>.InvokeFast(ownerCombine, withStep, sacc.ResultValue);
            }
        }

        /// <summary>
        /// Callback for a node of two expressions followed by a statement, merged as
        /// combine(combine(e1, e2), statement).
        /// </summary>
        [Serializable]
        internal sealed class SequenceCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal SequenceCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> e1acc, Folded<Expression, r> e2acc, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                // Inner call joins the two expressions first; the statement is always the right
                // operand of the outer call.
                return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, e1acc.ResultValue, e2acc.ResultValue), sacc.ResultValue);
            }
        }

        /// <summary>
        /// Expression-then-statement merge, identical in order to the other expression/statement
        /// mergers.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementReducer<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ExpressionStatementReducer(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, sacc.ResultValue);
            }
        }

        /// <summary>
        /// Position-only leaf callback; the seed is returned whatever positions are passed.
        /// </summary>
        [Serializable]
        internal sealed class PositionResult<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, r>
        {
            public r initial;

            internal PositionResult(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Pass-through for a node wrapping one expression, with positions ignored.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOnlySelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, ImmutableArray<Position>, r>
        {
            internal ExpressionOnlySelector()
            {
            }

            public override r Invoke(c ctx, Folded<Expression, r> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionOnlySelector<c, r> Instance = new ExpressionOnlySelector<c, r>();
        }

        /// <summary>
        /// Another position-only leaf callback that returns the stored seed.
        /// </summary>
        [Serializable]
        internal sealed class PositionConstant<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, r>
        {
            public r initial;

            internal PositionConstant(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Stateless statement pass-through with a shared instance; returns the child's result
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class StatementOnlySelectorFunction<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Statement, r>, ImmutableArray<Position>, r>
        {
            internal StatementOnlySelectorFunction()
            {
            }

            public override r Invoke(c ctx, Folded<Statement, r> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementOnlySelectorFunction<c, r> Instance = new StatementOnlySelectorFunction<c, r>();
        }

        /// <summary>
        /// Context-only leaf callback that returns its seed.
        /// </summary>
        [Serializable]
        internal sealed class ResultHolder<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal ResultHolder(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two folded (declaration, scope) pairs; unlike the others it takes no positions.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Tuple<VariableDeclaration, VariableScope>, r>, Folded<Tuple<VariableDeclaration, VariableScope>, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal VariableDeclarationCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            /// <summary>
            /// Returns combine(first, second), so a sequence of declarations accumulates left to
            /// right.
            /// </summary>
            public override r Invoke(c ctx, Folded<Tuple<VariableDeclaration, VariableScope>, r> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, r> d2acc)
            {
                return FSharpFunc<r, r>.InvokeFast(combine, d1acc.ResultValue, d2acc.ResultValue);
            }
        }

        [Serializable]
        internal sealed partial class AnnotatedTypeClosureFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, r>, Identifier, Folded<TypeDefinition, r>, VariableScope, FSharpFunc<ImmutableArray<Position>, r>>
        {
            /// <summary>
            /// Merge function for results of the annotation list, the type definition and related
            /// parts. The closure is applied to context, folded annotations, an identifier, a
            /// folded type definition and a scope, and yields a function still waiting for
            /// positions.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            /// <summary>
            /// Only stores combine; the identifier and scope are supplied later, when the closure
            /// is invoked.
            /// </summary>
            internal AnnotatedTypeClosureFactory(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }
        }
    }
}
