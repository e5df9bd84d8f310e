using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FParsec;
using Vallavan.Syntax;
using static FParsec.CharParsers;
using static FParsec.Primitives;

namespace Vallavan.ALParser.LexYacc;

public static partial class ConditionalDirectiveExpressionParser
{
    /// <summary>What must follow a keyword operator: no identifier character (so "notebook" is a symbol), then blanks.</summary>
    private static FSharpFunc<CharStream<Unit>, Reply<Unit>> AfterKeyword() =>
        op_GreaterGreaterDot<Unit, Unit, Unit>(notFollowedBy<char, Unit>(satisfy<Unit>(IdentifierPartChar)), spaces<Unit>());

    /// <summary>Adds each spelling of a left-associative infix keyword operator with the given precedence.</summary>
    internal static void AddInfixKeywordOperator(FSharpList<string> keywords, int precedence, FSharpFunc<ConditionalDirectiveExpression, FSharpFunc<ConditionalDirectiveExpression, ConditionalDirectiveExpression>> combiner)
    {
        foreach (string keyword in keywords)
            OperatorParser.AddOperator(new InfixOperator<ConditionalDirectiveExpression, Unit, Unit>(keyword, AfterKeyword(), precedence, Associativity.Left, combiner));
    }

    /// <summary>Adds each spelling of a prefix keyword operator with the given precedence.</summary>
    internal static void AddPrefixKeywordOperator(FSharpList<string> keywords, int precedence, FSharpFunc<ConditionalDirectiveExpression, ConditionalDirectiveExpression> combiner)
    {
        foreach (string keyword in keywords)
            OperatorParser.AddOperator(new PrefixOperator<ConditionalDirectiveExpression, Unit, Unit>(keyword, AfterKeyword(), precedence, true, combiner));
    }

    /// <summary>Parses the condition of an #if or #elif line (symbols, not, and, or, brackets).</summary>
    public static FSharpResult<ConditionalDirectiveExpression, string> Parse(string text)
    {
        ParserResult<ConditionalDirectiveExpression, Unit> result = run(Parser, text);
        return result is ParserResult<ConditionalDirectiveExpression, Unit>.Success success
            ? FSharpResult<ConditionalDirectiveExpression, string>.NewOk(success.Item1)
            : FSharpResult<ConditionalDirectiveExpression, string>.NewError(((ParserResult<ConditionalDirectiveExpression, Unit>.Failure)result).Item1);
    }
}
