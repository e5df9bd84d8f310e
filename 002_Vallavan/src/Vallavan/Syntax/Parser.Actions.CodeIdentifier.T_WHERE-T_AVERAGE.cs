/*
 * Supplies parser reduction actions that each turn the value of the first right-hand symbol of a
 * grammar rule into an Identifier. Every nested class is an FSharpFunc from IParseState to object,
 * and each exposes one shared object through a static Instance field. Invoke reads input 1, casts
 * it to string, strips leading and trailing double quotes with Trim('"'), and pairs the result
 * with TokenPosition.Of(1, tag, parseState), where tag is a fixed token-name string. The classes
 * differ only in that tag and their type name. Apart from the static Instance field, none of them
 * has fields.
 */
using System;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;
using static ParserHelper;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        /// <summary>
        /// Reduction action for T_WHERE. The tag string passed to TokenPosition.Of is the only
        /// thing that sets it apart from its siblings below.
        /// </summary>
        [Serializable]
        internal sealed class WhereToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal WhereToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // In FsYacc parse state, GetInput is 1-based: index 1 is the value of the first
                // symbol of the rule being reduced. The cast throws InvalidCastException if that
                // value is not a string, and Trim then throws NullReferenceException on null.
                string input = (string)parseState.GetInput(1);
                // Trim('"') removes every leading and trailing double quote but keeps inner ones.
                // A value written as "Where" with quotes becomes Where, and a value made only of
                // quotes becomes an empty name.
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_WHERE", parseState));
            }

            /// <summary>
            /// One shared object is enough, because Invoke takes all its data from the parseState
            /// argument.
            /// </summary>
            internal static readonly Parser.WhereToken Instance = new Parser.WhereToken();
        }
        /// <summary>
        /// Same action shape as WhereToken, tagged T_PROPERTYTYPE_TABLEVIEW. The Identifier's name
        /// comes from the input text, not from this tag.
        /// </summary>
        [Serializable]
        internal sealed class TableViewPropertyTypeToken : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// DebuggerNonUserCode makes debuggers treat this empty constructor as non-user code,
            /// so stepping skips it.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal TableViewPropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEVIEW", parseState));
            }

            internal static readonly Parser.TableViewPropertyTypeToken Instance = new Parser.TableViewPropertyTypeToken();
        }
        /// <summary>
        /// Turns the T_REQUESTPAGE symbol's text into an Identifier. The literal index 1 appears in
        /// both GetInput and TokenPosition.Of, so changing one without the other would pass
        /// TokenPosition.Of a different index from the symbol that was read.
        /// </summary>
        [Serializable]
        internal sealed class RequestPageToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RequestPageToken()
            {
            }

            /// <summary>
            /// The result is typed object because FSharpFunc&lt;IParseState, object&gt; fixes the
            /// return type, so a caller that wants the Identifier has to cast it back.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_REQUESTPAGE", parseState));
            }

            internal static readonly Parser.RequestPageToken Instance = new Parser.RequestPageToken();
        }
        /// <summary>
        /// Action for T_ASSEMBLY. Serializable lets the function object go through binary
        /// serialization, and with no instance fields there is nothing to record beyond the type.
        /// </summary>
        [Serializable]
        internal sealed class AssemblyToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AssemblyToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ASSEMBLY", parseState));
            }

            internal static readonly Parser.AssemblyToken Instance = new Parser.AssemblyToken();
        }
        /// <summary>
        /// Action for T_ARRAY. An input with doubled quotes on each side loses all of them, since
        /// Trim removes repeated quote characters and not just one pair.
        /// </summary>
        [Serializable]
        internal sealed class ArrayToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ArrayToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ARRAY", parseState));
            }

            internal static readonly Parser.ArrayToken Instance = new Parser.ArrayToken();
        }
        /// <summary>
        /// Action for T_TABLE. The class is sealed, so no further action type can derive from it.
        /// </summary>
        [Serializable]
        internal sealed class TableToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TableToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_TABLE", parseState));
            }

            internal static readonly Parser.TableToken Instance = new Parser.TableToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_MEMBERREFERENCE. Only quote characters are stripped, so
        /// spaces around the text stay in the identifier name.
        /// </summary>
        [Serializable]
        internal sealed class MemberReferencePropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal MemberReferencePropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_MEMBERREFERENCE", parseState));
            }

            internal static readonly Parser.MemberReferencePropertyTypeToken Instance = new Parser.MemberReferencePropertyTypeToken();
        }
        /// <summary>
        /// Action for T_SYSTEM. Trim returns a new string result and leaves the parser's input
        /// value itself unchanged.
        /// </summary>
        [Serializable]
        internal sealed class SystemToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SystemToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_SYSTEM", parseState));
            }

            internal static readonly Parser.SystemToken Instance = new Parser.SystemToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_LABELORENUMLITERAL. The tag is a plain string literal, so
        /// the compiler does not catch a typo in it.
        /// </summary>
        [Serializable]
        internal sealed class LabelOrEnumLiteralPropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal LabelOrEnumLiteralPropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState));
            }

            internal static readonly Parser.LabelOrEnumLiteralPropertyTypeToken Instance = new Parser.LabelOrEnumLiteralPropertyTypeToken();
        }
        /// <summary>
        /// Action for T_EVENT. It keeps no reference to parseState after returning, so the shared
        /// Instance carries no per-parse data.
        /// </summary>
        [Serializable]
        internal sealed class EventToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EventToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_EVENT", parseState));
            }

            internal static readonly Parser.EventToken Instance = new Parser.EventToken();
        }
        /// <summary>
        /// Action for T_TEXTCONST. An input of "a"b" trims to a"b, because only the quotes at the
        /// two ends are stripped.
        /// </summary>
        [Serializable]
        internal sealed class TextConstToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TextConstToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_TEXTCONST", parseState));
            }

            internal static readonly Parser.TextConstToken Instance = new Parser.TextConstToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_OBJECTREFERENCE. A new Identifier is built on every call,
        /// so two reductions never share one Identifier object.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferencePropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferencePropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_OBJECTREFERENCE", parseState));
            }

            internal static readonly Parser.ObjectReferencePropertyTypeToken Instance = new Parser.ObjectReferencePropertyTypeToken();
        }
        /// <summary>
        /// Action for T_DOTNET. C# evaluates constructor arguments left to right, so a null input
        /// fails in Trim before TokenPosition.Of is called.
        /// </summary>
        [Serializable]
        internal sealed class DotNetToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal DotNetToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_DOTNET", parseState));
            }

            internal static readonly Parser.DotNetToken Instance = new Parser.DotNetToken();
        }
        /// <summary>
        /// Action for T_MOVEBEFORE. Instance is assigned by the static initializer, so reading it
        /// never yields null.
        /// </summary>
        [Serializable]
        internal sealed class MoveBeforeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal MoveBeforeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_MOVEBEFORE", parseState));
            }

            internal static readonly Parser.MoveBeforeToken Instance = new Parser.MoveBeforeToken();
        }
        /// <summary>
        /// Action for T_FIELDS. Trim leaves letter case alone, so Fields and FIELDS produce
        /// different name strings.
        /// </summary>
        [Serializable]
        internal sealed class FieldsToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal FieldsToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_FIELDS", parseState));
            }

            internal static readonly Parser.FieldsToken Instance = new Parser.FieldsToken();
        }
        /// <summary>
        /// Action for T_SUM. Trim on a zero-length input returns it unchanged, so no error is
        /// raised at that step.
        /// </summary>
        [Serializable]
        internal sealed class SumToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SumToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_SUM", parseState));
            }

            internal static readonly Parser.SumToken Instance = new Parser.SumToken();
        }
        /// <summary>
        /// Action tagged T_TESTREQUESTPAGE. Because it overrides FSharpFunc.Invoke, F# code can
        /// apply Instance like an ordinary function value.
        /// </summary>
        [Serializable]
        internal sealed class TestRequestPageToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TestRequestPageToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_TESTREQUESTPAGE", parseState));
            }

            internal static readonly Parser.TestRequestPageToken Instance = new Parser.TestRequestPageToken();
        }
        /// <summary>
        /// Action for T_SYSTEMPART. Invoke has no branches, so a call either returns an Identifier
        /// or throws from the cast, from Trim, or from the constructors it calls.
        /// </summary>
        [Serializable]
        internal sealed class SystemPartToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SystemPartToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_SYSTEMPART", parseState));
            }

            internal static readonly Parser.SystemPartToken Instance = new Parser.SystemPartToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_PERMISSION. The trim works on the '"' char only, so single
        /// quotes or other delimiters pass through into the name.
        /// </summary>
        [Serializable]
        internal sealed class PermissionPropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PermissionPropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_PERMISSION", parseState));
            }

            internal static readonly Parser.PermissionPropertyTypeToken Instance = new Parser.PermissionPropertyTypeToken();
        }
        /// <summary>
        /// Action for T_PERMISSIONSETEXTENSION. Only input 1 is read, so any later symbols in the
        /// rule do not affect the result.
        /// </summary>
        [Serializable]
        internal sealed class PermissionSetExtensionToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PermissionSetExtensionToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PERMISSIONSETEXTENSION", parseState));
            }

            internal static readonly Parser.PermissionSetExtensionToken Instance = new Parser.PermissionSetExtensionToken();
        }
        /// <summary>
        /// Action for T_CONST. Within this file, the type is named only by its own Instance field.
        /// </summary>
        [Serializable]
        internal sealed class ConstToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_CONST", parseState));
            }

            internal static readonly Parser.ConstToken Instance = new Parser.ConstToken();
        }
        /// <summary>
        /// Action for T_TEXTATTRIBUTE. For example, if input 1 is Bold wrapped in quotes, Invoke
        /// returns an Identifier named Bold with the position from TokenPosition.Of(1,
        /// "T_TEXTATTRIBUTE", parseState).
        /// </summary>
        [Serializable]
        internal sealed class TextAttributeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TextAttributeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_TEXTATTRIBUTE", parseState));
            }

            internal static readonly Parser.TextAttributeToken Instance = new Parser.TextAttributeToken();
        }
        /// <summary>
        /// Action for T_VIEWS. Invoke uses parseState only in GetInput(1) and by passing it on to
        /// TokenPosition.Of.
        /// </summary>
        [Serializable]
        internal sealed class ViewsToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ViewsToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_VIEWS", parseState));
            }

            internal static readonly Parser.ViewsToken Instance = new Parser.ViewsToken();
        }
        /// <summary>
        /// Action for T_MOVEFIRST. Because the input is read as text, using this action on a rule
        /// whose first symbol carries a non-string value would fail at the cast.
        /// </summary>
        [Serializable]
        internal sealed class MoveFirstToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal MoveFirstToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_MOVEFIRST", parseState));
            }

            internal static readonly Parser.MoveFirstToken Instance = new Parser.MoveFirstToken();
        }
        /// <summary>
        /// Action for T_IMPLEMENTS. Invoke writes no fields, so the shared Instance keeps no state
        /// between calls.
        /// </summary>
        [Serializable]
        internal sealed class ImplementsToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ImplementsToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_IMPLEMENTS", parseState));
            }

            internal static readonly Parser.ImplementsToken Instance = new Parser.ImplementsToken();
        }
        /// <summary>
        /// Action for T_REPEATER. A quoted name with an inner space, such as My Repeater in quotes,
        /// keeps that space after trimming.
        /// </summary>
        [Serializable]
        internal sealed class RepeaterToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RepeaterToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_REPEATER", parseState));
            }

            internal static readonly Parser.RepeaterToken Instance = new Parser.RepeaterToken();
        }
        /// <summary>
        /// Action for T_ASCENDING. The tag string and the class name are independent, and nothing
        /// in the code links one to the other.
        /// </summary>
        [Serializable]
        internal sealed class AscendingToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AscendingToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ASCENDING", parseState));
            }

            internal static readonly Parser.AscendingToken Instance = new Parser.AscendingToken();
        }
        /// <summary>
        /// Action for T_RECORD. Trim strips each end on its own terms, so a single leading quote
        /// before Rec is removed even with no closing quote, giving Rec.
        /// </summary>
        [Serializable]
        internal sealed class RecordToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecordToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_RECORD", parseState));
            }

            internal static readonly Parser.RecordToken Instance = new Parser.RecordToken();
        }
        /// <summary>
        /// Action for T_REPORTEXTENSION. The name is a separate string, so later changes to parser
        /// state do not alter the returned Identifier's text.
        /// </summary>
        [Serializable]
        internal sealed class ReportExtensionToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReportExtensionToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_REPORTEXTENSION", parseState));
            }

            internal static readonly Parser.ReportExtensionToken Instance = new Parser.ReportExtensionToken();
        }
        /// <summary>
        /// Action for T_SYSTEMACTION. It follows the shared steps: read the text, strip the quotes,
        /// and attach a TokenPosition for index 1.
        /// </summary>
        [Serializable]
        internal sealed class SystemActionToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SystemActionToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_SYSTEMACTION", parseState));
            }

            internal static readonly Parser.SystemActionToken Instance = new Parser.SystemActionToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_TEXTEXPRESSION. Like the other property-type actions here,
        /// it produces an Identifier rather than a distinct property-type value.
        /// </summary>
        [Serializable]
        internal sealed class TextExpressionPropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TextExpressionPropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_TEXTEXPRESSION", parseState));
            }

            internal static readonly Parser.TextExpressionPropertyTypeToken Instance = new Parser.TextExpressionPropertyTypeToken();
        }
        /// <summary>
        /// Action for T_MODIFY. GetInput returns object, which is why the explicit string cast is
        /// needed before Trim can be called.
        /// </summary>
        [Serializable]
        internal sealed class ModifyToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ModifyToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_MODIFY", parseState));
            }

            internal static readonly Parser.ModifyToken Instance = new Parser.ModifyToken();
        }
        /// <summary>
        /// Action for T_COUNT. Instance is readonly, so nothing can replace it after type
        /// initialization.
        /// </summary>
        [Serializable]
        internal sealed class CountToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CountToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_COUNT", parseState));
            }

            internal static readonly Parser.CountToken Instance = new Parser.CountToken();
        }
        /// <summary>
        /// Action for T_KEYS. Trimming stops at the first non-quote character, so an input of
        /// quote, space, Keys, quote keeps the leading space in the name.
        /// </summary>
        [Serializable]
        internal sealed class KeysToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal KeysToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_KEYS", parseState));
            }

            internal static readonly Parser.KeysToken Instance = new Parser.KeysToken();
        }
        /// <summary>
        /// Action for T_ADDAFTER. Nothing in Invoke depends on which rule triggered the reduction,
        /// only on input 1 and the parse state.
        /// </summary>
        [Serializable]
        internal sealed class AddAfterToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AddAfterToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ADDAFTER", parseState));
            }

            internal static readonly Parser.AddAfterToken Instance = new Parser.AddAfterToken();
        }
        /// <summary>
        /// Action tagged T_PROPERTYTYPE_COMMASEPARATEDSTRINGS. Commas are not split here, so the
        /// whole trimmed text becomes one name.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedStringsPropertyTypeToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CommaSeparatedStringsPropertyTypeToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDSTRINGS", parseState));
            }

            internal static readonly Parser.CommaSeparatedStringsPropertyTypeToken Instance = new Parser.CommaSeparatedStringsPropertyTypeToken();
        }
        /// <summary>
        /// Action for T_CUSTOMACTION. The constructor takes no arguments, so the Instance created
        /// during type initialization is complete as created.
        /// </summary>
        [Serializable]
        internal sealed class CustomActionToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CustomActionToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_CUSTOMACTION", parseState));
            }

            internal static readonly Parser.CustomActionToken Instance = new Parser.CustomActionToken();
        }
        /// <summary>
        /// Action for T_MOVELAST. The class is Serializable and holds no state, so a deserialized
        /// copy behaves the same as Instance.
        /// </summary>
        [Serializable]
        internal sealed class MoveLastToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal MoveLastToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_MOVELAST", parseState));
            }

            internal static readonly Parser.MoveLastToken Instance = new Parser.MoveLastToken();
        }
        /// <summary>
        /// Action for T_PERMISSIONSET. Its tag is a separate literal from the
        /// T_PERMISSIONSETEXTENSION tag used above, even though one is a prefix of the other.
        /// </summary>
        [Serializable]
        internal sealed class PermissionSetToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PermissionSetToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PERMISSIONSET", parseState));
            }

            internal static readonly Parser.PermissionSetToken Instance = new Parser.PermissionSetToken();
        }
        /// <summary>
        /// Action for T_PART. Invoke has no side effects of its own beyond the calls it makes to
        /// build its result.
        /// </summary>
        [Serializable]
        internal sealed class PartToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PartToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PART", parseState));
            }

            internal static readonly Parser.PartToken Instance = new Parser.PartToken();
        }
        /// <summary>
        /// Action for T_VALUE. As with any FsYacc action, the returned object becomes the semantic
        /// value of the reduced rule.
        /// </summary>
        [Serializable]
        internal sealed class ValueToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ValueToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_VALUE", parseState));
            }

            internal static readonly Parser.ValueToken Instance = new Parser.ValueToken();
        }
        /// <summary>
        /// Action for T_ACTIONREF. The Identifier constructor receives the name first and the
        /// position second, in the same order as every other action in this file.
        /// </summary>
        [Serializable]
        internal sealed class ActionRefToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ActionRefToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ACTIONREF", parseState));
            }

            internal static readonly Parser.ActionRefToken Instance = new Parser.ActionRefToken();
        }
        /// <summary>
        /// Action for T_PAGEEXTENSION. It reads index 1 rather than 0 because FsYacc numbers
        /// right-hand symbols from 1.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PageExtensionToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_PAGEEXTENSION", parseState));
            }

            internal static readonly Parser.PageExtensionToken Instance = new Parser.PageExtensionToken();
        }
        /// <summary>
        /// Action for T_USERCONTROL. A null parseState throws at GetInput, before anything is
        /// built.
        /// </summary>
        [Serializable]
        internal sealed class UserControlToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal UserControlToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_USERCONTROL", parseState));
            }

            internal static readonly Parser.UserControlToken Instance = new Parser.UserControlToken();
        }
        /// <summary>
        /// Action for T_ORDER. For example, the unquoted input Order passes through Trim unchanged
        /// and becomes the name Order.
        /// </summary>
        [Serializable]
        internal sealed class OrderToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OrderToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_ORDER", parseState));
            }

            internal static readonly Parser.OrderToken Instance = new Parser.OrderToken();
        }
        /// <summary>
        /// Action for T_BREAK. Each call constructs its own result, so two calls on the same state
        /// give two Identifier objects rather than one shared object.
        /// </summary>
        [Serializable]
        internal sealed class BreakToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal BreakToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_BREAK", parseState));
            }

            internal static readonly Parser.BreakToken Instance = new Parser.BreakToken();
        }
        /// <summary>
        /// Action for T_AVERAGE. It follows the same read, trim and wrap steps as WhereToken at the
        /// top of the file.
        /// </summary>
        [Serializable]
        internal sealed class AverageToken : FSharpFunc<IParseState, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AverageToken()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string input = (string)parseState.GetInput(1);
                return (object) new Identifier(input.Trim('"'), TokenPosition.Of(1, "T_AVERAGE", parseState));
            }

            /// <summary>
            /// Like the other singletons, this field is internal, so only code in the same assembly
            /// can reach it.
            /// </summary>
            internal static readonly Parser.AverageToken Instance = new Parser.AverageToken();
        }
    }
}
