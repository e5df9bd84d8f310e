/*
 * Turns the value of a keyword token into an Identifier so that keyword spellings can stand where
 * a name is expected. Every nested class is an F# function value of type IParseState -> obj, the
 * shape FSharp.Text.Parsing uses for reduction actions. Its Invoke reads right-hand-side symbol 1
 * as a string, strips double quotes from both ends, and pairs the result with a TokenPosition
 * built from the same symbol index, the token's name and the parse state. The classes differ only
 * in that token name. None keeps instance state, and each exposes one static instance that can be
 * reused across reductions.
 */
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using TokenPosition = global::ParserHelper.TokenPosition;

namespace Vallavan.Syntax;

public static partial class Parser
{
    /// <summary>
    /// Reduction action for T_FOREACH. Deriving from FSharpFunc&lt;IParseState, object&gt; lets it
    /// be passed wherever F# code expects a function from parse state to a result. The result is
    /// typed object because the parser keeps every symbol's semantic value boxed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ForeachToken : FSharpFunc<IParseState, object>
    {
        /// <summary>
        /// Internal and empty: the class creates only ForeachInstance below. DebuggerNonUserCode
        /// lets the debugger step over this constructor.
        /// </summary>
        [DebuggerNonUserCode]
        internal ForeachToken()
        {
        }

        /// <summary>
        /// Reads the semantic value of symbol 1 and returns a new Identifier. GetInput counts from
        /// 1 over the right-hand side of the production being reduced. Nothing is cached, so each
        /// reduction yields its own Identifier.
        /// </summary>
        public override object Invoke(IParseState parseState)
        {
            // The explicit cast gives null for a null value and throws InvalidCastException if
            // symbol 1 holds a non-string. A null would then throw NullReferenceException at Trim
            // below.
            string trim = (string?)parseState.GetInput(1);
            // Trim('"') removes every double quote at either end, but none inside and no
            // whitespace. For example, "\"Item\"" becomes Item, "\"\"x\"\"" becomes x, and "\"\""
            // becomes the empty string. The index 1 here matches GetInput(1) above, so the text
            // and the position describe the same symbol; changing only one would mismatch them.
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FOREACH", parseState));
        }

        /// <summary>
        /// Created once when the class is initialized. Invoke touches only its argument, so this
        /// one instance can serve every reduction that uses the T_FOREACH action.
        /// </summary>
        internal static readonly ForeachToken ForeachInstance = new ForeachToken();
    }

