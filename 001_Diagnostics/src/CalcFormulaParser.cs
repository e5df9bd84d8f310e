/*
 * Builds FParsec parsers that read a calc formula: an optional minus sign, a method name, then a
 * bracketed table, an optional dot-field and optional filters. The results become Vallavan.Syntax
 * values. Many properties only forward to CalcFormulaGrammar members. Each identifier parser tries
 * a quoted name first, then an unquoted one, and shifts the span that psp reports by the caller's
 * offset. calCalcFormula chains tableOptField, the optional cfWhere list and the method parser,
 * and small factory closures fold each piece into CalculationSource, TableFieldFilters and finally
 * CalcFormulaOf. assertParses runs ParseCalcFormula at offset 0 and either fails with a formatted
 * message or prints PASSED.
 */
using System;
using System.Collections;
using System.IO;
using Diagnostics;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using CalcFilter = Vallavan.Syntax.CalcFilter;
using CalcFilterField = Vallavan.Syntax.CalcFilterField;
using CalcFilterValue = Vallavan.Syntax.CalcFilterValue;
using CalcFormula = Vallavan.Syntax.CalcFormula;
using CalcMethod = Vallavan.Syntax.CalcMethod;
using Identifier = Vallavan.Syntax.Identifier;
using SyntaxPosition = Vallavan.Syntax.Position;
using StringParser = Microsoft.FSharp.Core.FSharpFunc<FParsec.CharStream<Microsoft.FSharp.Core.Unit>, FParsec.Reply<string>>;
using IdentifierParser = Microsoft.FSharp.Core.FSharpFunc<FParsec.CharStream<Microsoft.FSharp.Core.Unit>, FParsec.Reply<Vallavan.Syntax.Identifier>>;
using FilterValueParser = Microsoft.FSharp.Core.FSharpFunc<FParsec.CharStream<Microsoft.FSharp.Core.Unit>, FParsec.Reply<Vallavan.Syntax.CalcFilterValue>>;
using MethodParser = Microsoft.FSharp.Core.FSharpFunc<FParsec.CharStream<Microsoft.FSharp.Core.Unit>, FParsec.Reply<Vallavan.Syntax.CalcMethod>>;

public static partial class CalcFormulaParser
{
    /// <summary>
    /// TableIdentifierParser uses this as its fallback after a quoted identifier fails. It yields
    /// whatever CalcFormulaGrammar.QuotedFieldNameChunks matches, so the table-name syntax is
    /// changed there, not here.
    /// </summary>
    public static StringParser unquotedTableName => CalcFormulaGrammar.QuotedFieldNameChunks;

    /// <summary>
    /// This and the following Strict and Loose properties each forward to one CalcFormulaGrammar
    /// member under another name. The grammar member, not the property name, decides what is
    /// matched.
    /// </summary>
    internal static StringParser UnquotedTableNameStrict => CalcFormulaGrammar.UnquotedFieldNameChars;

    internal static StringParser UnquotedTableNameLoose => CalcFormulaGrammar.SingleQuotedText;

    /// <summary>
    /// FieldIdentifierParser uses this as its fallback after a quoted identifier fails, so the text
    /// after the dot in tableOptField is read by CalcFormulaGrammar.UnquotedFieldName.
    /// </summary>
    public static StringParser unquotedFieldName => CalcFormulaGrammar.UnquotedFieldName;

    internal static StringParser UnquotedFieldNameStrict => CalcFormulaGrammar.UnquotedConditionChars;

    internal static StringParser UnquotedFieldNameLoose => CalcFormulaGrammar.SingleQuotedCondition;

    /// <summary>
    /// FilterFieldIdentifierParser uses this as its fallback, so the left side of a cfFilter is
    /// read by CalcFormulaGrammar.UnquotedConditionFieldName when it is not quoted.
    /// </summary>
    public static StringParser unquotedConditionFieldName => CalcFormulaGrammar.UnquotedConditionFieldName;

    internal static StringParser UnquotedConditionFieldNameStrict => CalcFormulaGrammar.UnquotedOperandChars;

    internal static StringParser UnquotedConditionFieldNameLoose => CalcFormulaGrammar.SingleQuotedOperand;

    /// <summary>
    /// ConditionValueIdentifierParser uses this as its unquoted fallback.
    /// </summary>
    public static StringParser unquotedConditionValue => CalcFormulaGrammar.UnquotedConditionValue;

    internal static StringParser UnquotedConditionValueStrict => CalcFormulaGrammar.UnquotedValueChars;

    internal static StringParser UnquotedConditionValueLoose => CalcFormulaGrammar.SingleQuotedValue;

    public static StringParser unquotedConditionValueNoPipe => CalcFormulaGrammar.UnquotedConditionValueNoPipe;

    internal static StringParser ConditionValueNoPipeChars => CalcFormulaGrammar.ValueChars;

    internal static StringParser UnquotedConditionValueNoPipeStrict => CalcFormulaGrammar.DotNotFollowedBy;

