/*
 * Builds a set of FParsec parsers for literal values, strings and names over a CharStream carrying
 * UserState, and stores each one in a static readonly field the first time the type is used. Small
 * pieces such as quotes, a dot, digit runs and keywords are joined with sequencing operators (.>>,
 * >>., pipe2, pipe3), alternatives (<|>), mappers (|>>) and a labelling operator (<!>). Several
 * literal parsers pass a curried factory, which takes the parsed value and then a position list,
 * into an ExpressionParser wrapper class. The constructor reads members of ExpressionParser and
 * never its own fields, and it ends by setting fields on ExpressionParser.ParserSingletonHolder.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Syntax;
using static FParsec.Primitives;
using static FParsecUtil;
using static FParsec.CharParsers;
using static ExpressionParser;

namespace Diagnostics
{
    internal static class ParserCatalog
    {
        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> SingleQuoteParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> DotParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> BigIntLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> BigIntDigitsParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> DateLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> DateDigitsParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> TimeOrDateTimeLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> SimpleWordParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> SimpleNameParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> AdvancedNameParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<TimeOrDateTime>> TimeOrDateTimeSuffixParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> FalseLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> FalseKeywordParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> TrueLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> TrueKeywordParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> RealOrIntegerLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<FParsec.CharParsers.NumberLiteral>> NumberLiteralParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Expression>> StringExpressionParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> QuotedStringParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> NormalStringCharsParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> EscapedStringCharsParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> InnerStringCharsParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> UnquotedIdentifierParser;

        internal static readonly FSharpFunc<char, bool> IsWordCharFunction;

        internal static readonly FSharpFunc<char, bool> IsSymbolCharFunction;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> QuotedIdentifierParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> InnerQuotedIdentifierParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<string>> DoubleQuoteParser;

        internal static readonly FSharpFunc<FParsec.CharStream<UserState>, FParsec.Reply<Identifier>> IdentifierParser;

        internal static int ParserCounter;

        /// <summary>
        /// Fields are assigned in the order written, but no step reads an earlier field of this
        /// class, so the order matters only for the local factory variables, each of which is
        /// declared just before the wrapper that uses it.
        /// </summary>
        static ParserCatalog()
        {
            SingleQuoteParser = pstring<UserState>("'");
            DotParser = pstring<UserState>(".");
            // Needs one or more characters accepted by acz, then a literal "L", which .>> matches
            // but drops, before ada maps the digit text; for example "123L" gives ada the string
            // "123".
            BigIntDigitsParser = op_BarGreaterGreater<string, UserState, string>(op_DotGreaterGreater<string, UserState, string>(many1Satisfy<UserState>(ExpressionParser.BigIntCharPredicates.acz), pstring<UserState>("L")), ExpressionParser.BigIntSuffixMapper.ada);
            FSharpFunc<string, FSharpFunc<FSharpList<Position>, Expression>> bigIntFactory = BigIntFactory.adb;
            // The label string passed to <!> is the only change made to the wrapper; the curried
            // factory produces the Expression once the wrapper supplies the value and the position
            // list.
            BigIntLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.BigIntParser(bigIntFactory), "calBigInt");
            // After the digits and "D", notFollowedByString "T" rejects input whose "D" is
            // followed by "T", so text ending in "DT" is not taken as this literal. The check does
            // not consume the "T".
            DateDigitsParser = op_BarGreaterGreater<string, UserState, string>(op_DotGreaterGreater<string, UserState, Unit>(op_DotGreaterGreater<string, UserState, string>(many1Satisfy<UserState>(ExpressionParser.DateCharPredicates.adc), pstring<UserState>("D")), notFollowedByString<UserState>("T")), ExpressionParser.DateSuffixMapper.ade);
            FSharpFunc<string, FSharpFunc<FSharpList<Position>, Expression>> dateFactory = DateFactory.adf;
            DateLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.DateParser(dateFactory), "calDate");
            SimpleWordParser = many1Satisfy<UserState>(ExpressionParser.WordCharPredicates.adg);
            // jvz must not be followed by a dot. Because jvz has already consumed the name when
            // the check fails, a dotted input such as "a.b" fails here after input has been
            // consumed.
            SimpleNameParser = op_LessBangGreater<string, UserState>(op_DotGreaterGreater<string, UserState, Unit>(ExpressionParser.jvz, notFollowedByString<UserState>(".")), "simple");
            // pipe3 runs jvz, calDot and jvz in sequence and passes all three results to adh, so
            // this form accepts exactly one dot between two name parts.
            AdvancedNameParser = op_LessBangGreater<string, UserState>(pipe3<string, UserState, string, string, string>(ExpressionParser.jvz, ExpressionParser.calDot, ExpressionParser.jvz, ExpressionParser.AdvancedNameBuilder.adh), "advanced");
            // attempt lets jwb start again from the original position when jwa fails after
            // consuming input. The suffix must then be "DT" or "T", and adi receives both strings.
            TimeOrDateTimeSuffixParser = pipe2<string, UserState, string, TimeOrDateTime>(op_LessBarGreater<string, UserState>(attempt(ExpressionParser.jwa), ExpressionParser.jwb), op_LessBarGreater<string, UserState>(pstring<UserState>("DT"), pstring<UserState>("T")), ExpressionParser.TimeOrDateTimeBuilder.adi);
            FSharpFunc<TimeOrDateTime, FSharpFunc<FSharpList<Position>, Expression>> timeOrDateTimeFactory = ExpressionParser.TimeOrDateTimeFactory.adj;
            TimeOrDateTimeLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.TimeOrDateTimeParser(timeOrDateTimeFactory), "calTimeOrDateTime");
            // pstring is case-sensitive, so "false" does not match. The notFollowedBy check
            // rejects "FALSEX", "FALSE1" and "FALSE_" so that identifiers starting with the
            // keyword are left alone; the result is still the string "FALSE".
            FalseKeywordParser = op_DotGreaterGreater<string, UserState, Unit>(pstring<UserState>("FALSE"), notFollowedBy<char, UserState>(op_LessBarGreater<char, UserState>(op_LessBarGreater<char, UserState>(asciiLetter<UserState>(), digit<UserState>()), pchar<UserState>('_'))));
            FSharpFunc<string, FSharpFunc<FSharpList<Position>, Expression>> falseFactory = FalseKeywordPredicate.adk;
            FalseLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.FalseParser(falseFactory), "calFalse");
            // Matches "TRUE" under the same rule as the FALSE keyword, so "TRUE_x" is not read as
            // the keyword.
            TrueKeywordParser = op_DotGreaterGreater<string, UserState, Unit>(pstring<UserState>("TRUE"), notFollowedBy<char, UserState>(op_LessBarGreater<char, UserState>(op_LessBarGreater<char, UserState>(asciiLetter<UserState>(), digit<UserState>()), pchar<UserState>('_'))));
            FSharpFunc<string, FSharpFunc<FSharpList<Position>, Expression>> trueFactory = TrueKeywordPredicate.adl;
            TrueLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.TrueParser(trueFactory), "calTrue");
            // Only fractions and exponents are enabled, so "1.5e3" is accepted. AllowMinusSign is
            // not set, so a leading "-" is not consumed here, and "RealOrInteger" is the label
            // used in error messages.
            NumberLiteralParser = numberLiteral<UserState>(FParsec.CharParsers.NumberLiteralOptions.AllowFraction | FParsec.CharParsers.NumberLiteralOptions.AllowExponent, "RealOrInteger");
            FSharpFunc<FParsec.CharParsers.NumberLiteral, FSharpFunc<FSharpList<Position>, Expression>> numberFactory = NumberFactory.adm;
            RealOrIntegerLiteralParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.RealOrIntegerParser(numberFactory), "calRealOrInteger");
            NormalStringCharsParser = op_LessBangGreater<string, UserState>(manySatisfy<UserState>(ExpressionParser.NormalStringPredicate.adn), "normal");
            // Matches two single quotes in a row and returns only the second, so the escaped "''"
            // becomes "'".
            EscapedStringCharsParser = op_LessBangGreater<string, UserState>(op_GreaterGreaterDot<string, UserState, string>(ExpressionParser.calSingleQuote, ExpressionParser.calSingleQuote), "escaped");
            // stringsSepBy concatenates the separator results along with the element results, so
            // the text of each separator is kept in the output. attempt lets a separator that
            // fails partway give back its input and end the sequence.
            InnerStringCharsParser = op_LessBangGreater<string, UserState>(stringsSepBy<UserState>(ExpressionParser.jwh, attempt(ExpressionParser.jwi)), "inner");
            // The opening and closing quotes are matched and dropped by >>. and .>>, so the result
            // is the inner text only.
            QuotedStringParser = op_LessBangGreater<string, UserState>(op_DotGreaterGreater<string, UserState, string>(op_GreaterGreaterDot<string, UserState, string>(ExpressionParser.calSingleQuote, ExpressionParser.jwj), ExpressionParser.calSingleQuote), "stringLiteral");
            FSharpFunc<string, FSharpFunc<FSharpList<Position>, Expression>> stringFactory = StringFactory.ado;
            StringExpressionParser = op_LessBangGreater<Expression, UserState>(new ExpressionParser.StringParser(stringFactory), "calString");
            IsWordCharFunction = ExpressionParser.IsWordCharHolder.adp;
            IsSymbolCharFunction = ExpressionParser.IsSymbolCharHolder.adq;
            // The first two IdentifierOptions arguments set which ASCII characters may start an
            // identifier (jwk) and which may continue it (jwl). The remaining eight are null,
            // which leaves the FParsec defaults in place.
            UnquotedIdentifierParser = op_LessBangGreater<string, UserState>(identifier<UserState>(new FParsec.CharParsers.IdentifierOptions(FSharpOption<FSharpFunc<char, bool>>.Some(ExpressionParser.jwk), FSharpOption<FSharpFunc<char, bool>>.Some(ExpressionParser.jwl), null, null, null, null, null, null, null, null)), "calUnquotedIdentifier");
            InnerQuotedIdentifierParser = op_LessBangGreater<string, UserState>(many1Satisfy<UserState>(ExpressionParser.InnerQuotedPredicate.adr), "calInnerQuotedIdentifier");
            DoubleQuoteParser = pstring<UserState>("\"");
            // The result is jwm's text, with the jwn on each side consumed and dropped.
            QuotedIdentifierParser = op_LessBangGreater<string, UserState>(op_DotGreaterGreater<string, UserState, string>(op_GreaterGreaterDot<string, UserState, string>(ExpressionParser.jwn, ExpressionParser.jwm), ExpressionParser.jwn), "calQuotedIdentifier");
            IdentifierParser = op_LessBangGreater<Identifier, UserState>(ExpressionParser.IdentifierParserHolder.ads, "calIdentifier");
            // These two assignments run last, after every field of this class has been set.
            ExpressionParser.ParserSingletonHolder.instance = new ExpressionParser.ParserSingletonHolder();
            ExpressionParser.ParserSingletonHolder.adt = 1;
        }
    }
}
