/*
 * Turns single tokens into named syntax nodes for the parser. Each nested rule class is an F#
 * function over the parse state. When invoked, it reads the first right-hand-side symbol as a
 * string and strips any double quotes from both ends. It then pairs that text with a position from
 * ParserHelper.TokenPosition.Of, tagged with that class's token name, inside a new Identifier.
 * Each class that defines Invoke here also exposes one static readonly instance, so one object per
 * rule can be handed around and called repeatedly. The rule classes differ only in their names and
 * the token-name literal, and none keeps state between calls.
 */
namespace Vallavan.Syntax {
  using System;
  using Microsoft.FSharp.Core;
  
  public static partial class Parser {
    /// <summary>
    /// Reduction action whose position is tagged T_PROPERTYTYPE_OBJECTREFERENCE. Deriving from
    /// FSharpFunc lets the object be passed and called like any F# function. Serializable marks the
    /// type for runtime serialization.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ObjectReferencePropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      /// <summary>
      /// The debugger attribute makes debuggers step over this empty constructor, and internal
      /// access keeps construction inside the assembly.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ObjectReferencePropertyTypeRule() {
      }
      
      /// <summary>
      /// Builds the semantic value from parseState. The result is typed object because the base
      /// FSharpFunc&lt;IParseState, object&gt; fixes it, so a caller must cast back to Identifier
      /// to use it.
      /// </summary>
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // GetInput takes 1-based indices over the rule's right-hand side, so 1 is its first
        // symbol. The cast throws InvalidCastException if that value is not a string, and yields
        // null for a null value.
        string data = ((string)(parseState.GetInput(1)));
        // Trim('"') removes every leading and trailing double quote but keeps inner quotes and
        // whitespace. For example, Name wrapped in quote marks gives Name, plain Name stays Name,
        // and a lone pair of quotes gives an empty string. A null data makes Trim throw
        // NullReferenceException. The same index 1 goes to TokenPosition.Of, so the position
        // refers to the symbol whose text was read.
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OBJECTREFERENCE", parseState));
      }
      
      /// <summary>
      /// Single shared instance. Invoke reads only its argument and the class has no fields of its
      /// own, so reusing this one object for every reduction carries nothing from one call to the
      /// next.
      /// </summary>
      internal static readonly Parser.ObjectReferencePropertyTypeRule SharedObjectReferencePropertyTypeRule = new Parser.ObjectReferencePropertyTypeRule();
    }
    
    /// <summary>
    /// Same steps as the rule above, but the position is tagged T_DOTNET. The text of the first
    /// symbol, stripped of outer double quotes, becomes the Identifier's name.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DotNetRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal DotNetRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_DOTNET", parseState));
      }
      
      internal static readonly Parser.DotNetRule SharedDotNetRule = new Parser.DotNetRule();
    }
    
    /// <summary>
    /// Action tagged T_MOVEBEFORE. Its shared field below is named SharedMoveBeforeRule, without
    /// the class's 2 suffix, so the field name and the class name differ.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class MoveBeforeRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MoveBeforeRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        // Worked example: text with two quote marks at each end, such as ""x"", loses all four,
        // because Trim removes repeated characters from each end, giving x.
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_MOVEBEFORE", parseState));
      }
      
      internal static readonly Parser.MoveBeforeRule2 SharedMoveBeforeRule = new Parser.MoveBeforeRule2();
    }
    
    /// <summary>
    /// Action tagged T_FIELDS. Apart from the class and field names, the token-name literal is the
    /// only difference from the sibling rules in this file.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class FieldsRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FieldsRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_FIELDS", parseState));
      }
      
      internal static readonly Parser.FieldsRule SharedFieldsRule = new Parser.FieldsRule();
    }
    
    /// <summary>
    /// Action tagged T_SUM. It wraps the quote-trimmed text of symbol 1 in an Identifier positioned
    /// at that same symbol.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class SumRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SumRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        // Only double quotes are trimmed. Text with surrounding single quotes or spaces passes
        // through unchanged, so ' Sum ' keeps its spaces and apostrophes.
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_SUM", parseState));
      }
      
      internal static readonly Parser.SumRule SharedSumRule = new Parser.SumRule();
    }
    
    /// <summary>
    /// Action tagged T_TESTREQUESTPAGE. Each call constructs a new Identifier, so no two reductions
    /// share a node.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class TestRequestPageRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal TestRequestPageRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_TESTREQUESTPAGE", parseState));
      }
      
      internal static readonly Parser.TestRequestPageRule SharedTestRequestPageRule = new Parser.TestRequestPageRule();
    }
    
    /// <summary>
    /// Action tagged T_SYSTEMPART, built the same way: cast input 1 to string, trim double quotes,
    /// and pair the result with the token position.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class SystemPartRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SystemPartRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_SYSTEMPART", parseState));
      }
      
      internal static readonly Parser.SystemPartRule SharedSystemPartRule = new Parser.SystemPartRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_PERMISSION. Like the other PROPERTYTYPE rules here, it still
    /// yields a plain Identifier carrying the token text.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class PermissionPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PermissionPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PERMISSION", parseState));
      }
      
      internal static readonly Parser.PermissionPropertyTypeRule SharedPermissionPropertyTypeRule = new Parser.PermissionPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_PERMISSIONSETEXTENSION. An empty input string stays empty after Trim, so the
    /// Identifier can receive an empty name.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class PermissionSetExtensionRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PermissionSetExtensionRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSETEXTENSION", parseState));
      }
      
      internal static readonly Parser.PermissionSetExtensionRule SharedPermissionSetExtensionRule = new Parser.PermissionSetExtensionRule();
    }
    
    /// <summary>
    /// Action tagged T_CONST. Invoke reads only input 1 from the parse state, and otherwise just
    /// passes parseState on to TokenPosition.Of.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ConstRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ConstRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_CONST", parseState));
      }
      
      internal static readonly Parser.ConstRule SharedConstRule = new Parser.ConstRule();
    }
    
    /// <summary>
    /// Action tagged T_TEXTATTRIBUTE. As with the other classes ending in 2, the shared field
    /// SharedTextAttributeRule omits that suffix.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class TextAttributeRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal TextAttributeRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_TEXTATTRIBUTE", parseState));
      }
      
      internal static readonly Parser.TextAttributeRule2 SharedTextAttributeRule = new Parser.TextAttributeRule2();
    }
    
    /// <summary>
    /// Action tagged T_VIEWS. For example, symbol text Views enclosed in quote marks yields the
    /// name Views and a position tagged T_VIEWS.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ViewsRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ViewsRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_VIEWS", parseState));
      }
      
      internal static readonly Parser.ViewsRule SharedViewsRule = new Parser.ViewsRule();
    }
    
    /// <summary>
    /// Action tagged T_MOVEFIRST. Its shared field, SharedMoveFirstRule, drops the class's 2
    /// suffix.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class MoveFirstRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MoveFirstRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_MOVEFIRST", parseState));
      }
      
      internal static readonly Parser.MoveFirstRule2 SharedMoveFirstRule = new Parser.MoveFirstRule2();
    }
    
    /// <summary>
    /// Action tagged T_WHILE. If the first symbol's value is not a string, the cast fails with
    /// InvalidCastException before any Identifier is built.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class WhileRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal WhileRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_WHILE", parseState));
      }
      
      internal static readonly Parser.WhileRule SharedWhileRule = new Parser.WhileRule();
    }
    
    /// <summary>
    /// Action tagged T_IMPLEMENTS. A quote inside the text survives: a"b wrapped in outer quotes
    /// trims to a"b.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ImplementsRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ImplementsRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_IMPLEMENTS", parseState));
      }
      
      internal static readonly Parser.ImplementsRule SharedImplementsRule = new Parser.ImplementsRule();
    }
    
    /// <summary>
    /// Action tagged T_REPEATER, following the same read, trim and wrap steps as each Invoke in
    /// this file.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class RepeaterRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal RepeaterRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_REPEATER", parseState));
      }
      
      internal static readonly Parser.RepeaterRule SharedRepeaterRule = new Parser.RepeaterRule();
    }
    
    /// <summary>
    /// Action tagged T_ASCENDING. It is shared as SharedAscendingRule, without the 2 suffix.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AscendingRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AscendingRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ASCENDING", parseState));
      }
      
      internal static readonly Parser.AscendingRule2 SharedAscendingRule = new Parser.AscendingRule2();
    }
    
    /// <summary>
    /// Action tagged T_RECORD. The index 1 appears in both GetInput and TokenPosition.Of, and the
    /// two must stay equal for the name and the position to describe the same symbol.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class RecordRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal RecordRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_RECORD", parseState));
      }
      
      internal static readonly Parser.RecordRule SharedRecordRule = new Parser.RecordRule();
    }
    
    /// <summary>
    /// Action tagged T_REPORTEXTENSION. Because outer quotes are stripped, a quoted and an unquoted
    /// spelling of the same word give the same name string.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ReportExtensionRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportExtensionRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_REPORTEXTENSION", parseState));
      }
      
      internal static readonly Parser.ReportExtensionRule SharedReportExtensionRule = new Parser.ReportExtensionRule();
    }
    
    /// <summary>
    /// Action tagged T_SYSTEMACTION. The shared instance below is created once, when this nested
    /// class is initialized.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class SystemActionRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SystemActionRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_SYSTEMACTION", parseState));
      }
      
      internal static readonly Parser.SystemActionRule SharedSystemActionRule = new Parser.SystemActionRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_TEXTEXPRESSION. The whole token text is kept as one name, with
    /// no splitting or parsing of its content.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class TextExpressionPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal TextExpressionPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TEXTEXPRESSION", parseState));
      }
      
      internal static readonly Parser.TextExpressionPropertyTypeRule SharedTextExpressionPropertyTypeRule = new Parser.TextExpressionPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_ASSERTERROR. A null input value makes Trim throw NullReferenceException out
    /// of Invoke.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AssertErrorRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AssertErrorRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ASSERTERROR", parseState));
      }
      
      internal static readonly Parser.AssertErrorRule SharedAssertErrorRule = new Parser.AssertErrorRule();
    }
    
    /// <summary>
    /// Action tagged T_DIV. The name comes from the token's text, while the literal T_DIV is used
    /// only for the position.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DivRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal DivRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_DIV", parseState));
      }
      
      internal static readonly Parser.DivRule SharedDivRule = new Parser.DivRule();
    }
    
    /// <summary>
    /// Action tagged T_FOR. String.Trim returns the same instance when no quotes are found, and a
    /// new string only when some are removed.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ForRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ForRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_FOR", parseState));
      }
      
      internal static readonly Parser.ForRule SharedForRule = new Parser.ForRule();
    }
    
    /// <summary>
    /// Action tagged T_THEN, with the same steps as the rules above and only the token name
    /// changed.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ThenRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ThenRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_THEN", parseState));
      }
      
      internal static readonly Parser.ThenRule SharedThenRule = new Parser.ThenRule();
    }
    
    /// <summary>
    /// Action tagged T_MODIFY. It depends only on its argument, so repeated reductions through the
    /// shared instance are independent.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ModifyRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ModifyRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_MODIFY", parseState));
      }
      
      internal static readonly Parser.ModifyRule SharedModifyRule = new Parser.ModifyRule();
    }
    
    /// <summary>
    /// Action tagged T_COUNT. For example, text Count with no quotes passes through Trim unchanged
    /// and becomes the name Count.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CountRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CountRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_COUNT", parseState));
      }
      
      internal static readonly Parser.CountRule SharedCountRule = new Parser.CountRule();
    }
    
    /// <summary>
    /// Action tagged T_KEYS. Whitespace is not trimmed, so text with a space before the opening
    /// quote keeps both the space and the quote.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class KeysRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal KeysRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_KEYS", parseState));
      }
      
      internal static readonly Parser.KeysRule SharedKeysRule = new Parser.KeysRule();
    }
    
    /// <summary>
    /// Action tagged T_DO. The Identifier is returned as object without further wrapping.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class DoRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal DoRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_DO", parseState));
      }
      
      internal static readonly Parser.DoRule SharedDoRule = new Parser.DoRule();
    }
    
    /// <summary>
    /// Action tagged T_ADDAFTER. The double quote is the only character passed to Trim, so brackets
    /// or other delimiters stay in the name.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AddAfterRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddAfterRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ADDAFTER", parseState));
      }
      
      internal static readonly Parser.AddAfterRule SharedAddAfterRule = new Parser.AddAfterRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_COMMASEPARATEDSTRINGS. Commas are not split here, so a,b,c
    /// wrapped in quotes becomes the single name a,b,c.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CommaSeparatedStringsPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CommaSeparatedStringsPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDSTRINGS", parseState));
      }
      
      internal static readonly Parser.CommaSeparatedStringsPropertyTypeRule SharedCommaSeparatedStringsPropertyTypeRule = new Parser.CommaSeparatedStringsPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_CUSTOMACTION, carrying the same Serializable marking as the other rule
    /// classes.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CustomActionRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CustomActionRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_CUSTOMACTION", parseState));
      }
      
      internal static readonly Parser.CustomActionRule SharedCustomActionRule = new Parser.CustomActionRule();
    }
    
    /// <summary>
    /// Action tagged T_MOVELAST. Its shared field, SharedMoveLastRule, lacks the class's 2 suffix.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class MoveLastRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MoveLastRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_MOVELAST", parseState));
      }
      
      internal static readonly Parser.MoveLastRule2 SharedMoveLastRule = new Parser.MoveLastRule2();
    }
    
    /// <summary>
    /// Action tagged T_PERMISSIONSET. It differs from the T_PERMISSIONSETEXTENSION rule above only
    /// in the token-name literal.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class PermissionSetRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PermissionSetRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSET", parseState));
      }
      
      internal static readonly Parser.PermissionSetRule SharedPermissionSetRule = new Parser.PermissionSetRule();
    }
    
    /// <summary>
    /// Action tagged T_PART. For example, quoted text Part gives the name Part and a position
    /// tagged T_PART at symbol 1.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class PartRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PartRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PART", parseState));
      }
      
      internal static readonly Parser.PartRule SharedPartRule = new Parser.PartRule();
    }
    
    /// <summary>
    /// Action tagged T_VALUE. A value made only of quote marks, such as three in a row, trims to an
    /// empty name.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ValueRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ValueRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_VALUE", parseState));
      }
      
      internal static readonly Parser.ValueRule SharedValueRule = new Parser.ValueRule();
    }
    
    /// <summary>
    /// Action tagged T_ACTIONREF. The constructor does nothing, so all of the behavior is in
    /// Invoke.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ActionRefRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ActionRefRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ACTIONREF", parseState));
      }
      
      internal static readonly Parser.ActionRefRule SharedActionRefRule = new Parser.ActionRefRule();
    }
    
    /// <summary>
    /// Action tagged T_ORDER. The shared field is static readonly, so it cannot be reassigned after
    /// the class is initialized.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class OrderRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal OrderRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ORDER", parseState));
      }
      
      internal static readonly Parser.OrderRule SharedOrderRule = new Parser.OrderRule();
    }
    
    /// <summary>
    /// Action tagged T_BREAK. The cast reads the value as a string directly, with no conversion
    /// such as ToString for values of other types.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BreakRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal BreakRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_BREAK", parseState));
      }
      
      internal static readonly Parser.BreakRule SharedBreakRule = new Parser.BreakRule();
    }
    
    /// <summary>
    /// Action tagged T_AVERAGE, building the Identifier from symbol 1 exactly as the T_SUM and
    /// T_COUNT rules do.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AverageRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AverageRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_AVERAGE", parseState));
      }
      
      internal static readonly Parser.AverageRule SharedAverageRule = new Parser.AverageRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS. As with the comma-separated rule, the
    /// whole text becomes one name with no splitting.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class InterfaceImplementationsPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal InterfaceImplementationsPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS", parseState));
      }
      
      internal static readonly Parser.InterfaceImplementationsPropertyTypeRule SharedInterfaceImplementationsPropertyTypeRule = new Parser.InterfaceImplementationsPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_SCHEMA. Outer quotes are dropped, so they do not appear in the Identifier's
    /// name.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class SchemaRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SchemaRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_SCHEMA", parseState));
      }
      
      internal static readonly Parser.SchemaRule SharedSchemaRule = new Parser.SchemaRule();
    }
    
    /// <summary>
    /// Action tagged T_FIELDELEMENT. Its shared field, SharedFieldElementRule, omits the class's 2
    /// suffix.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class FieldElementRule2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FieldElementRule2() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_FIELDELEMENT", parseState));
      }
      
      internal static readonly Parser.FieldElementRule2 SharedFieldElementRule = new Parser.FieldElementRule2();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_CALCFORMULA. The formula text is not evaluated or checked here;
    /// it is only trimmed of outer quotes and wrapped.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CalcFormulaPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CalcFormulaPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CALCFORMULA", parseState));
      }
      
      internal static readonly Parser.CalcFormulaPropertyTypeRule SharedCalcFormulaPropertyTypeRule = new Parser.CalcFormulaPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_INT32LITERAL. The text stays a string, so no number parsing or
    /// overflow check happens here: a quoted 42 becomes the name 42.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class Int32LiteralPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal Int32LiteralPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState));
      }
      
      internal static readonly Parser.Int32LiteralPropertyTypeRule SharedInt32LiteralPropertyTypeRule = new Parser.Int32LiteralPropertyTypeRule();
    }
    
    /// <summary>
    /// Action tagged T_WITH, with the same three steps: cast input 1, trim double quotes, and build
    /// the Identifier with its position.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class WithRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal WithRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_WITH", parseState));
      }
      
      internal static readonly Parser.WithRule SharedWithRule = new Parser.WithRule();
    }
    
    /// <summary>
    /// Action tagged T_PROPERTYTYPE_ENUMLITERAL. Like the rules before it, it returns a new
    /// Identifier on each call.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class EnumLiteralPropertyTypeRule : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal EnumLiteralPropertyTypeRule() {
      }
      
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        string data = ((string)(parseState.GetInput(1)));
        return new Identifier(data.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState));
      }
      
      internal static readonly Parser.EnumLiteralPropertyTypeRule SharedEnumLiteralPropertyTypeRule = new Parser.EnumLiteralPropertyTypeRule();
    }
    
    [global::System.Serializable()]
    internal sealed partial class DecimalPlacesPropertyToken : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      /// <summary>
      /// Empty internal constructor; the debugger attribute makes debuggers step over it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal DecimalPlacesPropertyToken() {
      }
    }
  }
}
