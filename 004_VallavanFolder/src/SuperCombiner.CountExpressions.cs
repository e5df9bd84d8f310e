/*
 * Supplies the combining functions for an integer-valued fold over the syntax tree from
 * Vallavan.Syntax. Each nested class is a stateless F# closure with one shared static instance.
 * Each handler is called with a unit context, the already-folded results of a node's children and
 * the node's position array, and it returns that node's int. Every handler here either returns 0
 * for leaf data (names, strings, integers, identifiers, bare positions) or adds up the ResultValue
 * of its folded children, ignoring operators, identifiers, scopes and positions. The
 * variable-scope handler is curried: it returns a closure that holds its children and adds them up
 * once positions arrive.
 */
namespace Vallavan.Folder
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Vallavan.Syntax;
    using System;
    using System.Collections.Immutable;
    using System.Diagnostics;

    public static partial class SuperCombiner
    {
        /// <summary>
        /// Handler for a node with two expression children and one statement child: its value is
        /// the three child totals added together, so 2, 0 and 5 give 7. The unit context and
        /// positions are ignored. Deriving from the multi-argument OptimizedClosures.FSharpFunc
        /// lets the caller invoke it with all arguments at once instead of through one intermediate
        /// closure per curried argument.
        /// </summary>
        [Serializable]
        internal sealed class ExprPairStatementSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, Folded<Statement, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExprPairStatementSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
            {
                return e1acc.ResultValue + e2acc.ResultValue + sacc.ResultValue;
            }

            /// <summary>
            /// Single shared instance; the class has no fields, so one object can serve every call.
            /// </summary>
            internal static readonly ExprPairStatementSum ExprPairStatementSumInstance = new ExprPairStatementSum();
        }

        /// <summary>
        /// Handler for a node with one expression child and one statement child, summing the two
        /// totals; with 3 and 4 the result is 7.
        /// </summary>
        [Serializable]
        internal sealed class ExprStatementSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Statement, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExprStatementSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue + sacc.ResultValue;
            }

            internal static readonly ExprStatementSum ExprStatementSumInstance = new ExprStatementSum();
        }

        /// <summary>
        /// Handler for a node that carries only positions; it always returns 0, so such a node adds
        /// nothing to any enclosing sum.
        /// </summary>
        [Serializable]
        internal sealed class PositionZeroValue : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal PositionZeroValue()
            {
            }

            public override int Invoke(Unit ctx, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly PositionZeroValue PositionZeroValueInstance = new PositionZeroValue();
        }

        /// <summary>
        /// Handler for a node wrapping a single expression; it passes that child's total up
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionValue : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExpressionValue()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionValue ExpressionValueInstance = new ExpressionValue();
        }

        /// <summary>
        /// Same behaviour as PositionZeroValue: positions are received and dropped, and the result
        /// is 0.
        /// </summary>
        [Serializable]
        internal sealed class PositionFreeZero : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal PositionFreeZero()
            {
            }

            public override int Invoke(Unit ctx, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly PositionFreeZero PositionFreeZeroInstance = new PositionFreeZero();
        }

        /// <summary>
        /// Passes a single statement child's total up unchanged, ignoring positions.
        /// </summary>
        [Serializable]
        internal sealed class StatementValue : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal StatementValue()
            {
            }

            public override int Invoke(Unit ctx, Folded<Statement, int> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementValue StatementValueInstance = new StatementValue();
        }

        /// <summary>
        /// Plain single-argument closure over the unit context that yields a constant 0; it takes
        /// no children and no positions.
        /// </summary>
        [Serializable]
        internal sealed class UnitZeroThunk : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal UnitZeroThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly UnitZeroThunk UnitZeroThunkInstance = new UnitZeroThunk();
        }

        /// <summary>
        /// Adds the folded head identifier to the folded remainder of an identifier list, so a
        /// list's total is the sum of its elements' totals; three elements each worth 0 give 0.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListSum : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<FSharpList<Identifier>, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierListSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> id1acc, Folded<FSharpList<Identifier>, int> id2acc)
            {
                return id1acc.ResultValue + id2acc.ResultValue;
            }

            internal static readonly IdentifierListSum IdentifierListSumInstance = new IdentifierListSum();
        }

        /// <summary>
        /// Sums two expression children; position data plays no part in the result.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, ImmutableArray<Position> p)
            {
                return e1acc.ResultValue + e2acc.ResultValue;
            }

            internal static readonly ExpressionPairSum ExpressionPairSumInstance = new ExpressionPairSum();
        }

        /// <summary>
        /// Leaf handler for a bare identifier: the identifier is never inspected and the result is
        /// 0.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierZeroValue : OptimizedClosures.FSharpFunc<Unit, Identifier, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierZeroValue()
            {
            }

            public override int Invoke(Unit ctx, Identifier id)
            {
                return 0;
            }

            internal static readonly IdentifierZeroValue IdentifierZeroValueInstance = new IdentifierZeroValue();
        }

        /// <summary>
        /// Adds the folded first identifier to the folded rest of a qualified name, so the whole
        /// name totals the sum over its parts.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierQualifiedSum : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<QualifiedName, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierQualifiedSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> id1acc, Folded<QualifiedName, int> id2acc)
            {
                return id1acc.ResultValue + id2acc.ResultValue;
            }

            internal static readonly IdentifierQualifiedSum IdentifierQualifiedSumInstance = new IdentifierQualifiedSum();
        }

        /// <summary>
        /// Leaf handler taking a name string and positions; the string is not inspected, so the
        /// result is 0 for any string, including null.
        /// </summary>
        [Serializable]
        internal sealed class NameZeroValue : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal NameZeroValue()
            {
            }

            public override int Invoke(Unit ctx, string n, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly NameZeroValue NameZeroValueInstance = new NameZeroValue();
        }

        /// <summary>
        /// Same body as ExpressionValue: the single expression child's total is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionValueSelect : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExpressionValueSelect()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionValueSelect ExpressionValueSelectInstance = new ExpressionValueSelect();
        }

        /// <summary>
        /// Handler for a node pairing an identifier with one expression; only the expression's
        /// total counts, and the identifier adds nothing.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierExpressionValue : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierExpressionValue()
            {
            }

            public override int Invoke(Unit ctx, Identifier id, Folded<Expression, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly IdentifierExpressionValue IdentifierExpressionValueInstance = new IdentifierExpressionValue();
        }

        /// <summary>
        /// Text leaf handler returning 0 whatever the string holds; TextZeroTwo through
        /// TextZeroFive have the identical body.
        /// </summary>
        [Serializable]
        internal sealed class TextZeroOne : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal TextZeroOne()
            {
            }

            public override int Invoke(Unit ctx, string d, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly TextZeroOne TextZeroOneInstance = new TextZeroOne();
        }

        /// <summary>
        /// Identical to TextZeroOne: the string and positions are dropped and 0 is returned.
        /// </summary>
        [Serializable]
        internal sealed class TextZeroTwo : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal TextZeroTwo()
            {
            }

            public override int Invoke(Unit ctx, string d, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly TextZeroTwo TextZeroTwoInstance = new TextZeroTwo();
        }

        /// <summary>
        /// Handler for a node with only positions, returning 0; PositionOnlyZeroAlt behaves the
        /// same way.
        /// </summary>
        [Serializable]
        internal sealed class PositionOnlyZero : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal PositionOnlyZero()
            {
            }

            public override int Invoke(Unit ctx, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly PositionOnlyZero PositionOnlyZeroInstance = new PositionOnlyZero();
        }

        /// <summary>
        /// Leaf handler for an integer payload: the value n is ignored, so 0 and int.MaxValue both
        /// yield 0.
        /// </summary>
        [Serializable]
        internal sealed class IndexZeroValue : OptimizedClosures.FSharpFunc<Unit, int, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal IndexZeroValue()
            {
            }

            public override int Invoke(Unit ctx, int n, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly IndexZeroValue IndexZeroValueInstance = new IndexZeroValue();
        }

        /// <summary>
        /// Unary operator node: the operator does not affect the result, which is the operand's
        /// total.
        /// </summary>
        [Serializable]
        internal sealed class UnaryOperatorExpressionValue : OptimizedClosures.FSharpFunc<Unit, UnaryOperator, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal UnaryOperatorExpressionValue()
            {
            }

            public override int Invoke(Unit ctx, UnaryOperator op, Folded<Expression, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly UnaryOperatorExpressionValue UnaryOperatorExpressionValueInstance = new UnaryOperatorExpressionValue();
        }

        /// <summary>
        /// Binary operator node: the operator sits between the two operands in the argument list
        /// but is ignored. The result is the left total plus the right total, so 1 and 4 give 5.
        /// Plain int addition wraps on overflow unless the build enables checked arithmetic.
        /// </summary>
        [Serializable]
        internal sealed class BinaryExpressionSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, BinaryOperator, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal BinaryExpressionSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, BinaryOperator op, Folded<Expression, int> e2acc, ImmutableArray<Position> p)
            {
                return e1acc.ResultValue + e2acc.ResultValue;
            }

            internal static readonly BinaryExpressionSum BinaryExpressionSumInstance = new BinaryExpressionSum();
        }

        /// <summary>
        /// Three-way node: the totals of the condition, the true branch and the false branch are
        /// all added, whichever branch would run; 1, 2 and 3 give 6.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalExpressionSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ConditionalExpressionSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> condition, Folded<Expression, int> ifTrue, Folded<Expression, int> ifFalse, ImmutableArray<Position> p)
            {
                return condition.ResultValue + ifTrue.ResultValue + ifFalse.ResultValue;
            }

            internal static readonly ConditionalExpressionSum ConditionalExpressionSumInstance = new ConditionalExpressionSum();
        }

        /// <summary>
        /// Pairwise sum with the same body as ExpressionPairSum and ExpressionPairCount.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairTotal : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairTotal()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, ImmutableArray<Position> p)
            {
                return e1acc.ResultValue + e2acc.ResultValue;
            }

            internal static readonly ExpressionPairTotal ExpressionPairTotalInstance = new ExpressionPairTotal();
        }

        [Serializable]
        internal sealed class ExpressionPairCount : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairCount()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, ImmutableArray<Position> p)
            {
                return e1acc.ResultValue + e2acc.ResultValue;
            }

            internal static readonly ExpressionPairCount ExpressionPairCountInstance = new ExpressionPairCount();
        }

        /// <summary>
        /// Another text leaf returning 0 regardless of the string.
        /// </summary>
        [Serializable]
        internal sealed class TextZeroThree : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal TextZeroThree()
            {
            }

            public override int Invoke(Unit ctx, string s, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly TextZeroThree TextZeroThreeInstance = new TextZeroThree();
        }

        /// <summary>
        /// Same as TextZeroThree: the string is ignored and 0 is returned.
        /// </summary>
        [Serializable]
        internal sealed class TextZeroFour : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal TextZeroFour()
            {
            }

            public override int Invoke(Unit ctx, string s, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly TextZeroFour TextZeroFourInstance = new TextZeroFour();
        }

        /// <summary>
        /// Same as TextZeroThree: the string is ignored and 0 is returned.
        /// </summary>
        [Serializable]
        internal sealed class TextZeroFive : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal TextZeroFive()
            {
            }

            public override int Invoke(Unit ctx, string s, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly TextZeroFive TextZeroFiveInstance = new TextZeroFive();
        }

        /// <summary>
        /// Position-only leaf identical to PositionOnlyZero.
        /// </summary>
        [Serializable]
        internal sealed class PositionOnlyZeroAlt : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal PositionOnlyZeroAlt()
            {
            }

            public override int Invoke(Unit ctx, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly PositionOnlyZeroAlt PositionOnlyZeroAltInstance = new PositionOnlyZeroAlt();
        }

        /// <summary>
        /// Unit-only constant 0, identical to UnitZeroThunk.
        /// </summary>
        [Serializable]
        internal sealed class UnitZeroCounter : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal UnitZeroCounter()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly UnitZeroCounter UnitZeroCounterInstance = new UnitZeroCounter();
        }

        /// <summary>
        /// Adds two folded (declaration, scope) pair results. Unlike most handlers here it takes no
        /// position array, only the unit context and the two child results.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationPairSum : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<VariableDeclaration, VariableScope>, int>, Folded<Tuple<VariableDeclaration, VariableScope>, int>, int>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationPairSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Tuple<VariableDeclaration, VariableScope>, int> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, int> d2acc)
            {
                return d1acc.ResultValue + d2acc.ResultValue;
            }

            internal static readonly VariableDeclarationPairSum VariableDeclarationPairSumInstance = new VariableDeclarationPairSum();
        }

        /// <summary>
        /// Curried handler for a variable with annotations, an identifier, a type and a scope. The
        /// first call receives those parts and returns a closure that still waits for the
        /// positions. Each call builds a fresh VariableScopeClosure holding all its arguments, so
        /// nothing is shared between declarations.
        /// </summary>
        [Serializable]
        internal sealed class VariableScopeClosureFactory : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Annotation>, int>, Identifier, Folded<TypeDefinition, int>, VariableScope, FSharpFunc<ImmutableArray<Position>, int>>
        {
            [DebuggerNonUserCode]
            internal VariableScopeClosureFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, Folded<FSharpList<Annotation>, int> annosacc, Identifier id, Folded<TypeDefinition, int> tacc, VariableScope scope)
            {
                // The factory passes itself as owner; the closure's eventual result does not
                // depend on it.
                return new VariableScopeClosure(this, ctx, annosacc, id, tacc, scope);
            }

            internal static readonly VariableScopeClosureFactory VariableScopeClosureFactoryInstance = new VariableScopeClosureFactory();
        }

        /// <summary>
        /// Second stage of the curried handler. It holds the captured parts as public fields and,
        /// when given the positions, returns the annotation total plus the type total. The
        /// identifier, scope and context are stored but do not enter the sum, so two variables that
        /// differ only in name or scope get the same value.
        /// </summary>
        [Serializable]
        internal sealed class VariableScopeClosure : FSharpFunc<ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Hidden from debugger displays so that inspecting the closure shows only the captured
            /// node parts.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public VariableScopeClosureFactory OwnerFactory;
            public Unit ctx;
            public Folded<FSharpList<Annotation>, int> annosacc;
            public Identifier id;
            public Folded<TypeDefinition, int> tacc;
            public VariableScope scope;

            [DebuggerNonUserCode]
            internal VariableScopeClosure(VariableScopeClosureFactory owner, Unit ctx, Folded<FSharpList<Annotation>, int> annosacc, Identifier id, Folded<TypeDefinition, int> tacc, VariableScope scope)
            {
                OwnerFactory = owner;
                this.ctx = ctx;
                this.annosacc = annosacc;
                this.id = id;
                this.tacc = tacc;
                this.scope = scope;
            }

            /// <summary>
            /// Positions are ignored here too; with annotations worth 2 and a type worth 1 the
            /// closure returns 3 each time it is invoked.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return annosacc.ResultValue + tacc.ResultValue;
            }
        }

        /// <summary>
        /// Declaration with an optional access modifier: whether the option is None or Some has no
        /// effect, and the result is the inner declaration's total.
        /// </summary>
        [Serializable]
        internal sealed class AccessModifierDeclarationValue : OptimizedClosures.FSharpFunc<Unit, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal AccessModifierDeclarationValue()
            {
            }

            public override int Invoke(Unit ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, int> vacc, ImmutableArray<Position> p)
            {
                return vacc.ResultValue;
            }

            internal static readonly AccessModifierDeclarationValue AccessModifierDeclarationValueInstance = new AccessModifierDeclarationValue();
        }

        /// <summary>
        /// Sums the folded first declarations group and the folded remaining groups, so a sequence
        /// of groups totals the sum of all of them.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationsListSum : OptimizedClosures.FSharpFunc<Unit, Folded<VariableDeclarations, int>, Folded<FSharpList<VariableDeclarations>, int>, int>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationsListSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<VariableDeclarations, int> vdsacc, Folded<FSharpList<VariableDeclarations>, int> vdssacc)
            {
                return vdsacc.ResultValue + vdssacc.ResultValue;
            }

            internal static readonly VariableDeclarationsListSum VariableDeclarationsListSumInstance = new VariableDeclarationsListSum();
        }

        /// <summary>
        /// Another constant-0 unit closure, with the same body as UnitZeroCounter.
        /// </summary>
        [Serializable]
        internal sealed class UnitZeroCounterAlt : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal UnitZeroCounterAlt()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly UnitZeroCounterAlt UnitZeroCounterAltInstance = new UnitZeroCounterAlt();
        }

        /// <summary>
        /// Sums two folded parameter declarations, ignoring positions; 2 and 3 give 5.
        /// </summary>
        [Serializable]
        internal sealed class ParameterDeclarationPairSum : OptimizedClosures.FSharpFunc<Unit, Folded<ParameterDeclaration, int>, Folded<ParameterDeclaration, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ParameterDeclarationPairSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<ParameterDeclaration, int> d1acc, Folded<ParameterDeclaration, int> d2acc, ImmutableArray<Position> p)
            {
                return d1acc.ResultValue + d2acc.ResultValue;
            }

            internal static readonly ParameterDeclarationPairSum ParameterDeclarationPairSumInstance = new ParameterDeclarationPairSum();
        }

        /// <summary>
        /// Parameter node: the evaluation mode and the identifier are ignored, and only the
        /// parameter type's total is returned.
        /// </summary>
        [Serializable]
        internal sealed class ParameterEvaluationTypeValue : OptimizedClosures.FSharpFunc<Unit, ParameterEvaluation, Identifier, Folded<TypeDefinition, int>, ImmutableArray<Position>, int>
        {
            [DebuggerNonUserCode]
            internal ParameterEvaluationTypeValue()
            {
            }

            public override int Invoke(Unit ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, int> tacc, ImmutableArray<Position> p)
            {
                return tacc.ResultValue;
            }

            internal static readonly ParameterEvaluationTypeValue ParameterEvaluationTypeValueInstance = new ParameterEvaluationTypeValue();
        }

        [Serializable]
        internal sealed partial class FoldOptionalVariablesAndStatement : OptimizedClosures.FSharpFunc<Unit, FSharpOption<Folded<VariableDeclarations, int>>, Folded<Statement, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// The handler receives an optional folded variable-declarations result (None when
            /// there are none), a folded statement and positions, and yields an int. The
            /// constructor stores nothing, so the handler is stateless like the others.
            /// </summary>
            [DebuggerNonUserCode]
            internal FoldOptionalVariablesAndStatement()
            {
            }
        }
    }
}
