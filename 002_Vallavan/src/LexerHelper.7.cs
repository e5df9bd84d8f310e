/*
 * Supplies the lexer with function objects that wrap a piece of matched text in one of the
 * parser's property-type token cases. Each nested class subclasses FSharpFunc<string, token>, so
 * F# code can hold it as an ordinary string -> token function and apply it, which runs the
 * overridden Invoke. Invoke hands the string unchanged to a single NewT_PROPERTYTYPE_* union
 * constructor, with no other work. The classes keep no instance state, so each exposes one shared
 * static Instance. Many classes build the same token case, so the type chosen at a call site
 * affects nothing beyond the case and the text carried.
 */
using System;
using Microsoft.FSharp.Core;


#nullable disable
#pragma warning disable 219, 162

public static partial class LexerHelper
{
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableFilterTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    /// <summary>
    /// The constructor takes no arguments and sets nothing, since the class has no instance fields.
    /// The debugger attribute lets Just My Code stepping pass over it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableFilterTokenFactory1() { }
    /// <summary>
    /// Overrides the abstract FSharpFunc member, so F# code that applies this object to a string
    /// runs this method: one string in, one token out.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The string goes into the TABLEFILTER case untouched. This method does no trimming and no
      // empty or null check, so the parser sees exactly the text the lexer matched.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLEFILTER(Item);
    }
    /// <summary>
    /// Built once by the static initializer. Invoke reads no instance state, so every caller can
    /// share this object, and readonly stops the reference from being reassigned.
    /// </summary>
    internal static readonly LexerHelper.TableFilterTokenFactory1 Instance = new LexerHelper.TableFilterTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory1() { }
    /// <summary>
    /// The enum member name is not looked up or validated here, so an unknown name such as "Foo"
    /// still produces an ENUMLITERAL token carrying "Foo".
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    /// <summary>
    /// Fourteen classes in this file build the ENUMLITERAL case. They differ only in their type, so
    /// for the same text any of their Instances gives the same case with the same string.
    /// </summary>
    internal static readonly LexerHelper.EnumLiteralTokenFactory1 Instance = new LexerHelper.EnumLiteralTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory1() { }
    /// <summary>
    /// Works as a plain string -&gt; token function. The F# caller never needs to know the concrete
    /// class.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Text such as "true" or "Yes" stays a string inside the BOOLEAN case. Nothing here converts
      // it to a bool, so spelling and letter case are kept exactly as lexed.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    /// <summary>
    /// One of fourteen classes in this file whose Invoke yields the BOOLEAN case. Using another of
    /// their Instances at a call site gives the same case with the same text.
    /// </summary>
    internal static readonly LexerHelper.BooleanTokenFactory1 Instance = new LexerHelper.BooleanTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableViewTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableViewTokenFactory1() { }
    /// <summary>
    /// Carries the matched view text through unchanged.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // TableViewTokenFactory2 and TableViewTokenFactory3 build this same TABLEVIEW case, so all
      // three give the same result for a given string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLEVIEW(Item);
    }
    internal static readonly LexerHelper.TableViewTokenFactory1 Instance = new LexerHelper.TableViewTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    /// <summary>
    /// Internal like every constructor here, so code outside this assembly cannot create further
    /// instances. The static Instance covers the uses shown in this file.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Same BOOLEAN case as BooleanTokenFactory1, with the text passed as is.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory22 Instance = new LexerHelper.BooleanTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Identical in effect to the other ENUMLITERAL factories. The string is neither split on
      // dots nor trimmed.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    /// <summary>
    /// Created by this type's static initializer. It is the only object of this class that this
    /// file constructs.
    /// </summary>
    internal static readonly LexerHelper.EnumLiteralTokenFactory22 Instance = new LexerHelper.EnumLiteralTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class CommaSeparatedStringsTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal CommaSeparatedStringsTokenFactory1() { }
    /// <summary>
    /// The whole comma-separated text arrives as one string.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // No splitting happens here, so "a,b,c" becomes a single COMMASEPARATEDSTRINGS token holding
      // "a,b,c". Any breaking into items has to be done by whatever consumes the token.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(Item);
    }
    /// <summary>
    /// Shares its case with CommaSeparatedStringsTokenFactory2, further down.
    /// </summary>
    internal static readonly LexerHelper.CommaSeparatedStringsTokenFactory1 Instance = new LexerHelper.CommaSeparatedStringsTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory32 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory32() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Passes the text into BOOLEAN without normalising it, so "TRUE" and "true" stay different
      // strings in the token.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    /// <summary>
    /// Shared singleton, interchangeable in output with the other BOOLEAN factories.
    /// </summary>
    internal static readonly LexerHelper.BooleanTokenFactory32 Instance = new LexerHelper.BooleanTokenFactory32();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class LiteralTokenFactory2 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LiteralTokenFactory2() { }
    /// <summary>
    /// Maps the text to the LITERAL case, which only this class in the file produces.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // LITERAL is a separate case from LITERALORENUMLITERAL, built further down. For identical
      // text the two tokens are still different cases and cannot be swapped for one another.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_LITERAL(Item);
    }
    internal static readonly LexerHelper.LiteralTokenFactory2 Instance = new LexerHelper.LiteralTokenFactory2();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory32 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory32() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Another ENUMLITERAL builder. An empty string is passed straight through, because no length
      // check is made.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    /// <summary>
    /// Static and readonly, so the same reference is returned on every read.
    /// </summary>
    internal static readonly LexerHelper.EnumLiteralTokenFactory32 Instance = new LexerHelper.EnumLiteralTokenFactory32();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory42 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory42() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Yields BOOLEAN with the raw text as its payload.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    /// <summary>
    /// A distinct type but the same output as the other BOOLEAN factories.
    /// </summary>
    internal static readonly LexerHelper.BooleanTokenFactory42 Instance = new LexerHelper.BooleanTokenFactory42();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory52 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory52() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN again. Because each call allocates a new token, two calls with equal text return
      // separate token objects.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    /// <summary>
    /// Singleton for this BOOLEAN variant.
    /// </summary>
    internal static readonly LexerHelper.BooleanTokenFactory52 Instance = new LexerHelper.BooleanTokenFactory52();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory62 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory62() { }
    /// <summary>
    /// Entry point when F# code applies this object. The argument is named Item and is used only
    /// once.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Builds the BOOLEAN case from the unchanged string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory62 Instance = new LexerHelper.BooleanTokenFactory62();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class ClientSideBooleanExpressionTokenFactory2 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ClientSideBooleanExpressionTokenFactory2() { }
    /// <summary>
    /// Only this class in the file yields the CLIENTSIDEBOOLEANEXPRESSION case.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The expression text is stored whole. It is not parsed or evaluated here, so a malformed
      // expression still yields a token.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(Item);
    }
    internal static readonly LexerHelper.ClientSideBooleanExpressionTokenFactory2 Instance = new LexerHelper.ClientSideBooleanExpressionTokenFactory2();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory72 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory72() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case, with the same behaviour as the earlier BOOLEAN factories.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory72 Instance = new LexerHelper.BooleanTokenFactory72();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class Int32LiteralTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal Int32LiteralTokenFactory1() { }
    /// <summary>
    /// Receives the digits as text.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The text is not parsed to an int. "42" is carried as the string "42", so an out-of-range
      // value such as "99999999999" is not caught by this method.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }
    /// <summary>
    /// Int32LiteralTokenFactory22 builds the same INT32LITERAL case.
    /// </summary>
    internal static readonly LexerHelper.Int32LiteralTokenFactory1 Instance = new LexerHelper.Int32LiteralTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory82 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory82() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Wraps the text in BOOLEAN without checking that it is a boolean word at all.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory82 Instance = new LexerHelper.BooleanTokenFactory82();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class ReferenceTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ReferenceTokenFactory1() { }
    /// <summary>
    /// Takes the reference text as matched.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Builds the REFERENCE case. ReferenceTokenFactory22 does the same, and the target named by
      // the text is not resolved here.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_REFERENCE(Item);
    }
    internal static readonly LexerHelper.ReferenceTokenFactory1 Instance = new LexerHelper.ReferenceTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory92 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory92() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case. The string reference is stored as is.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory92 Instance = new LexerHelper.BooleanTokenFactory92();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableViewTokenFactory2 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableViewTokenFactory2() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Same TABLEVIEW case as TableViewTokenFactory1, with the text unchanged.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLEVIEW(Item);
    }
    /// <summary>
    /// Separate singleton, equal in behaviour to the other TABLEVIEW factories.
    /// </summary>
    internal static readonly LexerHelper.TableViewTokenFactory2 Instance = new LexerHelper.TableViewTokenFactory2();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory42 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory42() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL, built from the raw string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory42 Instance = new LexerHelper.EnumLiteralTokenFactory42();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class CommaSeparatedFieldsTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal CommaSeparatedFieldsTokenFactory1() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // COMMASEPARATEDFIELDS is a different case from COMMASEPARATEDSTRINGS, even though both
      // receive an unsplit comma list. Text like "No,Name" stays one string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
    }
    /// <summary>
    /// Shares its case with CommaSeparatedFieldsTokenFactory22.
    /// </summary>
    internal static readonly LexerHelper.CommaSeparatedFieldsTokenFactory1 Instance = new LexerHelper.CommaSeparatedFieldsTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory52 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory52() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL again. A null argument is handed on to the union constructor without a check
      // in this method.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory52 Instance = new LexerHelper.EnumLiteralTokenFactory52();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory102 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory102() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case, built with no conversion.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory102 Instance = new LexerHelper.BooleanTokenFactory102();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class StringLiteralTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal StringLiteralTokenFactory1() { }
    /// <summary>
    /// Receives the literal text as lexed.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Quote characters, if the matched text contains them, are kept. This method does no
      // unescaping before the STRINGLITERAL case is built.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }
    /// <summary>
    /// StringLiteralTokenFactory22 produces the same STRINGLITERAL case.
    /// </summary>
    internal static readonly LexerHelper.StringLiteralTokenFactory1 Instance = new LexerHelper.StringLiteralTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory62 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory62() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL builder, interchangeable in output with the other thirteen.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory62 Instance = new LexerHelper.EnumLiteralTokenFactory62();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class StyleExpressionTokenFactory : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal StyleExpressionTokenFactory() { }
    /// <summary>
    /// The only class in this file that yields STYLEEXPRESSION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The style expression is kept as one unparsed string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_STYLEEXPRESSION(Item);
    }
    internal static readonly LexerHelper.StyleExpressionTokenFactory Instance = new LexerHelper.StyleExpressionTokenFactory();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class CommaSeparatedStringsTokenFactory2 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal CommaSeparatedStringsTokenFactory2() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Same COMMASEPARATEDSTRINGS case as CommaSeparatedStringsTokenFactory1, so the list still
      // is not split.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(Item);
    }
    /// <summary>
    /// Static singleton of this second COMMASEPARATEDSTRINGS variant.
    /// </summary>
    internal static readonly LexerHelper.CommaSeparatedStringsTokenFactory2 Instance = new LexerHelper.CommaSeparatedStringsTokenFactory2();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableFilterTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableFilterTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Builds TABLEFILTER exactly as TableFilterTokenFactory1 does, with the filter text
      // unparsed.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLEFILTER(Item);
    }
    internal static readonly LexerHelper.TableFilterTokenFactory22 Instance = new LexerHelper.TableFilterTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableViewTokenFactory3 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableViewTokenFactory3() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Third TABLEVIEW builder. Its output matches the other two for the same text.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLEVIEW(Item);
    }
    internal static readonly LexerHelper.TableViewTokenFactory3 Instance = new LexerHelper.TableViewTokenFactory3();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class LiteralOrEnumLiteralTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LiteralOrEnumLiteralTokenFactory1() { }
    /// <summary>
    /// Used where the text may be either a plain literal or an enum name.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // No decision between literal and enum is made here. The text goes into the single combined
      // LITERALORENUMLITERAL case, and LiteralOrEnumLiteralTokenFactory2 does the same.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_LITERALORENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.LiteralOrEnumLiteralTokenFactory1 Instance = new LexerHelper.LiteralOrEnumLiteralTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class CommaSeparatedFieldsTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal CommaSeparatedFieldsTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // COMMASEPARATEDFIELDS, the same case as CommaSeparatedFieldsTokenFactory1, with the list
      // left whole.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
    }
    internal static readonly LexerHelper.CommaSeparatedFieldsTokenFactory22 Instance = new LexerHelper.CommaSeparatedFieldsTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class LabelTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LabelTokenFactory1() { }
    /// <summary>
    /// Takes the label text as matched.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Builds the LABEL case. LabelTokenFactory22 yields the same case, and nothing is looked up
      // or translated here.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
    }
    internal static readonly LexerHelper.LabelTokenFactory1 Instance = new LexerHelper.LabelTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class MultiLanguageTokenFactory1 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal MultiLanguageTokenFactory1() { }
    /// <summary>
    /// Receives the multi-language text as one string.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Every language entry in the text stays inside one MULTILANGUAGE token. Nothing is split
      // per language here, and MultiLanguageTokenFactory22 gives the same result.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
    }
    internal static readonly LexerHelper.MultiLanguageTokenFactory1 Instance = new LexerHelper.MultiLanguageTokenFactory1();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class ReferenceTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal ReferenceTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // REFERENCE case, matching ReferenceTokenFactory1 for the same text.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_REFERENCE(Item);
    }
    internal static readonly LexerHelper.ReferenceTokenFactory22 Instance = new LexerHelper.ReferenceTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class TableRelationTokenFactory : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TableRelationTokenFactory() { }
    /// <summary>
    /// The only class in this file that yields TABLERELATION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The relation text, including any conditions it contains, is kept as one string and not
      // parsed here.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_TABLERELATION(Item);
    }
    internal static readonly LexerHelper.TableRelationTokenFactory Instance = new LexerHelper.TableRelationTokenFactory();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class StringLiteralTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal StringLiteralTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // STRINGLITERAL, the same as StringLiteralTokenFactory1.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }
    internal static readonly LexerHelper.StringLiteralTokenFactory22 Instance = new LexerHelper.StringLiteralTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory72 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory72() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL with the raw text.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory72 Instance = new LexerHelper.EnumLiteralTokenFactory72();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory82 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory82() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL again. Whitespace around the name is kept, because nothing trims it.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory82 Instance = new LexerHelper.EnumLiteralTokenFactory82();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class LiteralOrEnumLiteralTokenFactory2 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LiteralOrEnumLiteralTokenFactory2() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // Same combined LITERALORENUMLITERAL case as LiteralOrEnumLiteralTokenFactory1.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_LITERALORENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.LiteralOrEnumLiteralTokenFactory2 Instance = new LexerHelper.LiteralOrEnumLiteralTokenFactory2();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory92 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory92() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL builder with no validation of the name.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory92 Instance = new LexerHelper.EnumLiteralTokenFactory92();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory112 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory112() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case, with the text stored unchanged.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory112 Instance = new LexerHelper.BooleanTokenFactory112();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory10 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory10() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL, giving the same result as the other ENUMLITERAL factories.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory10 Instance = new LexerHelper.EnumLiteralTokenFactory10();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory11 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory11() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL, built from the matched string alone.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory11 Instance = new LexerHelper.EnumLiteralTokenFactory11();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory12 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory12() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL. The output depends only on the argument, never on which Instance is used.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory12 Instance = new LexerHelper.EnumLiteralTokenFactory12();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory122 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory122() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case. There is no check that the text is a boolean word.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory122 Instance = new LexerHelper.BooleanTokenFactory122();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class LabelTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal LabelTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // LABEL case, matching LabelTokenFactory1.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
    }
    internal static readonly LexerHelper.LabelTokenFactory22 Instance = new LexerHelper.LabelTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class MultiLanguageTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal MultiLanguageTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // MULTILANGUAGE case, matching MultiLanguageTokenFactory1.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
    }
    internal static readonly LexerHelper.MultiLanguageTokenFactory22 Instance = new LexerHelper.MultiLanguageTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class Int32LiteralTokenFactory22 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal Int32LiteralTokenFactory22() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // INT32LITERAL with the digits kept as text, so a sign or leading zeros are preserved
      // exactly.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }
    internal static readonly LexerHelper.Int32LiteralTokenFactory22 Instance = new LexerHelper.Int32LiteralTokenFactory22();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory13 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory13() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL, built from the unchanged text.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory13 Instance = new LexerHelper.EnumLiteralTokenFactory13();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class EnumLiteralTokenFactory14 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal EnumLiteralTokenFactory14() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // ENUMLITERAL, the last of the fourteen builders of this case in the file.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }
    internal static readonly LexerHelper.EnumLiteralTokenFactory14 Instance = new LexerHelper.EnumLiteralTokenFactory14();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory132 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory132() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN case from the raw string.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory132 Instance = new LexerHelper.BooleanTokenFactory132();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class BooleanTokenFactory142 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal BooleanTokenFactory142() { }
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // BOOLEAN, the last of the fourteen builders of this case in the file.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }
    internal static readonly LexerHelper.BooleanTokenFactory142 Instance = new LexerHelper.BooleanTokenFactory142();
  }
  
  // TOKEN constructor
  [System.Serializable]
  internal sealed class InterfaceImplementationsTokenFactory3 : Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token>
  {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal InterfaceImplementationsTokenFactory3() { }
    /// <summary>
    /// The only class in this file that yields INTERFACEIMPLEMENTATIONS.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) {
      // The list of implemented interfaces is kept as one string. No names are split or resolved
      // before the token is built.
      return Vallavan.Syntax.Parser.token.NewT_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(Item);
    }
    /// <summary>
    /// The class is marked serializable. With no instance fields, a serialized copy carries no data
    /// and behaves the same as this Instance.
    /// </summary>
    internal static readonly LexerHelper.InterfaceImplementationsTokenFactory3 Instance = new LexerHelper.InterfaceImplementationsTokenFactory3();
  }
}
