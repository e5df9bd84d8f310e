/*
 * Supplies semantic actions for an FSharp.Text.Parsing parser: each nested class is an FSharpFunc
 * that the parser runs when it reduces a grammar rule, receiving the IParseState and returning an
 * object that becomes that rule's value. Each Invoke here reads right-hand-side symbol 1 as a
 * string, strips leading and trailing double quotes, and wraps the result in a
 * Vallavan.Syntax.Identifier. It pairs that name with a position from
 * ParserHelper.TokenPosition.Of, built from the same symbol index, a token name and the parse
 * state. The classes with an Invoke hold no instance fields, so one static Instance of each can
 * serve every reduction without state carried between calls. Those classes differ only in the
 * token name string passed to TokenPosition.Of.
 */
namespace Vallavan.Syntax
{
  using System;
  using global::Microsoft.FSharp.Core;
  
  public static partial class Parser
  {
    internal sealed partial class PlaceholderAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      /// <summary>
      /// Single shared instance of PlaceholderAction; being static readonly, the reference is set
      /// once and cannot be replaced afterwards.
      /// </summary>
      internal static readonly global::Vallavan.Syntax.Parser.PlaceholderAction Instance = new PlaceholderAction();
    }
    /// <summary>
    /// Action for a rule whose first right-hand-side symbol is the T_ACTIONREF token; it turns that
    /// token's text into an Identifier. The Serializable attribute lets the function object take
    /// part in .NET serialization.
    /// </summary>
    [Serializable()]internal sealed class ActionRefToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      /// <summary>
      /// The constructor does no work, and the debugger attribute makes stepping skip it. Being
      /// internal, it stops code outside the assembly from creating further instances, so callers
      /// there go through Instance.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ActionRefToken2() {}
      /// <summary>
      /// The parser interpreter calls this on each reduction of the rule and keeps the returned
      /// object as that rule's value, so code consuming the value must cast it back to Identifier.
      /// </summary>
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // GetInput is 1-based over the rule's right-hand side, so 1 is the first symbol. The cast
        // assumes the lexer produced a string for this token; any other boxed type throws
        // InvalidCastException, and a null value passes the cast but makes the Trim below throw
        // NullReferenceException.
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTIONREF", parseState));
      }
      /// <summary>
      /// Shared, stateless instance that the parser's action table can reuse for every reduction of
      /// this rule.
      /// </summary>
      internal static readonly global::Vallavan.Syntax.Parser.ActionRefToken2 Instance = new ActionRefToken2();
    }
    /// <summary>
    /// Same steps for T_PAGEEXTENSION: quoted token text such as "\"My Ext\"" becomes the
    /// Identifier name My Ext, with the position taken from symbol 1.
    /// </summary>
    [Serializable()]internal sealed class PageExtensionToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal PageExtensionToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGEEXTENSION", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.PageExtensionToken2 Instance = new PageExtensionToken2();
    }
    /// <summary>
    /// UserControlToken2 passes T_USERCONTROL. Only double quotes are trimmed, so text wrapped in
    /// single quotes keeps them, for example 'x' stays 'x'.
    /// </summary>
    [Serializable()]internal sealed class UserControlToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal UserControlToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_USERCONTROL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.UserControlToken2 Instance = new UserControlToken2();
    }
    /// <summary>
    /// T_ORDER variant. Whitespace is not trimmed: " \"x\" " keeps its outer spaces and therefore
    /// also its quotes, because Trim stops at the first character on each side that is not a double
    /// quote.
    /// </summary>
    [Serializable()]internal sealed class OrderToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal OrderToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ORDER", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.OrderToken2 Instance = new OrderToken2();
    }
    /// <summary>
    /// T_BREAK variant. If the text is a lone quote or a pair of quotes, every character is trimmed
    /// and the Identifier gets an empty name.
    /// </summary>
    [Serializable()]internal sealed class BreakToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal BreakToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_BREAK", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.BreakToken2 Instance = new BreakToken2();
    }
    /// <summary>
    /// Unlike most of its neighbours this class has no 2 suffix, yet its action is the same. The
    /// T_FALSE token text becomes an Identifier, not a bool, so consumers receive the token's text
    /// as a name.
    /// </summary>
    [Serializable()]internal sealed class FalseToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal FalseToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FALSE", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.FalseToken Instance = new FalseToken();
    }
    /// <summary>
    /// T_AVERAGE variant. An unbalanced quote is removed as well, so "\"Amount" yields Amount.
    /// </summary>
    [Serializable()]internal sealed class AverageToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AverageToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AVERAGE", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AverageToken2 Instance = new AverageToken2();
    }
    /// <summary>
    /// Builds an Identifier from the T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS token. That token name
    /// is the only value that differs from the other actions in this class.
    /// </summary>
    [Serializable()]internal sealed class InterfaceImplementationsPropertyToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal InterfaceImplementationsPropertyToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.InterfaceImplementationsPropertyToken Instance = new InterfaceImplementationsPropertyToken();
    }
    /// <summary>
    /// T_SCHEMA variant. Repeated quotes at an end are all removed, so "\"\"x\"\"" gives x.
    /// </summary>
    [Serializable()]internal sealed class SchemaToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal SchemaToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SCHEMA", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.SchemaToken Instance = new SchemaToken();
    }
    /// <summary>
    /// T_FIELDELEMENT variant. The Identifier's name is the trimmed string, while TokenPosition.Of
    /// receives only the index, the token name and the parse state, not the trimmed text.
    /// </summary>
    [Serializable()]internal sealed class FieldElementToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal FieldElementToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDELEMENT", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.FieldElementToken Instance = new FieldElementToken();
    }
    /// <summary>
    /// T_PROPERTYTYPE_CALCFORMULA variant. The string cast here depends on the lexer supplying this
    /// token's value as a string; any other value type fails at the cast.
    /// </summary>
    [Serializable()]internal sealed class CalcFormulaPropertyToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal CalcFormulaPropertyToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CALCFORMULA", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.CalcFormulaPropertyToken Instance = new CalcFormulaPropertyToken();
    }
    /// <summary>
    /// T_PROPERTYTYPE_INT32LITERAL variant. Nothing is converted to an integer: if the token text
    /// were 42, the result would be an Identifier named 42.
    /// </summary>
    [Serializable()]internal sealed class Int32LiteralPropertyToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal Int32LiteralPropertyToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.Int32LiteralPropertyToken Instance = new Int32LiteralPropertyToken();
    }
    /// <summary>
    /// T_WITH variant, built the same way: cast symbol 1 to string, trim the quotes, and pair the
    /// result with a position.
    /// </summary>
    [Serializable()]internal sealed class WithToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal WithToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WITH", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.WithToken Instance = new WithToken();
    }
    /// <summary>
    /// T_PROPERTYTYPE_ENUMLITERAL variant. The name is kept as written, with no change of letter
    /// case, so Value and VALUE give different Identifier names.
    /// </summary>
    [Serializable()]internal sealed class EnumLiteralPropertyToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal EnumLiteralPropertyToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.EnumLiteralPropertyToken Instance = new EnumLiteralPropertyToken();
    }
    /// <summary>
    /// T_PROPERTYTYPE_DECIMALPLACES variant. Each call returns a new Identifier, so two reductions
    /// of the same source text never share one object.
    /// </summary>
    [Serializable()]internal sealed class DecimalPlacesPropertyToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal DecimalPlacesPropertyToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DECIMALPLACES", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.DecimalPlacesPropertyToken2 Instance = new DecimalPlacesPropertyToken2();
    }
    /// <summary>
    /// T_ADDLAST variant. The result is returned as System.Object to fit the
    /// FSharpFunc&lt;IParseState, object&gt; signature that all these actions share.
    /// </summary>
    [Serializable()]internal sealed class AddLastToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AddLastToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDLAST", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AddLastToken2 Instance = new AddLastToken2();
    }
    /// <summary>
    /// T_PROPERTYTYPE_BOOLEAN variant. As with FalseToken, the text is kept as a name and not
    /// turned into true or false.
    /// </summary>
    [Serializable()]internal sealed class BooleanPropertyToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal BooleanPropertyToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.BooleanPropertyToken2 Instance = new BooleanPropertyToken2();
    }
    /// <summary>
    /// T_DATAITEM variant. An empty input string passes through unchanged and yields an Identifier
    /// with an empty name.
    /// </summary>
    [Serializable()]internal sealed class DataItemToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal DataItemToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DATAITEM", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.DataItemToken2 Instance = new DataItemToken2();
    }
    /// <summary>
    /// T_REPEAT variant. Only symbol 1 is read, so if the reduced rule has further symbols, they do
    /// not affect the result.
    /// </summary>
    [Serializable()]internal sealed class RepeatToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal RepeatToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPEAT", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.RepeatToken2 Instance = new RepeatToken2();
    }
    /// <summary>
    /// T_AND variant, with the same steps. Token text such as and has no quotes, so it becomes the
    /// name unchanged.
    /// </summary>
    [Serializable()]internal sealed class AndToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AndToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AND", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AndToken2 Instance = new AndToken2();
    }
    /// <summary>
    /// T_DESCENDING variant. The action itself only reads from the parse state, through GetInput.
    /// </summary>
    [Serializable()]internal sealed class DescendingToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal DescendingToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DESCENDING", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.DescendingToken2 Instance = new DescendingToken2();
    }
    /// <summary>
    /// EndToken also has no 2 suffix, and follows the same cast, trim and position steps for T_END.
    /// </summary>
    [Serializable()]internal sealed class EndToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal EndToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_END", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.EndToken Instance = new EndToken();
    }
    /// <summary>
    /// T_DOWNTO variant. Quotes inside the name survive, so "\"Down\"To\"" gives Down"To.
    /// </summary>
    [Serializable()]internal sealed class DownToToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal DownToToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DOWNTO", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.DownToToken2 Instance = new DownToToken2();
    }
    /// <summary>
    /// T_ADD variant. A failure in the cast or in Trim is not caught here and propagates out of
    /// Invoke to the parser.
    /// </summary>
    [Serializable()]internal sealed class AddToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AddToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADD", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AddToken2 Instance = new AddToken2();
    }
    /// <summary>
    /// KeyToken handles T_KEY, again without the 2 suffix, using the same cast, trim and position
    /// steps.
    /// </summary>
    [Serializable()]internal sealed class KeyToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal KeyToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_KEY", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.KeyToken Instance = new KeyToken();
    }
    /// <summary>
    /// T_INTERNAL variant. Apart from allocating the Identifier, Invoke has no effects of its own.
    /// </summary>
    [Serializable()]internal sealed class InternalToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal InternalToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_INTERNAL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.InternalToken2 Instance = new InternalToken2();
    }
    /// <summary>
    /// T_LABELS variant. Its token name T_LABELS differs from the T_LABEL used by LabelToken2
    /// below, so the two actions tag their positions with different names.
    /// </summary>
    [Serializable()]internal sealed class LabelsToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal LabelsToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LABELS", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.LabelsToken2 Instance = new LabelsToken2();
    }
    /// <summary>
    /// T_USING variant. The trimmed string goes straight to the Identifier constructor with no
    /// checks on its length or characters.
    /// </summary>
    [Serializable()]internal sealed class UsingToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal UsingToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_USING", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.UsingToken2 Instance = new UsingToken2();
    }
    /// <summary>
    /// T_AS variant, with the same logic as the others: symbol 1 provides both the text and the
    /// position.
    /// </summary>
    [Serializable()]internal sealed class AsToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AsToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AS", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AsToken2 Instance = new AsToken2();
    }
    /// <summary>
    /// T_IN variant. Characters other than quotes block trimming only on their own side, so
    /// "\t\"x\"" becomes "\t\"x", keeping the leading tab and quote.
    /// </summary>
    [Serializable()]internal sealed class InToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal InToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IN", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.InToken2 Instance = new InToken2();
    }
    /// <summary>
    /// T_TEXTELEMENT variant, reading symbol 1 and passing T_TEXTELEMENT as the token name.
    /// </summary>
    [Serializable()]internal sealed class TextElementToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal TextElementToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTELEMENT", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.TextElementToken2 Instance = new TextElementToken2();
    }
    /// <summary>
    /// T_PROPERTYTYPE_LABEL variant. Compare LabelToken2, which uses T_LABEL but otherwise has
    /// identical steps.
    /// </summary>
    [Serializable()]internal sealed class LabelPropertyToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal LabelPropertyToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.LabelPropertyToken2 Instance = new LabelPropertyToken2();
    }
    /// <summary>
    /// T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION variant. The text is not evaluated or parsed as
    /// an expression here; it is only trimmed and wrapped.
    /// </summary>
    [Serializable()]internal sealed class ClientSideBooleanExpressionPropertyToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ClientSideBooleanExpressionPropertyToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ClientSideBooleanExpressionPropertyToken2 Instance = new ClientSideBooleanExpressionPropertyToken2();
    }
    /// <summary>
    /// T_ADDFIRST variant. It differs from AddLastToken2 and AddToken2 only in the token name.
    /// </summary>
    [Serializable()]internal sealed class AddFirstToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AddFirstToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDFIRST", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AddFirstToken2 Instance = new AddFirstToken2();
    }
    /// <summary>
    /// T_ELEMENTS variant. A quoted name such as "\"Lines\"" becomes Lines.
    /// </summary>
    [Serializable()]internal sealed class ElementsToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ElementsToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ELEMENTS", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ElementsToken2 Instance = new ElementsToken2();
    }
    /// <summary>
    /// T_QUERY variant with the standard steps. The result holds only the token text and its
    /// position, nothing else about the rule.
    /// </summary>
    [Serializable()]internal sealed class QueryToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal QueryToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_QUERY", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.QueryToken2 Instance = new QueryToken2();
    }
    /// <summary>
    /// T_IF variant. As for every action here, the runtime type of the result is Identifier,
    /// whatever the token name.
    /// </summary>
    [Serializable()]internal sealed class IfToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal IfToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IF", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.IfToken2 Instance = new IfToken2();
    }
    /// <summary>
    /// T_PROPERTYTYPE_LITERALORENUMLITERAL variant. No attempt is made to tell a literal from an
    /// enum literal; the text is kept as a name.
    /// </summary>
    [Serializable()]internal sealed class LiteralOrEnumLiteralPropertyToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal LiteralOrEnumLiteralPropertyToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LITERALORENUMLITERAL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.LiteralOrEnumLiteralPropertyToken2 Instance = new LiteralOrEnumLiteralPropertyToken2();
    }
    /// <summary>
    /// T_CONTROLADDIN variant. Embedded spaces in quoted text are kept, so "\"My Add In\"" gives My
    /// Add In.
    /// </summary>
    [Serializable()]internal sealed class ControlAddInToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ControlAddInToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CONTROLADDIN", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ControlAddInToken2 Instance = new ControlAddInToken2();
    }
    /// <summary>
    /// T_NOT variant. If symbol 1 holds a value that is not a string, the reduction fails with
    /// InvalidCastException before any Identifier is built.
    /// </summary>
    [Serializable()]internal sealed class NotToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal NotToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_NOT", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.NotToken2 Instance = new NotToken2();
    }
    /// <summary>
    /// T_EXIST variant, using the same cast, quote trim and position call as the rest.
    /// </summary>
    [Serializable()]internal sealed class ExistToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ExistToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EXIST", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ExistToken2 Instance = new ExistToken2();
    }
    /// <summary>
    /// AreaToken handles T_AREA. Like EndToken and KeyToken, it has no 2 suffix but the same body.
    /// </summary>
    [Serializable()]internal sealed class AreaToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal AreaToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AREA", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.AreaToken Instance = new AreaToken();
    }
    /// <summary>
    /// FieldGroupsToken handles T_FIELDGROUPS, taking the name from the trimmed text of symbol 1.
    /// </summary>
    [Serializable()]internal sealed class FieldGroupsToken : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal FieldGroupsToken() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDGROUPS", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.FieldGroupsToken Instance = new FieldGroupsToken();
    }
    /// <summary>
    /// T_EXIT variant. The Identifier is created whether or not the text was quoted.
    /// </summary>
    [Serializable()]internal sealed class ExitToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ExitToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EXIT", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ExitToken2 Instance = new ExitToken2();
    }
    /// <summary>
    /// T_LABEL variant. See LabelsToken2 and LabelPropertyToken2 for the other token names that
    /// contain LABEL.
    /// </summary>
    [Serializable()]internal sealed class LabelToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal LabelToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LABEL", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.LabelToken2 Instance = new LabelToken2();
    }
    /// <summary>
    /// T_MIN variant. The trimmed text, for example MIN, keeps its original letter case.
    /// </summary>
    [Serializable()]internal sealed class MinToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal MinToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MIN", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.MinToken2 Instance = new MinToken2();
    }
    /// <summary>
    /// T_TO variant. Its only distinguishing value is the token name T_TO, and its Instance below
    /// is the shared object used for reductions.
    /// </summary>
    [Serializable()]internal sealed class ToToken2 : FSharpFunc<global::FSharp.Text.Parsing.IParseState, System.Object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]internal ToToken2() {}
      public override System.Object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string o = ((string) parseState.GetInput(1));
        return new global::Vallavan.Syntax.Identifier(o.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TO", parseState));
      }
      internal static readonly global::Vallavan.Syntax.Parser.ToToken2 Instance = new ToToken2();
    }
  }
}
