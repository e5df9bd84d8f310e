/*
 * Supplies the semantic actions that an FSharp.Text.Parsing parser runs when it reduces statement,
 * case, for-direction, assignment-operator and calc-method rules. Each action is a stateless
 * FSharpFunc. Its Invoke reads the values of the rule's right-hand-side symbols from IParseState
 * by one-based index, casts them to syntax-tree types, and returns the result boxed as object. The
 * small actions produce values that larger actions then receive as inputs: ForDirection goes to
 * ForAction, AssignOperator to AssignAction, and Case and CaseElse to CaseAction. Keyword
 * positions are collected by TokenPositions.Of from symbol indexes and names, and each class
 * exposes one shared static instance.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FSharp.Text;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;
using static ParserHelper;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Action for a rule whose first symbol carries a string token value. It always yields
    /// CalcMethod.Max, whatever that text is. Like every class here it has no instance fields, so
    /// its result depends only on the parse state it is given.
    /// </summary>
    [Serializable]
    internal sealed class MaxCalcAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal MaxCalcAction()
      {
      }

      /// <summary>
      /// GetInput is one-based, so index 1 is the first symbol of the reduced rule. The cast throws
      /// InvalidCastException if that slot holds something other than a string.
      /// </summary>
      public override object Invoke(IParseState parseState)
      {
        string input = (string)parseState.GetInput(1);
        return CalcMethod.Max;
      }

      /// <summary>
      /// Single shared instance. Invoke keeps no state between calls, so one object serves every
      /// reduction of this rule.
      /// </summary>
      internal static readonly MaxCalcAction MaxCalcInstance = new MaxCalcAction();
    }

    /// <summary>
    /// Same shape as MaxCalcAction, but it yields CalcMethod.Lookup.
    /// </summary>
    [Serializable]
    internal sealed class LookupCalcAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal LookupCalcAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string input = (string)parseState.GetInput(1);
        return CalcMethod.Lookup;
      }

      internal static readonly LookupCalcAction LookupCalcInstance = new LookupCalcAction();
    }

    /// <summary>
    /// Returns null without reading any symbol, so it works even for a rule with an empty
    /// right-hand side. Whatever receives this value must accept null.
    /// </summary>
    [Serializable]
    internal sealed class NullResultAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal NullResultAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return null;
      }

      internal static readonly NullResultAction NullResultInstance = new NullResultAction();
    }

    /// <summary>
    /// Reads symbol 2 rather than 1, so the rule has one symbol before the identifier.
    /// </summary>
    [Serializable]
    internal sealed class SomeIdentifierAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal SomeIdentifierAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Identifier input = (Identifier)parseState.GetInput(2);
        // Wrapping the identifier in FSharpOption.Some gives the caller an F# option rather than a
        // bare Identifier.
        return FSharpOption<Identifier>.Some(input);
      }

      internal static readonly SomeIdentifierAction SomeIdentifierInstance = new SomeIdentifierAction();
    }

    /// <summary>
    /// Matches a begin, statement, end sequence. It returns a reference System.Tuple of the inner
    /// statement and the keyword positions, not a Statement node. StatementBlockAction reads the
    /// same three symbols but wraps them in NewStmtBlock instead.
    /// </summary>
    [Serializable]
    internal sealed class BlockTupleAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal BlockTupleAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Statement item = (Statement)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        // TokenPositions.Of takes pairs of symbol index and token name, followed by parseState.
        // Here index 1 is T_BEGIN and index 3 is T_END.
        return new Tuple<Statement, ImmutableArray<Position>>(item, TokenPositions.Of(1, "T_BEGIN", 3, "T_END", parseState));
      }

      internal static readonly BlockTupleAction BlockTupleInstance = new BlockTupleAction();
    }

    /// <summary>
    /// Pass-through for a rule with a single Statement symbol. The child value is returned
    /// unchanged, so a null child flows straight through, while a non-Statement value fails the
    /// cast.
    /// </summary>
    [Serializable]
    internal sealed class UnboxStatementAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal UnboxStatementAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return (Statement)parseState.GetInput(1);
      }

      internal static readonly UnboxStatementAction UnboxStatementInstance = new UnboxStatementAction();
    }

    /// <summary>
    /// Joins two statements around a semicolon into one StmtSequence node.
    /// </summary>
    [Serializable]
    internal sealed class StatementSequenceAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal StatementSequenceAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        // For 'a := 1; b := 2', symbol 1 is the first assignment, symbol 2 is the semicolon token
        // and symbol 3 is the second assignment. Only the semicolon's position is recorded.
        Statement item = (Statement)parseState.GetInput(1);
        Statement item2 = (Statement)parseState.GetInput(3);
        return Statement.NewStmtSequence(new ValueTuple<Statement, Statement, ImmutableArray<Position>>(item, item2, TokenPositions.Of(2, "T_SEMICOLON", parseState)));
      }

      internal static readonly StatementSequenceAction StatementSequenceInstance = new StatementSequenceAction();
    }

    /// <summary>
    /// Returns the shared StmtEmpty case without reading input, so a rule with nothing to read can
    /// still produce a Statement.
    /// </summary>
    [Serializable]
    internal sealed class EmptyStatementAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal EmptyStatementAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return Statement.StmtEmpty;
      }

      internal static readonly EmptyStatementAction EmptyStatementInstance = new EmptyStatementAction();
    }

    /// <summary>
    /// Builds a block node from begin, statement, end. The begin and end positions are kept
    /// alongside the inner statement.
    /// </summary>
    [Serializable]
    internal sealed class StatementBlockAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal StatementBlockAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Statement item = (Statement)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        return Statement.NewStmtBlock(new ValueTuple<Statement, ImmutableArray<Position>>(item, TokenPositions.Of(1, "T_BEGIN", 3, "T_END", parseState)));
      }

      internal static readonly StatementBlockAction StatementBlockInstance = new StatementBlockAction();
    }

    /// <summary>
    /// Handles the six-symbol conditional: if, condition, then, statement, else, statement.
    /// </summary>
    [Serializable]
    internal sealed class IfThenElseAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal IfThenElseAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Statement item2 = (Statement)parseState.GetInput(4);
        string t3 = (string)parseState.GetInput(5);
        Statement item3 = (Statement)parseState.GetInput(6);
        // The condition and both branches are stored in source order. Keyword positions are taken
        // from indexes 1, 3 and 5, with none for the condition or the branches.
        return Statement.NewStmtIfThenElse(new ValueTuple<Expression, Statement, Statement, ImmutableArray<Position>>(item, item2, item3, TokenPositions.Of(1, "T_IF", 3, "T_THEN", 5, "T_ELSE", parseState)));
      }

      internal static readonly IfThenElseAction IfThenElseInstance = new IfThenElseAction();
    }

    /// <summary>
    /// Four-symbol conditional without an else part. It uses the same indexes as the first four of
    /// IfThenElseAction.
    /// </summary>
    [Serializable]
    internal sealed class IfThenAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal IfThenAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Statement item2 = (Statement)parseState.GetInput(4);
        return Statement.NewStmtIfThen(new ValueTuple<Expression, Statement, ImmutableArray<Position>>(item, item2, TokenPositions.Of(1, "T_IF", 3, "T_THEN", parseState)));
      }

      internal static readonly IfThenAction IfThenInstance = new IfThenAction();
    }

    /// <summary>
    /// Handles case, selector expression, of, case list, else part, end.
    /// </summary>
    [Serializable]
    internal sealed class CaseAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Case item2 = (Case)parseState.GetInput(4);
        // Symbol 5 is a CaseElse built by CaseElseAction or CaseElseEmptyAction, so any else
        // keyword position is stored inside that node. That is why only indexes 1, 3 and 6 are
        // passed to TokenPositions.Of.
        CaseElse item3 = (CaseElse)parseState.GetInput(5);
        string t3 = (string)parseState.GetInput(6);
        return Statement.NewStmtCase(new ValueTuple<Expression, Case, CaseElse, ImmutableArray<Position>>(item, item2, item3, TokenPositions.Of(1, "T_CASE", 3, "T_OF", 6, "T_END", parseState)));
      }

      internal static readonly CaseAction CaseInstance = new CaseAction();
    }

    /// <summary>
    /// Handles while, condition, do, statement. Positions are kept for the while and do keywords.
    /// </summary>
    [Serializable]
    internal sealed class WhileAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal WhileAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Statement item2 = (Statement)parseState.GetInput(4);
        return Statement.NewStmtWhile(new ValueTuple<Expression, Statement, ImmutableArray<Position>>(item, item2, TokenPositions.Of(1, "T_WHILE", 3, "T_DO", parseState)));
      }

      internal static readonly WhileAction WhileInstance = new WhileAction();
    }

    /// <summary>
    /// Handles repeat, statement, until, condition.
    /// </summary>
    [Serializable]
    internal sealed class RepeatAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal RepeatAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Statement item = (Statement)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Expression item2 = (Expression)parseState.GetInput(4);
        // Because the body comes before the condition in the source, the tuple holds the statement
        // first and the expression second, the reverse of WhileAction.
        return Statement.NewStmtRepeat(new ValueTuple<Statement, Expression, ImmutableArray<Position>>(item, item2, TokenPositions.Of(1, "T_REPEAT", 3, "T_UNTIL", parseState)));
      }

      internal static readonly RepeatAction RepeatInstance = new RepeatAction();
    }

    /// <summary>
    /// Handles the eight-symbol counting loop.
    /// </summary>
    [Serializable]
    internal sealed class ForAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ForAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        // Example 'for i := 1 to 10 do s': symbol 2 is i, 3 is the assign token, 4 is 1, 5 is
        // ForDirection.To, 6 is 10 and 8 is s. Symbol 3 is skipped here, but its position is still
        // recorded below.
        Expression item2 = (Expression)parseState.GetInput(4);
        ForDirection item3 = (ForDirection)parseState.GetInput(5);
        Expression item4 = (Expression)parseState.GetInput(6);
        string t2 = (string)parseState.GetInput(7);
        Statement item5 = (Statement)parseState.GetInput(8);
        // Index 5 is listed under the nonterminal name ForDirection rather than a token name,
        // because the direction keyword reaches this rule already reduced by ForDirectionUpAction
        // or ForDirectionDownAction.
        return Statement.NewStmtFor(new ValueTuple<Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>>(item, item2, item3, item4, item5, TokenPositions.Of(1, "T_FOR", 3, "T_ASSIGN", 5, "ForDirection", 7, "T_DO", parseState)));
      }

      internal static readonly ForAction ForInstance = new ForAction();
    }

    /// <summary>
    /// Handles foreach, element expression, in, collection expression, do, statement. Keyword
    /// positions come from indexes 1, 3 and 5.
    /// </summary>
    [Serializable]
    internal sealed class ForEachAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ForEachAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Expression item2 = (Expression)parseState.GetInput(4);
        string t3 = (string)parseState.GetInput(5);
        Statement item3 = (Statement)parseState.GetInput(6);
        return Statement.NewStmtForEach(new ValueTuple<Expression, Expression, Statement, ImmutableArray<Position>>(item, item2, item3, TokenPositions.Of(1, "T_FOREACH", 3, "T_IN", 5, "T_DO", parseState)));
      }

      internal static readonly ForEachAction ForEachInstance = new ForEachAction();
    }

    /// <summary>
    /// Handles with, expression, do, statement. Positions are kept for the with and do keywords.
    /// </summary>
    [Serializable]
    internal sealed class WithAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal WithAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Expression item = (Expression)parseState.GetInput(2);
        string t2 = (string)parseState.GetInput(3);
        Statement item2 = (Statement)parseState.GetInput(4);
        return Statement.NewStmtWith(new ValueTuple<Expression, Statement, ImmutableArray<Position>>(item, item2, TokenPositions.Of(1, "T_WITH", 3, "T_DO", parseState)));
      }

      internal static readonly WithAction WithInstance = new WithAction();
    }

    /// <summary>
    /// Handles a bare exit keyword with no argument. Only that keyword's position is stored.
    /// </summary>
    [Serializable]
    internal sealed class ExitNoneAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ExitNoneAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        return Statement.NewStmtExitNone(TokenPositions.Of(1, "T_EXIT", parseState));
      }

      internal static readonly ExitNoneAction ExitNoneInstance = new ExitNoneAction();
    }

    /// <summary>
    /// Handles 'exit ( e )'.
    /// </summary>
    [Serializable]
    internal sealed class ExitAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ExitAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        // The expression sits at symbol 3, between the parentheses. The positions for exit, the
        // left parenthesis and the right parenthesis come from indexes 1, 2 and 4.
        Expression item = (Expression)parseState.GetInput(3);
        return Statement.NewStmtExit(new ValueTuple<Expression, ImmutableArray<Position>>(item, TokenPositions.Of(1, "T_EXIT", 2, "T_LPAR", 4, "T_RPAR", parseState)));
      }

      internal static readonly ExitAction ExitInstance = new ExitAction();
    }

    /// <summary>
    /// Handles a single break keyword and keeps only its position.
    /// </summary>
    [Serializable]
    internal sealed class BreakAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal BreakAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        return Statement.NewStmtBreak(TokenPositions.Of(1, "T_BREAK", parseState));
      }

      internal static readonly BreakAction BreakInstance = new BreakAction();
    }

    /// <summary>
    /// Handles a keyword followed by a statement. The statement is stored together with the
    /// keyword's position only.
    /// </summary>
    [Serializable]
    internal sealed class AssertErrorAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssertErrorAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Statement item = (Statement)parseState.GetInput(2);
        return Statement.NewStmtAssertError(new ValueTuple<Statement, ImmutableArray<Position>>(item, TokenPositions.Of(1, "T_ASSERTERROR", parseState)));
      }

      internal static readonly AssertErrorAction AssertErrorInstance = new AssertErrorAction();
    }

    /// <summary>
    /// Builds an assignment statement from target, operator and value.
    /// </summary>
    [Serializable]
    internal sealed class AssignAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Expression item = (Expression)parseState.GetInput(1);
        AssignOperator item2 = (AssignOperator)parseState.GetInput(2);
        Expression item3 = (Expression)parseState.GetInput(3);
        // For 'x += 1', symbol 1 is x, symbol 2 is the PlusAssign value from
        // AssignOperatorTwoAction, and symbol 3 is 1. The position at 2 is recorded under the
        // nonterminal name AssignOp, since the operator arrives already reduced.
        return Statement.NewStmtAssign(new ValueTuple<Expression, AssignOperator, Expression, ImmutableArray<Position>>(item, item2, item3, TokenPositions.Of(2, "AssignOp", parseState)));
      }

      internal static readonly AssignAction AssignInstance = new AssignAction();
    }

    /// <summary>
    /// Wraps a bare expression as a statement. Unlike the other statement builders, it records no
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ExpressionStatementAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Expression item = (Expression)parseState.GetInput(1);
        return Statement.NewStmtExp(item);
      }

      internal static readonly ExpressionStatementAction ExpressionStatementInstance = new ExpressionStatementAction();
    }

    /// <summary>
    /// Reads the keyword token at symbol 1 and returns ForDirection.To. ForAction later receives
    /// this value as its symbol 5.
    /// </summary>
    [Serializable]
    internal sealed class ForDirectionUpAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ForDirectionUpAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        return ForDirection.To;
      }

      internal static readonly ForDirectionUpAction ForDirectionUpInstance = new ForDirectionUpAction();
    }

    /// <summary>
    /// Counterpart of ForDirectionUpAction that returns ForDirection.DownTo.
    /// </summary>
    [Serializable]
    internal sealed class ForDirectionDownAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal ForDirectionDownAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        return ForDirection.DownTo;
      }

      internal static readonly ForDirectionDownAction ForDirectionDownInstance = new ForDirectionDownAction();
    }

    /// <summary>
    /// Builds one case branch in the form label, colon, statement.
    /// </summary>
    [Serializable]
    internal sealed class CaseItemAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseItemAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Expression item = (Expression)parseState.GetInput(1);
        Statement item2 = (Statement)parseState.GetInput(3);
        // For '1: s', the expression 1 is symbol 1, the colon is symbol 2 and s is symbol 3. Only
        // the colon's position is stored.
        return Case.NewCase(new ValueTuple<Expression, Statement, ImmutableArray<Position>>(item, item2, TokenPositions.Of(2, "T_COLON", parseState)));
      }

      internal static readonly CaseItemAction CaseItemInstance = new CaseItemAction();
    }

    /// <summary>
    /// Returns the shared CaseEmpty value without reading input. CaseSequenceWithEmptyAction also
    /// uses it as a filler.
    /// </summary>
    [Serializable]
    internal sealed class CaseEmptyAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseEmptyAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return Case.CaseEmpty;
      }

      internal static readonly CaseEmptyAction CaseEmptyInstance = new CaseEmptyAction();
    }

    /// <summary>
    /// Pass-through for a rule with a single Case symbol. The child is returned unchanged after the
    /// cast.
    /// </summary>
    [Serializable]
    internal sealed class CaseUnboxAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseUnboxAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return (Case)parseState.GetInput(1);
      }

      internal static readonly CaseUnboxAction CaseUnboxInstance = new CaseUnboxAction();
    }

    /// <summary>
    /// Handles a case item followed by a semicolon and nothing else.
    /// </summary>
    [Serializable]
    internal sealed class CaseSequenceWithEmptyAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseSequenceWithEmptyAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Case item = (Case)parseState.GetInput(1);
        // Using CaseEmpty as the second half gives the same CaseSequence shape that
        // CaseSequenceAction builds from 'a; b', so a trailing semicolon needs no separate node
        // type.
        return Case.NewCaseSequence(new ValueTuple<Case, Case, ImmutableArray<Position>>(item, Case.CaseEmpty, TokenPositions.Of(2, "T_SEMICOLON", parseState)));
      }

      internal static readonly CaseSequenceWithEmptyAction CaseSequenceWithEmptyInstance = new CaseSequenceWithEmptyAction();
    }

    /// <summary>
    /// Joins two case lists around a semicolon. Symbols 1 and 3 are the lists and symbol 2 is the
    /// separator.
    /// </summary>
    [Serializable]
    internal sealed class CaseSequenceAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseSequenceAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        Case item = (Case)parseState.GetInput(1);
        Case item2 = (Case)parseState.GetInput(3);
        return Case.NewCaseSequence(new ValueTuple<Case, Case, ImmutableArray<Position>>(item, item2, TokenPositions.Of(2, "T_SEMICOLON", parseState)));
      }

      internal static readonly CaseSequenceAction CaseSequenceInstance = new CaseSequenceAction();
    }

    /// <summary>
    /// Used when a case statement has no else part. CaseAction then receives CaseElseEmpty as its
    /// symbol 5.
    /// </summary>
    [Serializable]
    internal sealed class CaseElseEmptyAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseElseEmptyAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return CaseElse.CaseElseEmpty;
      }

      internal static readonly CaseElseEmptyAction CaseElseEmptyInstance = new CaseElseEmptyAction();
    }

    /// <summary>
    /// Handles else followed by a statement. It stores the else keyword's position, which
    /// CaseAction does not record itself.
    /// </summary>
    [Serializable]
    internal sealed class CaseElseAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal CaseElseAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        string t = (string)parseState.GetInput(1);
        Statement item = (Statement)parseState.GetInput(2);
        return CaseElse.NewCaseElse(new ValueTuple<Statement, ImmutableArray<Position>>(item, TokenPositions.Of(1, "T_ELSE", parseState)));
      }

      internal static readonly CaseElseAction CaseElseInstance = new CaseElseAction();
    }

    /// <summary>
    /// This and the next four actions read no input, and each returns one fixed AssignOperator
    /// case: Assign here, then PlusAssign, MinusAssign, MultAssign and DivAssign. AssignAction
    /// consumes the result as its symbol 2.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorOneAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignOperatorOneAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return AssignOperator.Assign;
      }

      /// <summary>
      /// Shared instance of a stateless action. The same pattern holds for the instances below.
      /// </summary>
      internal static readonly AssignOperatorOneAction AssignOperatorOneInstance = new AssignOperatorOneAction();
    }

    /// <summary>
    /// Returns PlusAssign for AssignAction.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorTwoAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignOperatorTwoAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return AssignOperator.PlusAssign;
      }

      internal static readonly AssignOperatorTwoAction AssignOperatorTwoInstance = new AssignOperatorTwoAction();
    }

    /// <summary>
    /// Returns MinusAssign for AssignAction.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorThreeAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignOperatorThreeAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return AssignOperator.MinusAssign;
      }

      internal static readonly AssignOperatorThreeAction AssignOperatorThreeInstance = new AssignOperatorThreeAction();
    }

    /// <summary>
    /// Returns MultAssign for AssignAction.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorFourAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignOperatorFourAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return AssignOperator.MultAssign;
      }

      internal static readonly AssignOperatorFourAction AssignOperatorFourInstance = new AssignOperatorFourAction();
    }

    /// <summary>
    /// Returns DivAssign for AssignAction.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorFiveAction : FSharpFunc<IParseState, object>
    {
      [DebuggerNonUserCode]
      internal AssignOperatorFiveAction()
      {
      }

      public override object Invoke(IParseState parseState)
      {
        return AssignOperator.DivAssign;
      }

      internal static readonly AssignOperatorFiveAction AssignOperatorFiveInstance = new AssignOperatorFiveAction();
    }

    [Serializable]
    internal sealed partial class PassThroughExpression : FSharpFunc<IParseState, object>
    {
      /// <summary>
      /// DebuggerNonUserCode marks the constructor as non-user code, so debuggers step over it by
      /// default, as with the other action constructors.
      /// </summary>
      [DebuggerNonUserCode]
      internal PassThroughExpression()
      {
      }
    }
  }
}
