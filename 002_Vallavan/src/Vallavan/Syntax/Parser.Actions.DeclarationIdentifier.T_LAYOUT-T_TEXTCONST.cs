/*
 * Semantic actions for an FSharp.Text.Parsing parser, each turning one matched token into an
 * Identifier. Every action's Invoke does the same steps. It reads the value at input 1 from the
 * parse state and casts it to a string. It strips double quotes from both ends of that string,
 * then pairs the result with a position that ParserHelper.TokenPosition.Of builds from the same
 * index 1, a fixed token name and the parse state. The classes differ only in that token name.
 * None holds instance state, so each exposes one shared Instance that is reused for every call.
 */
using System;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        internal sealed partial class DefaultParseAction2 : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// Created once during type initialization, so callers share this object instead of
            /// allocating a new action each time.
            /// </summary>
            internal static readonly DefaultParseAction2 Instance = new DefaultParseAction2();
        }

        /// <summary>
        /// Position tag T_LAYOUT. If the matched value is "Layout" with its surrounding quotes,
        /// Trim('"') yields Layout. A value with no quotes passes through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class LayoutKeywordAction : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// Overriding FSharpFunc.Invoke lets F# code call the action as an ordinary function
            /// from IParseState to object. The object returned is always a new Identifier.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                // Index 1 is the first symbol of the rule being reduced. The cast throws
                // InvalidCastException if that value is not a string. A null value passes the cast
                // but makes the Trim call below throw NullReferenceException.
                string name = (string)parseState.GetInput(1);
                // Trim removes every leading and trailing double quote, not just one pair, so
                // ""Doc"" becomes Doc, while a quote inside the text, as in A"B, stays. A value
                // made only of quotes becomes the empty string. The position uses the same index 1
                // as GetInput, so the two must change together.
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LAYOUT", parseState));
            }

            /// <summary>
            /// The class has no instance fields, so this single object can serve every invocation
            /// without carrying state from one call to the next.
            /// </summary>
            internal static readonly LayoutKeywordAction Instance = new LayoutKeywordAction();
        }

        /// <summary>
        /// Position tag T_FIXED; otherwise identical to the T_LAYOUT action. An unquoted value such
        /// as Fixed comes back as Fixed because there are no quotes to strip.
        /// </summary>
        [Serializable]
        internal sealed class FixedKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIXED", parseState));
            }

            internal static readonly FixedKeywordAction Instance = new FixedKeywordAction();
        }

        /// <summary>
        /// Position tag T_OR. Trim('"') touches only quote characters, so surrounding spaces
        /// survive: a value " Or " keeps both spaces in the identifier name.
        /// </summary>
        [Serializable]
        internal sealed class OrKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OR", parseState));
            }

            internal static readonly OrKeywordAction Instance = new OrKeywordAction();
        }

        /// <summary>
        /// Position tag T_UNTIL. The result is typed object to fit FSharpFunc&lt;IParseState,
        /// object&gt;, so consumers must cast it back to Identifier.
        /// </summary>
        [Serializable]
        internal sealed class UntilKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UNTIL", parseState));
            }

            internal static readonly UntilKeywordAction Instance = new UntilKeywordAction();
        }

        /// <summary>
        /// Position tag T_SORTING. A quoted value such as "Sort Order" becomes Sort Order, and the
        /// inner space is untouched.
        /// </summary>
        [Serializable]
        internal sealed class SortingKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SORTING", parseState));
            }

            internal static readonly SortingKeywordAction Instance = new SortingKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROFILE. The tag string only reaches TokenPosition.Of; it has no effect
        /// on the identifier text.
        /// </summary>
        [Serializable]
        internal sealed class ProfileKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROFILE", parseState));
            }

            internal static readonly ProfileKeywordAction Instance = new ProfileKeywordAction();
        }

        /// <summary>
        /// Position tag T_TABLEELEMENT. Each call builds a fresh Identifier, so two reductions of
        /// the same token text never share one result object.
        /// </summary>
        [Serializable]
        internal sealed class TableElementKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLEELEMENT", parseState));
            }

            internal static readonly TableElementKeywordAction Instance = new TableElementKeywordAction();
        }

        /// <summary>
        /// Position tag T_LOOKUP. Lookup wrapped in quotes trims to Lookup, and the position is
        /// taken for symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class LookupKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LOOKUP", parseState));
            }

            internal static readonly LookupKeywordAction Instance = new LookupKeywordAction();
        }

        /// <summary>
        /// Position tag T_TESTPAGE. Casing is kept exactly as matched, because Trim alters no
        /// letters, so TestPage and testpage give different names.
        /// </summary>
        [Serializable]
        internal sealed class TestPageKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TESTPAGE", parseState));
            }

            internal static readonly TestPageKeywordAction Instance = new TestPageKeywordAction();
        }

        /// <summary>
        /// Position tag T_GRID. A value of just two quotes, "", yields an Identifier whose name is
        /// the empty string.
        /// </summary>
        [Serializable]
        internal sealed class GridKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GRID", parseState));
            }

            internal static readonly GridKeywordAction Instance = new GridKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_FILTERS. Despite the longer tag, the trimming rule and index
        /// 1 are the same as in every other action here.
        /// </summary>
        [Serializable]
        internal sealed class FiltersPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_FILTERS", parseState));
            }

            internal static readonly FiltersPropertyTypeKeywordAction Instance = new FiltersPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_STYLEEXPRESSION. A value with a quote only at the start,
        /// such as "Style, loses that one quote and keeps the rest.
        /// </summary>
        [Serializable]
        internal sealed class StyleExpressionPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_STYLEEXPRESSION", parseState));
            }

            internal static readonly StyleExpressionPropertyTypeKeywordAction Instance = new StyleExpressionPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_XMLPORT. If GetInput(1) holds a non-string such as a boxed number, the
        /// cast fails before any Identifier is built.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XMLPORT", parseState));
            }

            internal static readonly XmlPortKeywordAction Instance = new XmlPortKeywordAction();
        }

        /// <summary>
        /// Position tag T_CODEUNIT. Codeunit wrapped in quotes and bare Codeunit both give the same
        /// name.
        /// </summary>
        [Serializable]
        internal sealed class CodeUnitKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CODEUNIT", parseState));
            }

            internal static readonly CodeUnitKeywordAction Instance = new CodeUnitKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_MULTILANGUAGE. The Instance field below is the only object
        /// of this class that this code creates.
        /// </summary>
        [Serializable]
        internal sealed class MultiLanguagePropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MULTILANGUAGE", parseState));
            }

            internal static readonly MultiLanguagePropertyTypeKeywordAction Instance = new MultiLanguagePropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_SEPARATOR. Only the double quote character is stripped, so single quotes,
        /// as in 'Sep', remain part of the name.
        /// </summary>
        [Serializable]
        internal sealed class SeparatorKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SEPARATOR", parseState));
            }

            internal static readonly SeparatorKeywordAction Instance = new SeparatorKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_TABLEFILTER. Trimming happens before the Identifier is
        /// constructed, so the Identifier never receives the surrounding quotes.
        /// </summary>
        [Serializable]
        internal sealed class TableFilterPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEFILTER", parseState));
            }

            internal static readonly TableFilterPropertyTypeKeywordAction Instance = new TableFilterPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_VIEW. Trim stops at the first non-quote character, so a tab before the
        /// opening quote keeps that quote. A tab, a quote, View and a closing quote become the tab,
        /// the quote and View.
        /// </summary>
        [Serializable]
        internal sealed class ViewKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VIEW", parseState));
            }

            internal static readonly ViewKeywordAction Instance = new ViewKeywordAction();
        }

        /// <summary>
        /// Position tag T_COLUMN. The action reads only input 1, so any further symbols in the rule
        /// do not affect its result.
        /// </summary>
        [Serializable]
        internal sealed class ColumnKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_COLUMN", parseState));
            }

            internal static readonly ColumnKeywordAction Instance = new ColumnKeywordAction();
        }

        /// <summary>
        /// Position tag T_FILTER. It differs from the T_PROPERTYTYPE_FILTERS action above only in
        /// the tag passed for the position.
        /// </summary>
        [Serializable]
        internal sealed class FilterKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FILTER", parseState));
            }

            internal static readonly FilterKeywordAction Instance = new FilterKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_COMMASEPARATEDFIELDS. Commas inside the text are kept and
        /// only end quotes go, so "A,B" becomes A,B.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedFieldsPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDFIELDS", parseState));
            }

            internal static readonly CommaSeparatedFieldsPropertyTypeKeywordAction Instance = new CommaSeparatedFieldsPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_ADDBEFORE. addbefore stays addbefore, since there are no quotes to
        /// remove.
        /// </summary>
        [Serializable]
        internal sealed class AddBeforeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDBEFORE", parseState));
            }

            internal static readonly AddBeforeKeywordAction Instance = new AddBeforeKeywordAction();
        }

        /// <summary>
        /// Position tag T_MAX. A value consisting of one quote character trims to the empty string.
        /// </summary>
        [Serializable]
        internal sealed class MaxKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MAX", parseState));
            }

            internal static readonly MaxKeywordAction Instance = new MaxKeywordAction();
        }

        /// <summary>
        /// Position tag T_PAGECUSTOMIZATION. Strings are immutable, so Trim returns a separate
        /// string and the value held by the parse state is unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PageCustomizationKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGECUSTOMIZATION", parseState));
            }

            internal static readonly PageCustomizationKeywordAction Instance = new PageCustomizationKeywordAction();
        }

        /// <summary>
        /// Position tag T_UPPERLIMIT. Invoke neither reads nor writes any field, so the order in
        /// which actions run does not change its result for a given parse state.
        /// </summary>
        [Serializable]
        internal sealed class UpperLimitKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UPPERLIMIT", parseState));
            }

            internal static readonly UpperLimitKeywordAction Instance = new UpperLimitKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_PAGEFIELDREFERENCE. "Field Ref" in quotes becomes Field Ref.
        /// </summary>
        [Serializable]
        internal sealed class PageFieldReferencePropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PAGEFIELDREFERENCE", parseState));
            }

            internal static readonly PageFieldReferencePropertyTypeKeywordAction Instance = new PageFieldReferencePropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_CUSTOMIZES. Input index 1 and position index 1 refer to the same symbol;
        /// changing only one would pair the name with another symbol's position.
        /// </summary>
        [Serializable]
        internal sealed class CustomizesKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUSTOMIZES", parseState));
            }

            internal static readonly CustomizesKeywordAction Instance = new CustomizesKeywordAction();
        }

        /// <summary>
        /// Position tag T_REPORT. A value with three quotes on each side of Report trims to Report,
        /// because all consecutive end quotes are removed.
        /// </summary>
        [Serializable]
        internal sealed class ReportKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPORT", parseState));
            }

            internal static readonly ReportKeywordAction Instance = new ReportKeywordAction();
        }

        /// <summary>
        /// Position tag T_ACTION. Nothing here catches exceptions, so any exception from the cast,
        /// Trim or TokenPosition.Of propagates out of Invoke unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ActionKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTION", parseState));
            }

            internal static readonly ActionKeywordAction Instance = new ActionKeywordAction();
        }

        /// <summary>
        /// Position tag T_RENDERING. Rendering in, Rendering out.
        /// </summary>
        [Serializable]
        internal sealed class RenderingKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_RENDERING", parseState));
            }

            internal static readonly RenderingKeywordAction Instance = new RenderingKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_OPTIONVALUES. "Open,Closed" in quotes becomes Open,Closed
        /// with the comma kept.
        /// </summary>
        [Serializable]
        internal sealed class OptionValuesPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OPTIONVALUES", parseState));
            }

            internal static readonly OptionValuesPropertyTypeKeywordAction Instance = new OptionValuesPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_ELSE. C# evaluates arguments left to right, so the name is trimmed before
        /// TokenPosition.Of runs, and a failed cast or null value stops the action before any
        /// position is built.
        /// </summary>
        [Serializable]
        internal sealed class ElseKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ELSE", parseState));
            }

            internal static readonly ElseKeywordAction Instance = new ElseKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS, the longest tag here. Trimming
        /// still applies only at the two ends of the text.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedEnumLiteralsPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS", parseState));
            }

            internal static readonly CommaSeparatedEnumLiteralsPropertyTypeKeywordAction Instance = new CommaSeparatedEnumLiteralsPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_LITERAL. Text in quotes becomes Text.
        /// </summary>
        [Serializable]
        internal sealed class LiteralPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState));
            }

            internal static readonly LiteralPropertyTypeKeywordAction Instance = new LiteralPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_GROUP. The result carries only the trimmed text and the position; this
        /// code passes the tag string on to TokenPosition.Of and stores it nowhere else.
        /// </summary>
        [Serializable]
        internal sealed class GroupKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GROUP", parseState));
            }

            internal static readonly GroupKeywordAction Instance = new GroupKeywordAction();
        }

        /// <summary>
        /// Position tag T_TYPE. An empty input value trims to the empty string and still yields an
        /// Identifier.
        /// </summary>
        [Serializable]
        internal sealed class TypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TYPE", parseState));
            }

            internal static readonly TypeKeywordAction Instance = new TypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_WHERE. A value with only a trailing quote, Where", trims to Where.
        /// </summary>
        [Serializable]
        internal sealed class WhereKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WHERE", parseState));
            }

            internal static readonly WhereKeywordAction Instance = new WhereKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_TABLEVIEW. The action uses the parse state only through
        /// GetInput(1) and the call to TokenPosition.Of.
        /// </summary>
        [Serializable]
        internal sealed class TableViewPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEVIEW", parseState));
            }

            internal static readonly TableViewPropertyTypeKeywordAction Instance = new TableViewPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_REQUESTPAGE. "Request Page" in quotes becomes Request Page with its inner
        /// space.
        /// </summary>
        [Serializable]
        internal sealed class RequestPageKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REQUESTPAGE", parseState));
            }

            internal static readonly RequestPageKeywordAction Instance = new RequestPageKeywordAction();
        }

        /// <summary>
        /// Position tag T_ASSEMBLY. Dots survive trimming, so a quoted dotted name "A.B" becomes
        /// A.B.
        /// </summary>
        [Serializable]
        internal sealed class AssemblyKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASSEMBLY", parseState));
            }

            internal static readonly AssemblyKeywordAction Instance = new AssemblyKeywordAction();
        }

        /// <summary>
        /// Position tag T_ARRAY. Brackets are not stripped, so [x] stays [x].
        /// </summary>
        [Serializable]
        internal sealed class ArrayKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ARRAY", parseState));
            }

            internal static readonly ArrayKeywordAction Instance = new ArrayKeywordAction();
        }

        /// <summary>
        /// Position tag T_TABLE. "My Table" in quotes becomes My Table.
        /// </summary>
        [Serializable]
        internal sealed class TableKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLE", parseState));
            }

            internal static readonly TableKeywordAction Instance = new TableKeywordAction();
        }

        /// <summary>
        /// Position tag T_XOR. xor stays xor, because casing is not normalised.
        /// </summary>
        [Serializable]
        internal sealed class XorKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XOR", parseState));
            }

            internal static readonly XorKeywordAction Instance = new XorKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_MEMBERREFERENCE. "Rec.Field" in quotes becomes Rec.Field.
        /// </summary>
        [Serializable]
        internal sealed class MemberReferencePropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MEMBERREFERENCE", parseState));
            }

            internal static readonly MemberReferencePropertyTypeKeywordAction Instance = new MemberReferencePropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_SYSTEM. System stays System, and the position is taken for symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class SystemKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEM", parseState));
            }

            internal static readonly SystemKeywordAction Instance = new SystemKeywordAction();
        }

        /// <summary>
        /// Position tag T_PROPERTYTYPE_LABELORENUMLITERAL. Trimming stops at spaces, so a value of
        /// quote, space, quoted X, space, quote keeps the inner quoted X with its spaces and loses
        /// only the outer quotes.
        /// </summary>
        [Serializable]
        internal sealed class LabelOrEnumLiteralPropertyTypeKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState));
            }

            internal static readonly LabelOrEnumLiteralPropertyTypeKeywordAction Instance = new LabelOrEnumLiteralPropertyTypeKeywordAction();
        }

        /// <summary>
        /// Position tag T_TEXTCONST. "Msg" in quotes becomes Msg. As in every action here, a
        /// non-string input throws before any Identifier is made.
        /// </summary>
        [Serializable]
        internal sealed class TextConstKeywordAction : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                string name = (string)parseState.GetInput(1);
                return new Identifier(name.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTCONST", parseState));
            }

            /// <summary>
            /// Created during type initialization, like every other Instance in this file, and
            /// shared by all uses of this action.
            /// </summary>
            internal static readonly TextConstKeywordAction Instance = new TextConstKeywordAction();
        }
    }
}
