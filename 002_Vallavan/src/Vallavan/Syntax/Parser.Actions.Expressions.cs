/*
 * Builds expression syntax-tree nodes for a parser running on FSharp.Text.Parsing, one small
 * function object per grammar rule. When a rule is reduced, the parser calls that object's Invoke
 * with its IParseState. Invoke reads the values of the rule's right-hand-side symbols by 1-based
 * position with GetInput, unboxes them to their expected types and returns a new Expression node
 * as object. Most rules also call TokenPositions.Of with a symbol position and a token name, and
 * the result is stored in the node. The objects hold no state, so most classes expose one shared
 * Instance that every reduction reuses.
 */
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TokenPositions = ParserHelper.TokenPositions;

namespace Vallavan.Syntax {
    /// <summary>
    /// Supports the parsing of Al code.
    /// </summary>
    public static partial class Parser {
        internal sealed partial class PassThroughExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            /// <summary>
            /// Returns the Expression already built for the rule's only symbol, unchanged. The rule
            /// adds no wrapper node to the tree.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // GetInput is 1-based, so 1 is the leftmost symbol of the rule. UnboxGeneric
                // checks that the boxed value is an Expression, and an exception is raised if the
                // parser stored another type at that position.
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            /// <summary>
            /// The object has no fields, so one shared instance can serve every reduction of this
            /// rule, including nested and repeated ones.
            /// </summary>
            internal static readonly PassThroughExpression Instance = new PassThroughExpression();
        }
        /// <summary>
        /// Works like PassThroughExpression: the first symbol's Expression becomes the result of
        /// the reduction.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionOne : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this empty constructor. The
            /// constructor is internal, so instances are created only inside this assembly, such as
            /// the static Instance below.
            /// </summary>
            [DebuggerNonUserCode()]
            internal PassThroughExpressionOne() {
            }