    /// <summary>
    /// Action for T_MOVEAFTER. Letter case is kept as read, so "\"MoveAfter\"" yields MoveAfter
    /// with no normalised spelling.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MoveAfterToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal MoveAfterToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_MOVEAFTER", parseState));
        }

        internal static readonly MoveAfterToken MoveAfterInstance = new MoveAfterToken();
    }

    /// <summary>
    /// Action for T_ENUM. Only the quote character is trimmed, so surrounding spaces block
    /// trimming: " \"Enum\" " comes back unchanged because its first and last characters are
    /// spaces.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EnumToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal EnumToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ENUM", parseState));
        }

        internal static readonly EnumToken EnumInstance = new EnumToken();
    }

    /// <summary>
    /// Action for T_ENTITLEMENT. A quote inside the text survives: "A\"B" stays A"B, and "\"A\"B\""
    /// loses only its outer quotes, giving A"B.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EntitlementToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal EntitlementToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ENTITLEMENT", parseState));
        }

        internal static readonly EntitlementToken EntitlementInstance = new EntitlementToken();
    }

    /// <summary>
    /// Action for T_PAGE. The token name passed to TokenPosition.Of is a plain string literal that
    /// the compiler does not check. It is the only part that differs from the neighbouring actions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PageToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PAGE", parseState));
        }

        internal static readonly PageToken PageInstance = new PageToken();
    }

    /// <summary>
    /// Action for T_ID, built like the keyword actions. An unquoted "Customer" passes through Trim
    /// unchanged, and "\"Customer No\"" becomes Customer No with its inner space kept.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal IdToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ID", parseState));
        }

        internal static readonly IdToken IdInstance = new IdToken();
    }

    /// <summary>
    /// Action for T_DATASET. Trim raises no error on empty text, so an input of "" passes an empty
    /// name to the Identifier constructor.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DatasetToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal DatasetToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_DATASET", parseState));
        }

        internal static readonly DatasetToken DatasetInstance = new DatasetToken();
    }

    /// <summary>
    /// Action for T_FILEUPLOADACTION. Invoke returns the Identifier typed as object, so a caller
    /// must cast it back to use it as an Identifier.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FileUploadActionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FileUploadActionToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FILEUPLOADACTION", parseState));
        }

        internal static readonly FileUploadActionToken FileUploadActionInstance = new FileUploadActionToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_DATAITEMLINK. This literal, underscore included, is exactly what
    /// TokenPosition.Of receives as the token's name.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeDataItemLinkToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeDataItemLinkToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_DATAITEMLINK", parseState));
        }

        internal static readonly PropertyTypeDataItemLinkToken PropertyTypeDataItemLinkInstance = new PropertyTypeDataItemLinkToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_TABLERELATION. Like its neighbours it reads only symbol 1, so any
    /// later symbols of the production play no part here.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeTableRelationToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeTableRelationToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLERELATION", parseState));
        }

        internal static readonly PropertyTypeTableRelationToken PropertyTypeTableRelationInstance = new PropertyTypeTableRelationToken();
    }

    /// <summary>
    /// Action for T_TEMPORARY. Serializable allows the type to be serialized; with no instance
    /// fields, a serialized instance carries nothing but its type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TemporaryToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TemporaryToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TEMPORARY", parseState));
        }

        internal static readonly TemporaryToken TemporaryInstance = new TemporaryToken();
    }

    /// <summary>
    /// Action for T_NAMESPACE. Every layer of quotes is removed, so "\"\"\"N\"\"\"" collapses to N.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NamespaceToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal NamespaceToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_NAMESPACE", parseState));
        }

        internal static readonly NamespaceToken NamespaceInstance = new NamespaceToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_ORDERBY. A value made only of quotes, such as "\"\"\"", trims to
    /// the empty string.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeOrderByToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeOrderByToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_ORDERBY", parseState));
        }

        internal static readonly PropertyTypeOrderByToken PropertyTypeOrderByInstance = new PropertyTypeOrderByToken();
    }

    /// <summary>
    /// Action for T_LOCAL. The constructor is internal, so only code in this assembly can create
    /// instances; the class itself creates just LocalInstance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LocalToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LocalToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_LOCAL", parseState));
        }

        internal static readonly LocalToken LocalInstance = new LocalToken();
    }

    /// <summary>
    /// Action for T_LAYOUT. An unbalanced quote is still removed, so both "\"Layout" and "Layout\""
    /// give Layout.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LayoutToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LayoutToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_LAYOUT", parseState));
        }

        internal static readonly LayoutToken LayoutInstance = new LayoutToken();
    }

    /// <summary>
    /// Action for T_FIXED. GetInput is called afresh on every Invoke, so the value always comes
    /// from the production being reduced at that moment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FixedToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FixedToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FIXED", parseState));
        }

        internal static readonly FixedToken FixedInstance = new FixedToken();
    }

    /// <summary>
    /// Action for T_SORTING. Newlines at the ends are not removed, so a trailing newline shields
    /// the quote before it. Traced: "\"Sorting\"\n" loses its leading quote, stops at the final
    /// newline, and gives Sorting" followed by the newline.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SortingToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal SortingToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_SORTING", parseState));
        }

        internal static readonly SortingToken SortingInstance = new SortingToken();
    }

    /// <summary>
    /// Action for T_PROFILE. The class is sealed, so Invoke here is its whole behaviour and no
    /// subclass can alter it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProfileToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ProfileToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROFILE", parseState));
        }

        internal static readonly ProfileToken ProfileInstance = new ProfileToken();
    }

    /// <summary>
    /// Action for T_TABLEELEMENT. Strings are immutable, so Trim returns new text when it strips
    /// characters and leaves the parse-state value as it was.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableElementToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TableElementToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TABLEELEMENT", parseState));
        }

        internal static readonly TableElementToken TableElementInstance = new TableElementToken();
    }

    /// <summary>
    /// Action for T_LOOKUP. Two reductions of the same text yield two separate Identifier values,
    /// each with the position built during its own call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LookupToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LookupToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_LOOKUP", parseState));
        }

        internal static readonly LookupToken LookupInstance = new LookupToken();
    }

    /// <summary>
    /// Action for T_TESTPAGE. The nullable annotation on the cast only affects compile-time
    /// warnings; a null value still reaches Trim.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TestPageToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TestPageToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TESTPAGE", parseState));
        }

        internal static readonly TestPageToken TestPageInstance = new TestPageToken();
    }

    /// <summary>
    /// Action for T_GRID. Worked example: if symbol 1 holds "\"Grid\"", the result is an Identifier
    /// named Grid with the position TokenPosition.Of builds for symbol 1 under T_GRID.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GridToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal GridToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_GRID", parseState));
        }

        internal static readonly GridToken GridInstance = new GridToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_FILTERS. No check is made that the text is a valid name: whatever
    /// string the parse state holds for symbol 1 is kept after quote trimming.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeFiltersToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeFiltersToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_FILTERS", parseState));
        }

        internal static readonly PropertyTypeFiltersToken PropertyTypeFiltersInstance = new PropertyTypeFiltersToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_STYLEEXPRESSION. Only '"' is ever removed, so digits, dots and
    /// other punctuation reach the Identifier as read.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeStyleExpressionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeStyleExpressionToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_STYLEEXPRESSION", parseState));
        }

        internal static readonly PropertyTypeStyleExpressionToken PropertyTypeStyleExpressionInstance = new PropertyTypeStyleExpressionToken();
    }

    /// <summary>
    /// Action for T_XMLPORT. Case is preserved, so "XmlPort" and "XMLPORT" yield Identifiers with
    /// different names.
    /// </summary>
    [global::System.Serializable]
    internal sealed class XmlPortToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal XmlPortToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_XMLPORT", parseState));
        }

        internal static readonly XmlPortToken XmlPortInstance = new XmlPortToken();
    }

    /// <summary>
    /// Action for T_CODEUNIT. Any exception from the cast or from Trim propagates out of Invoke to
    /// its caller, since nothing here catches it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CodeUnitToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal CodeUnitToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_CODEUNIT", parseState));
        }

        internal static readonly CodeUnitToken CodeUnitInstance = new CodeUnitToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_MULTILANGUAGE. The static field is initialized before the class is
    /// first used, so the instance exists whenever PropertyTypeMultiLanguageInstance is read.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeMultiLanguageToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeMultiLanguageToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_MULTILANGUAGE", parseState));
        }

        internal static readonly PropertyTypeMultiLanguageToken PropertyTypeMultiLanguageInstance = new PropertyTypeMultiLanguageToken();
    }

    /// <summary>
    /// Action for T_SEPARATOR. Single quotes are not stripped: "'Sep'" stays 'Sep', because only
    /// the double-quote character is passed to Trim.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SeparatorToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal SeparatorToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_SEPARATOR", parseState));
        }

        internal static readonly SeparatorToken SeparatorInstance = new SeparatorToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_TABLEFILTER. The Identifier stores the trimmed text, not the raw
    /// value, so its name has no outer quotes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeTableFilterToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeTableFilterToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEFILTER", parseState));
        }

        internal static readonly PropertyTypeTableFilterToken PropertyTypeTableFilterInstance = new PropertyTypeTableFilterToken();
    }

    /// <summary>
    /// Action for T_VIEW. The position is computed from the parse state during this call, so it
    /// describes the symbol as seen in the current reduction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ViewToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_VIEW", parseState));
        }

        internal static readonly ViewToken ViewInstance = new ViewToken();
    }

    /// <summary>
    /// Action for T_COLUMN. TokenPosition.Of never receives the trimmed string, only the index,
    /// name and parse state, so stripping quotes cannot shift the position.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ColumnToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ColumnToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_COLUMN", parseState));
        }

        internal static readonly ColumnToken ColumnInstance = new ColumnToken();
    }

    /// <summary>
    /// Action for T_FILTER. "\"Filter\"" and "Filter" both yield Filter, so quoted and unquoted
    /// spellings produce equal names.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FilterToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FilterToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FILTER", parseState));
        }

        internal static readonly FilterToken FilterInstance = new FilterToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_COMMASEPARATEDFIELDS. Commas are kept and nothing is split:
    /// "\"a,b\"" becomes the single name a,b.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeCommaSeparatedFieldsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeCommaSeparatedFieldsToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDFIELDS", parseState));
        }

        internal static readonly PropertyTypeCommaSeparatedFieldsToken PropertyTypeCommaSeparatedFieldsInstance = new PropertyTypeCommaSeparatedFieldsToken();
    }

    /// <summary>
    /// Action for T_ADDBEFORE. DebuggerNonUserCode is applied only to the constructor, so stepping
    /// and breakpoints in Invoke behave as in ordinary code.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddBeforeToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal AddBeforeToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ADDBEFORE", parseState));
        }

        internal static readonly AddBeforeToken AddBeforeInstance = new AddBeforeToken();
    }

    /// <summary>
    /// Action for T_MAX. A one-character value "\"" trims to the empty string, since its only
    /// character is a quote.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MaxToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal MaxToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_MAX", parseState));
        }

        internal static readonly MaxToken MaxInstance = new MaxToken();
    }

    /// <summary>
    /// Action for T_PAGECUSTOMIZATION. The Identifier gets only the name and the position, with no
    /// record of whether quotes were removed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageCustomizationToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PageCustomizationToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PAGECUSTOMIZATION", parseState));
        }

        internal static readonly PageCustomizationToken PageCustomizationInstance = new PageCustomizationToken();
    }

    /// <summary>
    /// Action for T_UPPERLIMIT. Invoke consults nothing but symbol 1 and the position data for that
    /// symbol.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UpperLimitToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal UpperLimitToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_UPPERLIMIT", parseState));
        }

        internal static readonly UpperLimitToken UpperLimitInstance = new UpperLimitToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_PAGEFIELDREFERENCE. The class name and this literal are separate,
    /// so renaming the token means editing both.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypePageFieldReferenceToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypePageFieldReferenceToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_PAGEFIELDREFERENCE", parseState));
        }

        internal static readonly PropertyTypePageFieldReferenceToken PropertyTypePageFieldReferenceInstance = new PropertyTypePageFieldReferenceToken();
    }

    /// <summary>
    /// Action for T_CUSTOMIZES. An input such as "\"Sales Order\"" keeps its inner space and
    /// becomes Sales Order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CustomizesToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal CustomizesToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_CUSTOMIZES", parseState));
        }

        internal static readonly CustomizesToken CustomizesInstance = new CustomizesToken();
    }

    /// <summary>
    /// Action for T_REPORT. ReportInstance is static readonly, so the field cannot be reassigned
    /// after initialization.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ReportToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_REPORT", parseState));
        }

        internal static readonly ReportToken ReportInstance = new ReportToken();
    }

    /// <summary>
    /// Action for T_ACTION. Trimming happens before the Identifier constructor runs, so for any
    /// non-null input the constructor sees text with no double quote at either end.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ActionToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ACTION", parseState));
        }

        internal static readonly ActionToken ActionInstance = new ActionToken();
    }

    /// <summary>
    /// Action for T_RENDERING. Trim scans inward from each end independently, so "\"\"R\"" loses
    /// two quotes at the start and one at the end, giving R.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RenderingToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal RenderingToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_RENDERING", parseState));
        }

        internal static readonly RenderingToken RenderingInstance = new RenderingToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_OPTIONVALUES. Option lists stay whole: "\"Open,Closed\"" gives
    /// Open,Closed as one name.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeOptionValuesToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeOptionValuesToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_OPTIONVALUES", parseState));
        }

        internal static readonly PropertyTypeOptionValuesToken PropertyTypeOptionValuesInstance = new PropertyTypeOptionValuesToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS. Spaces beside commas are kept, so
    /// "\"A, B\"" becomes A, B unchanged inside.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeCommaSeparatedEnumLiteralsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeCommaSeparatedEnumLiteralsToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS", parseState));
        }

        internal static readonly PropertyTypeCommaSeparatedEnumLiteralsToken PropertyTypeCommaSeparatedEnumLiteralsInstance = new PropertyTypeCommaSeparatedEnumLiteralsToken();
    }

    /// <summary>
    /// Action for T_PROPERTYTYPE_LITERAL. Trim('"') strips only that character. The parameterless
    /// Trim() would strip whitespace instead and leave "\"L\"" unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypeLiteralToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal PropertyTypeLiteralToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState));
        }

        internal static readonly PropertyTypeLiteralToken PropertyTypeLiteralInstance = new PropertyTypeLiteralToken();
    }

    /// <summary>
    /// Action for T_GROUP. For "\"Group\"", Invoke returns an Identifier named Group, positioned at
    /// symbol 1 under T_GROUP.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GroupToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal GroupToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_GROUP", parseState));
        }

        internal static readonly GroupToken GroupInstance = new GroupToken();
    }

    /// <summary>
    /// Action for T_TYPE. Apart from its static instance it holds no fields, so Invoke does nothing
    /// beyond building the Identifier and calling TokenPosition.Of.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TypeToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TypeToken()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            string trim = (string?)parseState.GetInput(1);
            return new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TYPE", parseState));
        }

        internal static readonly TypeToken TypeInstance = new TypeToken();
    }
}
