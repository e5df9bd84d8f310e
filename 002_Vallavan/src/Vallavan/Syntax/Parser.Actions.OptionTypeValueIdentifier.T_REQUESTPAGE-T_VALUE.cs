/*
 * Turns the text of one parsed symbol into an Identifier node, once for each of many grammar token
 * names. Each nested class is an FSharpFunc<IParseState, object>, the shape FSharp.Text.Parsing
 * uses for reduction actions. Invoke reads the value at input 1 as a string and strips double
 * quotes from both ends. It then pairs that text with a position built by
 * ParserHelper.TokenPosition.Of from the same index, the token name and the parse state. The
 * Invoke bodies differ only in that token name string, and most classes expose a static readonly
 * instance for reuse.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        internal sealed partial class EmptyTokenAction : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// GetInput is 1-based in FSharp.Text.Parsing, so index 1 is the value of the first
            /// right-hand-side symbol of the rule being reduced, not the second.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                // The direct cast throws InvalidCastException if that symbol's value is not a
                // string; a null value passes the cast and then makes Trim throw
                // NullReferenceException.
                string text = (string)parseState.GetInput(1);
                // Trim('"') removes double quotes from both ends but keeps inner ones: "\"My
                // Table\"" becomes My Table, and "\"\"" becomes an empty name. The position call
                // reuses index 1, so the name and the position describe the same symbol.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REQUESTPAGE", parseState));
            }

            /// <summary>
            /// Created once when the type is initialized and never reassigned; Invoke reads no
            /// fields, so this one instance can serve every call.
            /// </summary>
            internal static readonly EmptyTokenAction RequestPageTokenSingleton = new EmptyTokenAction();
        }

        /// <summary>
        /// The class declares no instance fields, so serializing an instance records only its type.
        /// </summary>
        [Serializable]
        internal sealed class AssemblyToken3 : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger treat this empty constructor as non-user
            /// code, so stepping goes over it.
            /// </summary>
            [DebuggerNonUserCode]
            internal AssemblyToken3()
            {
            }

            /// <summary>
            /// Same steps as the T_REQUESTPAGE action; only the token name passed to
            /// TokenPosition.Of differs, so any change to trimming or positions has to be repeated
            /// in every class here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Whitespace is not trimmed: " \"x\" " keeps its outer spaces, and so also keeps
                // its quotes, because Trim stops at the first character that is not a quote.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASSEMBLY", parseState));
            }

            /// <summary>
            /// A shared, stateless instance; the internal constructor keeps creation of further
            /// instances inside this assembly.
            /// </summary>
            internal static readonly AssemblyToken3 AssemblyTokenSingleton = new AssemblyToken3();
        }

        [Serializable]
        internal sealed class ArrayToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ArrayToken3()
            {
            }

            /// <summary>
            /// An unbalanced quote is still removed, because Trim handles each end separately:
            /// "\"Items" yields Items.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ARRAY", parseState));
            }

            /// <summary>
            /// Static readonly, so the instance exists from type initialization on and the field
            /// cannot later point at another object.
            /// </summary>
            internal static readonly ArrayToken3 ArrayTokenSingleton = new ArrayToken3();
        }

        [Serializable]
        internal sealed class TableToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TableToken3()
            {
            }

            /// <summary>
            /// Runs of quotes are removed in full: "\"\"Sales\"\"" yields Sales, because Trim keeps
            /// removing consecutive quote characters at each end.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Text without quotes, such as Sales, passes through unchanged; T_TABLE is only
                // the label handed to TokenPosition.Of.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLE", parseState));
            }

            internal static readonly TableToken3 TableTokenSingleton = new TableToken3();
        }

        [Serializable]
        internal sealed class XorToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal XorToken2()
            {
            }

            /// <summary>
            /// The return type is object to fit the FSharpFunc&lt;IParseState, object&gt;
            /// signature, so whoever uses the result must cast it back to Identifier.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // An empty token text trims to an empty name rather than failing; only a null or
                // non-string value throws.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XOR", parseState));
            }

            internal static readonly XorToken2 XorTokenSingleton = new XorToken2();
        }

        [Serializable]
        internal sealed class MemberReferencePropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal MemberReferencePropertyTypeToken2()
            {
            }

            /// <summary>
            /// Reads only input 1; any further right-hand-side symbols of the rule are ignored by
            /// this action.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // T_PROPERTYTYPE_MEMBERREFERENCE is a string literal, so renaming the token in the
                // grammar does not update this label.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MEMBERREFERENCE", parseState));
            }

            internal static readonly MemberReferencePropertyTypeToken2 MemberReferencePropertyTypeTokenSingleton = new MemberReferencePropertyTypeToken2();
        }

        [Serializable]
        internal sealed class SystemToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal SystemToken3()
            {
            }

            /// <summary>
            /// A new Identifier is built on every call even though the action object itself is
            /// shared.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // A trailing-only quote is removed as well: "Name\"" gives Name.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEM", parseState));
            }

            internal static readonly SystemToken3 SystemTokenSingleton = new SystemToken3();
        }

        [Serializable]
        internal sealed class ProcedureToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ProcedureToken2()
            {
            }

            /// <summary>
            /// Trim removes only the double-quote character; single quotes, as in 'Post', stay part
            /// of the name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The T_PROCEDURE label goes only into the position, not into the Identifier text.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROCEDURE", parseState));
            }

            internal static readonly ProcedureToken2 ProcedureTokenSingleton = new ProcedureToken2();
        }

        [Serializable]
        internal sealed class LabelOrEnumLiteralPropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal LabelOrEnumLiteralPropertyTypeToken2()
            {
            }

            /// <summary>
            /// A cast or Trim failure leaves Invoke as an exception; nothing in this action catches
            /// it.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The result keeps the case of the source: "\"Option\"" gives Option, not option.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState));
            }

            internal static readonly LabelOrEnumLiteralPropertyTypeToken2 LabelOrEnumLiteralPropertyTypeTokenSingleton = new LabelOrEnumLiteralPropertyTypeToken2();
        }

        [Serializable]
        internal sealed class EventToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal EventToken3()
            {
            }

            /// <summary>
            /// Leading quotes alone are removed too: "\"OnOpen" gives OnOpen.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Trimmed text and the T_EVENT label both go into the new Identifier; the label
                // only through TokenPosition.Of.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EVENT", parseState));
            }

            internal static readonly EventToken3 EventTokenSingleton = new EventToken3();
        }

        [Serializable]
        internal sealed class TextConstToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TextConstToken3()
            {
            }

            /// <summary>
            /// No escaping is undone: quotes are only cut from the ends, and every inner character
            /// is left as it is.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Apart from quote removal the text is kept exactly, including inner spaces, as in
                // "\"Max Length\"" giving Max Length.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTCONST", parseState));
            }

            internal static readonly TextConstToken3 TextConstTokenSingleton = new TextConstToken3();
        }

        [Serializable]
        internal sealed class ObjectReferencePropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ObjectReferencePropertyTypeToken2()
            {
            }

            /// <summary>
            /// Inner quote pairs are kept: "\"A\"\"B\"" loses only its outer quotes and yields
            /// A""B.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Index 1 here must stay in step with GetInput(1) above, or the name would be
                // paired with the position of another symbol.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OBJECTREFERENCE", parseState));
            }

            internal static readonly ObjectReferencePropertyTypeToken2 ObjectReferencePropertyTypeTokenSingleton = new ObjectReferencePropertyTypeToken2();
        }

        [Serializable]
        internal sealed class DotNetToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal DotNetToken3()
            {
            }

            /// <summary>
            /// Dots are not split: "\"System.Text\"" yields the single name System.Text.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The T_DOTNET label affects only the position argument; the text handling matches
                // every other action here.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DOTNET", parseState));
            }

            internal static readonly DotNetToken3 DotNetTokenSingleton = new DotNetToken3();
        }

        [Serializable]
        internal sealed class MoveBeforeToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal MoveBeforeToken3()
            {
            }

            /// <summary>
            /// Invoke passes parseState on to TokenPosition.Of but makes no other call on it
            /// besides GetInput.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // With text "\"Before\"" the Identifier name is Before and its position is built
                // for input 1 under T_MOVEBEFORE.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVEBEFORE", parseState));
            }

            internal static readonly MoveBeforeToken3 MoveBeforeTokenSingleton = new MoveBeforeToken3();
        }

        [Serializable]
        internal sealed class FieldsToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal FieldsToken3()
            {
            }

            /// <summary>
            /// Changing the index in one of the two calls without the other would give a name from
            /// one symbol with the position of another.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // A quoted value with an inner space, "\"No. Series\"", yields No. Series.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDS", parseState));
            }

            internal static readonly FieldsToken3 FieldsTokenSingleton = new FieldsToken3();
        }

        [Serializable]
        internal sealed class SumToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal SumToken3()
            {
            }

            /// <summary>
            /// String.Trim returns a new string, or the same one when nothing is removed; the value
            /// held by the parse state is not altered.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Unquoted input such as Amount is returned as the same text, tagged with T_SUM.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SUM", parseState));
            }

            internal static readonly SumToken3 SumTokenSingleton = new SumToken3();
        }

        [Serializable]
        internal sealed class TestRequestPageToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TestRequestPageToken3()
            {
            }

            /// <summary>
            /// Tabs or line breaks at either end block quote removal just as spaces do.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"\"\"" is all quotes and trims to an empty name.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TESTREQUESTPAGE", parseState));
            }

            internal static readonly TestRequestPageToken3 TestRequestPageTokenSingleton = new TestRequestPageToken3();
        }

        [Serializable]
        internal sealed class SystemPartToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal SystemPartToken3()
            {
            }

            /// <summary>
            /// A non-string value at input 1, such as a boxed number, throws InvalidCastException
            /// before any trimming happens.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The position is requested with the T_SYSTEMPART label and input index 1.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEMPART", parseState));
            }

            internal static readonly SystemPartToken3 SystemPartTokenSingleton = new SystemPartToken3();
        }

        [Serializable]
        internal sealed class PermissionPropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal PermissionPropertyTypeToken2()
            {
            }

            /// <summary>
            /// Only input 1 is read, so a rule with several symbols still gets its name from the
            /// first one.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // For "\"Read\"" the resulting name is Read.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PERMISSION", parseState));
            }

            internal static readonly PermissionPropertyTypeToken2 PermissionPropertyTypeTokenSingleton = new PermissionPropertyTypeToken2();
        }

        [Serializable]
        internal sealed class PermissionSetExtensionToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal PermissionSetExtensionToken3()
            {
            }

            /// <summary>
            /// Two adjacent quotes, "\"\"", leave an empty string as the name; no check rejects it.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The label T_PERMISSIONSETEXTENSION reaches only TokenPosition.Of.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSETEXTENSION", parseState));
            }

            internal static readonly PermissionSetExtensionToken3 PermissionSetExtensionTokenSingleton = new PermissionSetExtensionToken3();
        }

        [Serializable]
        internal sealed class ConstToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ConstToken3()
            {
            }

            /// <summary>
            /// Each call yields a separate Identifier, so two reductions over equal text give two
            /// objects whose equality depends on Identifier itself.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // With "\"Limit\"" the name is Limit.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CONST", parseState));
            }

            internal static readonly ConstToken3 ConstTokenSingleton = new ConstToken3();
        }

        [Serializable]
        internal sealed class TextAttributeToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TextAttributeToken3()
            {
            }

            /// <summary>
            /// Only the value at input 1 is consumed; its string form is the sole source of the
            /// name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Inner double quotes survive trimming, so "\"a\"b\"" yields a"b.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTATTRIBUTE", parseState));
            }

            internal static readonly TextAttributeToken3 TextAttributeTokenSingleton = new TextAttributeToken3();
        }

        [Serializable]
        internal sealed class ViewsToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ViewsToken3()
            {
            }

            /// <summary>
            /// The cast is exact: a value that is not a string, even one with a suitable ToString,
            /// throws here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Text like "\"All Views\"" becomes All Views, spaces intact.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VIEWS", parseState));
            }

            internal static readonly ViewsToken3 ViewsTokenSingleton = new ViewsToken3();
        }

        [Serializable]
        internal sealed class MoveFirstToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal MoveFirstToken3()
            {
            }

            /// <summary>
            /// Invoke returns as soon as the Identifier is built; no other parser state is touched
            /// here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The trimmed text and the T_MOVEFIRST position are the only inputs to the new
                // Identifier.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVEFIRST", parseState));
            }

            internal static readonly MoveFirstToken3 MoveFirstTokenSingleton = new MoveFirstToken3();
        }

        [Serializable]
        internal sealed class WhileToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal WhileToken2()
            {
            }

            /// <summary>
            /// Quote removal runs before construction, so Identifier never receives the outer
            /// quotes.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Unquoted text passes unchanged, for example Loop stays Loop.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WHILE", parseState));
            }

            internal static readonly WhileToken2 WhileTokenSingleton = new WhileToken2();
        }

        [Serializable]
        internal sealed class ImplementsToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ImplementsToken3()
            {
            }

            /// <summary>
            /// A value with quotes only on the right, "Codeunit\"", yields Codeunit.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The position label here is T_IMPLEMENTS; everything else matches the other
                // actions.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IMPLEMENTS", parseState));
            }

            internal static readonly ImplementsToken3 ImplementsTokenSingleton = new ImplementsToken3();
        }

        [Serializable]
        internal sealed class RepeaterToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal RepeaterToken3()
            {
            }

            /// <summary>
            /// An empty string at input 1 gives an empty name rather than an error.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Lines\"" yields Lines, tagged with T_REPEATER.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPEATER", parseState));
            }

            internal static readonly RepeaterToken3 RepeaterTokenSingleton = new RepeaterToken3();
        }

        [Serializable]
        internal sealed class AscendingToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal AscendingToken3()
            {
            }

            /// <summary>
            /// Case is preserved: "\"ASC\"" stays ASC.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The same index 1 feeds both the text and the position.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASCENDING", parseState));
            }

            internal static readonly AscendingToken3 AscendingTokenSingleton = new AscendingToken3();
        }

        [Serializable]
        internal sealed class RecordToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal RecordToken3()
            {
            }

            /// <summary>
            /// The cast throws for a non-string value; a null string reaches Trim and throws there.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Customer\"" gives Customer, positioned under T_RECORD.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_RECORD", parseState));
            }

            internal static readonly RecordToken3 RecordTokenSingleton = new RecordToken3();
        }

        [Serializable]
        internal sealed class ReportExtensionToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ReportExtensionToken3()
            {
            }

            /// <summary>
            /// The text is not split on spaces or other separators; the whole trimmed value is one
            /// name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // T_REPORTEXTENSION is passed only as the position label.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPORTEXTENSION", parseState));
            }

            internal static readonly ReportExtensionToken3 ReportExtensionTokenSingleton = new ReportExtensionToken3();
        }

        [Serializable]
        internal sealed class SystemActionToken3 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal SystemActionToken3()
            {
            }

            /// <summary>
            /// Repeated quotes at the start only, "\"\"Refresh", trim to Refresh.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The same trimming and positioning as every other action, with the T_SYSTEMACTION
                // label.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEMACTION", parseState));
            }

            internal static readonly SystemActionToken3 SystemActionTokenSingleton = new SystemActionToken3();
        }

        [Serializable]
        internal sealed class TextExpressionPropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TextExpressionPropertyTypeToken2()
            {
            }

            /// <summary>
            /// No expression is evaluated; the trimmed text is stored as a plain name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Total: \"" yields Total: with its trailing space kept, since the space sits
                // inside the quotes.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TEXTEXPRESSION", parseState));
            }

            internal static readonly TextExpressionPropertyTypeToken2 TextExpressionPropertyTypeTokenSingleton = new TextExpressionPropertyTypeToken2();
        }

        [Serializable]
        internal sealed class AssertErrorToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal AssertErrorToken2()
            {
            }

            /// <summary>
            /// Input 1 is the only symbol read; the rest of the matched rule does not affect the
            /// result.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Assert\"" yields Assert under the T_ASSERTERROR label.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASSERTERROR", parseState));
            }

            internal static readonly AssertErrorToken2 AssertErrorTokenSingleton = new AssertErrorToken2();
        }

        [Serializable]
        internal sealed class DivToken : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal DivToken()
            {
            }

            /// <summary>
            /// The result is a name and nothing more; no arithmetic meaning is given to the text
            /// here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Unquoted text such as div passes through unchanged.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DIV", parseState));
            }

            internal static readonly DivToken DivTokenSingleton = new DivToken();
        }

        [Serializable]
        internal sealed class ForToken : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ForToken()
            {
            }

            /// <summary>
            /// Each call allocates a new Identifier; the shared action holds nothing between calls.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"For\"" yields For, positioned under T_FOR.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FOR", parseState));
            }

            internal static readonly ForToken ForTokenSingleton = new ForToken();
        }

        [Serializable]
        internal sealed class ThenToken : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ThenToken()
            {
            }

            /// <summary>
            /// The cast precedes Trim, so a wrong value type fails with InvalidCastException rather
            /// than later.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Text and position both come from input 1, with T_THEN as the label.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_THEN", parseState));
            }

            internal static readonly ThenToken ThenTokenSingleton = new ThenToken();
        }

        [Serializable]
        internal sealed class ModifyToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal ModifyToken2()
            {
            }

            /// <summary>
            /// Inner spaces and punctuation remain, so "\"Modify All\"" gives Modify All.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The label T_MODIFY affects only the position argument.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MODIFY", parseState));
            }

            internal static readonly ModifyToken2 ModifyTokenSingleton = new ModifyToken2();
        }

        [Serializable]
        internal sealed class CountToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal CountToken2()
            {
            }

            /// <summary>
            /// An empty token text yields an empty name; nothing rejects it here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Count\"" yields Count.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_COUNT", parseState));
            }

            internal static readonly CountToken2 CountTokenSingleton = new CountToken2();
        }

        [Serializable]
        internal sealed class KeysToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal KeysToken2()
            {
            }

            /// <summary>
            /// Only outer double quotes are removed; brackets or other delimiters stay in the name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Trimmed text and the T_KEYS position form the Identifier.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_KEYS", parseState));
            }

            internal static readonly KeysToken2 KeysTokenSingleton = new KeysToken2();
        }

        [Serializable]
        internal sealed class DoToken : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal DoToken()
            {
            }

            /// <summary>
            /// One shared instance can be invoked any number of times, since Invoke reads no
            /// fields.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Do\"" yields Do, positioned under T_DO.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DO", parseState));
            }

            internal static readonly DoToken DoTokenSingleton = new DoToken();
        }

        [Serializable]
        internal sealed class TrueToken : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal TrueToken()
            {
            }

            /// <summary>
            /// The result is an Identifier, not a boolean value; no meaning is read from the text
            /// here.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Unquoted true stays true, keeping its case.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TRUE", parseState));
            }

            internal static readonly TrueToken TrueTokenSingleton = new TrueToken();
        }

        [Serializable]
        internal sealed class AddAfterToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal AddAfterToken2()
            {
            }

            /// <summary>
            /// Leading-only quotes are removed: "\"Name" yields Name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The position label is T_ADDAFTER; the rest matches every other action.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDAFTER", parseState));
            }

            internal static readonly AddAfterToken2 AddAfterTokenSingleton = new AddAfterToken2();
        }

        [Serializable]
        internal sealed class CommaSeparatedStringsPropertyTypeToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal CommaSeparatedStringsPropertyTypeToken2()
            {
            }

            /// <summary>
            /// No splitting on commas occurs: "\"A,B\"" becomes the single name A,B.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The T_PROPERTYTYPE_COMMASEPARATEDSTRINGS label goes only to TokenPosition.Of.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDSTRINGS", parseState));
            }

            internal static readonly CommaSeparatedStringsPropertyTypeToken2 CommaSeparatedStringsPropertyTypeTokenSingleton = new CommaSeparatedStringsPropertyTypeToken2();
        }

        [Serializable]
        internal sealed class CustomActionToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal CustomActionToken2()
            {
            }

            /// <summary>
            /// A value made only of quotes, "\"\"\"\"", trims to an empty name.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Post\"" yields Post under T_CUSTOMACTION.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUSTOMACTION", parseState));
            }

            internal static readonly CustomActionToken2 CustomActionTokenSingleton = new CustomActionToken2();
        }

        [Serializable]
        internal sealed class MoveLastToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal MoveLastToken2()
            {
            }

            /// <summary>
            /// Whitespace outside the quotes stops trimming, so " \"Last\"" keeps both its space
            /// and its quotes.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // Index 1 feeds both calls, so name and position describe the same symbol.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVELAST", parseState));
            }

            internal static readonly MoveLastToken2 MoveLastTokenSingleton = new MoveLastToken2();
        }

        [Serializable]
        internal sealed class PermissionSetToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal PermissionSetToken2()
            {
            }

            /// <summary>
            /// The cast fails for any value at input 1 that is not a string.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // "\"Basic\"" yields Basic, positioned under T_PERMISSIONSET.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSET", parseState));
            }

            internal static readonly PermissionSetToken2 PermissionSetTokenSingleton = new PermissionSetToken2();
        }

        [Serializable]
        internal sealed class PartToken2 : FSharpFunc<IParseState, object>
        {
            [DebuggerNonUserCode]
            internal PartToken2()
            {
            }

            /// <summary>
            /// Inner quotes stay, so "\"a\"\"b\"" yields a""b.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The T_PART label reaches only the position argument.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PART", parseState));
            }

            /// <summary>
            /// Static readonly and built at type initialization, like every other singleton here.
            /// </summary>
            internal static readonly PartToken2 PartTokenSingleton = new PartToken2();
        }

        [Serializable]
        internal sealed partial class PlaceholderAction : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// DebuggerNonUserCode lets the debugger step over this empty constructor.
            /// </summary>
            [DebuggerNonUserCode]
            internal PlaceholderAction()
            {
            }

            /// <summary>
            /// Works like the token actions above: input 1 is cast to string and trimmed of outer
            /// double quotes.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string text = (string)parseState.GetInput(1);
                // The position is built with the T_VALUE label; "\"Value\"" would yield Value.
                return new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VALUE", parseState));
            }
        }
    }
}
