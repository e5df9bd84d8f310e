/*
 * Supplies the semantic actions that the FSharp.Text.Parsing runtime calls when it reduces a
 * grammar rule. Each class is a function object that reads values from the IParseState and returns
 * the left-hand side's value boxed as object. Most take the string of the rule's first symbol,
 * strip double-quote characters from both ends, and wrap it in an Identifier tagged through
 * TokenPosition.Of with a token name and the same symbol index. Three instead build
 * ParseResultContainer cases, one of them pulling namespace and using data from an AlParseState
 * kept in the lex buffer's local store. Each class is used through its single static Instance.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static ParserHelper;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Reduction action that turns the text of a T_CUEGROUP token, the first symbol of the reduced
    /// rule, into an Identifier. The same shape repeats for every identifier action below; only the
    /// token name passed to TokenPosition.Of changes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CueGroupIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      /// <summary>
      /// DebuggerNonUserCode makes the debugger step over this empty constructor. The class has no
      /// fields, so callers go through the shared Instance rather than making new objects.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CueGroupIdentifierAction()
      {
      }

      /// <summary>
      /// The parser calls this once per reduction of the rule. The result is boxed as object
      /// because the parser keeps every semantic value on its value stack as object.
      /// </summary>
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        // GetInput is 1-based, so index 1 is the value of the first right-hand-side symbol. The
        // cast expects that token's value to be a string and throws InvalidCastException for any
        // other type.
        string trim = (string)parseState.GetInput(1);
        // Trim('"') removes every leading and trailing double quote, not just one pair, and leaves
        // inner quotes alone. So "Sales Cue" with its quotes becomes Sales Cue, and an unquoted
        // Sales Cue is unchanged. Index 1 is passed again so the position and the text describe
        // the same symbol. A null value would make Trim throw NullReferenceException.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_CUEGROUP", parseState));
      }

      /// <summary>
      /// Created once during Parser's static initialization. Invoke reads everything it needs from
      /// its argument, so this one object serves every parse.
      /// </summary>
      internal static readonly CueGroupIdentifierAction Instance = new CueGroupIdentifierAction();
    }

    /// <summary>
    /// Same pattern for a rule whose first symbol is T_PROTECTED. The quote-stripped text becomes
    /// the Identifier name.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProtectedIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProtectedIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // A quoted "Protected" and a bare Protected both produce an Identifier named Protected.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROTECTED", parseState));
      }

      internal static readonly ProtectedIdentifierAction Instance = new ProtectedIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_TABLEDATA, following the pattern of the T_CUEGROUP action.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableDataIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableDataIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // Only double quotes are stripped. Surrounding spaces or single quotes stay part of the
        // name.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TABLEDATA", parseState));
      }

      internal static readonly TableDataIdentifierAction Instance = new TableDataIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_FIELD. The token name given to TokenPosition.Of is the only
    /// difference from its neighbours.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FieldIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // An empty string, or one made only of quotes such as "" or """", trims to an empty name
        // instead of failing.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FIELD", parseState));
      }

      internal static readonly FieldIdentifierAction Instance = new FieldIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_STRINGLITERAL. Its result is an Identifier, not a
    /// literal value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringLiteralPropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StringLiteralPropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // For input "Caption Text" with its quotes the name is Caption Text. Any escaped inner
        // quotes are kept as they are.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_STRINGLITERAL", parseState));
      }

      internal static readonly StringLiteralPropertyTypeAction Instance = new StringLiteralPropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_IMAGE.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ImagePropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ImagePropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // The token text is read from symbol 1 only. Symbols after it in the rule are ignored by
        // this action.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_IMAGE", parseState));
      }

      internal static readonly ImagePropertyTypeAction Instance = new ImagePropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_MOD.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ModIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ModIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // Casing is not changed, so MOD and mod give two different names.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_MOD", parseState));
      }

      internal static readonly ModIdentifierAction Instance = new ModIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_FIELDATTRIBUTE.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldAttributeIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FieldAttributeIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // The position is tagged T_FIELDATTRIBUTE whatever the text turns out to be after
        // trimming.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FIELDATTRIBUTE", parseState));
      }

      internal static readonly FieldAttributeIdentifierAction Instance = new FieldAttributeIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST. The whole
    /// token text becomes one name and is not split at commas here.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierEqualsStringListPropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierEqualsStringListPropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // A text such as a = "x", b = "y" stays in one piece. Only quotes at its outer ends are
        // removed, and the one closing "y" is removed while the inner ones stay.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST", parseState));
      }

      internal static readonly IdentifierEqualsStringListPropertyTypeAction Instance = new IdentifierEqualsStringListPropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for the token named T_CHARTPART.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CharPartIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CharPartIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // The token name string must match the one TokenPosition.Of expects for this symbol.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_CHARTPART", parseState));
      }

      internal static readonly CharPartIdentifierAction Instance = new CharPartIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROFILEEXTENSION.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProfileExtensionIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProfileExtensionIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // Quote stripping works the same as in the other identifier actions: "My Profile" with its
        // quotes gives My Profile.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROFILEEXTENSION", parseState));
      }

      internal static readonly ProfileExtensionIdentifierAction Instance = new ProfileExtensionIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_INTERFACE.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InterfaceIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal InterfaceIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // No check is made that the trimmed text is a valid name. Whatever remains after trimming
        // is stored.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_INTERFACE", parseState));
      }

      internal static readonly InterfaceIdentifierAction Instance = new InterfaceIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_INTEGEREXPRESSION. The token text becomes a name, not a
    /// number.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IntegerExpressionPropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IntegerExpressionPropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        // An input of 42 stays the string 42 inside the Identifier. No numeric conversion happens
        // here.
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_INTEGEREXPRESSION", parseState));
      }

      internal static readonly IntegerExpressionPropertyTypeAction Instance = new IntegerExpressionPropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_ACTIONS.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionsIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ActionsIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ACTIONS", parseState));
      }

      internal static readonly ActionsIdentifierAction Instance = new ActionsIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_COMMASEPARATEDREFERENCES. Like the other
    /// comma-separated kinds, it keeps the full text as one name.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReferencesPropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReferencesPropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDREFERENCES", parseState));
      }

      internal static readonly ReferencesPropertyTypeAction Instance = new ReferencesPropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierOrLiteralPropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierOrLiteralPropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL", parseState));
      }

      internal static readonly IdentifierOrLiteralPropertyTypeAction Instance = new IdentifierOrLiteralPropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_FIELDGROUP.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldGroupIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FieldGroupIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FIELDGROUP", parseState));
      }

      internal static readonly FieldGroupIdentifierAction Instance = new FieldGroupIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_OPTION.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OptionIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_OPTION", parseState));
      }

      internal static readonly OptionIdentifierAction Instance = new OptionIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_EXTENDS.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExtendsIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExtendsIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_EXTENDS", parseState));
      }

      internal static readonly ExtendsIdentifierAction Instance = new ExtendsIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_TABLEEXTENSION.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableExtensionIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableExtensionIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_TABLEEXTENSION", parseState));
      }

      internal static readonly TableExtensionIdentifierAction Instance = new TableExtensionIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_IS.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IsIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IsIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_IS", parseState));
      }

      internal static readonly IsIdentifierAction Instance = new IsIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PROPERTYTYPE_REFERENCE, the single-reference counterpart of the
    /// comma-separated references action.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReferencePropertyTypeAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReferencePropertyTypeAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_REFERENCE", parseState));
      }

      internal static readonly ReferencePropertyTypeAction Instance = new ReferencePropertyTypeAction();
    }

    /// <summary>
    /// Identifier action for T_ENUMEXTENSION.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EnumExtensionIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EnumExtensionIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ENUMEXTENSION", parseState));
      }

      internal static readonly EnumExtensionIdentifierAction Instance = new EnumExtensionIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_FOREACH.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ForEachIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ForEachIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_FOREACH", parseState));
      }

      internal static readonly ForEachIdentifierAction Instance = new ForEachIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_MOVEAFTER.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MoveAfterIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MoveAfterIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_MOVEAFTER", parseState));
      }

      internal static readonly MoveAfterIdentifierAction Instance = new MoveAfterIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_ENUM.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EnumIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EnumIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ENUM", parseState));
      }

      internal static readonly EnumIdentifierAction Instance = new EnumIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_ENTITLEMENT.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EntitlementIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EntitlementIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_ENTITLEMENT", parseState));
      }

      internal static readonly EntitlementIdentifierAction Instance = new EntitlementIdentifierAction();
    }

    /// <summary>
    /// Identifier action for T_PAGE, the last of the quote-trimming identifier actions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageIdentifierAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageIdentifierAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        string trim = (string)parseState.GetInput(1);
        return (object)new Identifier(trim.Trim('"'), TokenPosition.Of(1, "T_PAGE", parseState));
      }

      internal static readonly PageIdentifierAction Instance = new PageIdentifierAction();
    }

    /// <summary>
    /// Reduction action for the rule that yields a whole compilation unit. It combines the object
    /// list parsed as the rule's first symbol with namespace and using data gathered in the
    /// AlParseState.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompilationUnitResultAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CompilationUnitResultAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        // The list is passed on unchanged. An empty list gives a compilation unit with no objects.
        FSharpList<AlObject> input = (FSharpList<AlObject>)parseState.GetInput(1);
        // The parser's local store must already hold the lex buffer under the key "LexBuffer"
        // before this rule is reduced. If the entry is absent the lookup fails, and a value of
        // another type fails the cast.
        FSharp.Text.Lexing.LexBuffer<char> lexBuffer = (FSharp.Text.Lexing.LexBuffer<char>)parseState.ParserLocalStore["LexBuffer"];
        // The AlParseState is reached through the lex buffer's own store under "AlParseState".
        // This lets values recorded outside the parser's value stack reach this action, but the
        // entry must be placed there before parsing reaches this rule.
        AlParseState _arg1 = (AlParseState)lexBuffer.BufferLocalStore["AlParseState"];
        // The namespace declaration and using directives are read at the moment of reduction, so
        // they reflect what the AlParseState holds once the whole object list has been parsed.
        return (object)ParseResultContainer.NewCompilationUnit(_arg1.namespaceDeclaration, _arg1.usingDirectives, input);
      }

      internal static readonly CompilationUnitResultAction Instance = new CompilationUnitResultAction();
    }

    /// <summary>
    /// Reduction action that wraps an already built Property in ParseResultContainer's Property
    /// case. Property results then share one result type with compilation units and expressions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyResultAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyResultAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        // The first symbol's value must be a Property. Any other type throws InvalidCastException.
        Property input = (Property)parseState.GetInput(1);
        return (object)ParseResultContainer.NewProperty(input);
      }

      internal static readonly PropertyResultAction Instance = new PropertyResultAction();
    }

    /// <summary>
    /// Reduction action that wraps an already built Expression in ParseResultContainer's Expression
    /// case.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionResultAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionResultAction()
      {
      }

      public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
      {
        Expression input = (Expression)parseState.GetInput(1);
        // No extra state is read here. Unlike the compilation unit action, this one needs neither
        // the lex buffer nor the AlParseState.
        return (object)ParseResultContainer.NewExpression(input);
      }

      internal static readonly ExpressionResultAction Instance = new ExpressionResultAction();
    }

    [global::System.Serializable]
    internal sealed partial class ParseActionTableProvider : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpFunc<FSharp.Text.Parsing.IParseState, object>[]>
    {
      /// <summary>
      /// Empty constructor for ParseActionTableProvider. Its base type makes it a function from
      /// unit to an array of actions of the same type as the classes above.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseActionTableProvider()
      {
      }
    }
  }
}