            /// <summary>
            /// Unboxes input 1 as an Expression and returns it as the rule's value, with no new
            /// node and no token position.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // If the symbol at position 1 was not reduced to an Expression, this unbox raises
                // an exception and the parse fails here.
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            /// <summary>
            /// A shared stateless instance for this rule.
            /// </summary>
            internal static readonly PassThroughExpressionOne Instance = new PassThroughExpressionOne();
        }
        /// <summary>
        /// Another pass-through action: the rule's single Expression symbol is handed up unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionTwo : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal PassThroughExpressionTwo() {
            }



            /// <summary>
            /// Returns input 1 unchanged, so the parent rule receives the same Expression object
            /// that the child rule produced.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            /// <summary>
            /// A shared stateless instance for this rule.
            /// </summary>
            internal static readonly PassThroughExpressionTwo Instance = new PassThroughExpressionTwo();
        }
        /// <summary>
        /// A pass-through action with the same behaviour as the ones above; the value at position 1
        /// becomes the result.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionThree : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal PassThroughExpressionThree() {
            }



            /// <summary>
            /// No positions are recorded here, because the returned node already carries whatever
            /// its own rule stored.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            internal static readonly PassThroughExpressionThree Instance = new PassThroughExpressionThree();
        }
        /// <summary>
        /// A pass-through action: the rule's first symbol is returned as the reduced Expression.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionFour : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal PassThroughExpressionFour() {
            }



            /// <summary>
            /// Unboxes and returns input 1. Changing the index would make the action read a
            /// different symbol of the rule.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            internal static readonly PassThroughExpressionFour Instance = new PassThroughExpressionFour();
        }
        /// <summary>
        /// Handles a three-symbol rule: an opening parenthesis, an expression and a closing
        /// parenthesis. The parentheses are kept as a BracketedExpression node rather than being
        /// dropped.
        /// </summary>
        [Serializable]
        internal sealed class BracketedExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal BracketedExpression() {
            }

            /// <summary>
            /// The inner expression is at position 2, between the two bracket tokens at positions 1
            /// and 3.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(2));
                // For the input (a + b), input 1 is the T_LPAR token, input 2 is the Expression
                // already built for a + b, and input 3 is T_RPAR. The node stores the inner
                // expression together with the positions of both brackets.
                return Expression.NewBracketedExpression((a1, TokenPositions.Of(1, "T_LPAR", 3, "T_RPAR", parseState)));
            }
            internal static readonly BracketedExpression Instance = new BracketedExpression();
        }
        /// <summary>
        /// Turns an Identifier symbol into an expression node.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal IdentifierExpression() {
            }



            /// <summary>
            /// Unlike the literal actions, this one passes no TokenPositions of its own. The node
            /// holds just the Identifier value taken from position 1.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // Input 1 must already be an Identifier, produced by another rule, not a raw token
                // string.
                Identifier a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Identifier>(parseState.GetInput(1));
                return Expression.NewIdentifier(a1);
            }
            internal static readonly IdentifierExpression Instance = new IdentifierExpression();
        }
        /// <summary>
        /// A pass-through action: input 1 is already an Expression and is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionFive : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal PassThroughExpressionFive() {
            }




            /// <summary>
            /// Returns the child Expression unchanged, so no extra node appears between parent and
            /// child.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            internal static readonly PassThroughExpressionFive Instance = new PassThroughExpressionFive();
        }
        /// <summary>
        /// Builds the same Identifier expression as IdentifierExpression, for another rule whose
        /// single symbol is an Identifier.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierExpressionRule2 : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal IdentifierExpressionRule2() {
            }



            /// <summary>
            /// Reads the Identifier at position 1 and wraps it in Expression.NewIdentifier.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Identifier a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Identifier>(parseState.GetInput(1));
                return Expression.NewIdentifier(a1);
            }
            internal static readonly IdentifierExpressionRule2 Instance = new IdentifierExpressionRule2();
        }
        /// <summary>
        /// A pass-through action that returns the Expression at position 1.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughExpressionSix : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal PassThroughExpressionSix() {
            }



            /// <summary>
            /// No node is built; the child value flows straight to the parent rule.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
            }
            internal static readonly PassThroughExpressionSix Instance = new PassThroughExpressionSix();
        }
        /// <summary>
        /// Makes a literal node from a T_BIGINT token.
        /// </summary>
        [Serializable]
        internal sealed class BigIntLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal BigIntLiteral() {
            }



            /// <summary>
            /// The literal's text is kept as a string. No numeric conversion happens here, so its
            /// size is not checked at this step.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                // The node pairs the text with the position of the token at index 1, the rule's
                // only symbol.
                return Expression.NewBigInt((a1, TokenPositions.Of(1, "T_BIGINT", parseState)));
            }
            internal static readonly BigIntLiteral Instance = new BigIntLiteral();
        }
        /// <summary>
        /// Makes a literal node from a T_DATE token; the token's text is stored without parsing.
        /// </summary>
        [Serializable]
        internal sealed class DateLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal DateLiteral() {
            }



            /// <summary>
            /// The text of input 1 goes into the node as is. Whether it is a valid date is not
            /// checked here.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewDate((a1, TokenPositions.Of(1, "T_DATE", parseState)));
            }
            internal static readonly DateLiteral Instance = new DateLiteral();
        }
        /// <summary>
        /// Makes a literal node from a T_DATETIME token, storing its text and position.
        /// </summary>
        [Serializable]
        internal sealed class DateTimeLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal DateTimeLiteral() {
            }



            /// <summary>
            /// Input 1 is the token's string value. It is paired with the position recorded for
            /// T_DATETIME at index 1.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewDateTime((a1, TokenPositions.Of(1, "T_DATETIME", parseState)));
            }
            internal static readonly DateTimeLiteral Instance = new DateTimeLiteral();
        }
        /// <summary>
        /// Makes the false literal node, which stores only the position of the T_FALSE token.
        /// </summary>
        [Serializable]
        internal sealed class FalseLiteral2 : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal FalseLiteral2() {
            }



            /// <summary>
            /// The node carries no text, only the token position, so the spelling of the keyword in
            /// the source has no effect on the node.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewFalse(TokenPositions.Of(1, "T_FALSE", parseState));
            }
            internal static readonly FalseLiteral2 Instance = new FalseLiteral2();
        }
        /// <summary>
        /// Makes an integer literal node from a T_INT token.
        /// </summary>
        [Serializable]
        internal sealed class IntegerLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal IntegerLiteral() {
            }



            /// <summary>
            /// Unlike the other literals, the token value is unboxed as an int rather than a
            /// string. The token must therefore carry a number already converted before reduction.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // If input 1 was boxed as any type other than int, this unbox raises an exception.
                int a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<int>(parseState.GetInput(1));
                return Expression.NewInteger((a1, TokenPositions.Of(1, "T_INT", parseState)));
            }
            internal static readonly IntegerLiteral Instance = new IntegerLiteral();
        }
        /// <summary>
        /// Makes a real-number literal node from a T_REAL token, keeping the number as text.
        /// </summary>
        [Serializable]
        internal sealed class RealLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal RealLiteral() {
            }



            /// <summary>
            /// No conversion to a floating-point value is done here; the string and its position go
            /// into the node unchanged.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewReal((a1, TokenPositions.Of(1, "T_REAL", parseState)));
            }
            internal static readonly RealLiteral Instance = new RealLiteral();
        }
        /// <summary>
        /// Makes a string literal node from a T_STRING token.
        /// </summary>
        [Serializable]
        internal sealed class StringLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal StringLiteral() {
            }



            /// <summary>
            /// The token's string value is stored as is, together with the position of symbol 1.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewString((a1, TokenPositions.Of(1, "T_STRING", parseState)));
            }
            internal static readonly StringLiteral Instance = new StringLiteral();
        }
        /// <summary>
        /// Makes a time literal node from a T_TIME token, storing its text and position.
        /// </summary>
        [Serializable]
        internal sealed class TimeLiteral : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal TimeLiteral() {
            }



            /// <summary>
            /// The text at position 1 is not validated here; it is stored together with its T_TIME
            /// position.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewTime((a1, TokenPositions.Of(1, "T_TIME", parseState)));
            }
            internal static readonly TimeLiteral Instance = new TimeLiteral();
        }
        /// <summary>
        /// Makes the true literal node, which stores only the position of the T_TRUE token.
        /// </summary>
        [Serializable]
        internal sealed class TrueLiteral2 : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal TrueLiteral2() {
            }



            /// <summary>
            /// As with FalseLiteral2, no text is stored, only where the keyword appeared.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                return Expression.NewTrue(TokenPositions.Of(1, "T_TRUE", parseState));
            }
            internal static readonly TrueLiteral2 Instance = new TrueLiteral2();
        }
        /// <summary>
        /// Builds a prefix unary node for a two-symbol rule: the T_NOT token followed by its
        /// operand.
        /// </summary>
        [Serializable]
        internal sealed class NotExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal NotExpression() {
            }

            /// <summary>
            /// For the input not x, input 1 is the T_NOT token and input 2 is the Expression for x.
            /// The result is UnaryOp(Not, x) positioned at the keyword.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(2));
                // The position comes from the operator at index 1, not from the operand.
                return Expression.NewUnaryOp((UnaryOperator.Not, a2, TokenPositions.Of(1, "T_NOT", parseState)));
            }
            internal static readonly NotExpression Instance = new NotExpression();
        }
        /// <summary>
        /// Builds a unary node with UnaryOperator.Pos for a leading T_PLUS followed by an operand.
        /// </summary>
        [Serializable]
        internal sealed class UnaryPlusExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal UnaryPlusExpression() {
            }

            /// <summary>
            /// The operand is at position 2 because the plus sign comes first. For +5 the node is
            /// UnaryOp(Pos, 5) with the T_PLUS position.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(2));
                return Expression.NewUnaryOp((UnaryOperator.Pos, a1, TokenPositions.Of(1, "T_PLUS", parseState)));
            }
            internal static readonly UnaryPlusExpression Instance = new UnaryPlusExpression();
        }
        /// <summary>
        /// Builds a unary node with UnaryOperator.Neg for a leading T_MINUS followed by an operand.
        /// </summary>
        [Serializable]
        internal sealed class UnaryMinusExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal UnaryMinusExpression() {
            }

            /// <summary>
            /// For -x, input 1 is the minus token and input 2 is x's Expression. The result is
            /// UnaryOp(Neg, x), so negation is a tree node, not a changed literal value.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(2));
                return Expression.NewUnaryOp((UnaryOperator.Neg, a1, TokenPositions.Of(1, "T_MINUS", parseState)));
            }
            internal static readonly UnaryMinusExpression Instance = new UnaryMinusExpression();
        }
        /// <summary>
        /// Builds binary addition nodes. Like every binary action below, it reads the left operand
        /// at position 1, the operator token at 2 and the right operand at 3.
        /// </summary>
        [Serializable]
        internal sealed class AddExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal AddExpression() {
            }



            /// <summary>
            /// The node records the operator token's position (index 2), not the operands'
            /// positions.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                // For a + b the result is BinaryOp(a, Plus, b).
                return Expression.NewBinaryOp((a1, BinaryOperator.Plus, a2, TokenPositions.Of(2, "T_PLUS", parseState)));
            }
            internal static readonly AddExpression Instance = new AddExpression();
        }
        /// <summary>
        /// Builds binary subtraction nodes for the rule: operand, T_MINUS, operand.
        /// </summary>
        [Serializable]
        internal sealed class SubtractExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal SubtractExpression() {
            }



            /// <summary>
            /// Operand order must follow the symbol order. For a - b, position 1 is a and position
            /// 3 is b, and swapping them would turn the tree into b - a.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Minus, a2, TokenPositions.Of(2, "T_MINUS", parseState)));
            }
            internal static readonly SubtractExpression Instance = new SubtractExpression();
        }
        /// <summary>
        /// Builds multiplication nodes for the rule: operand, T_MULT, operand.
        /// </summary>
        [Serializable]
        internal sealed class MultiplyExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal MultiplyExpression() {
            }



            /// <summary>
            /// The left operand comes from input 1 and the right from input 3. The node is placed
            /// at the T_MULT token at index 2.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Mult, a2, TokenPositions.Of(2, "T_MULT", parseState)));
            }
            internal static readonly MultiplyExpression Instance = new MultiplyExpression();
        }
        /// <summary>
        /// Builds the node for the slash operator, which maps T_FSLASH to BinaryOperator.DDiv.
        /// </summary>
        [Serializable]
        internal sealed class DivideExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal DivideExpression() {
            }



            /// <summary>
            /// T_FSLASH gives DDiv, while the T_DIV keyword in IntegerDivideExpression gives IDiv,
            /// so the two spellings produce different operators in the tree.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.DDiv, a2, TokenPositions.Of(2, "T_FSLASH", parseState)));
            }
            internal static readonly DivideExpression Instance = new DivideExpression();
        }
        /// <summary>
        /// Builds the IDiv node for the T_DIV keyword between two operands.
        /// </summary>
        [Serializable]
        internal sealed class IntegerDivideExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal IntegerDivideExpression() {
            }

            /// <summary>
            /// Operands come from positions 1 and 3, and the node's position is that of the T_DIV
            /// token at index 2.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                string a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(2));
                Expression a3 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.IDiv, a3, TokenPositions.Of(2, "T_DIV", parseState)));
            }
            internal static readonly IntegerDivideExpression Instance = new IntegerDivideExpression();
        }
        /// <summary>
        /// Builds the Mod node for an operand, T_MOD, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class ModuloExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal ModuloExpression() {
            }

            /// <summary>
            /// For a mod b the result is BinaryOp(a, Mod, b), placed at the T_MOD token.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                string a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(2));
                Expression a3 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Mod, a3, TokenPositions.Of(2, "T_MOD", parseState)));
            }
            internal static readonly ModuloExpression Instance = new ModuloExpression();
        }
        /// <summary>
        /// Builds the And node for an operand, T_AND, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class AndExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal AndExpression() {
            }

            /// <summary>
            /// The node keeps both operands in source order with the T_AND position.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                string a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(2));
                Expression a3 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.And, a3, TokenPositions.Of(2, "T_AND", parseState)));
            }
            internal static readonly AndExpression Instance = new AndExpression();
        }
        /// <summary>
        /// Builds the Or node for an operand, T_OR, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class OrExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal OrExpression() {
            }

            /// <summary>
            /// For a or b the result is BinaryOp(a, Or, b), placed at the token at index 2.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                string a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(2));
                Expression a3 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Or, a3, TokenPositions.Of(2, "T_OR", parseState)));
            }
            internal static readonly OrExpression Instance = new OrExpression();
        }
        /// <summary>
        /// Builds the Xor node for an operand, T_XOR, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class XorExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal XorExpression() {
            }

            /// <summary>
            /// Operands come from positions 1 and 3, and the position from the T_XOR token at index
            /// 2.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                string a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<string>(parseState.GetInput(2));
                Expression a3 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Xor, a3, TokenPositions.Of(2, "T_XOR", parseState)));
            }
            internal static readonly XorExpression Instance = new XorExpression();
        }
        /// <summary>
        /// Builds the Lt comparison node for an operand, T_LT, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class LessThanExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal LessThanExpression() {
            }

            /// <summary>
            /// For a &lt; b the result is BinaryOp(a, Lt, b). Reversing the operands would change
            /// the comparison's meaning.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Lt, a2, TokenPositions.Of(2, "T_LT", parseState)));
            }
            internal static readonly LessThanExpression Instance = new LessThanExpression();
        }
        /// <summary>
        /// Builds the Gt comparison node for an operand, T_GT, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class GreaterThanExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal GreaterThanExpression() {
            }

            /// <summary>
            /// The left side is input 1 and the right side is input 3, placed at the T_GT token.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Gt, a2, TokenPositions.Of(2, "T_GT", parseState)));
            }
            internal static readonly GreaterThanExpression Instance = new GreaterThanExpression();
        }
        /// <summary>
        /// Builds the Eq comparison node for an operand, T_EQUAL, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class EqualExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal EqualExpression() {
            }

            /// <summary>
            /// For a = b the result is BinaryOp(a, Eq, b) with the T_EQUAL position.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Eq, a2, TokenPositions.Of(2, "T_EQUAL", parseState)));
            }
            internal static readonly EqualExpression Instance = new EqualExpression();
        }
        /// <summary>
        /// Builds the Le comparison node for an operand, T_LE, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class LessOrEqualExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal LessOrEqualExpression() {
            }

            /// <summary>
            /// Operands come from positions 1 and 3, and the position from the T_LE token at index
            /// 2.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Le, a2, TokenPositions.Of(2, "T_LE", parseState)));
            }
            internal static readonly LessOrEqualExpression Instance = new LessOrEqualExpression();
        }
        /// <summary>
        /// Builds the Ge comparison node for an operand, T_GE, operand rule.
        /// </summary>
        [Serializable]
        internal sealed class GreaterOrEqualExpression : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            [DebuggerNonUserCode()]
            internal GreaterOrEqualExpression() {
            }

            /// <summary>
            /// For a &gt;= b the result is BinaryOp(a, Ge, b), placed at the operator token.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Expression a1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(1));
                Expression a2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                return Expression.NewBinaryOp((a1, BinaryOperator.Ge, a2, TokenPositions.Of(2, "T_GE", parseState)));
            }
            internal static readonly GreaterOrEqualExpression Instance = new GreaterOrEqualExpression();
        }
        [Serializable]
        internal sealed partial class NotEqualRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
            /// <summary>
            /// This internal constructor, like the others, takes no arguments and sets no fields.
            /// </summary>
            [DebuggerNonUserCode()]
            internal NotEqualRule() {
            }
        }
    }
}