    internal static StringParser UnquotedConditionValueNoPipeLoose => CalcFormulaGrammar.SingleQuotedLiteral;

    public static StringParser literalWithQuotes => CalcFormulaGrammar.LiteralWithQuotes;

    internal static StringParser LiteralWithQuotesStrict => CalcFormulaGrammar.NormalText;

    internal static StringParser LiteralWithQuotesLoose => CalcFormulaGrammar.EscapedText;

    internal static StringParser QuotedNameAlternative => CalcFormulaGrammar.InnerText;

    /// <summary>
    /// A new TableIdentifierParser is created on each call so that it carries this offset. The
    /// parser is labelled "calTableIdentifier" through FParsecUtil's &lt;!&gt; operator.
    /// </summary>
    public static IdentifierParser calTableIdentifier(int offset)
    {
        return FParsecUtil.op_LessBangGreater<Identifier, Unit>(new TableIdentifierParser(offset), "calTableIdentifier");
    }

    /// <summary>
    /// Same shape as calTableIdentifier, but the unquoted fallback is unquotedFieldName and the
    /// label is "calFieldIdentifier".
    /// </summary>
    public static IdentifierParser calFieldIdentifier(int offset)
    {
        return FParsecUtil.op_LessBangGreater<Identifier, Unit>(new FieldIdentifierParser(offset), "calFieldIdentifier");
    }

    /// <summary>
    /// Reads the field name on the left of a filter. Its span is shifted by offset, like the other
    /// identifier parsers.
    /// </summary>
    public static IdentifierParser calFilterFieldIdentifier(int offset)
    {
        return FParsecUtil.op_LessBangGreater<Identifier, Unit>(new FilterFieldIdentifierParser(offset), "calFilterFieldIdentifier");
    }

    /// <summary>
    /// Reads a condition value as an Identifier, so the value keeps its shifted source span.
    /// </summary>
    public static IdentifierParser calConditionValueIdentifier(int offset)
    {
        return FParsecUtil.op_LessBangGreater<Identifier, Unit>(new ConditionValueIdentifierParser(offset), "calConditionValueIdentifier");
    }

    /// <summary>
    /// Parses a table with an optional ".field". For "Item.Qty" this gives Table "Item" and Field
    /// Some "Qty"; for "Item" alone, Field is None. FParsec's opt returns None only when its parser
    /// fails without consuming input. So a dot that is read but not followed by a valid field name
    /// makes the whole parser fail.
    /// </summary>
    public static FSharpFunc<CharStream<Unit>, Reply<CalculationSource>> tableOptField(int offset)
    {
        // Leading whitespace is skipped and dropped, so the identifier's start position points at
        // the first character of the name, not at the spaces.
        var table = Primitives.op_GreaterGreaterDot<Unit, Unit, Identifier>(CharParsers.spaces<Unit>(), calTableIdentifier(offset));
        var field = Primitives.opt<Identifier, Unit>(Primitives.op_GreaterGreaterDot<string, Unit, Identifier>(FParsecUtil.calDot, calFieldIdentifier(offset)));
        return FParsecUtil.op_LessBangGreater<CalculationSource, Unit>(
            Primitives.pipe2<Identifier, Unit, FSharpOption<Identifier>, CalculationSource>(table, field, CalculationSourceFactory.Instance),
            "tableOptField");
    }

    /// <summary>
    /// Forwards to CalcFormulaGrammar.ConstExpression. ConstFilterValueFactory below is shaped for
    /// four-part results of this kind and keeps only the value part.
    /// </summary>
    public static FilterValueParser cfConstExpression => CalcFormulaGrammar.ConstExpression;

    internal static StringParser QuotedValueAlternative => CalcFormulaGrammar.ConstKeyword;

    /// <summary>
    /// Forwards to CalcFormulaGrammar.FilterExpression. FilterValueFactory wraps such a value as
    /// FILTER.
    /// </summary>
    public static FilterValueParser cfFilterExpression => CalcFormulaGrammar.FilterExpression;

    internal static StringParser QuotedFieldAlternative => CalcFormulaGrammar.FilterKeyword;

    internal static StringParser QuotedConditionNameAlternative => CalcFormulaGrammar.ConditionValueAlternatives;

    internal static StringParser QuotedConditionValueAlternative => CalcFormulaGrammar.RangeSeparator;

    internal static StringParser QuotedLiteralAlternative => CalcFormulaGrammar.FilterValueList;

    /// <summary>
    /// A filter is a field identifier, the calEq separator, then cfCalcFilterExpression, in that
    /// order. CalcFilterFactory drops the separator string and keeps only the field and the value.
    /// </summary>
    public static FSharpFunc<CharStream<Unit>, Reply<CalcFilter>> cfFilter(int offset)
    {
        return FParsecUtil.op_LessBangGreater<CalcFilter, Unit>(
            Primitives.pipe3<Identifier, Unit, string, CalcFilterValue, CalcFilter>(
                calFilterFieldIdentifier(offset),
                FParsecUtil.calEq,
                cfCalcFilterExpression(offset),
                CalcFilterFactory.Instance),
            "cfFilter");
    }

