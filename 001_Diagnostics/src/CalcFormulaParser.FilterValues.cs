/*
 * Builds FParsec parsers for the value of a CalcFormula filter and for a WHERE list of filters,
 * runs them on a whole formula or on a bare filter list, and turns the parsed filters into the
 * syntax tree's conditions. ParseConditions wraps the bare list in "WHERE (" and ")" so the same
 * cfWhere parser can read it, lowering the offset by the seven characters of that prefix, and
 * returns null instead of failing when the text does not parse. Conditions maps each parsed filter
 * through ConditionOf, which sends the text of CONST and FILTER values through Literal.
 */
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Position = Vallavan.Syntax.Position;

public static partial class CalcFormulaParser
{
    internal sealed partial class ParserWrapper
    {
        /// <summary>Runs the wrapped filter-value parser.</summary>
        public override Reply<CalcFilterValue> Invoke(CharStream<Unit> stream) => inner.Invoke(stream);
    }

    /// <summary>
    /// Reads the keyword, the opening bracket, the identifier and the closing text in that order,
    /// and hands all four results to the factory. If any step fails after input was read, attempt
    /// rewinds the stream, so choice can try its next alternative from the same place.
    /// </summary>
    private static FSharpFunc<CharStream<Unit>, Reply<CalcFilterValue>> FieldFilter(string keyword, string close, int offset,
        OptimizedClosures.FSharpFunc<string, string, Identifier, string, CalcFilterValue> factory) =>
        Primitives.attempt(Primitives.pipe4(CharParsers.pstring<Unit>(keyword), FParsecUtil.calLeftBracket, calConditionValueIdentifier(offset),
            CharParsers.pstring<Unit>(close), factory));

    /// <summary>
    /// The value of a filter: FIELD(x), FIELD(UPPERLIMIT(x)), FIELD(FILTER(x)), CONST(v) or FILTER(v).
    /// </summary>
    public static FSharpFunc<CharStream<Unit>, Reply<CalcFilterValue>> cfCalcFilterExpression(int offset) =>
        FParsecUtil.op_LessBangGreater(Primitives.choice(ListModule.OfSeq(new[]
        {
            FieldFilter("FIELD(UPPERLIMIT", "))", offset, ArgFlaggedFieldFilterFactory.Instance),
            FieldFilter("FIELD(FILTER", "))", offset, FlaggedFieldFilterFactory.Instance),
            FieldFilter("FIELD", ")", offset, PlainFieldFilterFactory.Instance),
            Primitives.attempt(cfConstExpression),
            cfFilterExpression,
        })), "cfCalcFilterExpression");

    /// <summary>WHERE (filter,filter,...)</summary>
    public static FSharpFunc<CharStream<Unit>, Reply<FSharpList<CalcFilter>>> cfWhere(int offset) =>
        FParsecUtil.op_LessBangGreater(
            Primitives.op_GreaterGreaterDot(Primitives.op_GreaterGreaterDot(CharParsers.pstring<Unit>("WHERE"), CharParsers.spaces<Unit>()),
                Primitives.between(FParsecUtil.calLeftBracket, FParsecUtil.calRightBracket,
                    Primitives.sepBy(cfFilter(offset), Primitives.op_DotGreaterGreater(CharParsers.pstring<Unit>(","), CharParsers.spaces<Unit>())))),
            "cfWhere");

    /// <summary>Parses a CalcFormula property value; offset places the identifiers' positions in the enclosing text.</summary>
    public static CharParsers.ParserResult<CalcFormula, Unit> ParseCalcFormula(string s, int offset) =>
        CharParsers.run(calCalcFormula(offset), s);

    /// <summary>The formula as the syntax tree holds it: the table and the field apart, each filter as a condition.</summary>
    internal static CalcFormula CalcFormulaOf(CalcMethod method, bool negated, Identifier table, FSharpOption<Identifier> field, FSharpList<CalcFilter> filters) =>
        new CalcFormula(method, negated, table, field, Conditions(filters));

    /// <summary>
    /// Keeps each filter's field and the filters' order; an empty filter list gives an empty
    /// condition list.
    /// </summary>
    private static FSharpList<Condition> Conditions(FSharpList<CalcFilter> filters) =>
        ListModule.OfSeq(filters.Select(f => new Condition(f.Field, ConditionOf(f.Value))));

    /// <summary>The conditions of a C/AL filter list "Field=CONST(v),Field=FIELD(x)" (a WHERE, IF, link or view filter); none when it does not parse.</summary>
    internal static FSharpList<Condition> ParseConditions(string filters, int offset) =>
        CharParsers.run(cfWhere(offset - "WHERE (".Length), "WHERE (" + filters + ")") is CharParsers.ParserResult<FSharpList<CalcFilter>, Unit>.Success r
            ? Conditions(r.Item1) : null;

    /// <summary>
    /// Converts one parsed filter value. Any value that is neither CONST nor FILTER is cast to
    /// FIELD, so a value of another case throws InvalidCastException.
    /// </summary>
    private static ConditionExpression ConditionOf(CalcFilterValue value)
    {
        switch (value)
        {
        case CalcFilterValue.CONST c:
            return ConditionExpression.NewCONST(Literal(c.Item));
        case CalcFilterValue.FILTER f:
            return ConditionExpression.NewFILTER(FilterExpression.NewAtomicFilterExpression(Literal(f.Item)));
        default:
            // Only the field identifier is carried over; the second argument of NewFIELD is passed
            // as null.
            var field = ((CalcFilterValue.FIELD)value).Item;
            return ConditionExpression.NewFIELD(field.Field, null);
        }
    }

    /// <summary>
    /// Only an optional leading sign is allowed: "-5" and "+5" give Integer -5 and 5, while " 5",
    /// "5.0" or "3000000000" (beyond int) stay String. Neither form gets positions.
    /// </summary>
    private static Expression Literal(string text) =>
        int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n)
            ? Expression.NewInteger((n, ImmutableArray<Position>.Empty))
            : Expression.NewString((text, ImmutableArray<Position>.Empty));
}
