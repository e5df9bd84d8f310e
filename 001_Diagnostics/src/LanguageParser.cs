/*
 * Parses C/AL statements: an LR parser turns the lexer's tokens into the syntax tree's statements
 * and expressions, using tables generated lazily, on first use, from the embedded grammar. The
 * token class gives each token kind an integer tag that the tables use. Kinds without a value
 * share one instance each, and the other kinds are subclasses that carry their text or number.
 * Each reduction action reads the values and positions of its production's symbols from the parse
 * state and builds one node. The actions must keep the order and count of the grammar's
 * productions, which Reductions checks when the tables are first built.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using FSharp.Text.Parsing;
using FsLexYacc.Generator;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Position = Vallavan.Syntax.Position;

#nullable disable

/// <summary>
/// The C/AL statement parser (fsyacc form): its tokens, the tables computed at first use from the grammar
/// LanguageParser.fsy (an embedded resource) and the semantic actions, one per production in the grammar's
/// order, that build the statements of a code block.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class LanguageParser
{
    /// <summary>The tokens of the lexer; tags in the order of the grammar's %token declarations.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class token
    {
        public static class Tags
        {
            /// <summary>
            /// The tables identify tokens only by these numbers. Each value must therefore match
            /// the token's place in the grammar's declarations and the tokenId member of the same
            /// name; T_EOF, the last, is 59.
            /// </summary>
            public const int T_ID = 0, T_STRING = 1, T_BIGINT = 2, T_REAL = 3, T_DATE = 4, T_TIME = 5, T_DATETIME = 6, T_INT = 7,
                T_BEGIN = 8, T_END = 9, T_IF = 10, T_THEN = 11, T_ELSE = 12, T_CASE = 13, T_OF = 14, T_WHILE = 15,
                T_DO = 16, T_REPEAT = 17, T_UNTIL = 18, T_FOR = 19, T_TO = 20, T_DOWNTO = 21, T_WITH = 22, T_EXIT = 23,
                T_ASSERTERROR = 24, T_NOT = 25, T_AND = 26, T_OR = 27, T_XOR = 28, T_DIV = 29, T_MOD = 30, T_IN = 31,
                T_TRUE = 32, T_FALSE = 33, T_ASSIGN = 34, T_PLUSEQ = 35, T_MINUSEQ = 36, T_MULTEQ = 37, T_DIVEQ = 38,
                T_PLUS = 39, T_MINUS = 40, T_MULT = 41, T_FSLASH = 42, T_EQUAL = 43, T_NOTEQUAL = 44, T_LT = 45, T_GT = 46,
                T_LE = 47, T_GE = 48, T_DOT = 49, T_DOTDOT = 50, T_SCOPE = 51, T_COLON = 52, T_COMMA = 53, T_SEMICOLON = 54,
                T_LPAR = 55, T_RPAR = 56, T_LBRACK = 57, T_RBRACK = 58, T_EOF = 59;
        }

        /// <summary>
        /// The tag that the parser tables read through the tag function given in tablesValue.
        /// </summary>
        public abstract int Tag { get; }

        /// <summary>The value a token carries (null for a token without one).</summary>
        internal virtual object Data => null;

        /// <summary>
        /// Each value case gets a new instance holding its text. The keyword and punctuation
        /// properties below return one shared instance per kind, so those tokens carry no value and
        /// differ only by tag.
        /// </summary>
        public static token NewT_ID(string item) => new T_ID(item);
        public static token NewT_STRING(string item) => new T_STRING(item);
        public static token NewT_BIGINT(string item) => new T_BIGINT(item);
        public static token NewT_REAL(string item) => new T_REAL(item);
        public static token NewT_DATE(string item) => new T_DATE(item);
        public static token NewT_TIME(string item) => new T_TIME(item);
        public static token NewT_DATETIME(string item) => new T_DATETIME(item);
        /// <summary>
        /// Takes only numbers that fit in an int; the lexer sends larger ones to NewT_BIGINT as
        /// text.
        /// </summary>
        public static token NewT_INT(int item) => new T_INT(item);
        public static token T_BEGIN { get; } = new Simple(Tags.T_BEGIN);
        public static token T_END { get; } = new Simple(Tags.T_END);
        public static token T_IF { get; } = new Simple(Tags.T_IF);
        public static token T_THEN { get; } = new Simple(Tags.T_THEN);
        public static token T_ELSE { get; } = new Simple(Tags.T_ELSE);
        public static token T_CASE { get; } = new Simple(Tags.T_CASE);
        public static token T_OF { get; } = new Simple(Tags.T_OF);
        public static token T_WHILE { get; } = new Simple(Tags.T_WHILE);
        public static token T_DO { get; } = new Simple(Tags.T_DO);
        public static token T_REPEAT { get; } = new Simple(Tags.T_REPEAT);
        public static token T_UNTIL { get; } = new Simple(Tags.T_UNTIL);
        public static token T_FOR { get; } = new Simple(Tags.T_FOR);
        public static token T_TO { get; } = new Simple(Tags.T_TO);
        public static token T_DOWNTO { get; } = new Simple(Tags.T_DOWNTO);
        public static token T_WITH { get; } = new Simple(Tags.T_WITH);
        public static token T_EXIT { get; } = new Simple(Tags.T_EXIT);
        public static token T_ASSERTERROR { get; } = new Simple(Tags.T_ASSERTERROR);
        public static token T_NOT { get; } = new Simple(Tags.T_NOT);
        public static token T_AND { get; } = new Simple(Tags.T_AND);
        public static token T_OR { get; } = new Simple(Tags.T_OR);
        public static token T_XOR { get; } = new Simple(Tags.T_XOR);
        public static token T_DIV { get; } = new Simple(Tags.T_DIV);
        public static token T_MOD { get; } = new Simple(Tags.T_MOD);
        public static token T_IN { get; } = new Simple(Tags.T_IN);
        public static token T_TRUE { get; } = new Simple(Tags.T_TRUE);
        public static token T_FALSE { get; } = new Simple(Tags.T_FALSE);
        public static token T_ASSIGN { get; } = new Simple(Tags.T_ASSIGN);
        public static token T_PLUSEQ { get; } = new Simple(Tags.T_PLUSEQ);
        public static token T_MINUSEQ { get; } = new Simple(Tags.T_MINUSEQ);
        public static token T_MULTEQ { get; } = new Simple(Tags.T_MULTEQ);
        public static token T_DIVEQ { get; } = new Simple(Tags.T_DIVEQ);
        public static token T_PLUS { get; } = new Simple(Tags.T_PLUS);
        public static token T_MINUS { get; } = new Simple(Tags.T_MINUS);
        public static token T_MULT { get; } = new Simple(Tags.T_MULT);
        public static token T_FSLASH { get; } = new Simple(Tags.T_FSLASH);
        public static token T_EQUAL { get; } = new Simple(Tags.T_EQUAL);
        public static token T_NOTEQUAL { get; } = new Simple(Tags.T_NOTEQUAL);
        public static token T_LT { get; } = new Simple(Tags.T_LT);
        public static token T_GT { get; } = new Simple(Tags.T_GT);
        public static token T_LE { get; } = new Simple(Tags.T_LE);
        public static token T_GE { get; } = new Simple(Tags.T_GE);
        public static token T_DOT { get; } = new Simple(Tags.T_DOT);
        public static token T_DOTDOT { get; } = new Simple(Tags.T_DOTDOT);
        public static token T_SCOPE { get; } = new Simple(Tags.T_SCOPE);
        public static token T_COLON { get; } = new Simple(Tags.T_COLON);
        public static token T_COMMA { get; } = new Simple(Tags.T_COMMA);
        public static token T_SEMICOLON { get; } = new Simple(Tags.T_SEMICOLON);
        public static token T_LPAR { get; } = new Simple(Tags.T_LPAR);
        public static token T_RPAR { get; } = new Simple(Tags.T_RPAR);
        public static token T_LBRACK { get; } = new Simple(Tags.T_LBRACK);
        public static token T_RBRACK { get; } = new Simple(Tags.T_RBRACK);
        public static token T_EOF { get; } = new Simple(Tags.T_EOF);

        /// <summary>
        /// Cuts the six characters of the "TOKEN_" prefix from the kind's name and appends the
        /// value, if any: an identifier x prints as "T_ID x", and BEGIN prints as "T_BEGIN".
        /// </summary>
        public override string ToString() => tokenTagToTokenId(Tag).ToString().Substring(6) + (Data == null ? "" : " " + Data);

        /// <summary>
        /// One class for every kind without a value, told apart only by the tag it is given.
        /// </summary>
        [Serializable]
        internal sealed class Simple : token
        {
            private readonly int tag;
            internal Simple(int tag) => this.tag = tag;
            public override int Tag => tag;
        }

        /// <summary>The cases that carry a value, each with its Item.</summary>
        [Serializable] public sealed class T_ID : token { internal T_ID(string item) => Item = item; public override int Tag => Tags.T_ID; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_STRING : token { internal T_STRING(string item) => Item = item; public override int Tag => Tags.T_STRING; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_BIGINT : token { internal T_BIGINT(string item) => Item = item; public override int Tag => Tags.T_BIGINT; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_REAL : token { internal T_REAL(string item) => Item = item; public override int Tag => Tags.T_REAL; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_DATE : token { internal T_DATE(string item) => Item = item; public override int Tag => Tags.T_DATE; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_TIME : token { internal T_TIME(string item) => Item = item; public override int Tag => Tags.T_TIME; public string Item { get; } internal override object Data => Item; }
        [Serializable] public sealed class T_DATETIME : token { internal T_DATETIME(string item) => Item = item; public override int Tag => Tags.T_DATETIME; public string Item { get; } internal override object Data => Item; }
        /// <summary>
        /// Data boxes the number, so the parser's value stack holds it as an object and
        /// In&lt;int&gt; unboxes it again.
        /// </summary>
        [Serializable] public sealed class T_INT : token { internal T_INT(int item) => Item = item; public override int Tag => Tags.T_INT; public int Item { get; } internal override object Data => Item; }
    }

    /// <summary>Token kinds as the parser tables number them; TOKEN_error and TOKEN_end_of_input follow the tokens.</summary>
    public enum tokenId
    {
        /// <summary>
        /// The members follow the token tags in the same order, so casting a tag below 60 gives its
        /// kind.
        /// </summary>
        TOKEN_T_ID, TOKEN_T_STRING, TOKEN_T_BIGINT, TOKEN_T_REAL, TOKEN_T_DATE, TOKEN_T_TIME, TOKEN_T_DATETIME,
        TOKEN_T_INT, TOKEN_T_BEGIN, TOKEN_T_END, TOKEN_T_IF, TOKEN_T_THEN, TOKEN_T_ELSE, TOKEN_T_CASE, TOKEN_T_OF,
        TOKEN_T_WHILE, TOKEN_T_DO, TOKEN_T_REPEAT, TOKEN_T_UNTIL, TOKEN_T_FOR, TOKEN_T_TO, TOKEN_T_DOWNTO,
        TOKEN_T_WITH, TOKEN_T_EXIT, TOKEN_T_ASSERTERROR, TOKEN_T_NOT, TOKEN_T_AND, TOKEN_T_OR, TOKEN_T_XOR,
        TOKEN_T_DIV, TOKEN_T_MOD, TOKEN_T_IN, TOKEN_T_TRUE, TOKEN_T_FALSE, TOKEN_T_ASSIGN, TOKEN_T_PLUSEQ,
        TOKEN_T_MINUSEQ, TOKEN_T_MULTEQ, TOKEN_T_DIVEQ, TOKEN_T_PLUS, TOKEN_T_MINUS, TOKEN_T_MULT, TOKEN_T_FSLASH,
        TOKEN_T_EQUAL, TOKEN_T_NOTEQUAL, TOKEN_T_LT, TOKEN_T_GT, TOKEN_T_LE, TOKEN_T_GE, TOKEN_T_DOT,
        TOKEN_T_DOTDOT, TOKEN_T_SCOPE, TOKEN_T_COLON, TOKEN_T_COMMA, TOKEN_T_SEMICOLON, TOKEN_T_LPAR, TOKEN_T_RPAR,
        /// <summary>
        /// The two extra kinds that the parser tables number after the grammar's tokens.
        /// </summary>
        TOKEN_T_LBRACK, TOKEN_T_RBRACK, TOKEN_T_EOF, TOKEN_error, TOKEN_end_of_input
    }



    /// <summary>
    /// Tags 0 to 59 map straight onto the enum. 60 is the error token and 62 is the end of input,
    /// as the parser tables number them. Every other value throws ArgumentOutOfRangeException.
    /// </summary>
    public static tokenId tokenTagToTokenId(int tokenIdx) =>
        tokenIdx < token.Tags.T_EOF + 1 ? (tokenId)tokenIdx
        : tokenIdx == token.Tags.T_EOF + 1 ? tokenId.TOKEN_error
        : tokenIdx == token.Tags.T_EOF + 3 ? tokenId.TOKEN_end_of_input
        : throw new ArgumentOutOfRangeException(nameof(tokenIdx), "tokenTagToTokenId: bad token");

    /// <summary>
    /// Computed once, on first use, from the grammar text. Both the parser tables and the count
    /// check in Reductions read it.
    /// </summary>
    private static readonly Lazy<ParserTables> generated = new Lazy<ParserTables>(() =>
        ParserGenerator.Generate(ParserBootstrap.GrammarResource.ReadText("LanguageParser.fsy")));

    /// <summary>
    /// Joins the generated tables with the actions, the token's tag and value functions, and an
    /// error handler. The actions array is passed as a Lazy and built by Reductions when it is
    /// first read. Every syntax error the parser reports is thrown as LanguageParseException,
    /// carrying the parser's context.
    /// </summary>
    private static readonly Lazy<Tables<token>> tablesValue = new Lazy<Tables<token>>(() =>
        generated.Value.ToTables<token>(new Lazy<FSharpFunc<IParseState, object>[]>(Reductions), FuncConvert.FromFunc((token t) => t.Tag),
            FuncConvert.FromFunc((token t) => t.Data),
            FuncConvert.FromAction<ParseErrorContext<token>>(ctx => throw new LanguageParserHelper.LanguageParseException<token>(ctx))));

    public static Tables<token> tables => tablesValue.Value;

    /// <summary>
    /// Wraps a C# lambda as the F# function type that the tables store.
    /// </summary>
    private static FSharpFunc<IParseState, object> R(Func<IParseState, object> f) => FuncConvert.FromFunc(f);

    /// <summary>
    /// Symbols are numbered from 1 in production order. The cast throws if the symbol's value has
    /// another type, and it unboxes a value type such as the int of T_INT.
    /// </summary>
    private static T In<T>(IParseState s, int i) => (T)s.GetInput(i);

    private static Statement S(IParseState s, int i) => (Statement)s.GetInput(i);

    private static Expression E(IParseState s, int i) => (Expression)s.GetInput(i);

    /// <summary>
    /// Line and column come from the symbol's start. The two offsets are its start and end
    /// character positions, so the span covers the whole symbol even when it runs over several
    /// lines.
    /// </summary>
    private static Position Pos(IParseState s, int i)
    {
        var a = s.InputStartPosition(i);
        var b = s.InputEndPosition(i);
        return new Position(a.pos_lnum, a.Column, a.pos_cnum, b.pos_cnum);
    }

    /// <summary>The positions of the given symbols (keywords and punctuation) of the production.</summary>
    private static ImmutableArray<Position> P(IParseState s, params int[] symbols)
    {
        // The capacity equals the symbol count, and exactly one position is added per symbol.
        // MoveToImmutable needs this, because it throws unless the builder is full.
        var b = ImmutableArray.CreateBuilder<Position>(symbols.Length);
        foreach (int i in symbols)
            b.Add(Pos(s, i));
        return b.MoveToImmutable();
    }

    /// <summary>
    /// Drops empty statements instead of wrapping them. "x := 1;" parses as the assignment followed
    /// by an empty statement, and the result is just the assignment; two empty statements give the
    /// empty statement. A sequence node gets no positions of its own.
    /// </summary>
    private static Statement Sequence(Statement a, Statement b) =>
        a.IsStmtEmpty ? b : b.IsStmtEmpty ? a : Statement.NewStmtSequence((a, b, ImmutableArray<Position>.Empty));

    /// <summary>
    /// For a production Exp op Exp: symbols 1 and 3 are the operands, and symbol 2 is the operator,
    /// whose position is kept.
    /// </summary>
    private static Expression Binary(IParseState s, BinaryOperator op) => Expression.NewBinaryOp((E(s, 1), op, E(s, 3), P(s, 2)));

    /// <summary>
    /// Takes an identifier token's text and removes the surrounding double quotes, so a quoted No.
    /// becomes No. A lone double quote is kept as it is, since the length check needs two
    /// characters.
    /// </summary>
    private static Identifier Id(IParseState s, int i)
    {
        string name = In<string>(s, i);
        if (name.Length >= 2 && name[0] == '"' && name[^1] == '"')
            name = name.Substring(1, name.Length - 2);
        // The position is that of the whole token, quotes included.
        return new Identifier(name, Pos(s, i));
    }

    /// <summary>
    /// One action per grammar production, in the grammar's order. The tables call an action by its
    /// production index, so adding, dropping or moving one here without the same change in the
    /// grammar makes every later production build the wrong node. The first action throws Accept
    /// with the start symbol's value, which the fsyacc engine catches to end the parse with that
    /// result.
    /// </summary>
    private static FSharpFunc<IParseState, object>[] Reductions()
    {
        // Each action reads its symbols by their 1-based place in the production. In the
        // if-then-else action, E(s,2) is the condition, S(s,4) and S(s,6) are the branches, and
        // P(s,1,3,5) holds the positions of the keywords between them. EXIT and EXIT() both give
        // StmtExitNone and differ only in the positions kept, one against three. An empty optional
        // expression list, and the missing bound after "e..", both become ExpressionEmpty.
        var r = new List<FSharpFunc<IParseState, object>>
        {
            R(s => throw new Accept(s.GetInput(1))),                                               // _startstart : start
            R(s => S(s, 1)),                                                                        // start : Statements EOF
            R(s => S(s, 1)),                                                                        // Statements : Statement
            R(s => Sequence(S(s, 1), S(s, 3))),                                                     // Statements ; Statement
            R(s => Statement.StmtEmpty),                                                            // Statement : <empty>
            R(s => Statement.NewStmtBlock((S(s, 2), P(s, 1, 3)))),                                  // BEGIN .. END
            R(s => Statement.NewStmtIfThenElse((E(s, 2), S(s, 4), S(s, 6), P(s, 1, 3, 5)))),
            R(s => Statement.NewStmtIfThen((E(s, 2), S(s, 4), P(s, 1, 3)))),
            R(s => Statement.NewStmtCase((E(s, 2), In<Case>(s, 4), In<CaseElse>(s, 5), P(s, 1, 3, 6)))),
            R(s => Statement.NewStmtWhile((E(s, 2), S(s, 4), P(s, 1, 3)))),
            R(s => Statement.NewStmtRepeat((S(s, 2), E(s, 4), P(s, 1, 3)))),
            R(s => Statement.NewStmtFor((E(s, 2), E(s, 4), ForDirection.To, E(s, 6), S(s, 8), P(s, 1, 3, 5, 7)))),
            R(s => Statement.NewStmtFor((E(s, 2), E(s, 4), ForDirection.DownTo, E(s, 6), S(s, 8), P(s, 1, 3, 5, 7)))),
            R(s => Statement.NewStmtWith((E(s, 2), S(s, 4), P(s, 1, 3)))),
            R(s => Statement.NewStmtExitNone(P(s, 1))),                                             // EXIT
            R(s => Statement.NewStmtExitNone(P(s, 1, 2, 3))),                                       // EXIT()
            R(s => Statement.NewStmtExit((E(s, 3), P(s, 1, 2, 4)))),                                // EXIT(e)
            R(s => Statement.NewStmtAssertError((S(s, 2), P(s, 1)))),
            R(s => Statement.NewStmtAssign((E(s, 1), AssignOperator.Assign, E(s, 3), P(s, 2)))),
            R(s => Statement.NewStmtAssign((E(s, 1), AssignOperator.PlusAssign, E(s, 3), P(s, 2)))),
            R(s => Statement.NewStmtAssign((E(s, 1), AssignOperator.MinusAssign, E(s, 3), P(s, 2)))),
            R(s => Statement.NewStmtAssign((E(s, 1), AssignOperator.MultAssign, E(s, 3), P(s, 2)))),
            R(s => Statement.NewStmtAssign((E(s, 1), AssignOperator.DivAssign, E(s, 3), P(s, 2)))),
            R(s => Statement.NewStmtExp(E(s, 1))),                                                  // Statement : Exp
            R(s => Case.CaseEmpty),                                                                 // CaseSeq : <empty>
            R(s => s.GetInput(1)),                                                                  // Case
            R(s => Case.NewCaseSequence((In<Case>(s, 1), In<Case>(s, 3), P(s, 2)))),                // Case ; CaseSeq
            R(s => Case.NewCase((E(s, 1), S(s, 3), P(s, 2)))),                                      // Case : ExpSeq : Statement
            R(s => CaseElse.CaseElseEmpty),                                                         // CaseElse : <empty>
            R(s => CaseElse.NewCaseElse((S(s, 2), P(s, 1)))),
            R(s => Expression.NewIdentifier(Id(s, 1))),                                             // Exp : ID
            R(s => Expression.NewInteger((In<int>(s, 1), P(s, 1)))),
            R(s => Expression.NewBigInt((In<string>(s, 1), P(s, 1)))),
            R(s => Expression.NewReal((In<string>(s, 1), P(s, 1)))),
            R(s => Expression.NewString((Unquote(In<string>(s, 1)), P(s, 1)))),
            R(s => Expression.NewDate((In<string>(s, 1), P(s, 1)))),
            R(s => Expression.NewTime((In<string>(s, 1), P(s, 1)))),
            R(s => Expression.NewDateTime((In<string>(s, 1), P(s, 1)))),
            R(s => Expression.NewTrue(P(s, 1))),
            R(s => Expression.NewFalse(P(s, 1))),
            R(s => Expression.NewBracketedExpression((E(s, 2), P(s, 1, 3)))),
            R(s => Expression.NewUnaryOp((UnaryOperator.Not, E(s, 2), P(s, 1)))),
            R(s => Expression.NewUnaryOp((UnaryOperator.Neg, E(s, 2), P(s, 1)))),
            R(s => Expression.NewUnaryOp((UnaryOperator.Pos, E(s, 2), P(s, 1)))),
            R(s => Binary(s, BinaryOperator.Plus)),
            R(s => Binary(s, BinaryOperator.Minus)),
            R(s => Binary(s, BinaryOperator.Mult)),
            R(s => Binary(s, BinaryOperator.DDiv)),
            R(s => Binary(s, BinaryOperator.IDiv)),
            R(s => Binary(s, BinaryOperator.Mod)),
            R(s => Binary(s, BinaryOperator.And)),
            R(s => Binary(s, BinaryOperator.Or)),
            R(s => Binary(s, BinaryOperator.Xor)),
            R(s => Binary(s, BinaryOperator.Lt)),
            R(s => Binary(s, BinaryOperator.Gt)),
            R(s => Binary(s, BinaryOperator.Eq)),
            R(s => Binary(s, BinaryOperator.Le)),
            R(s => Binary(s, BinaryOperator.Ge)),
            R(s => Binary(s, BinaryOperator.NotEq)),
            R(s => Binary(s, BinaryOperator.DotDot)),
            R(s => Expression.NewBinaryOp((E(s, 1), BinaryOperator.DotDot, Expression.ExpressionEmpty, P(s, 2)))),   // e..
            R(s => Binary(s, BinaryOperator.Scope)),
            R(s => Expression.NewBinaryOp((E(s, 1), BinaryOperator.Dot, Expression.NewIdentifier(Id(s, 3)), P(s, 2)))),
            R(s => Expression.NewBinaryOp((E(s, 1), BinaryOperator.Dot, Expression.NewCall((Id(s, 3), E(s, 5), P(s, 4, 6))), P(s, 2)))),
            R(s => Expression.NewCall((Id(s, 1), E(s, 3), P(s, 2, 4)))),                           // ID ( args )
            R(s => Expression.NewArrayRef((E(s, 1), E(s, 3), P(s, 2, 4)))),
            R(s => Expression.NewIn((E(s, 1), E(s, 4), P(s, 2, 3, 5)))),
            R(s => Expression.ExpressionEmpty),                                                     // ExpSeqOpt : <empty>
            R(s => s.GetInput(1)),
            R(s => s.GetInput(1)),                                                                  // ExpSeq : Exp
            R(s => Expression.NewExpressionSequence((E(s, 1), E(s, 3), P(s, 2)))),
        };
        // Checked when the actions are first built. If the list and the grammar's production count
        // differ, for example 70 actions against 71 productions, building the tables fails with
        // InvalidOperationException naming both counts, instead of running with shifted actions.
        if (r.Count != generated.Value.ReductionSymbolCounts.Length)
            throw new InvalidOperationException($"LanguageParser: {r.Count} actions for {generated.Value.ReductionSymbolCounts.Length} productions");
        return r.ToArray();
    }

    /// <summary>
    /// Removes the enclosing single quotes of a string literal and turns each doubled quote into
    /// one: 'it''s' becomes it's. Text without a quote at both ends is returned unchanged.
    /// </summary>
    private static string Unquote(string s) =>
        s.Length >= 2 && s[0] == '\'' && s[^1] == '\'' ? s.Substring(1, s.Length - 2).Replace("''", "'") : s;
}

/// <summary>Helpers of the C/AL statement parser.</summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class LanguageParserHelper
{
    /// <summary>A syntax error of the statement parser, with the parser's context (expected tokens in ShiftTokens).</summary>
    [Serializable]
    public sealed class LanguageParseException<tok> : Exception
    {
        /// <summary>
        /// The message is the context's ToString text, and the context itself is kept whole for
        /// callers.
        /// </summary>
        public LanguageParseException(ParseErrorContext<tok> context) : base(context.ToString()) => Context = context;

        public ParseErrorContext<tok> Context { get; }
    }
}