    /// <summary>
    /// The method name at the head of a formula. calCalcFormula reads it right after the optional
    /// minus sign.
    /// </summary>
    public static MethodParser calcFunction => CalcFormulaGrammar.CalcFunction;

    /// <summary>
    /// This and the next seven properties each return one CalcFormulaGrammar method parser.
    /// CalcMethodParserAdapter reads CalcFunctionParserOctonary, which forwards to
    /// CalcMethodChoice.
    /// </summary>
    internal static MethodParser CalcFunctionParserPrimary => CalcFormulaGrammar.ExistMethod;

    internal static MethodParser CalcFunctionParserSecondary => CalcFormulaGrammar.CountMethod;

    internal static MethodParser CalcFunctionParserTertiary => CalcFormulaGrammar.SumMethod;

    internal static MethodParser CalcFunctionParserQuaternary => CalcFormulaGrammar.AverageMethod;

    internal static MethodParser CalcFunctionParserQuinary => CalcFormulaGrammar.MinMethod;

    internal static MethodParser CalcFunctionParserSenary => CalcFormulaGrammar.MaxMethod;

    internal static MethodParser CalcFunctionParserSeptenary => CalcFormulaGrammar.LookupMethod;

    internal static MethodParser CalcFunctionParserOctonary => CalcFormulaGrammar.CalcMethodChoice;

    /// <summary>
    /// The parsers are built fresh for each offset. Take an input "- X(T.F)" where calcFunction
    /// accepts X. The negation parser reads "-" and the space, calcFunction gives the method, and
    /// calLeftBracket is read. innerCalcFormula then gives table T, field Some F and an empty
    /// filter list, since no cfWhere follows. calRightBracket closes the formula, and
    /// CalcFormulaFactory passes negated = true.
    /// </summary>
    public static FSharpFunc<CharStream<Unit>, Reply<CalcFormula>> calCalcFormula(int offset)
    {
        // pstring "-" is followed by spaces, so "- Sum" and "-Sum" both match. The string result
        // is kept only to test whether the sign was there.
        StringParser negation = Primitives.op_DotGreaterGreater<string, Unit, Unit>(CharParsers.pstring<Unit>("-"), CharParsers.spaces<Unit>());

        // The spaces between the table or field and the filters are consumed and ignored. When
        // cfWhere is absent, TableFieldFiltersFactory turns its None into an empty list, so
        // Filters never holds None.
        FSharpFunc<CharStream<Unit>, Reply<TableFieldFilters>> innerCalcFormula = FParsecUtil.op_LessBangGreater<TableFieldFilters, Unit>(
            Primitives.pipe3<CalculationSource, Unit, Unit, FSharpOption<FSharpList<CalcFilter>>, TableFieldFilters>(
                tableOptField(offset),
                CharParsers.spaces<Unit>(),
                Primitives.opt<FSharpList<CalcFilter>, Unit>(cfWhere(offset)),
                TableFieldFiltersFactory.Instance),
            "innerCalcFormula");

        return FParsecUtil.op_LessBangGreater<CalcFormula, Unit>(
            Primitives.pipe5<FSharpOption<string>, Unit, CalcMethod, string, TableFieldFilters, string, CalcFormula>(
                Primitives.opt<string, Unit>(negation),
                calcFunction,
                FParsecUtil.calLeftBracket,
                innerCalcFormula,
                FParsecUtil.calRightBracket,
                CalcFormulaFactory.Instance),
            "calCalcFormula");
    }

    /// <summary>
    /// Parses s with offset 0. On success it writes "PASSED" and a newline to Console.Out. On
    /// failure it formats the input and FParsec's error text into one message and raises it through
    /// F#'s printf-then-fail path, so nothing is printed.
    /// </summary>
    public static void assertParses(string s)
    {
        CharParsers.ParserResult<CalcFormula, Unit> result = ParseCalcFormula(s, 0);
        if (result is CharParsers.ParserResult<CalcFormula, Unit>.Failure failure)
        {
            string message = failure.Item1;
            FSharpFunc<string, FSharpFunc<string, Unit>> fail = PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Unit>>, Unit>(
                new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Unit>>, Unit, string, Unit, Tuple<string, string>>("Parsing of CalcFormula string '%s' failed with: %s"));
            // PrintfPartialApplier lets InvokeFast supply s and then message as two curried
            // arguments. Once both are applied, the fail function throws, so the return below is
            // not reached by a completed failure.
            FSharpFunc<string, string>.InvokeFast<Unit>(new PrintfPartialApplier(fail), s, message);
            return;
        }

        PrintfModule.PrintFormatLineToTextWriter<Unit>(Console.Out, new PrintfFormat<Unit, TextWriter, Unit, Unit, Unit>("PASSED"));
    }

