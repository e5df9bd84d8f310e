/*
 * Builds an Identifier from a token whose grammar name is a keyword or a property-type word, such
 * as T_IF, T_BEGIN, T_PAGE or T_PROPERTYTYPE_REFERENCE, so the value such a rule yields has the
 * same shape as any other name. Most nested classes are reduction actions of type
 * FSharpFunc<IParseState, object>. When the FsYacc parser reduces the rule, it calls Invoke.
 * Invoke reads the first right-hand symbol through GetInput(1), strips double quotes from both
 * ends, and pairs the text with the TokenPosition built for that same symbol and a fixed token
 * name. Each action has one shared Instance, so a reduction needs no new function object.
 */
namespace Vallavan.Syntax {
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;

  using Microsoft.FSharp.Collections;

  using FSharp.Text.Lexing;

  using FSharp.Text.Parsing;

  using TokenPosition = global::ParserHelper.TokenPosition;

  public static partial class Parser {
    internal sealed partial class ClientSideBooleanExpressionIdentifierFunc : FSharpFunc<IParseState, object> {
      /// <summary>
      /// GetInput(1) returns the value of the first right-hand symbol of the reduced rule, and the
      /// cast expects it to be the token's string. A non-string value throws InvalidCastException.
      /// A null value passes the cast but makes Trim throw NullReferenceException. TokenPosition.Of
      /// gets the same index 1, so the Identifier's text and its position describe one and the same
      /// symbol; changing one index without the other would pair them with different symbols.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION", parseState));
      
      /// <summary>
      /// Created once when the type is initialized. Invoke reads only its argument and the class
      /// keeps no instance fields, so this one object can serve every reduction of the rule.
      /// </summary>
      internal static readonly ClientSideBooleanExpressionIdentifierFunc Instance = new ClientSideBooleanExpressionIdentifierFunc();
    }
    
    /// <summary>
    /// [Serializable] lets the function object take part in .NET binary serialization, as other
    /// FSharpFunc subclasses can.
    /// </summary>
    [Serializable]
    internal sealed class AddFirstIdentifierFunc : FSharpFunc<IParseState, object> {
      /// <summary>
      /// [DebuggerNonUserCode] marks the empty constructor as non-user code, so the debugger steps
      /// over it. Because the constructor is internal, only code in this assembly can create
      /// instances, and the static Instance below is the usual way to get one.
      /// </summary>
      [DebuggerNonUserCode]
      internal AddFirstIdentifierFunc() {
      }
      
      /// <summary>
      /// This action has the same shape as the others; only the token name given to
      /// TokenPosition.Of differs, here T_ADDFIRST. When copying one of these lines, also update
      /// that string, or TokenPosition.Of will receive another token's name.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ADDFIRST", parseState));
      
      internal static readonly AddFirstIdentifierFunc Instance = new AddFirstIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ElementsIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ElementsIdentifierFunc() {
      }
      
      /// <summary>
      /// Worked case: a token value of "Elements" written with its surrounding quotes becomes
      /// Identifier text Elements. An unquoted Elements passes through unchanged.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ELEMENTS", parseState));
      
      internal static readonly ElementsIdentifierFunc Instance = new ElementsIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class QueryIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal QueryIdentifierFunc() {
      }
      
      /// <summary>
      /// Trim removes every leading and trailing double quote, not just one pair. A value of two
      /// quotes, then Query, then one quote becomes Query. Quotes inside the text stay where they
      /// are.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_QUERY", parseState));
      
      internal static readonly QueryIdentifierFunc Instance = new QueryIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class IfIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal IfIdentifierFunc() {
      }
      
      /// <summary>
      /// The Identifier is returned as object, as the FSharpFunc&lt;IParseState, object&gt;
      /// signature requires, so whoever consumes the value has to cast it back to Identifier.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_IF", parseState));
      
