/*
 * Turns a raw string into a lexer token of a chosen property-type case. Each nested class is an F#
 * function object from string to token, and its Invoke passes the argument unchanged into one
 * union constructor of the parser's token type. None of the classes has instance fields, and each
 * exposes one shared Instance, so any of them can be handed wherever an F# function string ->
 * token is expected without allocating a new function object per use. The fifty-four classes cover
 * fifteen token cases: string literal (eighteen classes), enum literal (ten) and boolean (nine)
 * are the most common, so only the Invoke line, not the class name, shows which case comes out.
 */
using static Vallavan.Syntax.Parser;
using Microsoft.FSharp.Core;

public static partial class LexerHelper
{
    /// <summary>
    /// Serializable lets this function object travel inside any serialized object that holds it;
    /// there are no instance fields, so nothing but the type itself has to be recorded.
    /// </summary>
    [System.Serializable]
    internal sealed class ReferenceTokenFactory2 : FSharpFunc<string, token>
    {
        /// <summary>
        /// DebuggerNonUserCode makes a debugger running with Just My Code step over this empty
        /// constructor rather than into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReferenceTokenFactory2() { }

        /// <summary>
        /// F# function application on this object calls Invoke, so applying it to "x" yields
        /// T_PROPERTYTYPE_REFERENCE carrying "x"; nothing is trimmed, checked or split on the way.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_REFERENCE(Item); }
        /// <summary>
        /// Created by the type initializer the first time the class is used; Invoke reads no state,
        /// so one object can serve every caller.
        /// </summary>
        internal static readonly ReferenceTokenFactory2 Instance = new ReferenceTokenFactory2();
    }

    /// <summary>
    /// One of three classes, with ClientSideExpressionTokenFactory and
    /// ClientSideConditionTokenFactory, whose Invoke builds
    /// T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION, so all three turn the same string into the same
    /// case.
    /// </summary>
    [System.Serializable]
    internal sealed class ClientSideBooleanExpressionTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ClientSideBooleanExpressionTokenFactory() { }