    /// <summary>
    /// Accepts any character except space, '.', single quote, newline and ')'. A run of accepted
    /// characters therefore stops before a dot, a closing bracket or a quote.
    /// </summary>
    internal sealed class TableNameCharPredicate : FSharpFunc<char, bool>
    {
        internal TableNameCharPredicate()
        {
        }

        public override bool Invoke(char c)
        {
            // The rejected set is closed; any other character, including tab and '\r', returns
            // true.
            switch (c)
            {
                case ' ':
                case '.':
                case '\'':
                case '\n':
                case ')':
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The predicate holds no state, so one shared instance serves every use.
        /// </summary>
        internal static readonly TableNameCharPredicate Instance = new TableNameCharPredicate();
    }

    /// <summary>
    /// Like TableNameCharPredicate, but it rejects '=' instead of '.'. A run of accepted characters
    /// therefore stops before an equals sign but may contain dots.
    /// </summary>
    internal sealed class ConditionFieldCharPredicate : FSharpFunc<char, bool>
    {
        internal ConditionFieldCharPredicate()
        {
        }

        public override bool Invoke(char c)
        {
            switch (c)
            {
                case ' ':
                case '\'':
                case '=':
                case '\n':
                case ')':
                    return false;
                default:
                    return true;
            }
        }

        internal static readonly ConditionFieldCharPredicate Instance = new ConditionFieldCharPredicate();
    }

    /// <summary>
    /// Rejects only single quote, '=' and newline. Spaces and brackets are accepted, so a run can
    /// span several words and a ')'.
    /// </summary>
    internal sealed class LiteralCharPredicate : FSharpFunc<char, bool>
    {
        internal LiteralCharPredicate()
        {
        }

        public override bool Invoke(char c)
        {
            switch (c)
            {
                case '\'':
                case '=':
                case '\n':
                    return false;
                default:
                    return true;
            }
        }

        internal static readonly LiteralCharPredicate Instance = new LiteralCharPredicate();
    }

    /// <summary>
    /// Rejects only ')' and newline. For "a b, c)" a run of accepted characters covers "a b, c".
    /// </summary>
    internal sealed class ValueCharPredicate : FSharpFunc<char, bool>
    {
        internal ValueCharPredicate()
        {
        }

        public override bool Invoke(char c)
        {
            return c != ')' && c != '\n';
        }

        internal static readonly ValueCharPredicate Instance = new ValueCharPredicate();
    }

    /// <summary>
    /// Rejects ')', newline, '.' and '|'. A run stops before a pipe or a dot as well as a closing
    /// bracket.
    /// </summary>
    internal sealed class PipeValueCharPredicate : FSharpFunc<char, bool>
    {
        internal PipeValueCharPredicate()
        {
        }

        public override bool Invoke(char c)
        {
            switch (c)
            {
                case ')':
                case '\n':
                case '.':
                case '|':
                    return false;
                default:
                    return true;
            }
        }

        internal static readonly PipeValueCharPredicate Instance = new PipeValueCharPredicate();
    }

    /// <summary>
    /// Rejects newline, carriage return and single quote. A run therefore cannot cross a line break
    /// or a closing quote.
    /// </summary>
    internal sealed class LineEndOrQuoteChecker : FSharpFunc<char, bool>
    {
        internal LineEndOrQuoteChecker()
        {
        }

        public override bool Invoke(char c)
        {
            switch (c)
            {
                case '\n':
                case '\r':
                case '\'':
                    return false;
                default:
                    return true;
            }
        }

        internal static readonly LineEndOrQuoteChecker Instance = new LineEndOrQuoteChecker();
    }

    /// <summary>
    /// Joins the three parts unchanged, so the quotes stay in the result. For example "'", "ab",
    /// "'" gives "'ab'".
    /// </summary>
    internal sealed class QuotedConcatenator : OptimizedClosures.FSharpFunc<string, string, string, string>
    {
        internal QuotedConcatenator()
        {
        }

        public override string Invoke(string qLeft, string inner, string qRight)
        {
            return qLeft + inner + qRight;
        }

        internal static readonly QuotedConcatenator Instance = new QuotedConcatenator();
    }

    /// <summary>
    /// Holds the table and the optional field read by tableOptField. It has F#-style structural
    /// equality, hashing and ordering. These compare the table first and the field second, so a new
    /// member must be added to Equals, CompareTo and GetHashCode together.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CalculationSource : IEquatable<CalculationSource>, IStructuralEquatable, IComparable<CalculationSource>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Factories in this class read these internal fields directly, not through the properties.
        /// </summary>
        internal Identifier tableRef;
        internal FSharpOption<Identifier> fieldRef;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Identifier Table => tableRef;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<Identifier> Field => fieldRef;

        public CalculationSource(Identifier table, FSharpOption<Identifier> field)
        {
            tableRef = table;
            fieldRef = field;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<CalculationSource, string>, Unit, string, string, CalculationSource>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationSource, string>>(format).Invoke(this);
        }

        public int CompareTo(CalculationSource obj)
        {
            // Ordering between two records uses F#'s generic comparer for the field option.
            return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type. A null argument
            // goes on to the null check below.
            return CompareTo((CalculationSource)obj);
        }

        /// <summary>
        /// A null other returns 1, so any record sorts after null. Otherwise the table order
        /// decides, and the field option breaks ties; with F# option ordering, None sorts before
        /// Some.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (CalculationSource)obj;
            if (other == null)
            {
                return 1;
            }

            int result = tableRef.CompareTo(other.tableRef, comp);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, fieldRef, other.fieldRef);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // The field hash is mixed in first, then the table hash. Each step adds the fixed
            // constant to the new hash plus the shifted running value. Equal records feed the same
            // inputs in the same order, so they hash alike.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fieldRef) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (tableRef.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses the supplied comparer for both parts. This is the overload that structural
        /// collections and F# equality call.
        /// </summary>
        public bool Equals(CalculationSource obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }

