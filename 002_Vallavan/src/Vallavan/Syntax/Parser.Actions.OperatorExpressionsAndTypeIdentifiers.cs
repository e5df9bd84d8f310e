/*
 * These classes are the semantic actions of an FsYacc-style parser. Each one is a function from
 * IParseState to object that reads the values of a production's right-hand-side symbols by 1-based
 * slot with GetInput and returns a syntax node. The operator rules cast sub-results to Expression
 * or Identifier and wrap them in BinaryOp, Call, Conditional, ArrayRef, In or ExpressionSequence
 * nodes, attaching the positions of the operator or delimiter tokens by slot and token name. The
 * identifier rules turn the text of a single keyword-like or name token into an Identifier,
 * stripping surrounding double quotes and tagging it with that token's position. The actions hold
 * no instance state, so each class except DefaultParseAction2 exposes one shared static Instance.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;
using static ParserHelper;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    internal sealed partial class NotEqualRule : FSharpFunc<IParseState, object>
    {
      /// <summary>
      /// Slots 1 and 3 hold operand Expressions that the parser has already reduced. Slot 2 must be
      /// the T_NOTEQUAL token: its value is never read, and only its position is recorded. If
      /// either operand slot holds a non-Expression value, the cast throws InvalidCastException
      /// before any node is built.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.NotEq, expression2, TokenPositions.Of(2, "T_NOTEQUAL", parseState)));
      }

      /// <summary>
      /// One shared instance is enough because the action has no fields of its own, so reusing it
      /// across parses carries nothing over.
      /// </summary>
      internal static readonly NotEqualRule Instance = new NotEqualRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class DoubleColonRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal DoubleColonRule()
      {
      }

      /// <summary>
      /// Same shape as NotEqualRule but with the :: token mapped to BinaryOperator.Scope; for x::y
      /// the result is BinaryOp(x, Scope, y) with the T_COLONCOLON position from slot 2.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.Scope, expression2, TokenPositions.Of(2, "T_COLONCOLON", parseState)));
      }

      internal static readonly DoubleColonRule Instance = new DoubleColonRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class MemberAccessRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal MemberAccessRule()
      {
      }

      /// <summary>
      /// Slot 3 is an Identifier rather than an Expression, so it is wrapped with NewIdentifier to
      /// let the Dot node keep Expression on both sides; for a.b the tree is BinaryOp(a, Dot,
      /// Identifier b).
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Identifier identifier = (Identifier)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.Dot, Expression.NewIdentifier(identifier), TokenPositions.Of(2, "T_DOT", parseState)));
      }

      internal static readonly MemberAccessRule Instance = new MemberAccessRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class MemberCallAccessRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal MemberCallAccessRule()
      {
      }

      /// <summary>
      /// Expects six slots in the order expression, dot, name, left paren, arguments, right paren;
      /// the slot numbers passed to TokenPositions.Of below must stay in step with that order.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Identifier name = (Identifier)parseState.GetInput(3);
        Expression expression2 = (Expression)parseState.GetInput(5);
        // The call node is built first, and its positions are the parentheses at slots 4 and 6. It
        // then becomes the right side of a Dot. So a.f(x) has the same shape as a.b, with
        // the call in place of the member name.
        Expression argument = Expression.NewCall(new ValueTuple<Identifier, Expression, ImmutableArray<Position>>(name, expression2, TokenPositions.Of(4, "T_LPAR", 6, "T_RPAR", parseState)));
        // The outer Dot node records only the T_DOT position from slot 2; the parenthesis
        // positions are stored solely on the inner call node.
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.Dot, argument, TokenPositions.Of(2, "T_DOT", parseState)));
      }

      internal static readonly MemberCallAccessRule Instance = new MemberCallAccessRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class RangeRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal RangeRule()
      {
      }

      /// <summary>
      /// Builds a DotDot node from a..b, so 1..10 becomes BinaryOp(1, DotDot, 10) carrying the
      /// T_DOTDOT position.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.DotDot, expression2, TokenPositions.Of(2, "T_DOTDOT", parseState)));
      }

      internal static readonly RangeRule Instance = new RangeRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class IsRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IsRule()
      {
      }

      /// <summary>
      /// The operator is fixed to BinaryOperator.Is no matter what text slot 2 holds, and the node
      /// position still comes from slot 2 under the name T_IS.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        string name = (string)parseState.GetInput(2);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.Is, expression2, TokenPositions.Of(2, "T_IS", parseState)));
      }

      internal static readonly IsRule Instance = new IsRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class AsRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal AsRule()
      {
      }

      /// <summary>
      /// Mirrors IsRule with BinaryOperator.As and the T_AS token; the right operand at slot 3 is
      /// taken as a general Expression, not a dedicated type node.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        string name = (string)parseState.GetInput(2);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewBinaryOp(new ValueTuple<Expression, BinaryOperator, Expression, ImmutableArray<Position>>(expression, BinaryOperator.As, expression2, TokenPositions.Of(2, "T_AS", parseState)));
      }

      internal static readonly AsRule Instance = new AsRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ConditionalRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ConditionalRule()
      {
      }

      /// <summary>
      /// The three sub-expressions are passed in source order (slots 1, 3, 5), and two positions
      /// are recorded, the ? at slot 2 and the : at slot 4, so c ? a : b keeps both delimiter
      /// locations.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        Expression expression3 = (Expression)parseState.GetInput(5);
        return Expression.NewConditional(new ValueTuple<Expression, Expression, Expression, ImmutableArray<Position>>(expression, expression2, expression3, TokenPositions.Of(2, "T_QUESTIONMARK", 4, "T_COLON", parseState)));
      }

      internal static readonly ConditionalRule Instance = new ConditionalRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class CallRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal CallRule()
      {
      }

      /// <summary>
      /// The callee is an Identifier at slot 1, so this rule only covers bare-name calls; a call on
      /// a member goes through MemberCallAccessRule instead. All arguments arrive as one Expression
      /// node at slot 3, and both parenthesis positions (slots 2 and 4) are kept.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Identifier name = (Identifier)parseState.GetInput(1);
        Expression expression = (Expression)parseState.GetInput(3);
        return Expression.NewCall(new ValueTuple<Identifier, Expression, ImmutableArray<Position>>(name, expression, TokenPositions.Of(2, "T_LPAR", 4, "T_RPAR", parseState)));
      }

      internal static readonly CallRule Instance = new CallRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ArrayIndexRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ArrayIndexRule()
      {
      }

      /// <summary>
      /// For a[i], slot 1 is the indexed expression and slot 3 the index; the bracket positions at
      /// slots 2 and 4 go onto the ArrayRef node.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewArrayRef(new ValueTuple<Expression, Expression, ImmutableArray<Position>>(expression, expression2, TokenPositions.Of(2, "T_LBRACK", 4, "T_RBRACK", parseState)));
      }

      internal static readonly ArrayIndexRule Instance = new ArrayIndexRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class InRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal InRule()
      {
      }

      /// <summary>
      /// Slot 4, not slot 3, holds the list, because the layout is expression, in, left bracket,
      /// list, right bracket; three token positions (slots 2, 3, 5) are recorded in that order. The
      /// text read from slot 2 does not affect the node.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        string name = (string)parseState.GetInput(2);
        Expression expression2 = (Expression)parseState.GetInput(4);
        return Expression.NewIn(new ValueTuple<Expression, Expression, ImmutableArray<Position>>(expression, expression2, TokenPositions.Of(2, "T_IN", 3, "T_LBRACK", 5, "T_RBRACK", parseState)));
      }

      internal static readonly InRule Instance = new InRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class EmptyExpressionRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal EmptyExpressionRule()
      {
      }

      /// <summary>
      /// Reads no slots at all, so it can reduce a production with no symbols; every reduction
      /// returns the same ExpressionEmpty value.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        return Expression.ExpressionEmpty;
      }

      internal static readonly EmptyExpressionRule Instance = new EmptyExpressionRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ParenthesizedRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ParenthesizedRule()
      {
      }

      /// <summary>
      /// Returns the slot 1 Expression unchanged, so no new node and no token positions are added
      /// at this level.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        return (Expression)parseState.GetInput(1);
      }

      internal static readonly ParenthesizedRule Instance = new ParenthesizedRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ExpressionPassThroughRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ExpressionPassThroughRule()
      {
      }

      /// <summary>
      /// Identical pass-through of slot 1; the cast means a non-Expression value in that slot
      /// throws here instead of travelling further up the tree.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        return (Expression)parseState.GetInput(1);
      }

      internal static readonly ExpressionPassThroughRule Instance = new ExpressionPassThroughRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ExpressionSequenceRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ExpressionSequenceRule()
      {
      }

      /// <summary>
      /// Joins two expressions around a comma at slot 2; whether a, b, c nests to the left or the
      /// right depends on which slot the grammar feeds a previous sequence into, not on this code.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        Expression expression = (Expression)parseState.GetInput(1);
        Expression expression2 = (Expression)parseState.GetInput(3);
        return Expression.NewExpressionSequence(new ValueTuple<Expression, Expression, ImmutableArray<Position>>(expression, expression2, TokenPositions.Of(2, "T_COMMA", parseState)));
      }

      internal static readonly ExpressionSequenceRule Instance = new ExpressionSequenceRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class IdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal IdentifierRule()
      {
      }

      /// <summary>
      /// Trim('"') removes every leading and trailing double-quote character, not just one pair:
      /// the text "Sales Header" in quotes becomes Sales Header, and a token consisting only of
      /// quotes becomes an empty name. A null token value would throw on Trim.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_ID", parseState));
      }

      /// <summary>
      /// Like every identifier rule below, the returned Identifier carries one position, taken from
      /// slot 1 under this rule's token name.
      /// </summary>
      internal static readonly IdentifierRule Instance = new IdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ActionIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ActionIdentifierRule()
      {
      }

      /// <summary>
      /// Builds an Identifier from a T_ACTION token, so an action keyword can stand where a name is
      /// expected; quote trimming works as in IdentifierRule.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_ACTION", parseState));
      }

      internal static readonly ActionIdentifierRule Instance = new ActionIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class EnumLiteralRule2 : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal EnumLiteralRule2()
      {
      }

      /// <summary>
      /// The token name passed to TokenPosition.Of is the only thing that differs between these
      /// identifier rules; the text handling is the same.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState));
      }

      internal static readonly EnumLiteralRule2 Instance = new EnumLiteralRule2();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class LiteralPropertyRule2 : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal LiteralPropertyRule2()
      {
      }

      /// <summary>
      /// For a literal-property keyword token, the Identifier text is the trimmed token text, so a
      /// quoted and an unquoted spelling produce the same name.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState));
      }

      internal static readonly LiteralPropertyRule2 Instance = new LiteralPropertyRule2();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class BooleanPropertyRule2 : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal BooleanPropertyRule2()
      {
      }

      /// <summary>
      /// Uses the same T_PROPERTYTYPE_BOOLEAN token name as BooleanPropertyTokenRule, so both rules
      /// give equal Identifiers for the same input.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState));
      }

      internal static readonly BooleanPropertyRule2 Instance = new BooleanPropertyRule2();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class SystemIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal SystemIdentifierRule()
      {
      }

      /// <summary>
      /// Turns the text of a T_SYSTEM token into a name, with the position taken from slot 1.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_SYSTEM", parseState));
      }

      internal static readonly SystemIdentifierRule Instance = new SystemIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class TableIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal TableIdentifierRule()
      {
      }

      /// <summary>
      /// A T_TABLE keyword becomes an Identifier here; the token name string must match the one
      /// TokenPosition.Of is given for slot 1, or that position lookup will target the wrong token
      /// name.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_TABLE", parseState));
      }

      internal static readonly TableIdentifierRule Instance = new TableIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class TableDataIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal TableDataIdentifierRule()
      {
      }

      /// <summary>
      /// Handles T_TABLEDATA tokens in the same way as the other single-token identifier rules.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_TABLEDATA", parseState));
      }

      internal static readonly TableDataIdentifierRule Instance = new TableDataIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class PageIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal PageIdentifierRule()
      {
      }

      /// <summary>
      /// Turns a T_PAGE keyword token into an Identifier, trimming quotes from the slot 1 text.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PAGE", parseState));
      }

      internal static readonly PageIdentifierRule Instance = new PageIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class ReportIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal ReportIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_REPORT tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_REPORT", parseState));
      }

      internal static readonly ReportIdentifierRule Instance = new ReportIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class CodeUnitIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal CodeUnitIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_CODEUNIT tokens; the returned value is an Identifier, not an
      /// Expression, so callers that need an Expression wrap it, as MemberAccessRule does with
      /// NewIdentifier.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_CODEUNIT", parseState));
      }

      internal static readonly CodeUnitIdentifierRule Instance = new CodeUnitIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class XmlPortIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal XmlPortIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_XMLPORT tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_XMLPORT", parseState));
      }

      internal static readonly XmlPortIdentifierRule Instance = new XmlPortIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class QueryIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal QueryIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_QUERY tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_QUERY", parseState));
      }

      internal static readonly QueryIdentifierRule Instance = new QueryIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class BooleanPropertyTokenRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal BooleanPropertyTokenRule()
      {
      }

      /// <summary>
      /// Behaves exactly like BooleanPropertyRule2, with the same token name and the same trimming.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState));
      }

      internal static readonly BooleanPropertyTokenRule Instance = new BooleanPropertyTokenRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class LookupIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal LookupIdentifierRule()
      {
      }

      /// <summary>
      /// Turns the text of a T_LOOKUP token into a name.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_LOOKUP", parseState));
      }

      internal static readonly LookupIdentifierRule Instance = new LookupIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class PlainIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal PlainIdentifierRule()
      {
      }

      /// <summary>
      /// Same token name and behaviour as IdentifierRule; for input "x" in quotes both return an
      /// Identifier named x at the slot 1 position.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_ID", parseState));
      }

      internal static readonly PlainIdentifierRule Instance = new PlainIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class DataSetIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal DataSetIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_DATASET tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_DATASET", parseState));
      }

      internal static readonly DataSetIdentifierRule Instance = new DataSetIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class FileUploadActionRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal FileUploadActionRule()
      {
      }

      /// <summary>
      /// Same conversion for T_FILEUPLOADACTION tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_FILEUPLOADACTION", parseState));
      }

      internal static readonly FileUploadActionRule Instance = new FileUploadActionRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class CaseIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal CaseIdentifierRule()
      {
      }

      /// <summary>
      /// A T_CASE keyword becomes an Identifier, so its text is kept as a name instead of acting as
      /// a keyword at this point.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_CASE", parseState));
      }

      internal static readonly CaseIdentifierRule Instance = new CaseIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class DataItemLinkIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal DataItemLinkIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_PROPERTYTYPE_DATAITEMLINK tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_DATAITEMLINK", parseState));
      }

      internal static readonly DataItemLinkIdentifierRule Instance = new DataItemLinkIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class TableRelationIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal TableRelationIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_PROPERTYTYPE_TABLERELATION tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLERELATION", parseState));
      }

      internal static readonly TableRelationIdentifierRule Instance = new TableRelationIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class TemporaryIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal TemporaryIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_TEMPORARY tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_TEMPORARY", parseState));
      }

      internal static readonly TemporaryIdentifierRule Instance = new TemporaryIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class NamespaceIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal NamespaceIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_NAMESPACE tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_NAMESPACE", parseState));
      }

      internal static readonly NamespaceIdentifierRule Instance = new NamespaceIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed class OrderByIdentifierRule : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal OrderByIdentifierRule()
      {
      }

      /// <summary>
      /// Same conversion for T_PROPERTYTYPE_ORDERBY tokens.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_ORDERBY", parseState));
      }

      internal static readonly OrderByIdentifierRule Instance = new OrderByIdentifierRule();
    }

    [DebuggerNonUserCode]
    [CompilerGenerated]
    [Serializable]
    internal sealed partial class DefaultParseAction2 : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      [CompilerGenerated]
      internal DefaultParseAction2()
      {
      }

      /// <summary>
      /// Converts a T_LOCAL token into an Identifier, with the same quote trimming and slot 1
      /// position as the other identifier rules.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return new Identifier(text.Trim('"'), TokenPosition.Of(1, "T_LOCAL", parseState));
      }
    }
  }
}