        /// <summary>
        /// Invoke does not look inside the expression text, so a malformed expression still becomes
        /// a token at this step.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(Item); }
        internal static readonly ClientSideBooleanExpressionTokenFactory Instance = new ClientSideBooleanExpressionTokenFactory();
    }

    /// <summary>
    /// First of nine classes producing T_PROPERTYTYPE_BOOLEAN; the others are the BooleanFlag,
    /// BooleanLiteral, BooleanConstant, BooleanSetting, BooleanOption, BooleanMarker, BooleanToggle
    /// and BooleanSwitch factories.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanTokenFactory20 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanTokenFactory20() { }

        /// <summary>
        /// The boolean case is built from the string, not from a bool: Invoke("true") and
        /// Invoke("True") give two tokens whose texts differ, because no conversion or case folding
        /// happens here.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanTokenFactory20 Instance = new BooleanTokenFactory20();
    }

    /// <summary>
    /// Gives the same output as BooleanTokenFactory20, yet each class has its own Invoke, so a
    /// change to how booleans are tokenized has to be repeated in all nine.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanFlagTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanFlagTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanFlagTokenFactory Instance = new BooleanFlagTokenFactory();
    }

    /// <summary>
    /// Same boolean case as the eight other boolean factories in this file.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanLiteralTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanLiteralTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        /// <summary>
        /// The constructor is internal, so other code in the assembly can still build more objects;
        /// reusing this field avoids that allocation.
        /// </summary>
        internal static readonly BooleanLiteralTokenFactory Instance = new BooleanLiteralTokenFactory();
    }

    /// <summary>
    /// Another producer of the boolean case, identical in behaviour to BooleanFlagTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanConstantTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanConstantTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanConstantTokenFactory Instance = new BooleanConstantTokenFactory();
    }

    /// <summary>
    /// Second of the client-side expression factories; its output matches
    /// ClientSideBooleanExpressionTokenFactory for the same input.
    /// </summary>
    [System.Serializable]
    internal sealed class ClientSideExpressionTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ClientSideExpressionTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(Item); }
        internal static readonly ClientSideExpressionTokenFactory Instance = new ClientSideExpressionTokenFactory();
    }

    /// <summary>
    /// First of ten classes producing T_PROPERTYTYPE_ENUMLITERAL; the others are the EnumValue,
    /// EnumConstant, EnumName, EnumMember, EnumOption, EnumChoice, EnumSet and EnumWord factories
    /// plus EnumTokenFactory2.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumLiteralTokenFactory9 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumLiteralTokenFactory9() { }

        /// <summary>
        /// The enum member is kept as text: Invoke("Open") yields T_PROPERTYTYPE_ENUMLITERAL
        /// holding "Open", and nothing here checks it against any set of allowed members.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumLiteralTokenFactory9 Instance = new EnumLiteralTokenFactory9();
    }

    /// <summary>
    /// One of three classes producing T_PROPERTYTYPE_LABEL, together with
    /// LabelReferenceTokenFactory and LabelTextTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class LabelTokenFactory2 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LabelTokenFactory2() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_LABEL(Item); }
        internal static readonly LabelTokenFactory2 Instance = new LabelTokenFactory2();
    }

    /// <summary>
    /// One of two classes producing T_PROPERTYTYPE_MULTILANGUAGE; MultiLanguageTextTokenFactory is
    /// the other.
    /// </summary>
    [System.Serializable]
    internal sealed class MultiLanguageTokenFactory2 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal MultiLanguageTokenFactory2() { }

        /// <summary>
        /// The whole multi-language text stays in one token; no per-language pieces are separated
        /// out at this step.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item); }
        internal static readonly MultiLanguageTokenFactory2 Instance = new MultiLanguageTokenFactory2();
    }

    /// <summary>
    /// First of eighteen classes producing T_PROPERTYTYPE_STRINGLITERAL; every class in this file
    /// whose name begins with String maps to this one case.
    /// </summary>
    [System.Serializable]
    internal sealed class StringLiteralTokenFactory6 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringLiteralTokenFactory6() { }

        /// <summary>
        /// No quote marks are stripped and no escapes are resolved here: Invoke given the three
        /// characters "a" in quotes yields a token whose text still has both quote marks.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringLiteralTokenFactory6 Instance = new StringLiteralTokenFactory6();
    }

    /// <summary>
    /// Despite its name, this produces the label case, the same as LabelTokenFactory2, and not
    /// T_PROPERTYTYPE_REFERENCE or T_PROPERTYTYPE_MEMBERREFERENCE.
    /// </summary>
    [System.Serializable]
    internal sealed class LabelReferenceTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LabelReferenceTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_LABEL(Item); }
        internal static readonly LabelReferenceTokenFactory Instance = new LabelReferenceTokenFactory();
    }

    /// <summary>
    /// Second multi-language factory; matches MultiLanguageTokenFactory2 for the same input.
    /// </summary>
    [System.Serializable]
    internal sealed class MultiLanguageTextTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal MultiLanguageTextTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item); }
        internal static readonly MultiLanguageTextTokenFactory Instance = new MultiLanguageTextTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer; its Invoke line matches StringLiteralTokenFactory6.
    /// </summary>
    [System.Serializable]
    internal sealed class StringValueTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringValueTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringValueTokenFactory Instance = new StringValueTokenFactory();
    }

    /// <summary>
    /// The only class here producing T_PROPERTYTYPE_LITERALORENUMLITERAL, a case separate from both
    /// the string-literal and the enum-literal cases, so for the same input its token differs from
    /// those of StringLiteralTokenFactory6 and EnumLiteralTokenFactory9.
    /// </summary>
    [System.Serializable]
    internal sealed class LiteralOrEnumTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LiteralOrEnumTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_LITERALORENUMLITERAL(Item); }
        internal static readonly LiteralOrEnumTokenFactory Instance = new LiteralOrEnumTokenFactory();
    }

    /// <summary>
    /// Same string-literal case as StringValueTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class StringConstantTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringConstantTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringConstantTokenFactory Instance = new StringConstantTokenFactory();
    }

    /// <summary>
    /// Another of the nine boolean factories.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanSettingTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanSettingTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanSettingTokenFactory Instance = new BooleanSettingTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_COMMASEPARATEDREFERENCES, distinct from the
    /// comma-separated strings case built by CommaSeparatedStringsTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class CommaSeparatedReferencesTokenFactory2 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal CommaSeparatedReferencesTokenFactory2() { }

        /// <summary>
        /// The list is not split: Invoke("A, B") yields a single token carrying "A, B", spaces
        /// included, rather than two tokens.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_COMMASEPARATEDREFERENCES(Item); }
        internal static readonly CommaSeparatedReferencesTokenFactory2 Instance = new CommaSeparatedReferencesTokenFactory2();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringTextTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringTextTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringTextTokenFactory Instance = new StringTextTokenFactory();
    }

    /// <summary>
    /// Second of the ten enum-literal factories.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumValueTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumValueTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumValueTokenFactory Instance = new EnumValueTokenFactory();
    }

    /// <summary>
    /// Another boolean factory; its token equals that of BooleanTokenFactory20 for the same text.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanOptionTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanOptionTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanOptionTokenFactory Instance = new BooleanOptionTokenFactory();
    }

    /// <summary>
    /// Another enum-literal factory.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumConstantTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumConstantTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumConstantTokenFactory Instance = new EnumConstantTokenFactory();
    }

    /// <summary>
    /// Despite the name, quote handling is the same as in every other string factory here: the text
    /// passes through as given.
    /// </summary>
    [System.Serializable]
    internal sealed class StringQuotedTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringQuotedTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringQuotedTokenFactory Instance = new StringQuotedTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringTokenFactory Instance = new StringTokenFactory();
    }

    /// <summary>
    /// Produces the string-literal case, not a reference or member-reference case, even though its
    /// name refers to a name.
    /// </summary>
    [System.Serializable]
    internal sealed class StringNameTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringNameTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringNameTokenFactory Instance = new StringNameTokenFactory();
    }

    /// <summary>
    /// Another enum-literal factory.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumNameTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumNameTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumNameTokenFactory Instance = new EnumNameTokenFactory();
    }

    /// <summary>
    /// Same string-literal case as StringNameTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class StringIdentifierTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringIdentifierTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringIdentifierTokenFactory Instance = new StringIdentifierTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer; nothing about raw or escaped text is handled differently
    /// here.
    /// </summary>
    [System.Serializable]
    internal sealed class StringRawTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringRawTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringRawTokenFactory Instance = new StringRawTokenFactory();
    }

    /// <summary>
    /// Another enum-literal factory.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumMemberTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumMemberTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumMemberTokenFactory Instance = new EnumMemberTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringElementTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringElementTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringElementTokenFactory Instance = new StringElementTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_MEMBERREFERENCE, a case separate from
    /// T_PROPERTYTYPE_REFERENCE (ReferenceTokenFactory2) and T_PROPERTYTYPE_PAGEFIELDREFERENCE
    /// (PageFieldReferenceTokenFactory).
    /// </summary>
    [System.Serializable]
    internal sealed class MemberReferenceTokenFactory3 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal MemberReferenceTokenFactory3() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_MEMBERREFERENCE(Item); }
        internal static readonly MemberReferenceTokenFactory3 Instance = new MemberReferenceTokenFactory3();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_FILTERS.
    /// </summary>
    [System.Serializable]
    internal sealed class FiltersTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal FiltersTokenFactory() { }

        /// <summary>
        /// The whole filter text becomes one token; separate filter conditions are not broken apart
        /// here.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_FILTERS(Item); }
        internal static readonly FiltersTokenFactory Instance = new FiltersTokenFactory();
    }

    /// <summary>
    /// Third label factory, alongside LabelTokenFactory2 and LabelReferenceTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class LabelTextTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LabelTextTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_LABEL(Item); }
        internal static readonly LabelTextTokenFactory Instance = new LabelTextTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringSymbolTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringSymbolTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringSymbolTokenFactory Instance = new StringSymbolTokenFactory();
    }

    /// <summary>
    /// Same string-literal case; a fragment is not joined to neighbouring text by this class.
    /// </summary>
    [System.Serializable]
    internal sealed class StringFragmentTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringFragmentTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringFragmentTokenFactory Instance = new StringFragmentTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringChunkTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringChunkTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringChunkTokenFactory Instance = new StringChunkTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringPieceTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringPieceTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringPieceTokenFactory Instance = new StringPieceTokenFactory();
    }

    /// <summary>
    /// Another enum-literal factory, despite the generic name.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumTokenFactory2 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumTokenFactory2() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumTokenFactory2 Instance = new EnumTokenFactory2();
    }

    /// <summary>
    /// Another enum-literal factory.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumOptionTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumOptionTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumOptionTokenFactory Instance = new EnumOptionTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringWordTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringWordTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringWordTokenFactory Instance = new StringWordTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_PAGEFIELDREFERENCE.
    /// </summary>
    [System.Serializable]
    internal sealed class PageFieldReferenceTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal PageFieldReferenceTokenFactory() { }

        /// <summary>
        /// The field reference is kept as one string; no lookup of the page or field happens in
        /// Invoke.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_PAGEFIELDREFERENCE(Item); }
        internal static readonly PageFieldReferenceTokenFactory Instance = new PageFieldReferenceTokenFactory();
    }

    /// <summary>
    /// Another enum-literal factory.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumChoiceTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumChoiceTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumChoiceTokenFactory Instance = new EnumChoiceTokenFactory();
    }

    /// <summary>
    /// Despite the name, a set of values still yields one enum-literal token holding the whole
    /// text.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumSetTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumSetTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumSetTokenFactory Instance = new EnumSetTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringPhraseTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringPhraseTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringPhraseTokenFactory Instance = new StringPhraseTokenFactory();
    }

    /// <summary>
    /// Another string-literal producer.
    /// </summary>
    [System.Serializable]
    internal sealed class StringSegmentTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringSegmentTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringSegmentTokenFactory Instance = new StringSegmentTokenFactory();
    }

    /// <summary>
    /// Third client-side expression factory, matching ClientSideBooleanExpressionTokenFactory and
    /// ClientSideExpressionTokenFactory.
    /// </summary>
    [System.Serializable]
    internal sealed class ClientSideConditionTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ClientSideConditionTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(Item); }
        internal static readonly ClientSideConditionTokenFactory Instance = new ClientSideConditionTokenFactory();
    }

    /// <summary>
    /// Another boolean factory.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanMarkerTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanMarkerTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanMarkerTokenFactory Instance = new BooleanMarkerTokenFactory();
    }

    /// <summary>
    /// Another boolean factory.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanToggleTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanToggleTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanToggleTokenFactory Instance = new BooleanToggleTokenFactory();
    }

    /// <summary>
    /// Last of the eighteen string-literal producers.
    /// </summary>
    [System.Serializable]
    internal sealed class StringTitleTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal StringTitleTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item); }
        internal static readonly StringTitleTokenFactory Instance = new StringTitleTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_IMAGE.
    /// </summary>
    [System.Serializable]
    internal sealed class ImageTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ImageTokenFactory() { }

        /// <summary>
        /// The image is carried as its text, whatever form that text has; no image data is read or
        /// checked here.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_IMAGE(Item); }
        internal static readonly ImageTokenFactory Instance = new ImageTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_COMMASEPARATEDSTRINGS.
    /// </summary>
    [System.Serializable]
    internal sealed class CommaSeparatedStringsTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal CommaSeparatedStringsTokenFactory() { }

        /// <summary>
        /// As with the reference list, Invoke("a,b") yields one token carrying "a,b", not one token
        /// per element.
        /// </summary>
        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(Item); }
        internal static readonly CommaSeparatedStringsTokenFactory Instance = new CommaSeparatedStringsTokenFactory();
    }

    /// <summary>
    /// The only producer of T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS.
    /// </summary>
    [System.Serializable]
    internal sealed class InterfaceImplementationsTokenFactory2 : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal InterfaceImplementationsTokenFactory2() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(Item); }
        internal static readonly InterfaceImplementationsTokenFactory2 Instance = new InterfaceImplementationsTokenFactory2();
    }

    /// <summary>
    /// Last of the ten enum-literal factories.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumWordTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EnumWordTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item); }
        internal static readonly EnumWordTokenFactory Instance = new EnumWordTokenFactory();
    }

    /// <summary>
    /// Last of the nine boolean factories; its output matches every other boolean factory in this
    /// file.
    /// </summary>
    [System.Serializable]
    internal sealed class BooleanSwitchTokenFactory : FSharpFunc<string, token>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanSwitchTokenFactory() { }

        public override token Invoke(string Item) { return token.NewT_PROPERTYTYPE_BOOLEAN(Item); }
        internal static readonly BooleanSwitchTokenFactory Instance = new BooleanSwitchTokenFactory();
    }
}
