/*
 * Turns one matched token into an Identifier syntax node, with one nested action class per token
 * name and every class doing the same three steps. Each Invoke receives the parse state during a
 * reduction and reads the value of right-hand-side symbol 1 as a string. It strips double-quote
 * characters from both ends of that string and pairs the result with a position from
 * ParserHelper.TokenPosition.Of, called with the same symbol index and a token-name string. The
 * classes declare no instance fields, so each is reached through its static Instance and reused
 * for any number of reductions. Only the token-name string and the class name differ from one
 * action to the next.
 */
namespace Vallavan.Syntax{

    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Parser{

        /// <summary>
        /// Serializable marks the action for runtime serialization. It declares no instance fields,
        /// so nothing is persisted and every copy behaves the same. Deriving from
        /// FSharpFunc&lt;IParseState, object&gt; lets F# code call it as a function value of type
        /// IParseState -&gt; obj.
        /// </summary>
        [System.Serializable]
        internal sealed class DivTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            /// <summary>
            /// DebuggerNonUserCode makes the debugger treat this empty constructor as non-user code
            /// and step over it. The constructor is internal, so code outside the assembly has to
            /// use the shared Instance below.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DivTokenAction() {  }
            /// <summary>
            /// Called with the parser's state when the rule is reduced. It returns the new node
            /// typed as object because every action of this shape shares that return type, so the
            /// consumer has to cast the value back to Identifier.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                // GetInput uses 1-based symbol indexes, so 1 means the first symbol of the rule
                // being reduced. The inner cast to object does nothing because GetInput already
                // returns object. The cast to string throws InvalidCastException for a non-string
                // value. A null value passes the cast and then makes Trim throw
                // NullReferenceException.
                string text = (string)(object)parseState.GetInput(1);
                // Trim('"') removes every leading and trailing double quote, not just one pair,
                // and leaves interior quotes and letter case alone. A value of "\"div\"" gives
                // div, "\"\"div\"\"" also gives div, and "a\"b" is unchanged. Index 1 goes to
                // TokenPosition.Of as well, so the position belongs to the same symbol whose text
                // was read.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DIV", parseState)));
            }
            /// <summary>
            /// Created once when the type is initialized. Invoke reads only its argument and no
            /// fields, so this single object can serve every reduction that uses this action.
            /// </summary>
            internal static readonly global::Vallavan.Syntax.Parser.DivTokenAction Instance = new global::Vallavan.Syntax.Parser.DivTokenAction();
        }

        /// <summary>
        /// Built the same way as the Div action. The Identifier text comes only from the token's
        /// value, so the T_FOR name changes nothing but the argument passed to the position helper.
        /// </summary>
        [System.Serializable]
        internal sealed class ForTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ForTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: for the unquoted value For, Trim finds no quote at either end and
                // the identifier text stays For, capital letter included.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FOR", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.ForTokenAction Instance = new global::Vallavan.Syntax.Parser.ForTokenAction();
        }

        [System.Serializable]
        internal sealed class ThenTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ThenTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Only quote characters are trimmed, not whitespace. The value " \"Then\"" starts
                // with a space, so its leading quote is not at the edge and survives. Only the
                // trailing quote is removed, which gives " \"Then".
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_THEN", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.ThenTokenAction Instance = new global::Vallavan.Syntax.Parser.ThenTokenAction();
        }

        [System.Serializable]
        internal sealed class ModifyTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ModifyTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // An empty value stays empty. A value made only of quotes, such as "\"\"", also
                // becomes empty, so the Identifier built here can carry an empty name.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MODIFY", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.ModifyTokenAction Instance = new global::Vallavan.Syntax.Parser.ModifyTokenAction();
        }

        [System.Serializable]
        internal sealed class CountTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CountTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Each end is trimmed on its own, and nothing checks that the quotes are paired.
                // The unbalanced value "\"Count" still yields Count, and "Count\"" does too.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_COUNT", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.CountTokenAction Instance = new global::Vallavan.Syntax.Parser.CountTokenAction();
        }

        [System.Serializable]
        internal sealed class KeysTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal KeysTokenAction() {  }
            /// <summary>
            /// The parse state is read twice: once for the symbol's value and once, with the same
            /// index, inside TokenPosition.Of. If the symbol's place in the rule changes, both
            /// indexes have to change together, or the text and the position will come from
            /// different symbols.
            /// </summary>
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_KEYS", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.KeysTokenAction Instance = new global::Vallavan.Syntax.Parser.KeysTokenAction();
        }

        [System.Serializable]
        internal sealed class DoTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DoTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: the quoted value "\"Do\"" loses one quote at each end, leaving the
                // two-letter text Do, which is paired with the position for symbol 1 under T_DO.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DO", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.DoTokenAction Instance = new global::Vallavan.Syntax.Parser.DoTokenAction();
        }

        [System.Serializable]
        internal sealed class TrueTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TrueTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The result is an Identifier holding the text True. Nothing in this action turns
                // it into a boolean value, so it is treated like any other name string.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TRUE", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.TrueTokenAction Instance = new global::Vallavan.Syntax.Parser.TrueTokenAction();
        }

        [System.Serializable]
        internal sealed class AddAfterTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddAfterTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Interior characters are kept exactly as they are. A quoted "\"Add After\"" keeps
                // its inner space and becomes Add After, because only quote characters at the two
                // ends are removed.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDAFTER", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AddAfterTokenAction Instance = new global::Vallavan.Syntax.Parser.AddAfterTokenAction();
        }

        /// <summary>
        /// Even though the token name mentions a property type, this action builds the same kind of
        /// Identifier as the keyword actions. No property-type handling happens here.
        /// </summary>
        [System.Serializable]
        internal sealed class PropertyTypeCommaSeparatedStringsTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeCommaSeparatedStringsTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The long token name is passed as a plain string literal, so a spelling slip here
                // is not caught when the code compiles. Only TokenPosition.Of receives this
                // string.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDSTRINGS", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeCommaSeparatedStringsTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeCommaSeparatedStringsTokenAction();
        }

        [System.Serializable]
        internal sealed class CustomActionTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CustomActionTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Each call allocates a new Identifier, so reducing CustomAction twice yields two
                // separate node objects even when their text and position match.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUSTOMACTION", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.CustomActionTokenAction Instance = new global::Vallavan.Syntax.Parser.CustomActionTokenAction();
        }

        [System.Serializable]
        internal sealed class MoveLastTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MoveLastTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Constructor arguments are evaluated left to right, so the cast and Trim run
                // before TokenPosition.Of. If the cast throws, no position is computed for this
                // MoveLast reduction.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVELAST", parseState)));
            }
            /// <summary>
            /// Obtain the action through this field rather than by constructing it: the constructor
            /// is internal, and a fresh object would behave exactly like this one.
            /// </summary>
            internal static readonly global::Vallavan.Syntax.Parser.MoveLastTokenAction Instance = new global::Vallavan.Syntax.Parser.MoveLastTokenAction();
        }

        [System.Serializable]
        internal sealed class PermissionSetTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PermissionSetTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Single quotes are not trimmed. A value such as "'PermissionSet'" keeps both
                // apostrophes, because the Trim call lists only the double-quote character.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSET", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PermissionSetTokenAction Instance = new global::Vallavan.Syntax.Parser.PermissionSetTokenAction();
        }

        [System.Serializable]
        internal sealed class PartTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PartTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // When there is nothing to trim, String.Trim returns the same string instance. For
                // an unquoted Part value, the Identifier therefore receives the very string the
                // parser stored for symbol 1.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PART", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PartTokenAction Instance = new global::Vallavan.Syntax.Parser.PartTokenAction();
        }

        [System.Serializable]
        internal sealed class ValueTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ValueTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Runs of quotes at an end are removed completely. For "\"Value\"\"", both
                // trailing quotes and the single leading quote are dropped, leaving Value.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VALUE", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.ValueTokenAction Instance = new global::Vallavan.Syntax.Parser.ValueTokenAction();
        }

        [System.Serializable]
        internal sealed class ActionRefTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ActionRefTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Exceptions from the cast, from Trim or from TokenPosition.Of are not caught
                // here. They leave Invoke and pass to whatever code invoked this ActionRef
                // reduction.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTIONREF", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.ActionRefTokenAction Instance = new global::Vallavan.Syntax.Parser.ActionRefTokenAction();
        }

        [System.Serializable]
        internal sealed class PageExtensionTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageExtensionTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"PageExtension\"" has one quote at each end, so Trim returns the
                // 13 characters between them, and that text becomes the Identifier's name.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGEEXTENSION", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PageExtensionTokenAction Instance = new global::Vallavan.Syntax.Parser.PageExtensionTokenAction();
        }

        [System.Serializable]
        internal sealed class UserControlTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UserControlTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Letter case is preserved, so "usercontrol" and "UserControl" produce Identifiers
                // with different text. Any case-insensitive comparison has to happen wherever
                // these nodes are later compared.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_USERCONTROL", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.UserControlTokenAction Instance = new global::Vallavan.Syntax.Parser.UserControlTokenAction();
        }

        [System.Serializable]
        internal sealed class OrderTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OrderTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Only symbol 1 is read, even when the rule has more symbols. This action's result
                // depends on the Order token alone.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ORDER", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.OrderTokenAction Instance = new global::Vallavan.Syntax.Parser.OrderTokenAction();
        }

        [System.Serializable]
        internal sealed class BreakTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BreakTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // A tab or newline at either end is kept, because Trim here removes only the
                // double-quote character. "\tBreak" therefore keeps its leading tab in the
                // Identifier.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_BREAK", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.BreakTokenAction Instance = new global::Vallavan.Syntax.Parser.BreakTokenAction();
        }

        [System.Serializable]
        internal sealed class FalseTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FalseTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Like the True action, this yields a name and not a value. The text False becomes
                // the Identifier's string unchanged, apart from any surrounding quotes.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FALSE", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.FalseTokenAction Instance = new global::Vallavan.Syntax.Parser.FalseTokenAction();
        }

        [System.Serializable]
        internal sealed class AverageTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AverageTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The class is sealed, so no subclass can override this Invoke. Code holding
                // Instance always gets this trim-and-wrap behaviour for T_AVERAGE.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AVERAGE", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AverageTokenAction Instance = new global::Vallavan.Syntax.Parser.AverageTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeInterfaceImplementationsTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeInterfaceImplementationsTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Apart from the T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS name string, this is the
                // same trim-and-wrap step as every other action in the class, so a change to the
                // common step has to be repeated in each action.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeInterfaceImplementationsTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeInterfaceImplementationsTokenAction();
        }

        [System.Serializable]
        internal sealed class SchemaTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SchemaTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"Schema\"" becomes Schema, while the unquoted Schema passes
                // through unchanged. Both end up as equal text inside their Identifier nodes.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SCHEMA", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.SchemaTokenAction Instance = new global::Vallavan.Syntax.Parser.SchemaTokenAction();
        }

        [System.Serializable]
        internal sealed class FieldElementTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldElementTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // A quote that sits inside the text stops the trim only where the trim would reach
                // it. For "\"Field\"Element\"", the outer quotes go and the middle one stays,
                // giving Field"Element.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDELEMENT", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.FieldElementTokenAction Instance = new global::Vallavan.Syntax.Parser.FieldElementTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeCalcFormulaTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeCalcFormulaTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The identifier text is taken straight from the token and is not parsed further,
                // so no formula content is interpreted by this action.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CALCFORMULA", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeCalcFormulaTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeCalcFormulaTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeInt32LiteralTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeInt32LiteralTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // A digit string is kept as text. For example, "\"42\"" gives an Identifier named
                // 42 rather than a number, because no conversion is made anywhere in Invoke.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeInt32LiteralTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeInt32LiteralTokenAction();
        }

        [System.Serializable]
        internal sealed class WithTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal WithTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The value must already be a string when this action runs. A token whose stored
                // value has some other type makes the cast throw before any Identifier exists.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WITH", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.WithTokenAction Instance = new global::Vallavan.Syntax.Parser.WithTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeEnumLiteralTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeEnumLiteralTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"\"EnumLiteral\"" has two leading quotes and one trailing quote.
                // Trim removes all three and leaves EnumLiteral.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeEnumLiteralTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeEnumLiteralTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeDecimalPlacesTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeDecimalPlacesTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The position call receives the parse state as a whole, so TokenPosition.Of can
                // read anything it needs from symbol 1. This action adds nothing to the position
                // beyond the index and the name.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DECIMALPLACES", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeDecimalPlacesTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeDecimalPlacesTokenAction();
        }

        [System.Serializable]
        internal sealed class AddLastTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddLastTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Add, AddAfter and AddLast each have their own action with their own name string.
                // The text stored in each Identifier still comes only from whichever token was
                // matched.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDLAST", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AddLastTokenAction Instance = new global::Vallavan.Syntax.Parser.AddLastTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeBooleanTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeBooleanTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The token name here refers to a boolean property type, yet the output is an
                // ordinary Identifier carrying the token text. No bool value is produced.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeBooleanTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeBooleanTokenAction();
        }

        [System.Serializable]
        internal sealed class DataItemTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DataItemTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: for the value "DataItem", with no quotes, Trim has nothing to
                // remove, and the Identifier gets the eight-character text as is.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DATAITEM", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.DataItemTokenAction Instance = new global::Vallavan.Syntax.Parser.DataItemTokenAction();
        }

        [System.Serializable]
        internal sealed class RepeatTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RepeatTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The Identifier is built from the trimmed text and the position alone. No other
                // part of the parse state, such as earlier symbols, affects it.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPEAT", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.RepeatTokenAction Instance = new global::Vallavan.Syntax.Parser.RepeatTokenAction();
        }

        [System.Serializable]
        internal sealed class AndTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AndTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"And\"" gives And. A value of exactly three quote characters
                // would instead give an empty name.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AND", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AndTokenAction Instance = new global::Vallavan.Syntax.Parser.AndTokenAction();
        }

        [System.Serializable]
        internal sealed class DescendingTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DescendingTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Trimming runs again on every reduction and keeps no cache. Two Descending tokens
                // with the same text each go through Trim separately.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DESCENDING", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.DescendingTokenAction Instance = new global::Vallavan.Syntax.Parser.DescendingTokenAction();
        }

        [System.Serializable]
        internal sealed class EndTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EndTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // A null token value would pass the string cast and then fail inside Trim, so this
                // End action relies on the parser always storing a string for symbol 1.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_END", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.EndTokenAction Instance = new global::Vallavan.Syntax.Parser.EndTokenAction();
        }

        [System.Serializable]
        internal sealed class DownToTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DownToTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Mixed case such as "downTo" passes through unchanged. Only the surrounding
                // double quotes are ever altered.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DOWNTO", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.DownToTokenAction Instance = new global::Vallavan.Syntax.Parser.DownToTokenAction();
        }

        [System.Serializable]
        internal sealed class AddTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The shortest of the Add-family names. Its action differs from AddAfter and
                // AddLast only in the T_ADD string given to the position helper.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADD", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AddTokenAction Instance = new global::Vallavan.Syntax.Parser.AddTokenAction();
        }

        [System.Serializable]
        internal sealed class KeyTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal KeyTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // T_KEY and T_KEYS are separate actions. Each builds its Identifier from the text
                // of its own token, so Key and Keys stay different names.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_KEY", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.KeyTokenAction Instance = new global::Vallavan.Syntax.Parser.KeyTokenAction();
        }

        [System.Serializable]
        internal sealed class InternalTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InternalTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"Internal\"" yields Internal. This is name text only and carries
                // no access-level meaning inside this action.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_INTERNAL", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.InternalTokenAction Instance = new global::Vallavan.Syntax.Parser.InternalTokenAction();
        }

        [System.Serializable]
        internal sealed class LabelsTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LabelsTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // The value is read as one string and is not split, so text such as "\"A,B\""
                // becomes a single Identifier named A,B.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LABELS", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.LabelsTokenAction Instance = new global::Vallavan.Syntax.Parser.LabelsTokenAction();
        }

        [System.Serializable]
        internal sealed class UsingTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UsingTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Because GetInput(1) refers to the first symbol on the right-hand side, this
                // action has to be attached to a rule whose first symbol carries the Using token's
                // string value.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_USING", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.UsingTokenAction Instance = new global::Vallavan.Syntax.Parser.UsingTokenAction();
        }

        [System.Serializable]
        internal sealed class AsTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AsTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Worked case: "\"As\"" has four characters. Trim removes the first and last and
                // keeps the two letters As.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AS", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.AsTokenAction Instance = new global::Vallavan.Syntax.Parser.AsTokenAction();
        }

        [System.Serializable]
        internal sealed class InTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Trimming does not check that anything remains. "\"\"In" loses both leading
                // quotes and keeps In, but "\"\"" alone would leave an empty name.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IN", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.InTokenAction Instance = new global::Vallavan.Syntax.Parser.InTokenAction();
        }

        [System.Serializable]
        internal sealed class TextElementTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TextElementTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // Any character other than a double quote ends the trim at that edge. For
                // "\"TextElement\" ", the trailing space blocks removal of the closing quote,
                // giving TextElement" with the space still attached.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTELEMENT", parseState)));
            }
            internal static readonly global::Vallavan.Syntax.Parser.TextElementTokenAction Instance = new global::Vallavan.Syntax.Parser.TextElementTokenAction();
        }

        [System.Serializable]
        internal sealed class PropertyTypeLabelTokenAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeLabelTokenAction() {  }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState){
                string text = (string)(object)parseState.GetInput(1);
                // This is the last action of the keyword group. Like the others, it reads symbol
                // 1, strips surrounding double quotes and pairs the text with the position for
                // T_PROPERTYTYPE_LABEL.
                return (object) (new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState)));
            }
            /// <summary>
            /// This shared instance is created along with the other Instance fields when the type
            /// is initialized. Each field refers to its own sealed, field-free action.
            /// </summary>
            internal static readonly global::Vallavan.Syntax.Parser.PropertyTypeLabelTokenAction Instance = new global::Vallavan.Syntax.Parser.PropertyTypeLabelTokenAction();
        }

        [System.Serializable]
        internal sealed partial class ClientSideBooleanExpressionIdentifierFunc : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState,object>{
            /// <summary>
            /// This class has the same FSharpFunc&lt;IParseState, object&gt; base and the same
            /// debugger-hidden internal constructor as the keyword actions. It is declared partial,
            /// so its members may come from more than one declaration.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ClientSideBooleanExpressionIdentifierFunc() {  }
        }
    }
}
