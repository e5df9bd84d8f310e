/*
 * Builds syntax-tree values for filter expressions, field conditions, comparison operators,
 * condition lists and calculated formulas, one parser reduction at a time. Each nested class
 * overrides Invoke(IParseState) and keeps one shared static instance. Invoke reads the values
 * already on the parse stack for the current rule's right-hand symbols through GetInput, whose
 * positions are 1-based, and returns the new value as an object. Small actions yield plain
 * strings, booleans or CalcMethod members, and the larger actions read such values back from their
 * own rule positions, for example CalcFormulaRule, which combines a flag, a method, an identifier
 * list and a condition list.
 */
using System;
using Vallavan.Syntax;
using static ParserHelper;
using FSharpFunc = Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object>;
using FSharpList = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Condition>;
using IntrinsicFunctions = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using FSharpOption_FieldFilterExpressionExtra = Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>;
using ValueTuple_Expression_BinaryOperator_Expression_ImmutableArray_TokenPosition = System.ValueTuple<Vallavan.Syntax.Expression, Vallavan.Syntax.BinaryOperator, Vallavan.Syntax.Expression, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ValueTuple_UnaryOperator_Expression_ImmutableArray_TokenPosition = System.ValueTuple<Vallavan.Syntax.UnaryOperator, Vallavan.Syntax.Expression, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Syntax;

public static partial class Parser
{
    [Serializable]
    internal sealed partial class FieldConditionAllowEmpty : FSharpFunc
    {
        /// <summary>
        /// Builds a FIELD condition from the identifier at position 5, always with
        /// FieldFilterExpressionExtra(true, false). The three field-condition actions differ only
        /// in this flag pair and in where the identifier sits: (true, false) here, (false, true) in
        /// FieldConditionAllowNull and (true, true) in QualifiedFieldCondition.
        /// </summary>
        public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
        {
          // The string tokens at positions 1 and 3 are read and cast, but only the identifier at
          // position 5 goes into the node.
          string _1 = ((string)(parseState.GetInput(1)));
          string _3 = ((string)(parseState.GetInput(3)));
          Identifier _5 = ((Identifier)(parseState.GetInput(5)));
          FieldFilterExpressionExtra fieldFilterExpressionExtra = new FieldFilterExpressionExtra(true, false);
 return ConditionExpression.NewFIELD(_5, FSharpOption_FieldFilterExpressionExtra.Some(fieldFilterExpressionExtra));      }

         /// <summary>
         /// Each action is stateless, so a single shared instance is kept per class instead of one
         /// allocation per reduction.
         /// </summary>
         internal static readonly FieldConditionAllowEmpty FieldConditionAllowEmptyInstance = new FieldConditionAllowEmpty();
  }

  [Serializable]
  internal sealed class FieldConditionAllowNull : FSharpFunc
  {
         /// <summary>
         /// Same shape as FieldConditionAllowEmpty, with the identifier at position 5, but the
         /// extra flags are reversed to (false, true).
         /// </summary>
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
          string _3 = ((string)(parseState.GetInput(3)));
          Identifier _5 = ((Identifier)(parseState.GetInput(5)));
          FieldFilterExpressionExtra fieldFilterExpressionExtra1 = new FieldFilterExpressionExtra(false, true);
 return ConditionExpression.NewFIELD(_5, FSharpOption_FieldFilterExpressionExtra.Some(fieldFilterExpressionExtra1));
         }

