/*
 * Supplies one shared function object per token kind, each turning the text the lexer matched into
 * a value of the Parser.token union. Every nested class subclasses FSharpFunc<string,
 * Parser.token>, so F# code that expects a string -> token function can take its Instance and
 * apply it like any F# function, which runs the overridden Invoke. Invoke passes the text
 * unchanged to a single NewT_ factory of Parser.token, so the token holds exactly the characters
 * it was given. No class holds state beyond its own static Instance, so calls are independent of
 * each other and of their order. In the property section several classes build the same union
 * case, so a token alone does not show which of those creators made it.
 */
using System;
using Microsoft.FSharp.Reflection;
using Serilog;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;


public static partial class LexerHelper {


	//#####################################################################################################
	//#####################################################################################################
	//													SECTION --| recognition field infos |--
	//#####################################################################################################
	//#####################################################################################################


    // START KEYWORDS

    [Serializable]
    internal sealed class SeparatorTokenCreator : FSharpFunc<string, Parser.token> {
        /// <summary>
        /// The empty internal constructor has nothing to set up because the class has no instance
        /// fields, so every instance behaves the same and the one stored in Instance can serve
        /// every call.
        /// </summary>
        internal SeparatorTokenCreator() { }
        /// <summary>
        /// An F# caller that applies this function value to a string reaches this override.
        /// Example: Invoke("Separator") returns a T_SEPARATOR token built from "Separator" with
        /// case and spacing as given, because the text goes to NewT_SEPARATOR with no trimming,
        /// lowering or checks here.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SEPARATOR(arg_text);
        /// <summary>
        /// Instance is built by the field initializer when the type is first initialized and, being
        /// readonly, is never reassigned, so every lookup of a separator token reuses one object
        /// instead of allocating a new closure.
        /// </summary>
        internal static readonly SeparatorTokenCreator Instance = new SeparatorTokenCreator();
    }

    /// <summary>
    /// [Serializable] lets serializers that require the attribute copy a function value holding
    /// this creator; with no fields the copy carries no data, but it is a new object, so a
    /// reference check against Instance would not match it.
    /// </summary>
    [Serializable]
    internal sealed class SortingTokenCreator : FSharpFunc<string, Parser.token> {
        internal SortingTokenCreator() { }
        /// <summary>
        /// Same pass-through as the separator creator, only the union case differs: the text
        /// becomes the payload of T_SORTING.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SORTING(arg_text);
        internal static readonly SortingTokenCreator Instance = new SortingTokenCreator();
    }

    /// <summary>
    /// Invoke("SUM") returns T_SUM carrying "SUM", and Invoke("sum") returns T_SUM carrying "sum";
    /// the creator never normalizes case, so any such handling has to happen before or after this
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class SumTokenCreator : FSharpFunc<string, Parser.token> {
        internal SumTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SUM(arg_text);
        internal static readonly SumTokenCreator Instance = new SumTokenCreator();
    }

    /// <summary>
    /// Builds T_SYSTEM; the next two creators build T_SYSTEMACTION and T_SYSTEMPART, so choosing
    /// the wrong Instance gives a different union case even for identical text.
    /// </summary>
    [Serializable]
    internal sealed class SystemTokenCreator : FSharpFunc<string, Parser.token> {
        internal SystemTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SYSTEM(arg_text);
        internal static readonly SystemTokenCreator Instance = new SystemTokenCreator();
    }

    [Serializable]
    internal sealed class SystemActionTokenCreator : FSharpFunc<string, Parser.token> {
        internal SystemActionTokenCreator() { }
        /// <summary>
        /// The text is kept as the token payload, so "SystemAction" written in any casing reaches
        /// the parser as T_SYSTEMACTION with that casing intact.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SYSTEMACTION(arg_text);
        internal static readonly SystemActionTokenCreator Instance = new SystemActionTokenCreator();
    }

    /// <summary>
    /// Builds T_SYSTEMPART from the matched text through the shared Instance below.
    /// </summary>
    [Serializable]
    internal sealed class SystemPartTokenCreator : FSharpFunc<string, Parser.token> {
        internal SystemPartTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_SYSTEMPART(arg_text);
        internal static readonly SystemPartTokenCreator Instance = new SystemPartTokenCreator();
    }

