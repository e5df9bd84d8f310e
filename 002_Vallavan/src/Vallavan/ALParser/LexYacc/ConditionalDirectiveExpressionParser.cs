/*
 * Exposes the conditional-expression parsers and keyword lists built in ConditionalParsers as
 * properties. It also defines the singleton function objects those parsers use: character tests
 * for identifiers, and builders for Symbol, And, Or and Not nodes. The dependency runs both ways.
 * Reading any property here triggers the ConditionalParsers static constructor, and that
 * constructor reads these properties and the Instance fields while it assigns its own fields. Each
 * nested class is stateless and shared through its Instance field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FParsec;
using static FParsec.CharParsers;
using static FParsec.Primitives;
using Vallavan.Syntax;
using ParserBootstrap;

namespace Vallavan.ALParser.LexYacc;

public static partial class ConditionalDirectiveExpressionParser
{
    /// <summary>
    /// Parses a whole input string as one expression and fails on any leftover text.
    /// </summary>
    internal static FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> Parser
    {
        get
        {
            return ConditionalParsers.CompleteExpressionParser;
        }
    }

    internal static FSharpFunc<CharStream<Unit>, Reply<string>> IdentifierParser
    {
        get
        {
            return ConditionalParsers.IdentifierParser;
        }
    }

    internal static FSharpFunc<char, bool> IdentifierStartChar
    {
        get
        {
            return ConditionalParsers.IdentifierStartTest;
        }
    }

    internal static FSharpFunc<char, bool> IdentifierPartChar
    {
        get
        {
            return ConditionalParsers.IdentifierPartTest;
        }
    }

    internal static FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> SymbolParser
    {
        get
        {
            return ConditionalParsers.SymbolParser;
        }
    }

    internal static OperatorPrecedenceParser<ConditionalDirectiveExpression, Unit, Unit> OperatorParser
    {
        get
        {
            return ConditionalParsers.OperatorParser;
        }
    }

    /// <summary>
    /// Returns the operator parser's full expression parser, which is used both inside parentheses
    /// and as the body of Parser.
    /// </summary>
    internal static FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> ParenthesizedParser
    {
        get
        {
            return ConditionalParsers.ExpressionParser;
        }
    }

    internal static FSharpFunc<CharStream<Unit>, Reply<ConditionalDirectiveExpression>> TermParser
    {
        get
        {
            return ConditionalParsers.TermParser;
        }
    }

    internal static FSharpList<string> NotKeywords
    {
        get
        {
            return ConditionalParsers.NotKeywords;
        }
    }

    internal static FSharpList<string> AndKeywords
    {
        get
        {
            return ConditionalParsers.AndKeywords;
        }
    }

    internal static FSharpList<string> OrKeywords
    {
        get
        {
            return ConditionalParsers.OrKeywords;
        }
    }

    internal sealed class IdentifierStartTest : FSharpFunc<char, bool>
    {
        internal static readonly IdentifierStartTest Instance = new IdentifierStartTest();

        internal IdentifierStartTest()
        {
        }

        public override bool Invoke(char c)
        {
            // Setting bit 0x20 folds ASCII upper case to lower case, and the unsigned subtraction
            // turns anything below 'a' into a huge value, so a single comparison tests 'a' to 'z'.
            // For 'Q' (0x51) this gives 0x71 and then 16 <= 25, true. For '[' (0x5B) it gives '{'
            // and then 26, false. For '@' it gives '`', which wraps to uint.MaxValue, false.
            bool isAsciiLetter = (uint)(c | 32) - 'a' <= 'z' - 'a';
            // Digits are excluded here, so an identifier cannot start with one, and non-ASCII
            // letters fail the test.
            return isAsciiLetter || c == '_';
        }
    }

    internal sealed class IdentifierPartTest : FSharpFunc<char, bool>
    {
        internal static readonly IdentifierPartTest Instance = new IdentifierPartTest();

        internal IdentifierPartTest()
        {
        }

        public override bool Invoke(char c)
        {
            bool isAsciiLetter = (uint)(c | 32) - 'a' <= 'z' - 'a';
            // The same unsigned trick: '5' gives 5 <= 9, true, while '/' wraps around to
            // uint.MaxValue and fails.
            bool isAsciiDigit = (uint)(c - '0') <= '9' - '0';
            return isAsciiLetter || isAsciiDigit || c == '_';
        }
    }

    internal sealed class SymbolFromName : FSharpFunc<string, ConditionalDirectiveExpression>
    {
        internal static readonly SymbolFromName Instance = new SymbolFromName();

        internal SymbolFromName()
        {
        }

        public override ConditionalDirectiveExpression Invoke(string name)
        {
            // The name keeps its original casing, since no case folding happens here.
            return ConditionalDirectiveExpression.NewSymbol(PreprocessorSymbol.NewName(name));
        }
    }

    /// <summary>
    /// A two-argument closure, so the infix operator can pass both operands in one call instead of
    /// going through a curried function.
    /// </summary>
    internal sealed class AndCombiner : OptimizedClosures.FSharpFunc<ConditionalDirectiveExpression, ConditionalDirectiveExpression, ConditionalDirectiveExpression>
    {
        internal static readonly AndCombiner Instance = new AndCombiner();

        internal AndCombiner()
        {
        }

        public override ConditionalDirectiveExpression Invoke(ConditionalDirectiveExpression left, ConditionalDirectiveExpression right)
        {
            return ConditionalDirectiveExpression.NewAnd(left, right);
        }
    }

    internal sealed class OrCombiner : OptimizedClosures.FSharpFunc<ConditionalDirectiveExpression, ConditionalDirectiveExpression, ConditionalDirectiveExpression>
    {
        internal static readonly OrCombiner Instance = new OrCombiner();

        internal OrCombiner()
        {
        }

        public override ConditionalDirectiveExpression Invoke(ConditionalDirectiveExpression left, ConditionalDirectiveExpression right)
        {
            return ConditionalDirectiveExpression.NewOr(left, right);
        }
    }

    /// <summary>
    /// A one-argument closure for the prefix not operator.
    /// </summary>
    internal sealed class NotCombiner : FSharpFunc<ConditionalDirectiveExpression, ConditionalDirectiveExpression>
    {
        internal static readonly NotCombiner Instance = new NotCombiner();

        internal NotCombiner()
        {
        }

        public override ConditionalDirectiveExpression Invoke(ConditionalDirectiveExpression operand)
        {
            return ConditionalDirectiveExpression.NewNot(operand);
        }
    }
}