      internal static readonly IfIdentifierFunc Instance = new IfIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class LiteralOrEnumLiteralIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal LiteralOrEnumLiteralIdentifierFunc() {
      }
      
      /// <summary>
      /// A property-type token such as T_PROPERTYTYPE_LITERALORENUMLITERAL is handled exactly like
      /// the keyword tokens. Its string value, not a parsed literal or enum member, becomes the
      /// identifier text.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERALORENUMLITERAL", parseState));
      
      internal static readonly LiteralOrEnumLiteralIdentifierFunc Instance = new LiteralOrEnumLiteralIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ControlAddInIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ControlAddInIdentifierFunc() {
      }
      
      /// <summary>
      /// Nothing here reads the lexer buffer or other symbols of the rule. The result depends only
      /// on the first symbol's value and on what TokenPosition.Of takes from the parse state.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_CONTROLADDIN", parseState));
      
      internal static readonly ControlAddInIdentifierFunc Instance = new ControlAddInIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class NotIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal NotIdentifierFunc() {
      }
      
      /// <summary>
      /// Each call allocates a new Identifier and nothing is cached, so two reductions of T_NOT
      /// produce two distinct objects.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_NOT", parseState));
      
      internal static readonly NotIdentifierFunc Instance = new NotIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ExistIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ExistIdentifierFunc() {
      }
      
      /// <summary>
      /// Trim stops at the first character that is not a double quote. A value that starts with a
      /// space and then a quote keeps that opening quote, because whitespace is never removed here.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_EXIST", parseState));
      
      internal static readonly ExistIdentifierFunc Instance = new ExistIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class AreaIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal AreaIdentifierFunc() {
      }
      
      /// <summary>
      /// Only the double-quote character is passed to Trim. Text wrapped in apostrophes reaches the
      /// Identifier with the apostrophes still attached.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_AREA", parseState));
      
      internal static readonly AreaIdentifierFunc Instance = new AreaIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class FieldGroupsIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal FieldGroupsIdentifierFunc() {
      }
      
      /// <summary>
      /// The token name handed to TokenPosition.Of is a string literal, so renaming T_FIELDGROUPS
      /// in the grammar does not change this text until it is edited by hand.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELDGROUPS", parseState));
      
      internal static readonly FieldGroupsIdentifierFunc Instance = new FieldGroupsIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ExitIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ExitIdentifierFunc() {
      }
      
      /// <summary>
      /// GetInput is one-based in FsYacc, so index 1 names the first symbol after the arrow of the
      /// rule; another index would read a different symbol.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_EXIT", parseState));
      
      internal static readonly ExitIdentifierFunc Instance = new ExitIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class LabelIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal LabelIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_LABEL", parseState));
      
      internal static readonly LabelIdentifierFunc Instance = new LabelIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class MinIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal MinIdentifierFunc() {
      }
      
      /// <summary>
      /// No case folding happens in this action, so MIN and min in the token text give Identifiers
      /// whose text differs in case.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_MIN", parseState));
      
      internal static readonly MinIdentifierFunc Instance = new MinIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ToIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ToIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TO", parseState));
      
      internal static readonly ToIdentifierFunc Instance = new ToIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class CueGroupIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal CueGroupIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_CUEGROUP", parseState));
      
      internal static readonly CueGroupIdentifierFunc Instance = new CueGroupIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ProtectedIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ProtectedIdentifierFunc() {
      }
      
      /// <summary>
      /// Invoke overrides FSharpFunc.Invoke, so F# code can apply Instance directly as a function
      /// of IParseState, just like a closure.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROTECTED", parseState));
      
      internal static readonly ProtectedIdentifierFunc Instance = new ProtectedIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class TableDataIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal TableDataIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TABLEDATA", parseState));
      
      internal static readonly TableDataIdentifierFunc Instance = new TableDataIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class FieldIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal FieldIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELD", parseState));
      