         internal static readonly FieldConditionAllowNull FieldConditionAllowNullInstance = new FieldConditionAllowNull();
  }

  [Serializable]
  internal sealed class QualifiedFieldCondition : FSharpFunc
  {
         /// <summary>
         /// This rule has one more string token before the identifier, so the identifier is read
         /// from position 7 instead of 5, and both flags are set.
         /// </summary>
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
          string _3 = ((string)(parseState.GetInput(3)));
          string _5 = ((string)(parseState.GetInput(5)));
          Identifier _7 = ((Identifier)(parseState.GetInput(7)));
          FieldFilterExpressionExtra fieldFilterExpressionExtra2 = new FieldFilterExpressionExtra(true, true);
 return ConditionExpression.NewFIELD(_7, FSharpOption_FieldFilterExpressionExtra.Some(fieldFilterExpressionExtra2));
         }

         internal static readonly QualifiedFieldCondition QualifiedFieldConditionInstance = new QualifiedFieldCondition();
  }

  [Serializable]
  internal sealed class DataItemFieldPair : FSharpFunc
  {
         /// <summary>
         /// Pairs the identifiers at positions 1 and 3 into a DataItemField condition. Position 2
         /// is not read, and no extra flags are attached, unlike the FIELD actions above.
         /// </summary>
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Identifier _1 = ((Identifier)(parseState.GetInput(1)));
          Identifier _3 = ((Identifier)(parseState.GetInput(3)));
 return ConditionExpression.NewDataItemField(_1, _3);
         }

         internal static readonly DataItemFieldPair DataItemFieldPairInstance = new DataItemFieldPair();
  }

  [Serializable]
  internal sealed class NegatedUnaryFilter : FSharpFunc
  {
         /// <summary>
         /// Takes the operator text at position 1 and the operand at position 2 and wraps them
         /// unchanged as a unary filter. UnaryFilterWithOperator below builds exactly the same node
         /// from the same positions.
         /// </summary>
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
          // Stack values are boxed objects, so UnboxGeneric converts the value back to Expression
          // before the node is built.
          Expression _2 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(2)))));
 return FilterExpression.NewUnaryFilterExpression(_1, _2);
         }

         internal static readonly NegatedUnaryFilter NegatedUnaryFilterInstance = new NegatedUnaryFilter();
  }

  [Serializable]
  internal sealed class UnaryFilterWithOperator : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
          Expression _2 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(2)))));
 return FilterExpression.NewUnaryFilterExpression(_1, _2);
         }

         internal static readonly UnaryFilterWithOperator UnaryFilterWithOperatorInstance = new UnaryFilterWithOperator();
  }

  [Serializable]
  internal sealed class CompositeBinaryFilter : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // Joins two already-built filter expressions at positions 1 and 3 with the operator
          // string at position 2. Because the operands are FilterExpression rather than
          // Expression, composites can nest: feeding one result in as an operand gives
          // CompositeBinaryFilterExpression(CompositeBinaryFilterExpression(a, op, b), op2, c).
          FilterExpression _1 = ((FilterExpression)(IntrinsicFunctions.UnboxGeneric<FilterExpression>((parseState.GetInput(1)))));
          string _2 = ((string)(parseState.GetInput(2)));
          FilterExpression _3 = ((FilterExpression)(IntrinsicFunctions.UnboxGeneric<FilterExpression>((parseState.GetInput(3)))));
 return FilterExpression.NewCompositeBinaryFilterExpression(_1, _2, _3);
         }

         internal static readonly CompositeBinaryFilter CompositeBinaryFilterInstance = new CompositeBinaryFilter();
  }

  [Serializable]
  internal sealed class SimpleBinaryFilterExpr : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // Compares two plain expressions with the operator string at position 2, passing all
          // three through in order. For example, inputs a, "<=", b give
          // SimpleBinaryFilterExpression(a, "<=", b). The Second, Third and Fourth variants below
          // are identical.
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
          string _2 = ((string)(parseState.GetInput(2)));
          Expression _3 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(3)))));
 return FilterExpression.NewSimpleBinaryFilterExpression(_1, _2, _3);
         }

         internal static readonly SimpleBinaryFilterExpr SimpleBinaryFilterExprInstance = new SimpleBinaryFilterExpr();
  }

  [Serializable]
  internal sealed class SimpleBinaryFilterSecond : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
          string _2 = ((string)(parseState.GetInput(2)));
          Expression _3 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(3)))));
 return FilterExpression.NewSimpleBinaryFilterExpression(_1, _2, _3);
         }

         internal static readonly SimpleBinaryFilterSecond SimpleBinaryFilterSecondInstance = new SimpleBinaryFilterSecond();
  }

  [Serializable]
  internal sealed class RangeFromFilter : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // Takes a single expression at position 1 and builds a range-from filter with no upper
          // bound supplied. RangeFromFilterSecond builds the same node.
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
 return FilterExpression.NewRangeFromFilterExpression(_1);
         }

         internal static readonly RangeFromFilter RangeFromFilterInstance = new RangeFromFilter();
  }

  [Serializable]
  internal sealed class AtomicFilter : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
 // Wraps a lone expression as a filter with no operator, so an expression can stand where a filter
 // is expected.
 return FilterExpression.NewAtomicFilterExpression(_1);
         }

         internal static readonly AtomicFilter AtomicFilterInstance = new AtomicFilter();
  }

  [Serializable]
  internal sealed class ParenthesizedFilter : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // Only position 2 is read, so the node keeps the inner filter and the bracket tokens
          // around it leave no trace apart from the ParenthesizedFilterExpression wrapper itself.
          FilterExpression _2 = ((FilterExpression)(IntrinsicFunctions.UnboxGeneric<FilterExpression>((parseState.GetInput(2)))));
 return FilterExpression.NewParenthesizedFilterExpression(_2);
         }

         internal static readonly ParenthesizedFilter ParenthesizedFilterInstance = new ParenthesizedFilter();
  }

  [Serializable]
  internal sealed class AtomicFilterSecond : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
 return FilterExpression.NewAtomicFilterExpression(_1);
         }

         internal static readonly AtomicFilterSecond AtomicFilterSecondInstance = new AtomicFilterSecond();
  }

  [Serializable]
  internal sealed class SimpleBinaryFilterThird : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
          string _2 = ((string)(parseState.GetInput(2)));
          Expression _3 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(3)))));
 return FilterExpression.NewSimpleBinaryFilterExpression(_1, _2, _3);
         }

         internal static readonly SimpleBinaryFilterThird SimpleBinaryFilterThirdInstance = new SimpleBinaryFilterThird();
  }

  [Serializable]
  internal sealed class SimpleBinaryFilterFourth : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
          string _2 = ((string)(parseState.GetInput(2)));
          Expression _3 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(3)))));
 return FilterExpression.NewSimpleBinaryFilterExpression(_1, _2, _3);
         }

         internal static readonly SimpleBinaryFilterFourth SimpleBinaryFilterFourthInstance = new SimpleBinaryFilterFourth();
  }

  [Serializable]
  internal sealed class RangeFromFilterSecond : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
 return FilterExpression.NewRangeFromFilterExpression(_1);
         }

         internal static readonly RangeFromFilterSecond RangeFromFilterSecondInstance = new RangeFromFilterSecond();
  }

  [Serializable]
  internal sealed class IdentifierColonColonBinaryOp : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Identifier _1 = ((Identifier)(parseState.GetInput(1)));
          Identifier _3 = ((Identifier)(parseState.GetInput(3)));
 // Both sides of "::" arrive as bare identifiers and are wrapped with Expression.NewIdentifier
 // before they are combined with BinaryOperator.Scope. TokenPositions.Of(2, "T_COLONCOLON",
 // parseState) records where the operator token at position 2 sits. For example, a::b gives
 // BinaryOp(Identifier a, Scope, Identifier b, positions).
 return Expression.NewBinaryOp(new ValueTuple_Expression_BinaryOperator_Expression_ImmutableArray_TokenPosition(Expression.NewIdentifier(_1), BinaryOperator.Scope, Expression.NewIdentifier(_3), TokenPositions.Of(2, "T_COLONCOLON", parseState)));
         }

         internal static readonly IdentifierColonColonBinaryOp IdentifierColonColonBinaryOpInstance = new IdentifierColonColonBinaryOp();
  }

  [Serializable]
  internal sealed class DotBinaryOp : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
          Identifier _3 = ((Identifier)(parseState.GetInput(3)));
 // The left operand is already an Expression while the right one is a single identifier, so
 // applying this action repeatedly nests to the left. Taking the result for a.b with c gives
 // BinaryOp(BinaryOp(a, Dot, b), Dot, c), with each node holding the position of its own T_DOT
 // token at position 2.
 return Expression.NewBinaryOp(new ValueTuple_Expression_BinaryOperator_Expression_ImmutableArray_TokenPosition(_1, BinaryOperator.Dot, Expression.NewIdentifier(_3), TokenPositions.Of(2, "T_DOT", parseState)));
         }

         internal static readonly DotBinaryOp DotBinaryOpInstance = new DotBinaryOp();
  }

  [Serializable]
  internal sealed class NegateUnaryOp : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _2 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(2)))));
 // Here the operator token comes first, so the minus position is taken from symbol 1 and the
 // operand from symbol 2. For example, -x gives UnaryOp(Neg, x, positions of "-").
 return Expression.NewUnaryOp(new ValueTuple_UnaryOperator_Expression_ImmutableArray_TokenPosition(UnaryOperator.Neg, _2, TokenPositions.Of(1, "T_MINUS", parseState)));
         }

         internal static readonly NegateUnaryOp NegateUnaryOpInstance = new NegateUnaryOp();
  }

  [Serializable]
  internal sealed class UnboxExpression : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          Expression _1 = ((Expression)(IntrinsicFunctions.UnboxGeneric<Expression>((parseState.GetInput(1)))));
  // Passes the single child expression through unchanged, so this rule adds no node of its own to
  // the tree.
  return _1; }

         internal static readonly UnboxExpression UnboxExpressionInstance = new UnboxExpression();
  }

  [Serializable]
  internal sealed class LessThanLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // The operator actions read no input and return fixed operator text. That text becomes the string
 // the binary and unary filter actions read at their operator position, so the exact spelling
 // returned here is what ends up stored in the filter nodes.
 return "<"; }

         internal static readonly LessThanLiteral LessThanLiteralInstance = new LessThanLiteral();
  }

  [Serializable]
  internal sealed class GreaterThanLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return ">"; }

         internal static readonly GreaterThanLiteral GreaterThanLiteralInstance = new GreaterThanLiteral();
  }

  [Serializable]
  internal sealed class LessEqualLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "<="; }

         internal static readonly LessEqualLiteral LessEqualLiteralInstance = new LessEqualLiteral();
  }

  [Serializable]
  internal sealed class GreaterEqualLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return ">="; }

         internal static readonly GreaterEqualLiteral GreaterEqualLiteralInstance = new GreaterEqualLiteral();
  }

  [Serializable]
  internal sealed class EqualLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "="; }

         internal static readonly EqualLiteral EqualLiteralInstance = new EqualLiteral();
  }

  [Serializable]
  internal sealed class NotEqualLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "<>"; }

         internal static readonly NotEqualLiteral NotEqualLiteralInstance = new NotEqualLiteral();
  }

  [Serializable]
  internal sealed class RangeLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // The range operator text ".." is returned by three separate actions (RangeLiteral,
 // RangeLiteralAlt, RangeLiteralSecond), each as its own class and instance.
 return ".."; }

         internal static readonly RangeLiteral RangeLiteralInstance = new RangeLiteral();
  }

  [Serializable]
  internal sealed class PipeLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // "|" and "&" are returned as plain strings like the comparison operators, so any action that
 // reads an operator string can receive them as well.
 return "|"; }

         internal static readonly PipeLiteral PipeLiteralInstance = new PipeLiteral();
  }

  [Serializable]
  internal sealed class AmpersandLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "&"; }

         internal static readonly AmpersandLiteral AmpersandLiteralInstance = new AmpersandLiteral();
  }

  [Serializable]
  internal sealed class RangeLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // The Alt actions return the same strings as their counterparts above, so either reduction leaves
 // an identical value on the stack.
 return ".."; }

         internal static readonly RangeLiteralAlt RangeLiteralAltInstance = new RangeLiteralAlt();
  }

  [Serializable]
  internal sealed class LessThanLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "<"; }

         internal static readonly LessThanLiteralAlt LessThanLiteralAltInstance = new LessThanLiteralAlt();
  }

  [Serializable]
  internal sealed class GreaterThanLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return ">"; }

         internal static readonly GreaterThanLiteralAlt GreaterThanLiteralAltInstance = new GreaterThanLiteralAlt();
  }

  [Serializable]
  internal sealed class LessEqualLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "<="; }

         internal static readonly LessEqualLiteralAlt LessEqualLiteralAltInstance = new LessEqualLiteralAlt();
  }

  [Serializable]
  internal sealed class GreaterEqualLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return ">="; }

         internal static readonly GreaterEqualLiteralAlt GreaterEqualLiteralAltInstance = new GreaterEqualLiteralAlt();
  }

  [Serializable]
  internal sealed class EqualLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "="; }

         internal static readonly EqualLiteralAlt EqualLiteralAltInstance = new EqualLiteralAlt();
  }

  [Serializable]
  internal sealed class NotEqualLiteralAlt : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return "<>"; }

         internal static readonly NotEqualLiteralAlt NotEqualLiteralAltInstance = new NotEqualLiteralAlt();
  }

  [Serializable]
  internal sealed class RangeLiteralSecond : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return ".."; }

         internal static readonly RangeLiteralSecond RangeLiteralSecondInstance = new RangeLiteralSecond();
  }

  [Serializable]
  internal sealed class EmptyConditionList : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // Gives the empty condition list, so a formula with no conditions still yields a list and never
 // null.
 return Microsoft.FSharp.Collections.FSharpList<Condition>.Empty; }

         internal static readonly EmptyConditionList EmptyConditionListInstance = new EmptyConditionList();
  }

  [Serializable]
  internal sealed class ConditionListFromString : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
 // The string at position 1 is read but discarded, and the result is exactly the condition list
 // already built at position 3, with nothing added or removed.
 return ((FSharpList)(IntrinsicFunctions.UnboxGeneric<FSharpList>((parseState.GetInput(3)))));
         }

         internal static readonly ConditionListFromString ConditionListFromStringInstance = new ConditionListFromString();
  }

  [Serializable]
  internal sealed class CalcFormulaRule : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // The local names are crossed over: _2 holds the flag from position 1 and _1 the
          // CalcMethod from position 2, because the CalcFormula constructor takes the method first
          // and the flag second. Position 3 is not read.
          bool _2 = ((bool)(parseState.GetInput(1)));
          CalcMethod _1 = ((CalcMethod)(parseState.GetInput(2)));
          // The identifier list at position 4 holds the name parts in source order.
          Microsoft.FSharp.Collections.FSharpList<Identifier> _4 = ((Microsoft.FSharp.Collections.FSharpList<Identifier>)(IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Identifier>>((parseState.GetInput(4)))));
          FSharpList _5 = ((FSharpList)(IntrinsicFunctions.UnboxGeneric<FSharpList>((parseState.GetInput(5)))));
 // The spread [.. _4] copies the F# list into the collection QualifiedName takes, keeping the
 // order. For example, method Sum, flag true, identifiers [A; B] and conditions cs give
 // CalcFormula(Sum, true, QualifiedName([A, B]), cs).
 return new CalcFormula(_1, _2, new QualifiedName([.. _4]), _5);
         }

         internal static readonly CalcFormulaRule CalcFormulaRuleInstance = new CalcFormulaRule();
  }

  [Serializable]
  internal sealed class FalseLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 // FalseLiteral and TrueLiteral give the boolean that CalcFormulaRule reads from position 1, each
 // returned as a boxed bool.
 return false; }

         internal static readonly FalseLiteral FalseLiteralInstance = new FalseLiteral();
  }

  [Serializable]
  internal sealed class TrueLiteral : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
 return true; }

         internal static readonly TrueLiteral TrueLiteralInstance = new TrueLiteral();
  }

  [Serializable]
  internal sealed class CalcExistMethod : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          // Each method action reads the keyword token at position 1 and returns a fixed
          // CalcMethod member whatever that text is. That member is what CalcFormulaRule reads
          // from position 2.
          string _1 = ((string)(parseState.GetInput(1)));
 return CalcMethod.Exist;
         }

         internal static readonly CalcExistMethod CalcExistMethodInstance = new CalcExistMethod();
  }

  [Serializable]
  internal sealed class CalcCountMethod : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
 // Count follows the same pattern as Exist, with the keyword at position 1 read and only the enum
 // member returned.
 return CalcMethod.Count;
         }

         internal static readonly CalcCountMethod CalcCountMethodInstance = new CalcCountMethod();
  }

  [Serializable]
  internal sealed class CalcSumMethod : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
 // Sum is picked by which rule was reduced, not by the string read here.
 return CalcMethod.Sum;
         }

         internal static readonly CalcSumMethod CalcSumMethodInstance = new CalcSumMethod();
  }

  [Serializable]
  internal sealed class CalcAverageMethod : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
 // Average follows the same pattern, returning a fixed member no matter what text the token holds.
 return CalcMethod.Average;
         }

         internal static readonly CalcAverageMethod CalcAverageMethodInstance = new CalcAverageMethod();
  }

  [Serializable]
  internal sealed class CalcMinMethod : FSharpFunc
  {
         public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
         {
          string _1 = ((string)(parseState.GetInput(1)));
 // Min is the last method action in this set; like the others, it needs no parser state beyond
 // reading position 1.
 return CalcMethod.Min;
         }

         internal static readonly CalcMinMethod CalcMinMethodInstance = new CalcMinMethod();
  }
}
