/*
 * Turns a single grammar symbol into an Identifier, once for each of several token kinds. Each
 * nested class is an F# function value from FsYacc's IParseState to obj, the shape FsYacc uses for
 * reduction actions. Its Invoke reads the value of symbol 1 of the rule being reduced as a string
 * and strips double quotes from both ends. It then pairs that text with a position built by
 * TokenPosition.Of from the same index and a token-name literal. The classes differ only in that
 * literal, and each exposes one static instance; no class keeps instance state, so calls may come
 * in any order and any number of times.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Serializable lets the value travel through .NET serializers; with no instance fields there
    /// is nothing to carry, and since static fields are never serialized, a deserialized copy is a
    /// separate object from the static instance below.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InterfaceImplementationsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      /// <summary>
      /// The debugger treats this empty constructor as non-user code and steps over it;
      /// construction does no work, and everything happens in Invoke.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal InterfaceImplementationsIdentifierFactory()
      {
      }

      /// <summary>
      /// This overrides FSharpFunc's abstract Invoke, so F# code that applies this value to a parse
      /// state runs this body. The result is typed obj because values from different grammar rules
      /// share one slot type.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // GetInput is 1-based in FsYacc, so index 1 is the first right-hand-side symbol of the
        // rule being reduced. GetInput returns obj, so a non-string value fails here at parse time
        // with InvalidCastException. A null value passes the cast, and the Trim call below then
        // throws NullReferenceException.
        string text = (string)parseState.GetInput(1);
        // Trim('"') removes every double quote at each end, not just one pair. So "Customer"
        // becomes Customer, ""x"" becomes x, a"b keeps its inner quote, an unquoted word is
        // unchanged and a value made only of quotes becomes empty. The 1 given to TokenPosition.Of
        // matches the index read above, so the text and the position come from the same symbol.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS", parseState));
      }

      /// <summary>
      /// Created once when the type is initialized. Invoke reads only its argument, so sharing this
      /// one instance across rules and parses gives the same results as fresh instances would.
      /// </summary>
      internal static readonly global::Vallavan.Syntax.Parser.InterfaceImplementationsIdentifierFactory InterfaceImplementationsInstance = new global::Vallavan.Syntax.Parser.InterfaceImplementationsIdentifierFactory();
    }

    /// <summary>
    /// Built exactly like the class above; only the token-name literal differs. A change to quote
    /// stripping or to the symbol index therefore has to be repeated in every class to keep the
    /// identifiers consistent.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SchemaIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SchemaIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A quoted name such as "My Schema" is stored as My Schema; the inner space survives
        // because Trim only looks at the two ends.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SCHEMA", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.SchemaIdentifierFactory SchemaInstance = new global::Vallavan.Syntax.Parser.SchemaIdentifierFactory();
    }

    /// <summary>
    /// Same pattern again. This class's identifiers are tagged with T_FIELDELEMENT, which is
    /// distinct from the T_FIELD and T_FIELDATTRIBUTE literals used further down.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldElementIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FieldElementIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Whitespace blocks the stripping. A value with a space before its opening quote keeps
        // both quotes, because Trim('"') stops at the first character that is not a double quote,
        // and spaces are never removed.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDELEMENT", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.FieldElementIdentifierFactory FieldElementInstance = new global::Vallavan.Syntax.Parser.FieldElementIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class CalcFormulaIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CalcFormulaIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The whole formula text becomes a single Identifier. Nothing in this method splits,
        // parses or evaluates it; only quotes at the two ends are dropped.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CALCFORMULA", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.CalcFormulaIdentifierFactory CalcFormulaInstance = new global::Vallavan.Syntax.Parser.CalcFormulaIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class Int32LiteralIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Int32LiteralIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // No numeric conversion happens here. Input 10 gives an Identifier whose text is the
        // string 10, and a non-numeric value is accepted just as readily because nothing checks
        // for digits.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.Int32LiteralIdentifierFactory Int32LiteralInstance = new global::Vallavan.Syntax.Parser.Int32LiteralIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class EnumLiteralIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal EnumLiteralIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The value is not checked against any list of allowed names; whatever string symbol 1
        // carries, minus its end quotes, becomes the Identifier text.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.EnumLiteralIdentifierFactory EnumLiteralInstance = new global::Vallavan.Syntax.Parser.EnumLiteralIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class DecimalPlacesIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DecimalPlacesIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Text such as 0:5 stays one string, colon and both numbers included; nothing in this
        // method splits it.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DECIMALPLACES", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.DecimalPlacesIdentifierFactory DecimalPlacesInstance = new global::Vallavan.Syntax.Parser.DecimalPlacesIdentifierFactory();
    }

    /// <summary>
    /// This class, AddFirstIdentifierFactory and AddIdentifierFactory differ only in the literal
    /// they pass to TokenPosition.Of: T_ADDLAST here, T_ADDFIRST and T_ADD in the other two.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddLastIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AddLastIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDLAST", parseState));
      }

      /// <summary>
      /// The internal constructor allows more instances, but with no state they would behave the
      /// same as this one.
      /// </summary>
      internal static readonly global::Vallavan.Syntax.Parser.AddLastIdentifierFactory AddLastInstance = new global::Vallavan.Syntax.Parser.AddLastIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class BooleanIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BooleanIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The result stays text: true comes out as the string true, not a bool. Casing is kept as
        // given, so TRUE and true produce different Identifier texts.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_BOOLEAN", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.BooleanIdentifierFactory BooleanInstance = new global::Vallavan.Syntax.Parser.BooleanIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class DataItemIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DataItemIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A quoted data item name such as "Sales Line" becomes Sales Line. An unquoted name such
        // as Customer passes through unchanged because Trim finds no quote to remove.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DATAITEM", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.DataItemIdentifierFactory DataItemInstance = new global::Vallavan.Syntax.Parser.DataItemIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class DescendingIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DescendingIdentifierFactory()
      {
      }

      /// <summary>
      /// Only symbol 1 is read; any later symbols in the rule are ignored by this action.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DESCENDING", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.DescendingIdentifierFactory DescendingInstance = new global::Vallavan.Syntax.Parser.DescendingIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class AddIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AddIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // TokenPosition.Of receives exactly T_ADD, which differs from the T_ADDFIRST and T_ADDLAST
        // literals of the neighbouring add factories.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADD", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.AddIdentifierFactory AddInstance = new global::Vallavan.Syntax.Parser.AddIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class KeyIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal KeyIdentifierFactory()
      {
      }

      /// <summary>
      /// Each call builds a new Identifier, so invoking this twice on the same parse state yields
      /// two separate objects with equal text.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_KEY", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.KeyIdentifierFactory KeyInstance = new global::Vallavan.Syntax.Parser.KeyIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class InternalIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal InternalIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Trim returns a new string, so the value held in the parse state keeps its quotes; only
        // the Identifier gets the stripped text.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_INTERNAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.InternalIdentifierFactory InternalInstance = new global::Vallavan.Syntax.Parser.InternalIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class LabelsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LabelsIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // T_LABELS here is separate from T_LABEL in LabelIdentifierFactory and
        // T_PROPERTYTYPE_LABEL in LabelPropertyIdentifierFactory. Each of the three tags its
        // position with its own literal.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LABELS", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.LabelsIdentifierFactory LabelsInstance = new global::Vallavan.Syntax.Parser.LabelsIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class UsingIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal UsingIdentifierFactory()
      {
      }

      /// <summary>
      /// Like its siblings, this reads only symbol 1; the cast and Trim behave the same for every
      /// token kind in this file.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_USING", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.UsingIdentifierFactory UsingInstance = new global::Vallavan.Syntax.Parser.UsingIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class AsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AsIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Trim compares characters one by one and ignores culture, so only the ASCII double quote
        // is removed; single quotes, as in 'x', stay in the text.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AS", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.AsIdentifierFactory AsInstance = new global::Vallavan.Syntax.Parser.AsIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class TextElementIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TextElementIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A value of exactly two quotes ("") trims to the empty string, and the Identifier is
        // still created with empty text and a position.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTELEMENT", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.TextElementIdentifierFactory TextElementInstance = new global::Vallavan.Syntax.Parser.TextElementIdentifierFactory();
    }

    /// <summary>
    /// The class name says Label, but the literal is T_PROPERTYTYPE_LABEL, which sets it apart from
    /// LabelIdentifierFactory and T_LABEL.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelPropertyIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LabelPropertyIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.LabelPropertyIdentifierFactory LabelPropertyInstance = new global::Vallavan.Syntax.Parser.LabelPropertyIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ClientSideBooleanExpressionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ClientSideBooleanExpressionIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The expression is kept as raw text; no boolean evaluation or syntax check happens before
        // it is wrapped.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ClientSideBooleanExpressionIdentifierFactory ClientSideBooleanExpressionInstance = new global::Vallavan.Syntax.Parser.ClientSideBooleanExpressionIdentifierFactory();
    }

    /// <summary>
    /// Third of the add family; it passes T_ADDFIRST, and otherwise it is identical to the AddLast
    /// and Add factories.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddFirstIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AddFirstIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDFIRST", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.AddFirstIdentifierFactory AddFirstInstance = new global::Vallavan.Syntax.Parser.AddFirstIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ElementsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ElementsIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The class is sealed, so Invoke cannot be overridden further and this quote-stripping
        // behaviour is fixed for its instance.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ELEMENTS", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ElementsIdentifierFactory ElementsInstance = new global::Vallavan.Syntax.Parser.ElementsIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class QueryIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal QueryIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The argument to the Identifier constructor is evaluated left to right: the trim runs
        // first, then TokenPosition.Of is called with index 1 and T_QUERY.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_QUERY", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.QueryIdentifierFactory QueryInstance = new global::Vallavan.Syntax.Parser.QueryIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class LiteralOrEnumLiteralIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LiteralOrEnumLiteralIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Whether the text is a plain literal or an enum name, it is treated the same way: quotes
        // are stripped from the ends and nothing else changes.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LITERALORENUMLITERAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.LiteralOrEnumLiteralIdentifierFactory LiteralOrEnumLiteralInstance = new global::Vallavan.Syntax.Parser.LiteralOrEnumLiteralIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ControlAddInIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ControlAddInIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A quoted add-in name with embedded quotes, such as "a"b", trims to a"b, because only the
        // characters at the two ends are removed.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CONTROLADDIN", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ControlAddInIdentifierFactory ControlAddInInstance = new global::Vallavan.Syntax.Parser.ControlAddInIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ExistIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ExistIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Same shape as the others; the literal T_EXIST is the only thing that tells this action's
        // positions apart from the rest.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EXIST", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ExistIdentifierFactory ExistInstance = new global::Vallavan.Syntax.Parser.ExistIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class AreaIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AreaIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A value that is already unquoted comes through unchanged, so plain and quoted spellings
        // of the same name give equal Identifier text.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_AREA", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.AreaIdentifierFactory AreaInstance = new global::Vallavan.Syntax.Parser.AreaIdentifierFactory();
    }

    /// <summary>
    /// This factory passes T_FIELDGROUPS, and the last class in the file passes T_FIELDGROUP. They
    /// differ by one letter and are otherwise the same code.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldGroupsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FieldGroupsIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDGROUPS", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.FieldGroupsIdentifierFactory FieldGroupsInstance = new global::Vallavan.Syntax.Parser.FieldGroupsIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class LabelIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LabelIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Compare LabelPropertyIdentifierFactory, which builds the same kind of Identifier but
        // passes T_PROPERTYTYPE_LABEL instead of T_LABEL.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LABEL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.LabelIdentifierFactory LabelInstance = new global::Vallavan.Syntax.Parser.LabelIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class MinIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MinIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The empty string is a possible result, as with every factory here, whenever symbol 1
        // holds nothing but quote characters.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MIN", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.MinIdentifierFactory MinInstance = new global::Vallavan.Syntax.Parser.MinIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ToIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ToIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The cast comes before any other work, so a wrongly typed symbol fails before
        // TokenPosition.Of is called.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TO", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ToIdentifierFactory ToInstance = new global::Vallavan.Syntax.Parser.ToIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class CueGroupIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CueGroupIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A name like "Cue 1" becomes Cue 1; digits and spaces inside are kept exactly as read.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUEGROUP", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.CueGroupIdentifierFactory CueGroupInstance = new global::Vallavan.Syntax.Parser.CueGroupIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ProtectedIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ProtectedIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The stripping is symmetric but independent at each end: "x has only its leading quote
        // removed, and x" only its trailing one.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROTECTED", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ProtectedIdentifierFactory ProtectedInstance = new global::Vallavan.Syntax.Parser.ProtectedIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class TableDataIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TableDataIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Trailing runs of quotes are removed together, so text ending in three quote characters
        // loses all three, not just the closing one.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLEDATA", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.TableDataIdentifierFactory TableDataInstance = new global::Vallavan.Syntax.Parser.TableDataIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class FieldIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FieldIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // T_FIELD is distinct from T_FIELDELEMENT, T_FIELDATTRIBUTE, T_FIELDGROUP and
        // T_FIELDGROUPS; each field-related factory tags its positions with its own literal.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELD", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.FieldIdentifierFactory FieldInstance = new global::Vallavan.Syntax.Parser.FieldIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class StringLiteralIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StringLiteralIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // For a string literal, the surrounding delimiters are removed by the same Trim. A literal
        // whose content ends in a doubled quote, such as "say ""hi""", comes out as say ""hi,
        // because all trailing quotes go together.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_STRINGLITERAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.StringLiteralIdentifierFactory StringLiteralInstance = new global::Vallavan.Syntax.Parser.StringLiteralIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ImageIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ImageIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The image value is kept as text; nothing here checks that it names an existing image.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_IMAGE", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ImageIdentifierFactory ImageInstance = new global::Vallavan.Syntax.Parser.ImageIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class FieldAttributeIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FieldAttributeIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Only the cast, the trim and this token literal make up the action; the attribute text is
        // not parsed further.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDATTRIBUTE", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.FieldAttributeIdentifierFactory FieldAttributeInstance = new global::Vallavan.Syntax.Parser.FieldAttributeIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class CommaSeparatedIdentifierEqualsStringListIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CommaSeparatedIdentifierEqualsStringListIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The list is kept as one string. Commas, equals signs and any quoted strings inside
        // survive; only quotes at the very start and end of the whole value are stripped.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.CommaSeparatedIdentifierEqualsStringListIdentifierFactory CommaSeparatedIdentifierEqualsStringListInstance = new global::Vallavan.Syntax.Parser.CommaSeparatedIdentifierEqualsStringListIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ChartPartIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ChartPartIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Same shape as the other factories; only T_CHARTPART is passed to TokenPosition.Of.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CHARTPART", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ChartPartIdentifierFactory ChartPartInstance = new global::Vallavan.Syntax.Parser.ChartPartIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ProfileExtensionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ProfileExtensionIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Quotes at the ends are the only thing removed; letters, dots and digits in the name pass
        // through exactly as read.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROFILEEXTENSION", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ProfileExtensionIdentifierFactory ProfileExtensionInstance = new global::Vallavan.Syntax.Parser.ProfileExtensionIdentifierFactory();
    }

    /// <summary>
    /// T_INTERFACE here is different from T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS in the first
    /// class of the file.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InterfaceIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal InterfaceIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_INTERFACE", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.InterfaceIdentifierFactory InterfaceInstance = new global::Vallavan.Syntax.Parser.InterfaceIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class IntegerExpressionIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IntegerExpressionIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The expression text is not evaluated, so a value such as 1 + 2 stays that exact string
        // instead of becoming 3.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTEGEREXPRESSION", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.IntegerExpressionIdentifierFactory IntegerExpressionInstance = new global::Vallavan.Syntax.Parser.IntegerExpressionIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class ActionsIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionsIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // Like every factory here, it returns a new Identifier on each call and never changes the
        // parse state it reads from.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTIONS", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.ActionsIdentifierFactory ActionsInstance = new global::Vallavan.Syntax.Parser.ActionsIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class CommaSeparatedReferencesIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CommaSeparatedReferencesIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The references are kept as one comma-separated string; this action does not split them
        // into separate identifiers.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDREFERENCES", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.CommaSeparatedReferencesIdentifierFactory CommaSeparatedReferencesInstance = new global::Vallavan.Syntax.Parser.CommaSeparatedReferencesIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class CommaSeparatedIdentifierOrLiteralIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CommaSeparatedIdentifierOrLiteralIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // A mixed list such as A,"B",C is stored unchanged, because its first and last characters
        // are not quotes; only quotes at the outer ends of the whole value are removed.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL", parseState));
      }

      internal static readonly global::Vallavan.Syntax.Parser.CommaSeparatedIdentifierOrLiteralIdentifierFactory CommaSeparatedIdentifierOrLiteralInstance = new global::Vallavan.Syntax.Parser.CommaSeparatedIdentifierOrLiteralIdentifierFactory();
    }

    [global::System.Serializable]
    internal sealed class FieldGroupIdentifierFactory : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FieldGroupIdentifierFactory()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string text = (string)parseState.GetInput(1);
        // The last factory, paired with FieldGroupsIdentifierFactory: the two differ only in
        // passing T_FIELDGROUP versus T_FIELDGROUPS.
        return (object)new Identifier(text.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDGROUP", parseState));
      }

      /// <summary>
      /// As with every class here, this single instance can be shared by any number of parses
      /// because Invoke uses only its argument.
      /// </summary>
      internal static readonly global::Vallavan.Syntax.Parser.FieldGroupIdentifierFactory FieldGroupInstance = new global::Vallavan.Syntax.Parser.FieldGroupIdentifierFactory();
    }
  }
}
