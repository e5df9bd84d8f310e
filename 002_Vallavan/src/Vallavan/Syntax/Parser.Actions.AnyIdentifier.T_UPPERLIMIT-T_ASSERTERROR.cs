/*
 * Turns tokens of many kinds into Identifier values inside parser reduction actions, so that text
 * matched as T_UPPERLIMIT, T_TABLE, T_ELSE or any other token named below produces an Identifier.
 * Every class subclasses FSharpFunc<IParseState, object>, so the parse engine can apply it like an
 * F# function from parse state to a semantic value. Each Invoke reads the value of right-hand
 * symbol 1 as a string and strips double quotes from both ends. It then passes that text, together
 * with the result of TokenPosition.Of for the same index and the class's token name, to the
 * Identifier constructor. No class holds instance fields, so each exposes one shared static
 * Instance that can be reused for every reduction.
 */
namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Reduction action for a rule whose symbol 1 is paired with the name T_UPPERLIMIT.
    /// Serializable lets formatters that require the attribute serialize the function object
    /// itself.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UpperLimitToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      /// <summary>
      /// Empty constructor. DebuggerNonUserCode lets the debugger step over it when Just My Code is
      /// on.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UpperLimitToken2()
      {
      }

      /// <summary>
      /// Called with the current parse state. It reads only symbol 1, so any further symbols in the
      /// rule do not affect the result.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // GetInput is 1-based: index 1 is the first right-hand symbol of the rule being reduced.
        // The direct cast throws InvalidCastException if that value is not a string.
        string top = (string) parseState.GetInput(1);
        // Trim('"') strips double quotes from both ends but keeps inner ones: "UpperLimit" becomes
        // UpperLimit, and an unquoted UpperLimit passes through unchanged.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UPPERLIMIT", parseState));
      }

      /// <summary>
      /// One stateless object serves all reductions. It is created by the type initializer, so no
      /// call site needs to construct one.
      /// </summary>
      internal static readonly Parser.UpperLimitToken2 Instance = new Parser.UpperLimitToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypePageFieldReferenceToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypePageFieldReferenceToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // A null at symbol 1 passes the cast but makes Trim throw NullReferenceException, so this
        // action needs a string attached to T_PROPERTYTYPE_PAGEFIELDREFERENCE.
        string top = (string) parseState.GetInput(1);
        // The position call receives index 1, the same slot the text was read from above.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PAGEFIELDREFERENCE", parseState));
      }

      internal static readonly Parser.PropertyTypePageFieldReferenceToken2 Instance = new Parser.PropertyTypePageFieldReferenceToken2();
    }
    [global::System.Serializable]
    internal sealed class CustomizesToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CustomizesToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // An empty string value comes out of Trim as empty, so a blank T_CUSTOMIZES value still
        // reaches Identifier with empty text.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUSTOMIZES", parseState));
      }

      internal static readonly Parser.CustomizesToken2 Instance = new Parser.CustomizesToken2();
    }
    [global::System.Serializable]
    internal sealed class ReportToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPORT", parseState));
      }

      /// <summary>
      /// Static readonly, so the field cannot be reassigned after type initialization; all T_REPORT
      /// reductions share this one object.
      /// </summary>
      internal static readonly Parser.ReportToken2 Instance = new Parser.ReportToken2();
    }
    [global::System.Serializable]
    internal sealed class ActionToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ActionToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // No check is made on the trimmed T_ACTION text before it is handed to Identifier, so
        // whatever Trim leaves, even nothing, is passed on.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTION", parseState));
      }

      internal static readonly Parser.ActionToken2 Instance = new Parser.ActionToken2();
    }
    [global::System.Serializable]
    internal sealed class RenderingToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RenderingToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Only the double-quote character is trimmed, so spaces are kept: a value written as a
        // quote, a space, Rendering, a space and a quote becomes " Rendering " without the quotes,
        // spaces intact.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_RENDERING", parseState));
      }

      internal static readonly Parser.RenderingToken2 Instance = new Parser.RenderingToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeOptionValuesToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeOptionValuesToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // Reading symbol 1 assumes the rule has at least one right-hand symbol; that slot is
        // paired with the name T_PROPERTYTYPE_OPTIONVALUES in the position call below.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OPTIONVALUES", parseState));
      }

      internal static readonly Parser.PropertyTypeOptionValuesToken2 Instance = new Parser.PropertyTypeOptionValuesToken2();
    }
    [global::System.Serializable]
    internal sealed class ElseToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ElseToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // A value with a quote on only one end, such as "Else, loses that quote and yields Else;
        // Trim does not require the quotes to be paired.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ELSE", parseState));
      }

      internal static readonly Parser.ElseToken Instance = new Parser.ElseToken();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeCommaSeparatedEnumLiteralsToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeCommaSeparatedEnumLiteralsToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // The token name is passed as a literal string, so the compiler cannot detect a mismatch
        // between this text and the token's name in the grammar.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS", parseState));
      }

      internal static readonly Parser.PropertyTypeCommaSeparatedEnumLiteralsToken2 Instance = new Parser.PropertyTypeCommaSeparatedEnumLiteralsToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeLiteralToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeLiteralToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // GetInput returns object, so the cast to string is checked at run time, not at compile
        // time.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState));
      }

      internal static readonly Parser.PropertyTypeLiteralToken2 Instance = new Parser.PropertyTypeLiteralToken2();
    }
    /// <summary>
    /// Subclassing FSharpFunc lets F# code apply the T_GROUP action like any other IParseState
    /// -&gt; obj function value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GroupToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal GroupToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GROUP", parseState));
      }

      internal static readonly Parser.GroupToken2 Instance = new Parser.GroupToken2();
    }
    [global::System.Serializable]
    internal sealed class TypeToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      /// <summary>
      /// Internal and parameterless. The class keeps no fields, so the shared Instance below covers
      /// every use.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TypeToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TYPE", parseState));
      }

      internal static readonly Parser.TypeToken2 Instance = new Parser.TypeToken2();
    }
    [global::System.Serializable]
    internal sealed class WhereToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WhereToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Text inside the quotes is not unescaped: "a""b" loses only the outer quotes and keeps
        // the doubled inner quotes as a""b.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WHERE", parseState));
      }

      internal static readonly Parser.WhereToken2 Instance = new Parser.WhereToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeTableViewToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeTableViewToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEVIEW", parseState));
      }

      /// <summary>
      /// The static initializer runs before Instance is first read, so the T_PROPERTYTYPE_TABLEVIEW
      /// action exists whenever the field is used.
      /// </summary>
      internal static readonly Parser.PropertyTypeTableViewToken Instance = new Parser.PropertyTypeTableViewToken();
    }
    [global::System.Serializable]
    internal sealed class RequestPageToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RequestPageToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Example for T_REQUESTPAGE: "Request Page" becomes Request Page, inner space kept, and
        // that string is the first Identifier argument.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REQUESTPAGE", parseState));
      }

      internal static readonly Parser.RequestPageToken2 Instance = new Parser.RequestPageToken2();
    }
    [global::System.Serializable]
    internal sealed class AssemblyToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AssemblyToken2()
      {
      }

      /// <summary>
      /// The return type is object because FSharpFunc&lt;IParseState, object&gt; fixes it; code
      /// that needs the Identifier has to cast the result back.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASSEMBLY", parseState));
      }

      internal static readonly Parser.AssemblyToken2 Instance = new Parser.AssemblyToken2();
    }
    [global::System.Serializable]
    internal sealed class ArrayToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ArrayToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // An unquoted value such as Array is returned unchanged by Trim, so the same action
        // handles both quoted and bare token text.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ARRAY", parseState));
      }

      internal static readonly Parser.ArrayToken2 Instance = new Parser.ArrayToken2();
    }
    /// <summary>
    /// Serializable only marks the type. The class has no instance fields and static fields are not
    /// serialized, so a serialized copy carries nothing but its type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLE", parseState));
      }

      internal static readonly Parser.TableToken2 Instance = new Parser.TableToken2();
    }
    [global::System.Serializable]
    internal sealed class XorToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal XorToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // C# evaluates arguments left to right, so Trim runs, and may throw, before
        // TokenPosition.Of is called.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XOR", parseState));
      }

      internal static readonly Parser.XorToken Instance = new Parser.XorToken();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeMemberReferenceToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeMemberReferenceToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // If the string cast fails, no Identifier is built and the exception leaves Invoke
        // unhandled.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MEMBERREFERENCE", parseState));
      }

      internal static readonly Parser.PropertyTypeMemberReferenceToken Instance = new Parser.PropertyTypeMemberReferenceToken();
    }
    [global::System.Serializable]
    internal sealed class SystemToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SystemToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEM", parseState));
      }

      /// <summary>
      /// Readonly fixes only the reference. The object has no state, so every reduction that uses
      /// it behaves the same.
      /// </summary>
      internal static readonly Parser.SystemToken2 Instance = new Parser.SystemToken2();
    }
    [global::System.Serializable]
    internal sealed class ProcedureToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProcedureToken()
      {
      }

      /// <summary>
      /// Apart from the position call, the result depends only on the parse state passed in.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROCEDURE", parseState));
      }

      internal static readonly Parser.ProcedureToken Instance = new Parser.ProcedureToken();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeLabelOrEnumLiteralToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeLabelOrEnumLiteralToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Example: a T_PROPERTYTYPE_LABELORENUMLITERAL value "Caption" trims to Caption, which is
        // the text Identifier receives.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState));
      }

      internal static readonly Parser.PropertyTypeLabelOrEnumLiteralToken Instance = new Parser.PropertyTypeLabelOrEnumLiteralToken();
    }
    [global::System.Serializable]
    internal sealed class EventToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      /// <summary>
      /// Does no work beyond the FSharpFunc base constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EventToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_EVENT", parseState));
      }

      internal static readonly Parser.EventToken2 Instance = new Parser.EventToken2();
    }
    [global::System.Serializable]
    internal sealed class TextConstToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TextConstToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // '"' is the only trim character, so whitespace outside the quotes of a T_TEXTCONST value
        // stays in place and then blocks removal of those quotes.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTCONST", parseState));
      }

      internal static readonly Parser.TextConstToken2 Instance = new Parser.TextConstToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeObjectReferenceToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeObjectReferenceToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Only the token name string differs from the neighbouring actions; the slot index and the
        // Trim step are the same.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OBJECTREFERENCE", parseState));
      }

      internal static readonly Parser.PropertyTypeObjectReferenceToken Instance = new Parser.PropertyTypeObjectReferenceToken();
    }
    [global::System.Serializable]
    internal sealed class DotNetToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DotNetToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // A T_DOTNET value like "System.Text" keeps its dots; only quote characters at the two
        // ends are removed.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_DOTNET", parseState));
      }

      internal static readonly Parser.DotNetToken2 Instance = new Parser.DotNetToken2();
    }
    [global::System.Serializable]
    internal sealed class MoveBeforeToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MoveBeforeToken2()
      {
      }

      /// <summary>
      /// Each call constructs a new Identifier, so separate reductions do not share a result even
      /// though they share this action object.
      /// </summary>
      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVEBEFORE", parseState));
      }

      internal static readonly Parser.MoveBeforeToken2 Instance = new Parser.MoveBeforeToken2();
    }
    [global::System.Serializable]
    internal sealed class FieldsToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FieldsToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIELDS", parseState));
      }

      /// <summary>
      /// Instance is internal, so only code in this assembly can reach the T_FIELDS action.
      /// </summary>
      internal static readonly Parser.FieldsToken2 Instance = new Parser.FieldsToken2();
    }
    [global::System.Serializable]
    internal sealed class SumToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SumToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Strings are immutable, so Trim returns a new string when it removes quotes and leaves
        // the value held in the parse state unchanged.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SUM", parseState));
      }

      internal static readonly Parser.SumToken2 Instance = new Parser.SumToken2();
    }
    [global::System.Serializable]
    internal sealed class TestRequestPageToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TestRequestPageToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // Casting with (string) instead of as makes a value of the wrong type fail here, rather
        // than yielding null and failing later in Trim.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TESTREQUESTPAGE", parseState));
      }

      internal static readonly Parser.TestRequestPageToken2 Instance = new Parser.TestRequestPageToken2();
    }
    [global::System.Serializable]
    internal sealed class SystemPartToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SystemPartToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Example: "SystemPart" becomes SystemPart; a value consisting of a single quote character
        // becomes the empty string.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEMPART", parseState));
      }

      internal static readonly Parser.SystemPartToken2 Instance = new Parser.SystemPartToken2();
    }
    /// <summary>
    /// Action for T_PROPERTYTYPE_PERMISSION. Being sealed, it cannot be subclassed to change how
    /// that token becomes an Identifier.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTypePermissionToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypePermissionToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PERMISSION", parseState));
      }

      internal static readonly Parser.PropertyTypePermissionToken Instance = new Parser.PropertyTypePermissionToken();
    }
    [global::System.Serializable]
    internal sealed class PermissionSetExtensionToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PermissionSetExtensionToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // global:: makes ParserHelper resolve from the root namespace, so a type of the same name
        // inside Vallavan.Syntax would not be picked up.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PERMISSIONSETEXTENSION", parseState));
      }

      internal static readonly Parser.PermissionSetExtensionToken2 Instance = new Parser.PermissionSetExtensionToken2();
    }
    [global::System.Serializable]
    internal sealed class ConstToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConstToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // The cast comes before the trim, so a T_CONST value must already be text when this action
        // runs.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CONST", parseState));
      }

      internal static readonly Parser.ConstToken2 Instance = new Parser.ConstToken2();
    }
    [global::System.Serializable]
    internal sealed class TextAttributeToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TextAttributeToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Single quotes are not trimmed: 'x' stays 'x', and '"x"' keeps its double quotes because
        // its ends are single quotes.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEXTATTRIBUTE", parseState));
      }

      internal static readonly Parser.TextAttributeToken2 Instance = new Parser.TextAttributeToken2();
    }
    [global::System.Serializable]
    internal sealed class ViewsToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ViewsToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VIEWS", parseState));
      }

      /// <summary>
      /// The CLR runs the type initializer once, so reading Instance from several threads returns
      /// the same object.
      /// </summary>
      internal static readonly Parser.ViewsToken2 Instance = new Parser.ViewsToken2();
    }
    [global::System.Serializable]
    internal sealed class MoveFirstToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MoveFirstToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // The second Identifier argument is whatever TokenPosition.Of returns for index 1 and
        // T_MOVEFIRST; nothing here checks it.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MOVEFIRST", parseState));
      }

      internal static readonly Parser.MoveFirstToken2 Instance = new Parser.MoveFirstToken2();
    }
    [global::System.Serializable]
    internal sealed class WhileToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WhileToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Typographic curly quotes are different characters from '"', so a value wrapped in them
        // keeps them.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WHILE", parseState));
      }

      internal static readonly Parser.WhileToken Instance = new Parser.WhileToken();
    }
    [global::System.Serializable]
    internal sealed class ImplementsToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ImplementsToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // Trims whatever value is stored at slot 1 for T_IMPLEMENTS; no other text is consulted.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_IMPLEMENTS", parseState));
      }

      internal static readonly Parser.ImplementsToken2 Instance = new Parser.ImplementsToken2();
    }
    /// <summary>
    /// Sealed, serializable and stateless like the neighbouring actions, so the T_REPEATER action
    /// can be stored and applied the same way.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RepeaterToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RepeaterToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPEATER", parseState));
      }

      internal static readonly Parser.RepeaterToken2 Instance = new Parser.RepeaterToken2();
    }
    [global::System.Serializable]
    internal sealed class AscendingToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AscendingToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Example for T_ASCENDING: input "Ascending" gives the text Ascending, and the position
        // call uses index 1 with that token name.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASCENDING", parseState));
      }

      internal static readonly Parser.AscendingToken2 Instance = new Parser.AscendingToken2();
    }
    [global::System.Serializable]
    internal sealed class RecordToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RecordToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_RECORD", parseState));
      }

      /// <summary>
      /// A single shared object means any two reads of Instance are reference-equal.
      /// </summary>
      internal static readonly Parser.RecordToken2 Instance = new Parser.RecordToken2();
    }
    [global::System.Serializable]
    internal sealed class ReportExtensionToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportExtensionToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Each end drops its whole run of quotes independently: ""Ext" (two quotes before, one
        // after) trims to Ext.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPORTEXTENSION", parseState));
      }

      internal static readonly Parser.ReportExtensionToken2 Instance = new Parser.ReportExtensionToken2();
    }
    [global::System.Serializable]
    internal sealed class SystemActionToken2 : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SystemActionToken2()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Apart from the position call, Invoke consults nothing in the parse state except symbol
        // 1.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SYSTEMACTION", parseState));
      }

      internal static readonly Parser.SystemActionToken2 Instance = new Parser.SystemActionToken2();
    }
    [global::System.Serializable]
    internal sealed class PropertyTypeTextExpressionToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeTextExpressionToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        string top = (string) parseState.GetInput(1);
        // Example: a T_PROPERTYTYPE_TEXTEXPRESSION value "Name + Code" keeps its operator and
        // spaces, and only the two outer quotes are removed.
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TEXTEXPRESSION", parseState));
      }

      internal static readonly Parser.PropertyTypeTextExpressionToken Instance = new Parser.PropertyTypeTextExpressionToken();
    }
    [global::System.Serializable]
    internal sealed class AssertErrorToken : global::Microsoft.FSharp.Core.FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AssertErrorToken()
      {
      }

      public override object Invoke(global::FSharp.Text.Parsing.IParseState parseState)
      {
        // A null or non-string value at slot 1 ends the T_ASSERTERROR action with an exception
        // before any Identifier exists.
        string top = (string) parseState.GetInput(1);
        return new Identifier(top.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ASSERTERROR", parseState));
      }

      /// <summary>
      /// Shared object for T_ASSERTERROR, set by the field initializer before code reads Instance.
      /// </summary>
      internal static readonly Parser.AssertErrorToken Instance = new Parser.AssertErrorToken();
    }
  }
}
