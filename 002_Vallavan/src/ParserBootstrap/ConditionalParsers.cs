/*
 * Builds the FParsec parsers for preprocessor conditional expressions in one static constructor.
 * Identifiers become symbols, and a term is either a symbol or a parenthesized expression. An
 * operator-precedence parser joins terms with the not, and and or keywords. The constructor reads
 * its own fields back through the ConditionalDirectiveExpressionParser properties, so each field
 * must be assigned before a later step reads it; reordering the steps would hand null to the
 * combinators. The term parser is set on the operator parser only after both exist, which closes
 * the recursion between parentheses and expressions.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FParsec;
using Vallavan.ALParser.LexYacc;
using Vallavan.Syntax;
using static FParsec.CharParsers;
using static FParsec.Primitives;

namespace ParserBootstrap;

internal static class ConditionalParsers
{
    /// <summary>
    /// One expression followed by end of input, so text left over after the expression makes the
    /// parse fail.
    /// </summary>
    internal static readonly FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> CompleteExpressionParser;

    internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> IdentifierParser;

    internal static readonly FSharpFunc<char, bool> IdentifierStartTest;

    internal static readonly FSharpFunc<char, bool> IdentifierPartTest;

    internal static readonly FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> SymbolParser;

    internal static readonly OperatorPrecedenceParser<ConditionalDirectiveExpression, Unit, Unit> OperatorParser;

    internal static readonly FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> ExpressionParser;

    internal static readonly FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> TermParser;

    internal static readonly FSharpList<string> NotKeywords;

    internal static readonly FSharpList<string> AndKeywords;

    internal static readonly FSharpList<string> OrKeywords;

    internal static int ParserInitCount;

    static ConditionalParsers()
    {
        IdentifierStartTest = ConditionalDirectiveExpressionParser.IdentifierStartTest.Instance;
        IdentifierPartTest = ConditionalDirectiveExpressionParser.IdentifierPartTest.Instance;

        var identifierOptions = new IdentifierOptions(
            FSharpOption<FSharpFunc<char, bool>>.Some(ConditionalDirectiveExpressionParser.IdentifierStartChar),
            FSharpOption<FSharpFunc<char, bool>>.Some(ConditionalDirectiveExpressionParser.IdentifierPartChar),
            null, null, null, null, null, null, null, null);
        IdentifierParser = identifier<Unit>(identifierOptions);

        // Maps each parsed identifier to a Symbol node and keeps the name text as written.
        SymbolParser = op_BarGreaterGreater<string, Unit, ConditionalDirectiveExpression>(
            ConditionalDirectiveExpressionParser.IdentifierParser,
            ConditionalDirectiveExpressionParser.SymbolFromName.Instance);

        OperatorParser = new OperatorPrecedenceParser<ConditionalDirectiveExpression, Unit, Unit>();
        ExpressionParser = ConditionalDirectiveExpressionParser.OperatorParser.ExpressionParser;

        // Each token parser consumes the spaces after it, so whitespace may separate terms and
        // operators; only trailing whitespace is consumed, never leading.
        var symbolTerm = op_DotGreaterGreater<ConditionalDirectiveExpression, Unit, Unit>(
            ConditionalDirectiveExpressionParser.SymbolParser, spaces<Unit>());
        var openParenthesis = op_GreaterGreaterDot<string, Unit, Unit>(pstring<Unit>("("), spaces<Unit>());
        var closeParenthesis = op_GreaterGreaterDot<string, Unit, Unit>(pstring<Unit>(")"), spaces<Unit>());
        // The parentheses wrap the full operator expression, which itself uses TermParser, so
        // nesting such as (a or (b and c)) recurses through the operator parser.
        var parenthesizedTerm = between<Unit, Unit, Unit, ConditionalDirectiveExpression>(
            openParenthesis, closeParenthesis, ConditionalDirectiveExpressionParser.ParenthesizedParser);
        TermParser = op_LessBarGreater<ConditionalDirectiveExpression, Unit>(symbolTerm, parenthesizedTerm);
        ConditionalDirectiveExpressionParser.OperatorParser.TermParser = ConditionalDirectiveExpressionParser.TermParser;

        // Every upper and lower case spelling is listed: eight for each three-letter keyword and
        // four for or, which covers each possible casing.
        NotKeywords = ListModule.OfArray(new[] { "not", "Not", "nOt", "noT", "NOT", "nOT", "NoT", "NOt" });
        AndKeywords = ListModule.OfArray(new[] { "and", "And", "aNd", "anD", "AND", "aND", "AnD", "ANd" });
        OrKeywords = ListModule.OfArray(new[] { "or", "Or", "oR", "OR" });

        // Higher numbers bind tighter in the operator-precedence parser; with not 3, and 2 and or
        // 1, "not a and b or c" groups as ((not a) and b) or c.
        ConditionalDirectiveExpressionParser.AddInfixKeywordOperator(ConditionalDirectiveExpressionParser.AndKeywords, 2, ConditionalDirectiveExpressionParser.AndCombiner.Instance);
        ConditionalDirectiveExpressionParser.AddInfixKeywordOperator(ConditionalDirectiveExpressionParser.OrKeywords, 1, ConditionalDirectiveExpressionParser.OrCombiner.Instance);
        ConditionalDirectiveExpressionParser.AddPrefixKeywordOperator(ConditionalDirectiveExpressionParser.NotKeywords, 3, ConditionalDirectiveExpressionParser.NotCombiner.Instance);

        CompleteExpressionParser = op_DotGreaterGreater<ConditionalDirectiveExpression, Unit, Unit>(
            ConditionalDirectiveExpressionParser.ParenthesizedParser, eof<Unit>());
    }
}