            return tableRef.Equals(obj.tableRef, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, fieldRef, obj.fieldRef);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is CalculationSource other && Equals(other, comp);
        }

        public bool Equals(CalculationSource obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Uses F#'s ER equality for the option, the form .NET Equals relies on, while the
            // comparer overload above uses the comparer's rules.
            return tableRef.Equals(obj.tableRef)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fieldRef, obj.fieldRef);
        }

        public override bool Equals(object obj)
        {
            return obj is CalculationSource other && Equals(other);
        }
    }

    /// <summary>
    /// Receives the four results of a pipe4. It keeps only the third, the condition value, and
    /// wraps it as CONST. The type keyword and both brackets are dropped.
    /// </summary>
    internal sealed class ConstFilterValueFactory : OptimizedClosures.FSharpFunc<string, string, string, string, CalcFilterValue>
    {
        internal ConstFilterValueFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, string conditionValue, string closeBracket)
        {
            return CalcFilterValue.NewCONST(conditionValue);
        }

        internal static readonly ConstFilterValueFactory Instance = new ConstFilterValueFactory();
    }

    /// <summary>
    /// Same four-part shape as ConstFilterValueFactory, but wraps the kept value as FILTER.
    /// </summary>
    internal sealed class FilterValueFactory : OptimizedClosures.FSharpFunc<string, string, string, string, CalcFilterValue>
    {
        internal FilterValueFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, string conditionValue, string closeBracket)
        {
            return CalcFilterValue.NewFILTER(conditionValue);
        }

        internal static readonly FilterValueFactory Instance = new FilterValueFactory();
    }

    /// <summary>
    /// Ignores the matched text and always returns CalcMethod.Exist. The mappers below follow the
    /// same pattern, each with one fixed method.
    /// </summary>
    internal sealed class CalcMethodMapperZero : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperZero()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Exist;
        }

        internal static readonly CalcMethodMapperZero Instance = new CalcMethodMapperZero();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Count.
    /// </summary>
    internal sealed class CalcMethodMapperOne : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperOne()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Count;
        }

        internal static readonly CalcMethodMapperOne Instance = new CalcMethodMapperOne();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Sum.
    /// </summary>
    internal sealed class CalcMethodMapperTwo : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperTwo()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Sum;
        }

        internal static readonly CalcMethodMapperTwo Instance = new CalcMethodMapperTwo();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Average.
    /// </summary>
    internal sealed class CalcMethodMapperThree : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperThree()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Average;
        }

        internal static readonly CalcMethodMapperThree Instance = new CalcMethodMapperThree();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Min.
    /// </summary>
    internal sealed class CalcMethodMapperFour : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperFour()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Min;
        }

        internal static readonly CalcMethodMapperFour Instance = new CalcMethodMapperFour();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Max.
    /// </summary>
    internal sealed class CalcMethodMapperFive : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperFive()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Max;
        }

        internal static readonly CalcMethodMapperFive Instance = new CalcMethodMapperFive();
    }

    /// <summary>
    /// Maps any input to CalcMethod.Lookup.
    /// </summary>
    internal sealed class CalcMethodMapperSix : FSharpFunc<string, CalcMethod>
    {
        internal CalcMethodMapperSix()
        {
        }

        public override CalcMethod Invoke(string x)
        {
            return CalcMethod.Lookup;
        }

        internal static readonly CalcMethodMapperSix Instance = new CalcMethodMapperSix();
    }

    /// <summary>
    /// Forwards each call to CalcFunctionParserOctonary. The property is read on every Invoke, not
    /// captured when the adapter is built.
    /// </summary>
    internal sealed class CalcMethodParserAdapter : MethodParser
    {
        internal CalcMethodParserAdapter()
        {
        }

        public override Reply<CalcMethod> Invoke(CharStream<Unit> stream)
        {
            return CalcFunctionParserOctonary.Invoke(stream);
        }

        internal static readonly CalcMethodParserAdapter Instance = new CalcMethodParserAdapter();
    }

    /// <summary>
    /// The content between the brackets of a formula: table, optional field and filter list.
    /// Equality and ordering follow the field order table, field, filters. The hash mixes them in
    /// reverse, filters first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TableFieldFilters : IEquatable<TableFieldFilters>, IStructuralEquatable, IComparable<TableFieldFilters>, IComparable, IStructuralComparable
    {
        internal Identifier tableRef;
        internal FSharpOption<Identifier> fieldRef;
        /// <summary>
        /// When this record is built by TableFieldFiltersFactory, the list is empty rather than
        /// absent when no filters were written.
        /// </summary>
        internal FSharpList<CalcFilter> filterList;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Identifier Table => tableRef;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<Identifier> Field => fieldRef;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<CalcFilter> Filters => filterList;

        public TableFieldFilters(Identifier table, FSharpOption<Identifier> field, FSharpList<CalcFilter> filters)
        {
            tableRef = table;
            fieldRef = field;
            filterList = filters;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<TableFieldFilters, string>, Unit, string, string, TableFieldFilters>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TableFieldFilters, string>>(format).Invoke(this);
        }

        public int CompareTo(TableFieldFilters obj)
        {
            return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TableFieldFilters)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException for another type, and a null other sorts before
            // this record.
            var other = (TableFieldFilters)obj;
            if (other == null)
            {
                return 1;
            }

            int result = tableRef.CompareTo(other.tableRef, comp);
            if (result != 0)
            {
                return result;
            }

            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, fieldRef, other.fieldRef);
            if (result != 0)
            {
                return result;
            }

            // Reached only when table and field tie. F# lists compare element by element, and a
            // shorter list that is a prefix of the other sorts first.
            return filterList.CompareTo(other.filterList, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Each step adds the constant to the part's hash plus the shifted running value. The
            // filters come first, then the field, then the table.
            hash = -1640531527 + (filterList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fieldRef) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (tableRef.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(TableFieldFilters obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }

            return tableRef.Equals(obj.tableRef, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, fieldRef, obj.fieldRef)
                && filterList.Equals(obj.filterList, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is TableFieldFilters other && Equals(other, comp);
        }

        public bool Equals(TableFieldFilters obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Uses ER equality for the option and the list, matching .NET Equals semantics; the
            // comparer overload above applies the comparer's rules.
            return tableRef.Equals(obj.tableRef)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fieldRef, obj.fieldRef)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(filterList, obj.filterList);
        }

        public override bool Equals(object obj)
        {
            return obj is TableFieldFilters other && Equals(other);
        }
    }

    /// <summary>
    /// Reads a table name, quoted or not, and returns it as an Identifier whose span is shifted by
    /// offset.
    /// </summary>
    internal sealed class TableIdentifierParser : IdentifierParser
    {
        /// <summary>
        /// Added to both ends of the span psp reports, so a formula embedded at some position in a
        /// larger text gets spans in that text's coordinates.
        /// </summary>
        public int offset;

        internal TableIdentifierParser(int offset)
        {
            this.offset = offset;
        }

        public override Reply<Identifier> Invoke(CharStream<Unit> stream)
        {
            // attempt backtracks if a quoted identifier fails partway, so the unquoted parser
            // still gets to read the same input. The combined parser is rebuilt on each Invoke.
            var name = Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), unquotedTableName);
            Reply<FParsecUtil.PositionedString> reply = FParsecUtil.psp(name, stream);
            switch (reply.Status)
            {
                // A recoverable error keeps its error list, so an enclosing choice can try another
                // branch.
                case ReplyStatus.Error:
                    return new Reply<Identifier>(ReplyStatus.Error, reply.Error);
                case ReplyStatus.Ok:
                    // Line and column are set to 0; only the shifted start and end are filled.
                    // With offset 10, Start 3 and End 8, this gives Position(0, 0, 13, 18).
                    var position = new SyntaxPosition(0, 0, offset + reply.Result.Start, offset + reply.Result.End);
                    return new Reply<Identifier>(new Identifier(reply.Result.Text, position));
                default:
                    // Any other status, such as FatalError, is passed on as FatalError, which
                    // stops enclosing choices from backtracking.
                    return new Reply<Identifier>(ReplyStatus.FatalError, reply.Error);
            }
        }
    }

    /// <summary>
    /// Same flow as TableIdentifierParser; only the unquoted fallback, unquotedFieldName, differs.
    /// </summary>
    internal sealed class FieldIdentifierParser : IdentifierParser
    {
        public int offset;

        internal FieldIdentifierParser(int offset)
        {
            this.offset = offset;
        }

        public override Reply<Identifier> Invoke(CharStream<Unit> stream)
        {
            var name = Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), unquotedFieldName);
            Reply<FParsecUtil.PositionedString> reply = FParsecUtil.psp(name, stream);
            switch (reply.Status)
            {
                case ReplyStatus.Error:
                    return new Reply<Identifier>(ReplyStatus.Error, reply.Error);
                case ReplyStatus.Ok:
                    var position = new SyntaxPosition(0, 0, offset + reply.Result.Start, offset + reply.Result.End);
                    return new Reply<Identifier>(new Identifier(reply.Result.Text, position));
                default:
                    return new Reply<Identifier>(ReplyStatus.FatalError, reply.Error);
            }
        }
    }

    /// <summary>
    /// Same flow as TableIdentifierParser, with unquotedConditionFieldName as the fallback.
    /// cfFilter uses it for the left side of a filter.
    /// </summary>
    internal sealed class FilterFieldIdentifierParser : IdentifierParser
    {
        public int offset;

        internal FilterFieldIdentifierParser(int offset)
        {
            this.offset = offset;
        }

        public override Reply<Identifier> Invoke(CharStream<Unit> stream)
        {
            var name = Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), unquotedConditionFieldName);
            Reply<FParsecUtil.PositionedString> reply = FParsecUtil.psp(name, stream);
            switch (reply.Status)
            {
                case ReplyStatus.Error:
                    return new Reply<Identifier>(ReplyStatus.Error, reply.Error);
                case ReplyStatus.Ok:
                    var position = new SyntaxPosition(0, 0, offset + reply.Result.Start, offset + reply.Result.End);
                    return new Reply<Identifier>(new Identifier(reply.Result.Text, position));
                default:
                    return new Reply<Identifier>(ReplyStatus.FatalError, reply.Error);
            }
        }
    }

    /// <summary>
    /// Same flow as TableIdentifierParser, with unquotedConditionValue as the fallback.
    /// </summary>
    internal sealed class ConditionValueIdentifierParser : IdentifierParser
    {
        public int offset;

        internal ConditionValueIdentifierParser(int offset)
        {
            this.offset = offset;
        }

        public override Reply<Identifier> Invoke(CharStream<Unit> stream)
        {
            var name = Primitives.op_LessBarGreater<string, Unit>(Primitives.attempt<string, Unit>(FParsecUtil.calQuotedIdentifier), unquotedConditionValue);
            Reply<FParsecUtil.PositionedString> reply = FParsecUtil.psp(name, stream);
            switch (reply.Status)
            {
                case ReplyStatus.Error:
                    return new Reply<Identifier>(ReplyStatus.Error, reply.Error);
                case ReplyStatus.Ok:
                    var position = new SyntaxPosition(0, 0, offset + reply.Result.Start, offset + reply.Result.End);
                    return new Reply<Identifier>(new Identifier(reply.Result.Text, position));
                default:
                    return new Reply<Identifier>(ReplyStatus.FatalError, reply.Error);
            }
        }
    }

    /// <summary>
    /// Combines the table and field results from tableOptField's pipe2 into one record.
    /// </summary>
    internal sealed class CalculationSourceFactory : OptimizedClosures.FSharpFunc<Identifier, FSharpOption<Identifier>, CalculationSource>
    {
        internal CalculationSourceFactory()
        {
        }

        public override CalculationSource Invoke(Identifier table, FSharpOption<Identifier> fieldOpt)
        {
            return new CalculationSource(table, fieldOpt);
        }

        internal static readonly CalculationSourceFactory Instance = new CalculationSourceFactory();
    }

    /// <summary>
    /// Ignores the type keyword and the brackets, and wraps the identifier as FIELD with both
    /// CalcFilterField flags false.
    /// </summary>
    internal sealed class PlainFieldFilterFactory : OptimizedClosures.FSharpFunc<string, string, Identifier, string, CalcFilterValue>
    {
        internal PlainFieldFilterFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, Identifier ident, string closeBracket)
        {
            return CalcFilterValue.NewFIELD(new CalcFilterField(ident, false, false));
        }

        internal static readonly PlainFieldFilterFactory Instance = new PlainFieldFilterFactory();
    }

    /// <summary>
    /// Like PlainFieldFilterFactory, but the second flag is true.
    /// </summary>
    internal sealed class FlaggedFieldFilterFactory : OptimizedClosures.FSharpFunc<string, string, Identifier, string, CalcFilterValue>
    {
        internal FlaggedFieldFilterFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, Identifier ident, string closeBracket)
        {
            return CalcFilterValue.NewFIELD(new CalcFilterField(ident, false, true));
        }

        internal static readonly FlaggedFieldFilterFactory Instance = new FlaggedFieldFilterFactory();
    }

    /// <summary>
    /// Like PlainFieldFilterFactory, but the first flag is true.
    /// </summary>
    internal sealed class ArgFlaggedFieldFilterFactory : OptimizedClosures.FSharpFunc<string, string, Identifier, string, CalcFilterValue>
    {
        internal ArgFlaggedFieldFilterFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, Identifier ident, string closeBracket)
        {
            return CalcFilterValue.NewFIELD(new CalcFilterField(ident, true, false));
        }

        internal static readonly ArgFlaggedFieldFilterFactory Instance = new ArgFlaggedFieldFilterFactory();
    }

    /// <summary>
    /// Produces the same flags as ArgFlaggedFieldFilterFactory, first true and second false.
    /// </summary>
    internal sealed class AlternateFieldFilterFactory : OptimizedClosures.FSharpFunc<string, string, Identifier, string, CalcFilterValue>
    {
        internal AlternateFieldFilterFactory()
        {
        }

        public override CalcFilterValue Invoke(string conditionType, string openBracket, Identifier ident, string closeBracket)
        {
            return CalcFilterValue.NewFIELD(new CalcFilterField(ident, true, false));
        }

        internal static readonly AlternateFieldFilterFactory Instance = new AlternateFieldFilterFactory();
    }

    internal sealed partial class ParserWrapper : FilterValueParser
    {
        /// <summary>
        /// Holds the FilterValueParser passed at construction.
        /// </summary>
        public FilterValueParser inner;

        internal ParserWrapper(FilterValueParser inner)
        {
            this.inner = inner;
        }
    }

    internal sealed class CalcFilterFactory : OptimizedClosures.FSharpFunc<Identifier, string, CalcFilterValue, CalcFilter>
    {
        internal CalcFilterFactory()
        {
        }

        /// <summary>
        /// The equals-sign string from calEq is dropped; only the field and the parsed value go
        /// into the CalcFilter.
        /// </summary>
        public override CalcFilter Invoke(Identifier field, string equalsSign, CalcFilterValue conditionExpr)
        {
            return new CalcFilter(field, conditionExpr);
        }

        internal static readonly CalcFilterFactory Instance = new CalcFilterFactory();
    }

    internal sealed class TableFieldFiltersFactory : OptimizedClosures.FSharpFunc<CalculationSource, Unit, FSharpOption<FSharpList<CalcFilter>>, TableFieldFilters>
    {
        internal TableFieldFiltersFactory()
        {
        }

        public override TableFieldFilters Invoke(CalculationSource tof, Unit spaces, FSharpOption<FSharpList<CalcFilter>> whereOpt)
        {
            // An absent filter list arrives as null, the .NET form of F# None, and becomes an
            // empty list here. The unit from spaces is ignored.
            FSharpList<CalcFilter> filters = whereOpt != null ? whereOpt.Value : FSharpList<CalcFilter>.Empty;
            // Copies the table and field out of the CalculationSource, so the intermediate record
            // does not appear in the result.
            return new TableFieldFilters(tof.tableRef, tof.fieldRef, filters);
        }

        internal static readonly TableFieldFiltersFactory Instance = new TableFieldFiltersFactory();
    }

    internal sealed class CalcFormulaFactory : OptimizedClosures.FSharpFunc<FSharpOption<string>, CalcMethod, string, TableFieldFilters, string, CalcFormula>
    {
        internal CalcFormulaFactory()
        {
        }

        public override CalcFormula Invoke(FSharpOption<string> negOpt, CalcMethod cf, string leftBracket, TableFieldFilters toff, string rightBracket)
        {
            // negOpt is null when no leading minus was read. For "-X(T)", negated is true; for
            // "X(T)", it is false. The bracket strings are dropped, and the three parts of toff
            // are passed on separately to CalcFormulaOf.
            return CalcFormulaOf(cf, negOpt != null, toff.tableRef, toff.fieldRef, toff.filterList);
        }

        internal static readonly CalcFormulaFactory Instance = new CalcFormulaFactory();
    }

    /// <summary>
    /// Adapts a curried printf function to a plain FSharpFunc&lt;string, Unit&gt; by forwarding
    /// each call to inner.
    /// </summary>
    internal sealed class UnitReturningWrapper : FSharpFunc<string, Unit>
    {
        public FSharpFunc<string, Unit> inner;

        internal UnitReturningWrapper(FSharpFunc<string, Unit> inner)
        {
            this.inner = inner;
        }

        public override Unit Invoke(string value)
        {
            return inner.Invoke(value);
        }
    }

    /// <summary>
    /// Applies the first string to inner and wraps the remaining function. In assertParses,
    /// InvokeFast supplies the input string here and then the error message to the wrapper.
    /// </summary>
    internal sealed class PrintfPartialApplier : FSharpFunc<string, FSharpFunc<string, Unit>>
    {
        public FSharpFunc<string, FSharpFunc<string, Unit>> inner;

        internal PrintfPartialApplier(FSharpFunc<string, FSharpFunc<string, Unit>> inner)
        {
            this.inner = inner;
        }

        public override FSharpFunc<string, Unit> Invoke(string value)
        {
            FSharpFunc<string, Unit> applied = inner.Invoke(value);
            return new UnitReturningWrapper(applied);
        }
    }
}