      internal static readonly FieldIdentifierFunc Instance = new FieldIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class StringLiteralIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal StringLiteralIdentifierFunc() {
      }
      
      /// <summary>
      /// For T_PROPERTYTYPE_STRINGLITERAL, the trimmed quotes are the literal's delimiters, and no
      /// unescaping happens. A quoted a, two quotes, b loses only its outer quotes and keeps the
      /// doubled pair between a and b.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_STRINGLITERAL", parseState));
      
      internal static readonly StringLiteralIdentifierFunc Instance = new StringLiteralIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ImageIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ImageIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_IMAGE", parseState));
      
      internal static readonly ImageIdentifierFunc Instance = new ImageIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ModIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ModIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_MOD", parseState));
      
      internal static readonly ModIdentifierFunc Instance = new ModIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class FieldAttributeIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal FieldAttributeIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELDATTRIBUTE", parseState));
      
      internal static readonly FieldAttributeIdentifierFunc Instance = new FieldAttributeIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class CommaSeparatedIdentifierEqualsStringListIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal CommaSeparatedIdentifierEqualsStringListIdentifierFunc() {
      }
      
      /// <summary>
      /// The whole token text becomes one Identifier. This action does not split on commas or
      /// equals signs, and it removes only quotes at the very start and end.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST", parseState));
      
      internal static readonly CommaSeparatedIdentifierEqualsStringListIdentifierFunc Instance = new CommaSeparatedIdentifierEqualsStringListIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class CharTPartIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal CharTPartIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_CHARTPART", parseState));
      
      internal static readonly CharTPartIdentifierFunc Instance = new CharTPartIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ProfileExtensionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ProfileExtensionIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROFILEEXTENSION", parseState));
      
      internal static readonly ProfileExtensionIdentifierFunc Instance = new ProfileExtensionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class InterfaceIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal InterfaceIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_INTERFACE", parseState));
      
      internal static readonly InterfaceIdentifierFunc Instance = new InterfaceIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class IntegerExpressionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal IntegerExpressionIdentifierFunc() {
      }
      
      /// <summary>
      /// The token value is not parsed as a number. Whatever characters it holds, digits or
      /// operators, stay in the Identifier text as they are.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_INTEGEREXPRESSION", parseState));
      
      internal static readonly IntegerExpressionIdentifierFunc Instance = new IntegerExpressionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ActionsIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ActionsIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ACTIONS", parseState));
      
      internal static readonly ActionsIdentifierFunc Instance = new ActionsIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class CommaSeparatedReferencesIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal CommaSeparatedReferencesIdentifierFunc() {
      }
      
      /// <summary>
      /// Quotes around the individual entries of a comma-separated value survive. For "A","B" only
      /// the first and last quote are removed, which leaves A",B with the inner quote pair still
      /// around the comma.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDREFERENCES", parseState));
      
      internal static readonly CommaSeparatedReferencesIdentifierFunc Instance = new CommaSeparatedReferencesIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class CommaSeparatedIdentifierOrLiteralIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal CommaSeparatedIdentifierOrLiteralIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL", parseState));
      
      internal static readonly CommaSeparatedIdentifierOrLiteralIdentifierFunc Instance = new CommaSeparatedIdentifierOrLiteralIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class FieldGroupIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal FieldGroupIdentifierFunc() {
      }
      
      /// <summary>
      /// T_FIELDGROUP here and T_FIELDGROUPS above are separate tokens with separate actions. The
      /// two classes differ only in this token name.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FIELDGROUP", parseState));
      
      internal static readonly FieldGroupIdentifierFunc Instance = new FieldGroupIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class OptionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal OptionIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_OPTION", parseState));
      
      internal static readonly OptionIdentifierFunc Instance = new OptionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ExtendsIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ExtendsIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_EXTENDS", parseState));
      
      internal static readonly ExtendsIdentifierFunc Instance = new ExtendsIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class TableExtensionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal TableExtensionIdentifierFunc() {
      }
      