    /// <summary>
    /// Table, TableData, TableElement and TableExtension each have their own creator and union
    /// case; a parser rule that matches one of these cases does not match the others.
    /// </summary>
    [Serializable]
    internal sealed class TableTokenCreator : FSharpFunc<string, Parser.token> {
        internal TableTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TABLE(arg_text);
        internal static readonly TableTokenCreator Instance = new TableTokenCreator();
    }

    [Serializable]
    internal sealed class TableDataTokenCreator : FSharpFunc<string, Parser.token> {
        internal TableDataTokenCreator() { }
        /// <summary>
        /// Passes the text straight to NewT_TABLEDATA; there is no check of its own on arg_text, so
        /// it wraps whatever string it receives.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TABLEDATA(arg_text);
        internal static readonly TableDataTokenCreator Instance = new TableDataTokenCreator();
    }

    /// <summary>
    /// Builds T_TABLEELEMENT; stateless like the rest, so the static Instance can be reused across
    /// calls in any order.
    /// </summary>
    [Serializable]
    internal sealed class TableElementTokenCreator : FSharpFunc<string, Parser.token> {
        internal TableElementTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TABLEELEMENT(arg_text);
        internal static readonly TableElementTokenCreator Instance = new TableElementTokenCreator();
    }

    /// <summary>
    /// Builds T_TABLEEXTENSION from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class TableExtensionTokenCreator : FSharpFunc<string, Parser.token> {
        internal TableExtensionTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TABLEEXTENSION(arg_text);
        internal static readonly TableExtensionTokenCreator Instance = new TableExtensionTokenCreator();
    }

    /// <summary>
    /// Builds T_TEMPORARY from the matched text via its single shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class TemporaryTokenCreator : FSharpFunc<string, Parser.token> {
        internal TemporaryTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TEMPORARY(arg_text);
        internal static readonly TemporaryTokenCreator Instance = new TemporaryTokenCreator();
    }

    /// <summary>
    /// TestPage and TestRequestPage map to separate cases T_TESTPAGE and T_TESTREQUESTPAGE, so the
    /// two are kept apart in the token stream.
    /// </summary>
    [Serializable]
    internal sealed class TestPageTokenCreator : FSharpFunc<string, Parser.token> {
        internal TestPageTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TESTPAGE(arg_text);
        internal static readonly TestPageTokenCreator Instance = new TestPageTokenCreator();
    }

    [Serializable]
    internal sealed class TestRequestPageTokenCreator : FSharpFunc<string, Parser.token> {
        internal TestRequestPageTokenCreator() { }
        /// <summary>
        /// Invoke("TestRequestPage") yields T_TESTREQUESTPAGE holding "TestRequestPage" unchanged.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TESTREQUESTPAGE(arg_text);
        internal static readonly TestRequestPageTokenCreator Instance = new TestRequestPageTokenCreator();
    }

    /// <summary>
    /// TextAttribute, TextConst and TextElement likewise get one creator and one union case each.
    /// </summary>
    [Serializable]
    internal sealed class TextAttributeTokenCreator : FSharpFunc<string, Parser.token> {
        internal TextAttributeTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TEXTATTRIBUTE(arg_text);
        internal static readonly TextAttributeTokenCreator Instance = new TextAttributeTokenCreator();
    }

    [Serializable]
    internal sealed class TextConstTokenCreator : FSharpFunc<string, Parser.token> {
        internal TextConstTokenCreator() { }
        /// <summary>
        /// Wraps the text in T_TEXTCONST; only the keyword text is stored here, nothing else from
        /// the input.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TEXTCONST(arg_text);
        internal static readonly TextConstTokenCreator Instance = new TextConstTokenCreator();
    }

    [Serializable]
    internal sealed class TextElementTokenCreator : FSharpFunc<string, Parser.token> {
        internal TextElementTokenCreator() { }
        /// <summary>
        /// Builds T_TEXTELEMENT from the matched text.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TEXTELEMENT(arg_text);
        internal static readonly TextElementTokenCreator Instance = new TextElementTokenCreator();
    }

    /// <summary>
    /// Builds T_THEN; the token keeps the keyword text so later stages can read the exact spelling.
    /// </summary>
    [Serializable]
    internal sealed class ThenTokenCreator : FSharpFunc<string, Parser.token> {
        internal ThenTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_THEN(arg_text);
        internal static readonly ThenTokenCreator Instance = new ThenTokenCreator();
    }

    /// <summary>
    /// Builds T_TO from the matched text through the shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class ToTokenCreator : FSharpFunc<string, Parser.token> {
        internal ToTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TO(arg_text);
        internal static readonly ToTokenCreator Instance = new ToTokenCreator();
    }

    /// <summary>
    /// Builds T_TRIGGER from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class TriggerTokenCreator : FSharpFunc<string, Parser.token> {
        internal TriggerTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TRIGGER(arg_text);
        internal static readonly TriggerTokenCreator Instance = new TriggerTokenCreator();
    }

    /// <summary>
    /// T_TRUE carries the matched string, not a bool: Invoke("TRUE") stores "TRUE", and turning it
    /// into a boolean value is left to whoever reads the token.
    /// </summary>
    [Serializable]
    internal sealed class TrueTokenCreator : FSharpFunc<string, Parser.token> {
        internal TrueTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TRUE(arg_text);
        internal static readonly TrueTokenCreator Instance = new TrueTokenCreator();
    }

    /// <summary>
    /// Builds T_TYPE from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class TypeTokenCreator : FSharpFunc<string, Parser.token> {
        internal TypeTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_TYPE(arg_text);
        internal static readonly TypeTokenCreator Instance = new TypeTokenCreator();
    }

    /// <summary>
    /// Builds T_UNTIL, with the same pass-through Invoke as every creator here.
    /// </summary>
    [Serializable]
    internal sealed class UntilTokenCreator : FSharpFunc<string, Parser.token> {
        internal UntilTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_UNTIL(arg_text);
        internal static readonly UntilTokenCreator Instance = new UntilTokenCreator();
    }

    /// <summary>
    /// Builds T_UPPERLIMIT from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class UpperLimitTokenCreator : FSharpFunc<string, Parser.token> {
        internal UpperLimitTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_UPPERLIMIT(arg_text);
        internal static readonly UpperLimitTokenCreator Instance = new UpperLimitTokenCreator();
    }

    /// <summary>
    /// Builds T_USERCONTROL from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class UserControlTokenCreator : FSharpFunc<string, Parser.token> {
        internal UserControlTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_USERCONTROL(arg_text);
        internal static readonly UserControlTokenCreator Instance = new UserControlTokenCreator();
    }

    /// <summary>
    /// Builds T_USING from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class UsingTokenCreator : FSharpFunc<string, Parser.token> {
        internal UsingTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_USING(arg_text);
        internal static readonly UsingTokenCreator Instance = new UsingTokenCreator();
    }

    /// <summary>
    /// Builds T_VALUE; like T_TRUE, the payload is the raw text and not a parsed value.
    /// </summary>
    [Serializable]
    internal sealed class ValueTokenCreator : FSharpFunc<string, Parser.token> {
        internal ValueTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_VALUE(arg_text);
        internal static readonly ValueTokenCreator Instance = new ValueTokenCreator();
    }

    /// <summary>
    /// Builds T_VAR from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class VarTokenCreator : FSharpFunc<string, Parser.token> {
        internal VarTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_VAR(arg_text);
        internal static readonly VarTokenCreator Instance = new VarTokenCreator();
    }

    /// <summary>
    /// View and Views are distinct creators with distinct cases T_VIEW and T_VIEWS, so singular and
    /// plural forms stay separate tokens.
    /// </summary>
    [Serializable]
    internal sealed class ViewTokenCreator : FSharpFunc<string, Parser.token> {
        internal ViewTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_VIEW(arg_text);
        internal static readonly ViewTokenCreator Instance = new ViewTokenCreator();
    }

    [Serializable]
    internal sealed class ViewsTokenCreator : FSharpFunc<string, Parser.token> {
        internal ViewsTokenCreator() { }
        /// <summary>
        /// Invoke("Views") yields T_VIEWS, never T_VIEW; the choice of case is fixed by the class,
        /// not by the text.
        /// </summary>
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_VIEWS(arg_text);
        internal static readonly ViewsTokenCreator Instance = new ViewsTokenCreator();
    }

    /// <summary>
    /// Builds T_WHERE from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class WhereTokenCreator : FSharpFunc<string, Parser.token> {
        internal WhereTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_WHERE(arg_text);
        internal static readonly WhereTokenCreator Instance = new WhereTokenCreator();
    }

    /// <summary>
    /// Builds T_WHILE from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class WhileTokenCreator : FSharpFunc<string, Parser.token> {
        internal WhileTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_WHILE(arg_text);
        internal static readonly WhileTokenCreator Instance = new WhileTokenCreator();
    }

    /// <summary>
    /// Builds T_WITH from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class WithTokenCreator : FSharpFunc<string, Parser.token> {
        internal WithTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_WITH(arg_text);
        internal static readonly WithTokenCreator Instance = new WithTokenCreator();
    }

    /// <summary>
    /// Builds T_XMLPORT from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortTokenCreator : FSharpFunc<string, Parser.token> {
        internal XmlPortTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_XMLPORT(arg_text);
        internal static readonly XmlPortTokenCreator Instance = new XmlPortTokenCreator();
    }

    /// <summary>
    /// Builds T_XOR, the last keyword creator in this part.
    /// </summary>
    [Serializable]
    internal sealed class XorTokenCreator : FSharpFunc<string, Parser.token> {
        internal XorTokenCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_XOR(arg_text);
        internal static readonly XorTokenCreator Instance = new XorTokenCreator();
    }

    // PROPETIES (interface or not)

    [Serializable]
    internal sealed class PropertyTypeStringLiteralCreator : FSharpFunc<string, Parser.token> {
        /// <summary>
        /// The property creators share the keyword creators' pattern but map the text to
        /// T_PROPERTYTYPE_ cases; this one produces T_PROPERTYTYPE_STRINGLITERAL.
        /// </summary>
        internal PropertyTypeStringLiteralCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(arg_text);
        internal static readonly PropertyTypeStringLiteralCreator Instance = new PropertyTypeStringLiteralCreator();
    }

    /// <summary>
    /// Produces the same T_PROPERTYTYPE_STRINGLITERAL case as the creator above, and so does
    /// PropertyTypeStringLiteralCreator3; only the class and its Instance object differ, so the
    /// token gives no way to tell them apart.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeStringLiteralCreator2 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeStringLiteralCreator2() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(arg_text);
        internal static readonly PropertyTypeStringLiteralCreator2 Instance = new PropertyTypeStringLiteralCreator2();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_COMMASEPARATEDSTRINGS; the whole text goes into one token and is not
    /// split at commas here.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeCommaSeparatedStringsCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeCommaSeparatedStringsCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(arg_text);
        internal static readonly PropertyTypeCommaSeparatedStringsCreator Instance = new PropertyTypeCommaSeparatedStringsCreator();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_LABEL; PropertyTypeLabelCreator2 and PropertyTypeLabelCreator3 build
    /// the same case.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeLabelCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeLabelCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_LABEL(arg_text);
        internal static readonly PropertyTypeLabelCreator Instance = new PropertyTypeLabelCreator();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_MULTILANGUAGE; the creators numbered 2 and 3 build the same case.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeMultiLanguageCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeMultiLanguageCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(arg_text);
        internal static readonly PropertyTypeMultiLanguageCreator Instance = new PropertyTypeMultiLanguageCreator();
    }

    /// <summary>
    /// Same case as PropertyTypeLabelCreator, so a parser rule on T_PROPERTYTYPE_LABEL accepts
    /// tokens from either.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeLabelCreator2 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeLabelCreator2() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_LABEL(arg_text);
        internal static readonly PropertyTypeLabelCreator2 Instance = new PropertyTypeLabelCreator2();
    }

    /// <summary>
    /// Same case as PropertyTypeMultiLanguageCreator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeMultiLanguageCreator2 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeMultiLanguageCreator2() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(arg_text);
        internal static readonly PropertyTypeMultiLanguageCreator2 Instance = new PropertyTypeMultiLanguageCreator2();
    }

    /// <summary>
    /// T_PROPERTYTYPE_LABELORENUMLITERAL is a separate case from both T_PROPERTYTYPE_LABEL and
    /// T_PROPERTYTYPE_ENUMLITERAL, so a rule on either of those does not accept it.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeLabelOrEnumLiteralCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeLabelOrEnumLiteralCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_LABELORENUMLITERAL(arg_text);
        internal static readonly PropertyTypeLabelOrEnumLiteralCreator Instance = new PropertyTypeLabelOrEnumLiteralCreator();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_PERMISSION, leaving the text as matched.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypePermissionCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypePermissionCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_PERMISSION(arg_text);
        internal static readonly PropertyTypePermissionCreator Instance = new PropertyTypePermissionCreator();
    }

    /// <summary>
    /// Third creator for T_PROPERTYTYPE_LABEL.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeLabelCreator3 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeLabelCreator3() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_LABEL(arg_text);
        internal static readonly PropertyTypeLabelCreator3 Instance = new PropertyTypeLabelCreator3();
    }

    /// <summary>
    /// Third creator for T_PROPERTYTYPE_MULTILANGUAGE.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeMultiLanguageCreator3 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeMultiLanguageCreator3() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(arg_text);
        internal static readonly PropertyTypeMultiLanguageCreator3 Instance = new PropertyTypeMultiLanguageCreator3();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_ENUMLITERAL from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeEnumLiteralCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeEnumLiteralCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(arg_text);
        internal static readonly PropertyTypeEnumLiteralCreator Instance = new PropertyTypeEnumLiteralCreator();
    }

    /// <summary>
    /// First of seven creators, numbered 1 to 7, that all build T_PROPERTYTYPE_BOOLEAN; each class
    /// keeps its own Instance.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator Instance = new PropertyTypeBooleanCreator();
    }

    /// <summary>
    /// Same T_PROPERTYTYPE_BOOLEAN case as PropertyTypeBooleanCreator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator2 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator2() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator2 Instance = new PropertyTypeBooleanCreator2();
    }

    /// <summary>
    /// Same T_PROPERTYTYPE_COMMASEPARATEDSTRINGS case as the first comma-separated-strings creator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeCommaSeparatedStringsCreator2 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeCommaSeparatedStringsCreator2() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(arg_text);
        internal static readonly PropertyTypeCommaSeparatedStringsCreator2 Instance = new PropertyTypeCommaSeparatedStringsCreator2();
    }

    /// <summary>
    /// Another T_PROPERTYTYPE_BOOLEAN creator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator3 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator3() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator3 Instance = new PropertyTypeBooleanCreator3();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS, a different case from the
    /// comma-separated-strings one, with the full text kept unsplit.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeCommaSeparatedEnumLiteralsCreator : FSharpFunc<string, Parser.token> {
        internal PropertyTypeCommaSeparatedEnumLiteralsCreator() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS(arg_text);
        internal static readonly PropertyTypeCommaSeparatedEnumLiteralsCreator Instance = new PropertyTypeCommaSeparatedEnumLiteralsCreator();
    }

    /// <summary>
    /// Another T_PROPERTYTYPE_BOOLEAN creator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator4 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator4() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator4 Instance = new PropertyTypeBooleanCreator4();
    }

    /// <summary>
    /// Another T_PROPERTYTYPE_BOOLEAN creator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator5 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator5() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator5 Instance = new PropertyTypeBooleanCreator5();
    }

    /// <summary>
    /// Third creator for T_PROPERTYTYPE_STRINGLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeStringLiteralCreator3 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeStringLiteralCreator3() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(arg_text);
        internal static readonly PropertyTypeStringLiteralCreator3 Instance = new PropertyTypeStringLiteralCreator3();
    }

    /// <summary>
    /// Another T_PROPERTYTYPE_BOOLEAN creator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator6 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator6() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        internal static readonly PropertyTypeBooleanCreator6 Instance = new PropertyTypeBooleanCreator6();
    }

    /// <summary>
    /// Last T_PROPERTYTYPE_BOOLEAN creator and the last class in this part.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeBooleanCreator7 : FSharpFunc<string, Parser.token> {
        internal PropertyTypeBooleanCreator7() { }
        public override Parser.token Invoke(string arg_text) => Parser.token.NewT_PROPERTYTYPE_BOOLEAN(arg_text);
        /// <summary>
        /// Like every Instance here, it is set once during type initialization and shared by all
        /// callers.
        /// </summary>
        internal static readonly PropertyTypeBooleanCreator7 Instance = new PropertyTypeBooleanCreator7();
    }

    // END KEYWORDS

}
