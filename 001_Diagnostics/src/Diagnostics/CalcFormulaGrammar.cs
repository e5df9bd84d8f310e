/*
 * Builds a fixed set of FParsec parsers for calc formula text: name, condition, value and
 * quoted-literal fragments, bracketed CONST and FILTER expressions, and the method keywords Exist,
 * Count, Sum, Average, Min, Max and Lookup. Each parser is stored in a static readonly field and
 * assigned in the static constructor, which the runtime runs once, before the class is first used.
 * The fields are composed from helpers in CalcFormulaParser and FParsecUtil rather than from each
 * other, so their order in the constructor does not change what they parse. Much of the
 * composition rests on FParsec's rule that an alternative is tried only when the one before it
 * failed without consuming input, which is why some branches are wrapped in attempt.
 */
using System.Diagnostics;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Diagnostics
{
    internal static class CalcFormulaGrammar
    {
        /// <summary>
        /// Hidden from debugger variable windows, like every parser field below; each is readonly
        /// and assigned only in the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> QuotedFieldNameChunks;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedFieldNameChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> SingleQuotedText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedFieldName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedConditionChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> SingleQuotedCondition;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedConditionFieldName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedOperandChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> SingleQuotedOperand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedConditionValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedValueChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> SingleQuotedValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> UnquotedConditionValueNoPipe;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> ValueChars;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> DotNotFollowedBy;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> SingleQuotedLiteral;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> LiteralWithQuotes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> NormalText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> EscapedText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> InnerText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcFilterValue>> ConstExpression;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> ConstKeyword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcFilterValue>> FilterExpression;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> FilterKeyword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> ConditionValueAlternatives;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> RangeSeparator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<string>> FilterValueList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> CalcFunction;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> ExistMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> CountMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> SumMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> AverageMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> MinMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> MaxMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> LookupMethod;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<CharStream<Unit>, Reply<CalcMethod>> CalcMethodChoice;

        /// <summary>
        /// Unlike the parser fields, this is neither readonly nor set by the static constructor, so
        /// it starts at zero; being static, one value is shared by every caller on every thread.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ReadCount;

        /// <summary>
        /// The runtime runs this once, under its own lock, before any field is read; if a helper it
        /// calls throws, the type cannot be initialized and every later access raises
        /// TypeInitializationException.
        /// </summary>
        static CalcFormulaGrammar()
        {
            // many1Satisfy needs at least one character that matches the predicate and returns the
            // run as a string; with no match it fails without consuming, so an enclosing <|> can
            // still try another branch.
            UnquotedFieldNameChars = CharParsers.many1Satisfy<Unit>(CalcFormulaParser.TableNameCharPredicate.Instance);
            // Runs FParsecUtil.calSingleQuote twice in a row and keeps only the second result; if
            // the first consumes input and the second then fails, the error counts as consuming,
            // so an enclosing <|> will not try its next branch. The same composition is built
            // separately for SingleQuotedCondition, SingleQuotedOperand, SingleQuotedValue,
            // SingleQuotedLiteral and EscapedText.
            SingleQuotedText = Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote);
            // Zero or more repetitions are joined into one string, so input with no match yields
            // an empty string rather than a failure. The loose form is inside attempt: if it reads
            // input and then fails, the position is rewound and the strict form is tried from the
            // same point, where otherwise the whole parse would stop with an error.
            QuotedFieldNameChunks = CharParsers.manyStrings<Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(CalcFormulaParser.UnquotedTableNameLoose), CalcFormulaParser.UnquotedTableNameStrict));
            // Same one-or-more rule as UnquotedFieldNameChars, with the condition-field predicate.
            UnquotedConditionChars = CharParsers.many1Satisfy<Unit>(CalcFormulaParser.ConditionFieldCharPredicate.Instance);
            SingleQuotedCondition = Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote);
            // Same loose-then-strict repetition as QuotedFieldNameChunks, built from the
            // field-name helpers and passed through FParsecUtil's <! operator with the name
            // "unquotedFieldName".
            UnquotedFieldName = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.manyStrings<Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(CalcFormulaParser.UnquotedFieldNameLoose), CalcFormulaParser.UnquotedFieldNameStrict)), "unquotedFieldName");
            UnquotedOperandChars = CharParsers.many1Satisfy<Unit>(CalcFormulaParser.LiteralCharPredicate.Instance);
            SingleQuotedOperand = Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote);
            // Same pattern as UnquotedFieldName, using the condition-field-name helpers.
            UnquotedConditionFieldName = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.manyStrings<Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(CalcFormulaParser.UnquotedConditionFieldNameLoose), CalcFormulaParser.UnquotedConditionFieldNameStrict)), "unquotedConditionFieldName");
            UnquotedValueChars = CharParsers.many1Satisfy<Unit>(CalcFormulaParser.ValueCharPredicate.Instance);
            SingleQuotedValue = Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote);
            // Same pattern again, using the condition-value helpers; an empty match still succeeds
            // with an empty string.
            UnquotedConditionValue = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.manyStrings<Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(CalcFormulaParser.UnquotedConditionValueLoose), CalcFormulaParser.UnquotedConditionValueStrict)), "unquotedConditionValue");
            // One or more characters accepted by PipeValueCharPredicate.
            ValueChars = CharParsers.many1Satisfy<Unit>(CalcFormulaParser.PipeValueCharPredicate.Instance);
            // Matches a single dot only when the next character is not another dot. At the first
            // dot of "1..5", pstring "." succeeds, notFollowedBy sees the second dot and fails,
            // and attempt rewinds so neither dot is consumed, leaving ".." for RangeSeparator; at
            // the dot of "1.5" it consumes the dot and returns ".".
            DotNotFollowedBy = Primitives.attempt<string, Unit>(Primitives.op_DotGreaterGreater<string, Unit, Unit>(CharParsers.pstring<Unit>("."), Primitives.notFollowedBy<char, Unit>(CharParsers.pchar<Unit>('.'))));
            SingleQuotedLiteral = Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote);
            // Each repetition tries three branches in order: the loose form under attempt, then
            // ConditionValueNoPipeChars, then the strict form. Only the first rewinds on failure;
            // if ConditionValueNoPipeChars fails after consuming, the strict form is never tried
            // and the repetition ends in an error.
            UnquotedConditionValueNoPipe = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.manyStrings<Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(CalcFormulaParser.UnquotedConditionValueNoPipeLoose), CalcFormulaParser.ConditionValueNoPipeChars), CalcFormulaParser.UnquotedConditionValueNoPipeStrict)), "unquotedConditionValueNoPipe");
            // manySatisfy accepts zero characters, so this always succeeds and may return an empty
            // string; placed inside many or manyStrings, FParsec would raise an error for a parser
            // that succeeds without consuming input.
            NormalText = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.manySatisfy<Unit>(CalcFormulaParser.LineEndOrQuoteChecker.Instance), "normal");
            // Same doubled calSingleQuote composition as SingleQuotedText, passed through <! with
            // the name "escaped".
            EscapedText = FParsecUtil.op_LessBangGreater<string, Unit>(Primitives.op_GreaterGreaterDot<string, Unit, string>(FParsecUtil.calSingleQuote, FParsecUtil.calSingleQuote), "escaped");
            // stringsSepBy reads zero or more strict items separated by loose ones and joins all
            // pieces, separators included, into one string. The separator is inside attempt, so
            // one that fails after reading input is rewound and the list ends; once a separator
            // succeeds, the next strict item must succeed or the whole parse fails.
            InnerText = FParsecUtil.op_LessBangGreater<string, Unit>(CharParsers.stringsSepBy<Unit>(CalcFormulaParser.LiteralWithQuotesStrict, Primitives.attempt<string, Unit>(CalcFormulaParser.LiteralWithQuotesLoose)), "inner");
            // pipe3 runs the opening quote parser, QuotedNameAlternative and the closing quote
            // parser in sequence and hands their three results to QuotedConcatenator to form the
            // returned string; if any step fails, the whole parser fails.
            LiteralWithQuotes = FParsecUtil.op_LessBangGreater<string, Unit>(Primitives.pipe3<string, Unit, string, string, string>(FParsecUtil.calSingleQuote, CalcFormulaParser.QuotedNameAlternative, FParsecUtil.calSingleQuote, CalcFormulaParser.QuotedConcatenator.Instance), "literalWithQuotes");
            // pstring matches the exact, case-sensitive text or fails without consuming anything.
            ConstKeyword = CharParsers.pstring<Unit>("CONST");
            // pipe4 reads QuotedValueAlternative, a left bracket, the inner value and a right
            // bracket, then passes the four strings to ConstFilterValueFactory to build a
            // CalcFilterValue. The inner value tries a quoted identifier, then a literal with
            // quotes, each under attempt so a partial match rewinds, and finally the unquoted
            // condition value without attempt.
            ConstExpression = FParsecUtil.op_LessBangGreater<CalcFilterValue, Unit>(Primitives.pipe4<string, Unit, string, string, string, CalcFilterValue>(CalcFormulaParser.QuotedValueAlternative, FParsecUtil.calLeftBracket, Primitives.op_LessBarGreater<string, Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), Primitives.attempt<string, Unit>(CalcFormulaParser.literalWithQuotes)), CalcFormulaParser.unquotedConditionValue), FParsecUtil.calRightBracket, CalcFormulaParser.ConstFilterValueFactory.Instance), "cfConstExpression");
            FilterKeyword = CharParsers.pstring<Unit>("FILTER");
            // Same ordered choice as the bracketed value in ConstExpression, except that the last
            // branch is the no-pipe condition value.
            ConditionValueAlternatives = Primitives.op_LessBarGreater<string, Unit>(Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), Primitives.attempt<string, Unit>(CalcFormulaParser.literalWithQuotes)), CalcFormulaParser.unquotedConditionValueNoPipe);
            // "|" is tried first; pstring fails without consuming on a mismatch, so "..", with the
            // same rule, is tried next, and the matched text is returned so callers can tell the
            // two forms apart.
            RangeSeparator = Primitives.op_LessBarGreater<string, Unit>(CharParsers.pstring<Unit>("|"), CharParsers.pstring<Unit>(".."));
            // Alternates items from QuotedConditionNameAlternative with separators from
            // QuotedConditionValueAlternative and joins everything; if the items return "a" and
            // "c" and the separator returns "|", the result is "a|c", and with no first item it is
            // an empty string.
            FilterValueList = CharParsers.stringsSepBy<Unit>(CalcFormulaParser.QuotedConditionNameAlternative, CalcFormulaParser.QuotedConditionValueAlternative);
            // pipe4 reads QuotedFieldAlternative, a left bracket, QuotedLiteralAlternative and a
            // right bracket, and FilterValueFactory turns the four strings into a CalcFilterValue.
            FilterExpression = FParsecUtil.op_LessBangGreater<CalcFilterValue, Unit>(Primitives.pipe4<string, Unit, string, string, string, CalcFilterValue>(CalcFormulaParser.QuotedFieldAlternative, FParsecUtil.calLeftBracket, CalcFormulaParser.QuotedLiteralAlternative, FParsecUtil.calRightBracket, CalcFormulaParser.FilterValueFactory.Instance), "cfFilterExpression");
            // |>> runs the exact, case-sensitive pstring and maps the matched text through
            // CalcMethodMapperZero to a CalcMethod; each keyword below is paired with its own
            // mapper in the same way.
            ExistMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Exist"), CalcFormulaParser.CalcMethodMapperZero.Instance);
            CountMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Count"), CalcFormulaParser.CalcMethodMapperOne.Instance);
            SumMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Sum"), CalcFormulaParser.CalcMethodMapperTwo.Instance);
            AverageMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Average"), CalcFormulaParser.CalcMethodMapperThree.Instance);
            MinMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Min"), CalcFormulaParser.CalcMethodMapperFour.Instance);
            MaxMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Max"), CalcFormulaParser.CalcMethodMapperFive.Instance);
            LookupMethod = Primitives.op_BarGreaterGreater<string, Unit, CalcMethod>(CharParsers.pstring<Unit>("Lookup"), CalcFormulaParser.CalcMethodMapperSix.Instance);
            // choice tries the seven parsers in list order and returns the first success; a later
            // entry is reached only when the earlier one failed without consuming. Only the fifth
            // is wrapped in attempt, so it alone can fail after reading part of the input and
            // still let the sixth and seventh be tried, and reordering the list changes which of
            // two overlapping forms wins.
            CalcMethodChoice = Primitives.choice<CalcMethod, Unit>(
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserPrimary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserSecondary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserTertiary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserQuaternary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(Primitives.attempt<CalcMethod, Unit>(CalcFormulaParser.CalcFunctionParserQuinary),
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserSenary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Cons(CalcFormulaParser.CalcFunctionParserSeptenary,
                FSharpList<FSharpFunc<CharStream<Unit>, Reply<CalcMethod>>>.Empty))))))));
            // What this accepts is decided by CalcMethodParserAdapter.Instance, passed through <!
            // with the name "calcFunction".
            CalcFunction = FParsecUtil.op_LessBangGreater<CalcMethod, Unit>(CalcFormulaParser.CalcMethodParserAdapter.Instance, "calcFunction");
        }
    }
}
