/*
 * Turns the string value of one grammar symbol into an Identifier, with one nested class per token
 * kind from T_OPTION through T_PAGECUSTOMIZATION. Each class is an F# function value over
 * IParseState. Its Invoke reads the value of the first right-hand-side symbol and casts it to
 * string. It strips double quotes from both ends and pairs the text with a position built from the
 * same index and the class's token name. The classes differ only in that token name string, and
 * each exposes one static instance that carries no state between calls.
 */
using System;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;

namespace Vallavan.Syntax
{
#pragma warning disable 1591
    public static partial class Parser
#pragma warning restore 1591
    {
#pragma warning disable 1591
        /// <summary>
        /// Deriving from FSharpFunc lets this class be passed wherever an F# function from
        /// IParseState to object is expected; calling that function runs Invoke. This one handles a
        /// T_OPTION symbol.
        /// </summary>
        [Serializable]
        internal sealed class OptionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            /// <summary>
            /// Empty and internal, so only this assembly creates instances. The attribute makes the
            /// debugger step over the constructor when Just My Code is on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OptionIdentifierFactory()
            {
            }
            /// <summary>
            /// FsYacc's GetInput is 1-based, so index 1 is the first symbol on the rule's
            /// right-hand side. The value read here and the position passed to TokenPosition.Of use
            /// that same index, so the Identifier's text and its location describe one symbol.
            /// </summary>
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                // A direct cast: a non-string value throws InvalidCastException here. A null value
                // passes the cast but makes Trim below throw NullReferenceException.
                string @value = (string)parseState.GetInput(1);
                // Trim removes every double quote at either end and none inside, so a value
                // written with surrounding quotes, such as "Sales Line" in quotes, becomes Sales
                // Line, while a"b stays a"b. The trimmed text is evaluated before TokenPosition.Of
                // runs, so a failure above stops the call before any position is built.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OPTION", parseState));
            }
            /// <summary>
            /// Created once when the type is initialised. Invoke reads only its argument, so this
            /// one object can serve every reduction without carrying anything from one call to the
            /// next.
            /// </summary>
            internal static readonly Parser.OptionIdentifierFactory OptionInstance = new Parser.OptionIdentifierFactory();
        }

        /// <summary>
        /// Same shape as the T_OPTION action; only the token name given to TokenPosition.Of
        /// differs. Any change to the trimming or the index must be repeated in every class here to
        /// keep them consistent.
        /// </summary>
        [Serializable]
        internal sealed class ExtendsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ExtendsIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                // Trim strips runs of quotes, not one pair: three quotes on each side of Base all
                // go and leave Base. A value made only of quotes leaves an empty name, and nothing
                // here rejects it.
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EXTENDS", parseState));
            }
            /// <summary>
            /// Shared instance; the class has no fields, so there is nothing to reset between uses.
            /// </summary>
            internal static readonly Parser.ExtendsIdentifierFactory ExtendsInstance = new Parser.ExtendsIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_TABLEEXTENSION symbol. The result is typed object, so whoever invokes it
        /// has to cast back to Identifier.
        /// </summary>
        [Serializable]
        internal sealed class TableExtensionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TableExtensionIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // Whitespace is not trimmed: a value with a space before its opening quote keeps
                // both the space and that quote, because Trim stops at the first character that is
                // not a double quote.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLEEXTENSION", parseState));
            }
            internal static readonly Parser.TableExtensionIdentifierFactory TableExtensionInstance = new Parser.TableExtensionIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_IS symbol. The class is sealed, so Invoke cannot be overridden further
        /// down.
        /// </summary>
        [Serializable]
        internal sealed class IsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IsIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                // GetInput hands back the symbol's value as object; the string cast is where that
                // value's type is checked.
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IS", parseState));
            }
            internal static readonly Parser.IsIdentifierFactory IsInstance = new Parser.IsIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_REFERENCE symbol. Serializable marks the type for runtime
        /// serializers, and with no instance fields the only thing carried is which class it is.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeReferenceIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeReferenceIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_REFERENCE", parseState));
            }
            internal static readonly Parser.PropertyTypeReferenceIdentifierFactory PropertyTypeReferenceInstance = new Parser.PropertyTypeReferenceIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_ENUMEXTENSION symbol, built the same way as the others: read symbol 1,
        /// cast, trim quotes, attach a position tagged with the token name.
        /// </summary>
        [Serializable]
        internal sealed class EnumExtensionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EnumExtensionIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // Single quotes are left alone; only the double-quote character is trimmed, so a
                // name wrapped in single quotes keeps them.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ENUMEXTENSION", parseState));
            }
            internal static readonly Parser.EnumExtensionIdentifierFactory EnumExtensionInstance = new Parser.EnumExtensionIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_MOVEAFTER symbol. Both arguments to TokenPosition.Of are fixed here:
        /// index 1 and the literal token name.
        /// </summary>
        [Serializable]
        internal sealed class MoveAfterIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MoveAfterIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // Strings are immutable, so trimming yields a separate string and the value held
                // in the parse state is not changed.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVEAFTER", parseState));
            }
            internal static readonly Parser.MoveAfterIdentifierFactory MoveAfterInstance = new Parser.MoveAfterIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_ENUM symbol. Note that it differs from the T_ENUMEXTENSION class only in
        /// the name passed to TokenPosition.Of.
        /// </summary>
        [Serializable]
        internal sealed class EnumIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EnumIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // An empty input string trims to an empty string and still produces an Identifier;
                // no length check is made.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ENUM", parseState));
            }
            internal static readonly Parser.EnumIdentifierFactory EnumInstance = new Parser.EnumIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_ENTITLEMENT symbol; like the rest, it keeps no state, so repeated calls
        /// with the same parse state give equal results.
        /// </summary>
        [Serializable]
        internal sealed class EntitlementIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EntitlementIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ENTITLEMENT", parseState));
            }
            /// <summary>
            /// One static readonly reference per class, assigned during type initialisation and
            /// never replaced.
            /// </summary>
            internal static readonly Parser.EntitlementIdentifierFactory EntitlementInstance = new Parser.EntitlementIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PAGE symbol, separate from the T_TESTPAGE and T_PAGECUSTOMIZATION actions
        /// further down, which pass their own token names.
        /// </summary>
        [Serializable]
        internal sealed class PageIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PageIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGE", parseState));
            }
            internal static readonly Parser.PageIdentifierFactory PageInstance = new Parser.PageIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_ID symbol. The input is still read from index 1; if the token appears
        /// elsewhere in a rule, this class does not cover it.
        /// </summary>
        [Serializable]
        internal sealed class IdIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IdIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // A value such as "Id" in quotes gives the name Id; the same unquoted text gives
                // the same name, since Trim finds nothing to remove.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ID", parseState));
            }
            internal static readonly Parser.IdIdentifierFactory IdInstance = new Parser.IdIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_DATASET symbol; the quote stripping and position building match every
        /// other class here.
        /// </summary>
        [Serializable]
        internal sealed class DatasetIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DatasetIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DATASET", parseState));
            }
            internal static readonly Parser.DatasetIdentifierFactory DatasetInstance = new Parser.DatasetIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_FILEUPLOADACTION symbol; Invoke reads only the first right-hand symbol.
        /// </summary>
        [Serializable]
        internal sealed class FileUploadActionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FileUploadActionIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FILEUPLOADACTION", parseState));
            }
            internal static readonly Parser.FileUploadActionIdentifierFactory FileUploadActionInstance = new Parser.FileUploadActionIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_CASE symbol. The token name is a plain string literal, so a misspelling
        /// would not be caught by the compiler.
        /// </summary>
        [Serializable]
        internal sealed class CaseIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CaseIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // The returned Identifier is newly allocated on each call; only the factory object
                // is shared.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CASE", parseState));
            }
            internal static readonly Parser.CaseIdentifierFactory CaseInstance = new Parser.CaseIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_DATAITEMLINK symbol, following the same read, trim and
        /// position steps.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeDataItemLinkIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeDataItemLinkIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DATAITEMLINK", parseState));
            }
            internal static readonly Parser.PropertyTypeDataItemLinkIdentifierFactory PropertyTypeDataItemLinkInstance = new Parser.PropertyTypeDataItemLinkIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_TABLERELATION symbol; the class name and the token name
        /// passed below are the only per-class details.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeTableRelationIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeTableRelationIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLERELATION", parseState));
            }
            internal static readonly Parser.PropertyTypeTableRelationIdentifierFactory PropertyTypeTableRelationInstance = new Parser.PropertyTypeTableRelationIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_TEMPORARY symbol. As with the others, an unexpected value type fails at
        /// the cast before any Identifier is made.
        /// </summary>
        [Serializable]
        internal sealed class TemporaryIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TemporaryIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEMPORARY", parseState));
            }
            internal static readonly Parser.TemporaryIdentifierFactory TemporaryInstance = new Parser.TemporaryIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_NAMESPACE symbol. A name with embedded quotes keeps them, since only the
        /// ends are trimmed.
        /// </summary>
        [Serializable]
        internal sealed class NamespaceIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal NamespaceIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_NAMESPACE", parseState));
            }
            internal static readonly Parser.NamespaceIdentifierFactory NamespaceInstance = new Parser.NamespaceIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_ORDERBY symbol, identical in logic to the other
        /// property-type classes.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeOrderByIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeOrderByIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ORDERBY", parseState));
            }
            internal static readonly Parser.PropertyTypeOrderByIdentifierFactory PropertyTypeOrderByInstance = new Parser.PropertyTypeOrderByIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_LOCAL symbol; the internal constructor and shared instance follow the
        /// same pattern as the rest.
        /// </summary>
        [Serializable]
        internal sealed class LocalIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LocalIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LOCAL", parseState));
            }
            internal static readonly Parser.LocalIdentifierFactory LocalInstance = new Parser.LocalIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_LAYOUT symbol; it trims quotes from the token text and tags the position
        /// with T_LAYOUT.
        /// </summary>
        [Serializable]
        internal sealed class LayoutIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LayoutIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LAYOUT", parseState));
            }
            internal static readonly Parser.LayoutIdentifierFactory LayoutInstance = new Parser.LayoutIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_TRIGGER symbol. Because Invoke has no side effects on this object,
        /// calling it twice is harmless.
        /// </summary>
        [Serializable]
        internal sealed class TriggerIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TriggerIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TRIGGER", parseState));
            }
            internal static readonly Parser.TriggerIdentifierFactory TriggerInstance = new Parser.TriggerIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_FIXED symbol; it reads symbol 1 and passes index 1 again to
        /// TokenPosition.Of.
        /// </summary>
        [Serializable]
        internal sealed class FixedIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FixedIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIXED", parseState));
            }
            internal static readonly Parser.FixedIdentifierFactory FixedInstance = new Parser.FixedIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_OR symbol; the token text becomes the Identifier name after its
        /// surrounding double quotes are removed.
        /// </summary>
        [Serializable]
        internal sealed class OrIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OrIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                // With a value of Or and no quotes, Trim returns the text unchanged, so the name
                // is exactly the token's string.
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OR", parseState));
            }
            internal static readonly Parser.OrIdentifierFactory OrInstance = new Parser.OrIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_UNTIL symbol, following the shared read, cast, trim and position steps.
        /// </summary>
        [Serializable]
        internal sealed class UntilIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UntilIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UNTIL", parseState));
            }
            internal static readonly Parser.UntilIdentifierFactory UntilInstance = new Parser.UntilIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_SORTING symbol. The nested class lives inside the public static partial
        /// Parser but stays internal to the assembly.
        /// </summary>
        [Serializable]
        internal sealed class SortingIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SortingIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SORTING", parseState));
            }
            internal static readonly Parser.SortingIdentifierFactory SortingInstance = new Parser.SortingIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROFILE symbol; only the token name literal separates it from its
        /// neighbours.
        /// </summary>
        [Serializable]
        internal sealed class ProfileIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfileIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROFILE", parseState));
            }
            internal static readonly Parser.ProfileIdentifierFactory ProfileInstance = new Parser.ProfileIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_TABLEELEMENT symbol; results are plain Identifier objects boxed as
        /// object.
        /// </summary>
        [Serializable]
        internal sealed class TableElementIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TableElementIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLEELEMENT", parseState));
            }
            internal static readonly Parser.TableElementIdentifierFactory TableElementInstance = new Parser.TableElementIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_LOOKUP symbol. A null symbol value surfaces as NullReferenceException at
        /// Trim, not at the cast.
        /// </summary>
        [Serializable]
        internal sealed class LookupIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LookupIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LOOKUP", parseState));
            }
            internal static readonly Parser.LookupIdentifierFactory LookupInstance = new Parser.LookupIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_VAR symbol, built like the other classes: one input read and one
        /// Identifier returned.
        /// </summary>
        [Serializable]
        internal sealed class VarIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VarIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VAR", parseState));
            }
            internal static readonly Parser.VarIdentifierFactory VarInstance = new Parser.VarIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_TESTPAGE symbol; it is kept apart from the T_PAGE action only by the
        /// token name it records.
        /// </summary>
        [Serializable]
        internal sealed class TestPageIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TestPageIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TESTPAGE", parseState));
            }
            internal static readonly Parser.TestPageIdentifierFactory TestPageInstance = new Parser.TestPageIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_GRID symbol; quote trimming and position building are the same as
        /// elsewhere.
        /// </summary>
        [Serializable]
        internal sealed class GridIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GridIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GRID", parseState));
            }
            internal static readonly Parser.GridIdentifierFactory GridInstance = new Parser.GridIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_FILTERS symbol; not to be confused with the T_FILTER action
        /// below, which records a different token name.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeFiltersIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeFiltersIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_FILTERS", parseState));
            }
            internal static readonly Parser.PropertyTypeFiltersIdentifierFactory PropertyTypeFiltersInstance = new Parser.PropertyTypeFiltersIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_STYLEEXPRESSION symbol; the value is treated as a name
        /// string like all the others.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeStyleExpressionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeStyleExpressionIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_STYLEEXPRESSION", parseState));
            }
            internal static readonly Parser.PropertyTypeStyleExpressionIdentifierFactory PropertyTypeStyleExpressionInstance = new Parser.PropertyTypeStyleExpressionIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_XMLPORT symbol; the class holds no fields, so serializing it stores only
        /// the type.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal XmlPortIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XMLPORT", parseState));
            }
            internal static readonly Parser.XmlPortIdentifierFactory XmlPortInstance = new Parser.XmlPortIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_CODEUNIT symbol. Quoted input such as "My Unit" in quotes yields the name
        /// My Unit, with the inner space kept.
        /// </summary>
        [Serializable]
        internal sealed class CodeUnitIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CodeUnitIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CODEUNIT", parseState));
            }
            internal static readonly Parser.CodeUnitIdentifierFactory CodeUnitInstance = new Parser.CodeUnitIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_MULTILANGUAGE symbol, sharing its logic with the other
        /// property-type classes.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeMultiLanguageIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeMultiLanguageIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MULTILANGUAGE", parseState));
            }
            internal static readonly Parser.PropertyTypeMultiLanguageIdentifierFactory PropertyTypeMultiLanguageInstance = new Parser.PropertyTypeMultiLanguageIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_SEPARATOR symbol; like every class here it reads index 1 only.
        /// </summary>
        [Serializable]
        internal sealed class SeparatorIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SeparatorIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SEPARATOR", parseState));
            }
            internal static readonly Parser.SeparatorIdentifierFactory SeparatorInstance = new Parser.SeparatorIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_TABLEFILTER symbol; both index 1 uses must stay in step if
        /// the rule's shape changes.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeTableFilterIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeTableFilterIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEFILTER", parseState));
            }
            internal static readonly Parser.PropertyTypeTableFilterIdentifierFactory PropertyTypeTableFilterInstance = new Parser.PropertyTypeTableFilterIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_VIEW symbol; the trimmed text and the T_VIEW-tagged position go into the
        /// new Identifier.
        /// </summary>
        [Serializable]
        internal sealed class ViewIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ViewIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VIEW", parseState));
            }
            internal static readonly Parser.ViewIdentifierFactory ViewInstance = new Parser.ViewIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_COLUMN symbol, using the same cast and trim as the rest.
        /// </summary>
        [Serializable]
        internal sealed class ColumnIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ColumnIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_COLUMN", parseState));
            }
            internal static readonly Parser.ColumnIdentifierFactory ColumnInstance = new Parser.ColumnIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_FILTER symbol; the position records T_FILTER rather than any
        /// property-type name.
        /// </summary>
        [Serializable]
        internal sealed class FilterIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FilterIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FILTER", parseState));
            }
            internal static readonly Parser.FilterIdentifierFactory FilterInstance = new Parser.FilterIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PROPERTYTYPE_COMMASEPARATEDFIELDS symbol. The whole string is kept as one
        /// name; commas inside it are not split.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeCommaSeparatedFieldsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertyTypeCommaSeparatedFieldsIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDFIELDS", parseState));
            }
            internal static readonly Parser.PropertyTypeCommaSeparatedFieldsIdentifierFactory PropertyTypeCommaSeparatedFieldsInstance = new Parser.PropertyTypeCommaSeparatedFieldsIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_OF symbol; only the token name given to TokenPosition.Of differs from its
        /// neighbours.
        /// </summary>
        [Serializable]
        internal sealed class OfIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OfIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OF", parseState));
            }
            internal static readonly Parser.OfIdentifierFactory OfInstance = new Parser.OfIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_ADDBEFORE symbol, the counterpart in form to the T_MOVEAFTER class above.
        /// </summary>
        [Serializable]
        internal sealed class AddBeforeIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AddBeforeIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDBEFORE", parseState));
            }
            internal static readonly Parser.AddBeforeIdentifierFactory AddBeforeInstance = new Parser.AddBeforeIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_MAX symbol; the text is kept as a string name and is not read as a
        /// number.
        /// </summary>
        [Serializable]
        internal sealed class MaxIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MaxIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MAX", parseState));
            }
            internal static readonly Parser.MaxIdentifierFactory MaxInstance = new Parser.MaxIdentifierFactory();
        }

        /// <summary>
        /// Action for a T_PAGECUSTOMIZATION symbol, the last of the classes here, built like all
        /// the others.
        /// </summary>
        [Serializable]
        internal sealed class PageCustomizationIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PageCustomizationIdentifierFactory()
            {
            }
            public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
            {
                string @value = (string)parseState.GetInput(1);
                return new Identifier(@value.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGECUSTOMIZATION", parseState));
            }
            /// <summary>
            /// Last shared instance. Like the others, it is ready as soon as the class is
            /// initialised and needs no setup call.
            /// </summary>
            internal static readonly Parser.PageCustomizationIdentifierFactory PageCustomizationInstance = new Parser.PageCustomizationIdentifierFactory();
        }
    }
}
