/*
 * Turns one matched keyword or property-type token into an Identifier while the parser reduces a
 * rule. Each nested class is an F# function value over IParseState. When a rule is reduced, Invoke
 * reads the value of right-hand symbol 1, casts it to string, strips surrounding double quotes,
 * and pairs that text with a position from TokenPosition.Of, which gets the same index 1 and a
 * fixed token name. The Invoke bodies shown differ only in that name string. Each class keeps one
 * shared object in a static Instance field and holds no other state, so the actions need no
 * particular call order.
 */
using System;
using System.Diagnostics;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Core;
using TokenPosition = ParserHelper.TokenPosition;

namespace Vallavan.Syntax;

public static partial class Parser
{
    internal sealed partial class DecimalPlacesPropertyToken : FSharpFunc<IParseState, object>
    {
        /// <summary>
        /// GetInput is 1-based in FsYacc, so index 1 reads the first symbol of the rule being
        /// reduced. That value must be a string: any other type makes the cast throw
        /// InvalidCastException, and a null value passes the cast but makes Trim throw
        /// NullReferenceException.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_DECIMALPLACES", parseState));

        /// <summary>
        /// This static readonly singleton is created once, when the class is initialized. Callers
        /// reuse it for every reduction instead of building a new function object.
        /// </summary>
        internal static readonly DecimalPlacesPropertyToken Instance = new DecimalPlacesPropertyToken();
    }

    /// <summary>
    /// The attribute lets runtime serialization accept this function object. It has no instance
    /// fields to write.
    /// </summary>
    [Serializable]
    internal sealed class AddLastToken : FSharpFunc<IParseState, object>
    {
        /// <summary>
        /// DebuggerNonUserCode makes debuggers set to Just My Code step over this empty
        /// constructor.
        /// </summary>
        [DebuggerNonUserCode]
        internal AddLastToken()
        {
        }

        /// <summary>
        /// Trim('"') removes every leading and trailing quote, not just one pair. For example, the
        /// value "AddLast" wrapped in quotes becomes AddLast, and a value wrapped in doubled quotes
        /// on both sides also becomes AddLast.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ADDLAST", parseState));

        /// <summary>
        /// The constructor is internal, so code outside this assembly can reach this action only
        /// through Instance.
        /// </summary>
        internal static readonly AddLastToken Instance = new AddLastToken();
    }

    [Serializable]
    internal sealed class BooleanPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal BooleanPropertyToken()
        {
        }

        /// <summary>
        /// Only double-quote characters are stripped. Spaces or other characters around the text
        /// stay, so a value with a leading space keeps that space in the Identifier's name.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState));