      /// <summary>
      /// The extension tokens, T_TABLEEXTENSION here and T_ENUMEXTENSION and T_PROFILEEXTENSION
      /// elsewhere in this class, all go through the same trim-and-wrap step with their own token
      /// names.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_TABLEEXTENSION", parseState));
      
      internal static readonly TableExtensionIdentifierFunc Instance = new TableExtensionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class IsIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal IsIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_IS", parseState));
      
      internal static readonly IsIdentifierFunc Instance = new IsIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ReferenceIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ReferenceIdentifierFunc() {
      }
      
      /// <summary>
      /// For T_PROPERTYTYPE_REFERENCE, the reference text is kept whole. The Identifier gets
      /// whatever the token value holds after the outer quotes are removed.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PROPERTYTYPE_REFERENCE", parseState));
      
      internal static readonly ReferenceIdentifierFunc Instance = new ReferenceIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class EnumExtensionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal EnumExtensionIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ENUMEXTENSION", parseState));
      
      internal static readonly EnumExtensionIdentifierFunc Instance = new EnumExtensionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class ForeachIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal ForeachIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FOREACH", parseState));
      
      internal static readonly ForeachIdentifierFunc Instance = new ForeachIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class MoveAfterIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal MoveAfterIdentifierFunc() {
      }
      
      /// <summary>
      /// The Instance field is readonly, so the shared action cannot be swapped for another object
      /// after type initialization.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_MOVEAFTER", parseState));
      
      internal static readonly MoveAfterIdentifierFunc Instance = new MoveAfterIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class EnumIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal EnumIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ENUM", parseState));
      
      internal static readonly EnumIdentifierFunc Instance = new EnumIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class BeginIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal BeginIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_BEGIN", parseState));
      
      internal static readonly BeginIdentifierFunc Instance = new BeginIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class EntitlementIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal EntitlementIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ENTITLEMENT", parseState));
      
      internal static readonly EntitlementIdentifierFunc Instance = new EntitlementIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class PageIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal PageIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_PAGE", parseState));
      
      internal static readonly PageIdentifierFunc Instance = new PageIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class IdIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal IdIdentifierFunc() {
      }
      
      /// <summary>
      /// Even T_ID goes through the same quote trimming. A quoted Sales Line and an unquoted Sales
      /// Line therefore give the same Identifier text, Sales Line, and the two differ only in the
      /// position data.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_ID", parseState));
      
      internal static readonly IdIdentifierFunc Instance = new IdIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class DataSetIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal DataSetIdentifierFunc() {
      }
      
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_DATASET", parseState));
      
      internal static readonly DataSetIdentifierFunc Instance = new DataSetIdentifierFunc();
    }
    
    [Serializable]
    internal sealed class FileUploadActionIdentifierFunc : FSharpFunc<IParseState, object> {
      [DebuggerNonUserCode]
      internal FileUploadActionIdentifierFunc() {
      }
      
      /// <summary>
      /// T_FILEUPLOADACTION follows the same path as the other tokens: its string value is cast,
      /// quote-trimmed and paired with a position built for symbol 1.
      /// </summary>
      public override object Invoke(IParseState parseState) => new Identifier(((string)parseState.GetInput(1)).Trim('"'), TokenPosition.Of(1, "T_FILEUPLOADACTION", parseState));
      
      internal static readonly FileUploadActionIdentifierFunc Instance = new FileUploadActionIdentifierFunc();
    }
    
    [Serializable]
    internal sealed partial class CaseToken : FSharpFunc<IParseState, object> {
      /// <summary>
      /// CaseToken derives from the same FSharpFunc&lt;IParseState, object&gt; base as the actions
      /// above. Like theirs, its constructor is internal and marked so the debugger steps over it.
      /// </summary>
      [DebuggerNonUserCode]
      internal CaseToken() {
      }
    }
  }
}