        internal static readonly BooleanPropertyToken Instance = new BooleanPropertyToken();
    }

    [Serializable]
    internal sealed class DataItemToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal DataItemToken()
        {
        }

        /// <summary>
        /// The result is typed object because the base class is FSharpFunc&lt;IParseState,
        /// object&gt;. Whatever consumes the value has to cast it back to Identifier.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_DATAITEM", parseState));

        internal static readonly DataItemToken Instance = new DataItemToken();
    }

    [Serializable]
    internal sealed class RepeatToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal RepeatToken()
        {
        }

        /// <summary>
        /// A fresh Identifier is built on every reduction and nothing is cached between calls. Two
        /// occurrences of this token therefore give separate objects, each with its own position.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_REPEAT", parseState));

        internal static readonly RepeatToken Instance = new RepeatToken();
    }

    [Serializable]
    internal sealed class AndToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal AndToken()
        {
        }

        /// <summary>
        /// GetInput and TokenPosition.Of both receive index 1, so the text and the position come
        /// from the same right-hand symbol. Changing one index without the other would pair a name
        /// with another symbol's position.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_AND", parseState));

        internal static readonly AndToken Instance = new AndToken();
    }

    [Serializable]
    internal sealed class DescendingToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal DescendingToken()
        {
        }

        /// <summary>
        /// A token value made only of quote characters trims to an empty string. The Identifier
        /// then gets an empty name rather than raising an error.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_DESCENDING", parseState));

        internal static readonly DescendingToken Instance = new DescendingToken();
    }

    [Serializable]
    internal sealed class DownToToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal DownToToken()
        {
        }

        /// <summary>
        /// This body only reads from parseState. It takes the symbol value and hands the state on
        /// to TokenPosition.Of, and never writes to it.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_DOWNTO", parseState));

        internal static readonly DownToToken Instance = new DownToToken();
    }

    [Serializable]
    internal sealed class AddToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal AddToken()
        {
        }

        /// <summary>
        /// The name literal is passed to TokenPosition.Of as a plain string. A misspelling would
        /// still compile, so it has to be kept in step with the token this action handles.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ADD", parseState));

        internal static readonly AddToken Instance = new AddToken();
    }

    [Serializable]
    internal sealed class InternalToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal InternalToken()
        {
        }

        /// <summary>
        /// Overriding Invoke is what lets F# code apply Instance directly as a function of the
        /// parse state.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_INTERNAL", parseState));

        /// <summary>
        /// The static initializer runs before the first read of Instance, so callers never see it
        /// as null.
        /// </summary>
        internal static readonly InternalToken Instance = new InternalToken();
    }

    [Serializable]
    internal sealed class LabelsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LabelsToken()
        {
        }

        /// <summary>
        /// Worked example: a quoted value "Labels" on symbol 1 yields Identifier("Labels", position
        /// of symbol 1 under the name T_LABELS).
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_LABELS", parseState));

        internal static readonly LabelsToken Instance = new LabelsToken();
    }

    [Serializable]
    internal sealed class UsingToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal UsingToken()
        {
        }

        /// <summary>
        /// When the value arrives without quotes, Trim leaves it unchanged. Quoted and bare
        /// spellings of the same word therefore produce the same name.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_USING", parseState));

        internal static readonly UsingToken Instance = new UsingToken();
    }

    [Serializable]
    internal sealed class AsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal AsToken()
        {
        }

        /// <summary>
        /// The shared Instance has no fields, so nested or repeated reductions cannot interfere
        /// with each other through this object.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_AS", parseState));

        internal static readonly AsToken Instance = new AsToken();
    }

    [Serializable]
    internal sealed class InToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal InToken()
        {
        }

        /// <summary>
        /// A quoted value "In" becomes the two-letter name In. Case is kept exactly as the token
        /// value supplies it.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_IN", parseState));

        internal static readonly InToken Instance = new InToken();
    }

    [Serializable]
    internal sealed class TextElementToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TextElementToken()
        {
        }

        /// <summary>
        /// Trim treats each end separately. A value with an opening quote but no closing one, such
        /// as a quote followed by TextElement, still loses that single quote.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TEXTELEMENT", parseState));

        internal static readonly TextElementToken Instance = new TextElementToken();
    }

    [Serializable]
    internal sealed class LabelPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LabelPropertyToken()
        {
        }

        /// <summary>
        /// The (string) cast, rather than an as-cast, makes a non-string value fail at once with
        /// InvalidCastException instead of passing null on to Trim.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState));

        internal static readonly LabelPropertyToken Instance = new LabelPropertyToken();
    }

    [Serializable]
    internal sealed class ClientSideBooleanExpressionPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ClientSideBooleanExpressionPropertyToken()
        {
        }

        /// <summary>
        /// This action differs from its neighbours only in the longer property-type name passed to
        /// TokenPosition.Of. The text handling is identical.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION", parseState));

        internal static readonly ClientSideBooleanExpressionPropertyToken Instance = new ClientSideBooleanExpressionPropertyToken();
    }

    [Serializable]
    internal sealed class AddFirstToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal AddFirstToken()
        {
        }

        /// <summary>
        /// Quotes inside the text survive: a value a"b keeps its middle quote, because Trim stops
        /// at the first non-quote character from each end.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ADDFIRST", parseState));

        internal static readonly AddFirstToken Instance = new AddFirstToken();
    }

    [Serializable]
    internal sealed class ElementsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ElementsToken()
        {
        }

        /// <summary>
        /// The Identifier takes its name from the token's own value, not from the literal
        /// T_ELEMENTS. That literal goes only to TokenPosition.Of.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ELEMENTS", parseState));

        internal static readonly ElementsToken Instance = new ElementsToken();
    }

    [Serializable]
    internal sealed class QueryToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal QueryToken()
        {
        }

        /// <summary>
        /// No exception handling is present, so any failure in the cast, in Trim or in
        /// TokenPosition.Of propagates out of Invoke to the parser running the reduction.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_QUERY", parseState));

        internal static readonly QueryToken Instance = new QueryToken();
    }

    [Serializable]
    internal sealed class IfToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal IfToken()
        {
        }

        /// <summary>
        /// Worked example: a value "If" wrapped in quotes gives the name If. A value that is
        /// already the bare word If gives the same name, since nothing is stripped.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_IF", parseState));

        internal static readonly IfToken Instance = new IfToken();
    }

    [Serializable]
    internal sealed class LiteralOrEnumLiteralPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LiteralOrEnumLiteralPropertyToken()
        {
        }

        /// <summary>
        /// The string is trimmed before the Identifier is constructed, so the Identifier never sees
        /// the surrounding quotes.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERALORENUMLITERAL", parseState));

        internal static readonly LiteralOrEnumLiteralPropertyToken Instance = new LiteralOrEnumLiteralPropertyToken();
    }

    [Serializable]
    internal sealed class ControlAddInToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ControlAddInToken()
        {
        }

        /// <summary>
        /// The mixed-case class name plays no part at run time. Only the upper-case literal
        /// T_CONTROLADDIN and the symbol value reach the result.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_CONTROLADDIN", parseState));

        internal static readonly ControlAddInToken Instance = new ControlAddInToken();
    }

    [Serializable]
    internal sealed class NotToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal NotToken()
        {
        }

        /// <summary>
        /// The reduced symbol is read through GetInput, not taken from the raw lexer buffer. Its
        /// text is whatever value the lexer attached to that token.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_NOT", parseState));

        internal static readonly NotToken Instance = new NotToken();
    }

    [Serializable]
    internal sealed class ExistToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ExistToken()
        {
        }

        /// <summary>
        /// Exactly one right-hand symbol is consulted. Any later symbols in the rule are ignored by
        /// this action.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_EXIST", parseState));

        internal static readonly ExistToken Instance = new ExistToken();
    }

    [Serializable]
    internal sealed class ExitToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ExitToken()
        {
        }

        /// <summary>
        /// Same steps as its neighbours; only the literal T_EXIT is passed to TokenPosition.Of.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_EXIT", parseState));

        internal static readonly ExitToken Instance = new ExitToken();
    }

    [Serializable]
    internal sealed class LabelToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal LabelToken()
        {
        }

        /// <summary>
        /// A quoted value "Label" gives the name Label, with the position taken from symbol 1
        /// together with T_LABEL.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_LABEL", parseState));

        internal static readonly LabelToken Instance = new LabelToken();
    }

    [Serializable]
    internal sealed class MinToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal MinToken()
        {
        }

        /// <summary>
        /// TokenPosition.Of is called after the text is read, as the second constructor argument.
        /// Both reads use the same parseState.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_MIN", parseState));

        internal static readonly MinToken Instance = new MinToken();
    }

    [Serializable]
    internal sealed class ToToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ToToken()
        {
        }

        /// <summary>
        /// An empty token value stays empty after Trim and is accepted as the name without
        /// complaint.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TO", parseState));

        internal static readonly ToToken Instance = new ToToken();
    }

    [Serializable]
    internal sealed class ProtectedToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ProtectedToken()
        {
        }

        /// <summary>
        /// Beyond the attributes and constructor, the singleton in Instance is the only member
        /// besides Invoke.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROTECTED", parseState));

        internal static readonly ProtectedToken Instance = new ProtectedToken();
    }

    [Serializable]
    internal sealed class TableDataToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal TableDataToken()
        {
        }

        /// <summary>
        /// Worked example: a value "TableData" in quotes becomes TableData, with TokenPosition.Of
        /// receiving 1, "T_TABLEDATA" and the current parse state.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TABLEDATA", parseState));

        internal static readonly TableDataToken Instance = new TableDataToken();
    }

    [Serializable]
    internal sealed class FieldToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FieldToken()
        {
        }

        /// <summary>
        /// Only quote characters are removed. Escapes inside the text, if any were present, pass
        /// through unchanged.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELD", parseState));

        internal static readonly FieldToken Instance = new FieldToken();
    }

    [Serializable]
    internal sealed class StringLiteralPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal StringLiteralPropertyToken()
        {
        }

        /// <summary>
        /// The property-type literal passed here is the only thing that sets this action apart from
        /// the others in the file.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_STRINGLITERAL", parseState));

        internal static readonly StringLiteralPropertyToken Instance = new StringLiteralPropertyToken();
    }

    [Serializable]
    internal sealed class ImagePropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ImagePropertyToken()
        {
        }

        /// <summary>
        /// A value such as "Image" with surrounding quotes gives Image, and the position is taken
        /// from symbol 1.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_IMAGE", parseState));

        internal static readonly ImagePropertyToken Instance = new ImagePropertyToken();
    }

    [Serializable]
    internal sealed class ModToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ModToken()
        {
        }

        /// <summary>
        /// The cast and Trim run before TokenPosition.Of, so a bad symbol value throws before any
        /// position is computed.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_MOD", parseState));

        internal static readonly ModToken Instance = new ModToken();
    }

    [Serializable]
    internal sealed class FieldAttributeToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FieldAttributeToken()
        {
        }

        /// <summary>
        /// This action follows the same pattern, passing the literal T_FIELDATTRIBUTE to
        /// TokenPosition.Of.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELDATTRIBUTE", parseState));

        internal static readonly FieldAttributeToken Instance = new FieldAttributeToken();
    }

    [Serializable]
    internal sealed class CommaSeparatedIdentifierEqualsStringListPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedIdentifierEqualsStringListPropertyToken()
        {
        }

        /// <summary>
        /// Despite the long property-type literal, the text is not split on commas or equals signs.
        /// The whole symbol value, minus its outer quotes, becomes a single name.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST", parseState));

        internal static readonly CommaSeparatedIdentifierEqualsStringListPropertyToken Instance = new CommaSeparatedIdentifierEqualsStringListPropertyToken();
    }

    [Serializable]
    internal sealed class ProfileExtensionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ProfileExtensionToken()
        {
        }

        /// <summary>
        /// A value with doubled quotes on both ends, such as two quotes, ProfileExtension, two
        /// quotes, still trims to ProfileExtension.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROFILEEXTENSION", parseState));

        internal static readonly ProfileExtensionToken Instance = new ProfileExtensionToken();
    }

    [Serializable]
    internal sealed class InterfaceToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal InterfaceToken()
        {
        }

        /// <summary>
        /// Each call reads the symbol value fresh from parseState and keeps nothing from earlier
        /// calls.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_INTERFACE", parseState));

        internal static readonly InterfaceToken Instance = new InterfaceToken();
    }

    [Serializable]
    internal sealed class IntegerExpressionPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal IntegerExpressionPropertyToken()
        {
        }

        /// <summary>
        /// The value is used as a name even though the literal mentions an integer expression; no
        /// number is parsed here.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_INTEGEREXPRESSION", parseState));

        internal static readonly IntegerExpressionPropertyToken Instance = new IntegerExpressionPropertyToken();
    }

    [Serializable]
    internal sealed class CommaSeparatedReferencesPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedReferencesPropertyToken()
        {
        }

        /// <summary>
        /// No splitting on commas happens here either: the full text between the outer quotes
        /// becomes one Identifier name.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDREFERENCES", parseState));

        internal static readonly CommaSeparatedReferencesPropertyToken Instance = new CommaSeparatedReferencesPropertyToken();
    }

    [Serializable]
    internal sealed class CommaSeparatedIdentifierOrLiteralPropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedIdentifierOrLiteralPropertyToken()
        {
        }

        /// <summary>
        /// The quote-stripping and position steps are the same as in the other actions; only the
        /// literal T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL differs.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL", parseState));

        internal static readonly CommaSeparatedIdentifierOrLiteralPropertyToken Instance = new CommaSeparatedIdentifierOrLiteralPropertyToken();
    }

    [Serializable]
    internal sealed class FieldGroupToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal FieldGroupToken()
        {
        }

        /// <summary>
        /// A quoted value "FieldGroup" becomes FieldGroup, positioned at symbol 1.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELDGROUP", parseState));

        internal static readonly FieldGroupToken Instance = new FieldGroupToken();
    }

    [Serializable]
    internal sealed class OptionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal OptionToken()
        {
        }

        /// <summary>
        /// Invoke returns the Identifier boxed as object, as every action in this file does.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_OPTION", parseState));

        internal static readonly OptionToken Instance = new OptionToken();
    }

    [Serializable]
    internal sealed class IsToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal IsToken()
        {
        }

        /// <summary>
        /// A two-letter value such as Is passes through Trim unchanged when it carries no quotes.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_IS", parseState));

        internal static readonly IsToken Instance = new IsToken();
    }

    [Serializable]
    internal sealed class ReferencePropertyToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal ReferencePropertyToken()
        {
        }

        /// <summary>
        /// The literal passed to TokenPosition.Of is T_PROPERTYTYPE_REFERENCE; the name still comes
        /// from the token text.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_REFERENCE", parseState));

        internal static readonly ReferencePropertyToken Instance = new ReferencePropertyToken();
    }

    [Serializable]
    internal sealed class EnumExtensionToken : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCode]
        internal EnumExtensionToken()
        {
        }

        /// <summary>
        /// The same quote trim and index-1 position pairing as the actions above, here with the
        /// literal T_ENUMEXTENSION.
        /// </summary>
        public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ENUMEXTENSION", parseState));

        /// <summary>
        /// The singleton is created once with the class, like every other Instance field in this
        /// file.
        /// </summary>
        internal static readonly EnumExtensionToken Instance = new EnumExtensionToken();
    }
}
