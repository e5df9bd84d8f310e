/*
 * Builds the semantic values for grammar rules whose right-hand side is a single terminal. Each
 * action class reads that terminal's text from the parse state, strips surrounding double quotes,
 * and wraps the text in an Identifier along with a position from ParserHelper.TokenPosition.Of.
 * Every action derives from FSharpFunc<IParseState,object>, so the FSharp.Text.Parsing runtime can
 * call it as a reduction function and keep the returned object as the rule's value. The classes
 * hold no instance fields, so the one static Instance per class can serve every reduction in every
 * parse. Apart from the class names, the Invoke bodies differ only in the terminal name literal
 * passed to TokenPosition.Of.
 */
using System;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;

namespace Vallavan.Syntax {

public static partial class Parser {
  internal sealed partial class CaseToken : FSharpFunc<IParseState,object>  { public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CASE", parseState)); }
        /// <summary>
        /// CaseToken's Invoke reads input 1, which is the first right-hand-side symbol because
        /// parse inputs are numbered from 1. It casts that input to string and trims the quotes, so
        /// "case" comes through unchanged and "\"case\"" becomes case. A single shared Instance is
        /// enough because Invoke depends only on its argument.
        /// </summary>
        internal static readonly CaseToken Instance = new CaseToken();
        }
  /// <summary>
  /// Serializable like each sibling below. The class declares no instance fields of its own, so
  /// there is no per-object data to carry.
  /// </summary>
  [Serializable]
  internal sealed class DataItemLinkPropertyToken : FSharpFunc<IParseState,object>  { 
    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat this constructor as non-user code, so stepping
    /// passes over it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal DataItemLinkPropertyToken() : base() {}
    /// <summary>
    /// Trim('"') removes every leading and trailing double quote, not just one pair. For example,
    /// "\"My Field\"" gives My Field, "\"\"a\"\"" gives a, and "\"\"" gives an empty name. Quotes
    /// inside the text stay where they are. If input 1 is not a string, the cast throws
    /// InvalidCastException; if it is null, Trim throws NullReferenceException.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DATAITEMLINK", parseState)); }
        /// <summary>
        /// Created once when the type initialises and never replaced, since the field is readonly.
        /// Reusing it across calls is sound because Invoke reads nothing but its argument.
        /// </summary>
        internal static readonly DataItemLinkPropertyToken Instance = new DataItemLinkPropertyToken();
        }
  [Serializable]
  internal sealed class TableRelationPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TableRelationPropertyToken() : base() {}
    /// <summary>
    /// The same index 1 goes to both GetInput and TokenPosition.Of, so the text and the position
    /// are asked for the same symbol. Changing one index without the other would pair a name with
    /// another symbol's position.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLERELATION", parseState)); }
        internal static readonly TableRelationPropertyToken Instance = new TableRelationPropertyToken();
        }
  [Serializable]
  internal sealed class TemporaryToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TemporaryToken2() : base() {}
    /// <summary>
    /// Only quotes are stripped: no case folding or other normalisation happens. "TEMPORARY"
    /// therefore stays uppercase in the Identifier.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TEMPORARY", parseState)); }
        internal static readonly TemporaryToken2 Instance = new TemporaryToken2();
        }
  [Serializable]
  internal sealed class NamespaceToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal NamespaceToken2() : base() {}
    /// <summary>
    /// Whitespace is not trimmed, only double quotes. "\" ns \"" becomes " ns " with both spaces
    /// kept.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_NAMESPACE", parseState)); }
        internal static readonly NamespaceToken2 Instance = new NamespaceToken2();
        }
  [Serializable]
  internal sealed class OrderByPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal OrderByPropertyToken() : base() {}
    /// <summary>
    /// Each call allocates a new Identifier. Values from separate reductions are therefore distinct
    /// objects, even when their text matches.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ORDERBY", parseState)); }
        internal static readonly OrderByPropertyToken Instance = new OrderByPropertyToken();
        }
  [Serializable]
  internal sealed class LocalToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal LocalToken2() : base() {}
    /// <summary>
    /// Single quotes are not touched. "'local'" keeps both apostrophes, because the trim character
    /// set holds only the double quote.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LOCAL", parseState)); }
        internal static readonly LocalToken2 Instance = new LocalToken2();
        }
  [Serializable]
  internal sealed class LayoutToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal LayoutToken2() : base() {}
    /// <summary>
    /// Unbalanced quoting is still stripped. "\"Layout" and "Layout\"" both become Layout, because
    /// Trim works on each end independently.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LAYOUT", parseState)); }
        internal static readonly LayoutToken2 Instance = new LayoutToken2();
        }
  [Serializable]
  internal sealed class TriggerToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TriggerToken() : base() {}
    /// <summary>
    /// The result is returned as object, so any later action that reads it back through GetInput
    /// must cast it to Identifier.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TRIGGER", parseState)); }
        internal static readonly TriggerToken Instance = new TriggerToken();
        }
  [Serializable]
  internal sealed class FixedToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal FixedToken2() : base() {}
    /// <summary>
    /// Input 1 must already be a string when this runs. Any other boxed type fails at the cast
    /// before the trimming is reached.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FIXED", parseState)); }
        internal static readonly FixedToken2 Instance = new FixedToken2();
        }
  [Serializable]
  internal sealed class OrToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal OrToken() : base() {}
    /// <summary>
    /// The text stays as it was read, so "or", "Or" and "OR" produce three differently spelled
    /// names. Only the terminal literal passed beside them is fixed.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OR", parseState)); }
        internal static readonly OrToken Instance = new OrToken();
        }
  [Serializable]
  internal sealed class UntilToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal UntilToken() : base() {}
    /// <summary>
    /// A text of only quotes, such as "\"\"\"", trims down to the empty string. The Identifier is
    /// still built, now with an empty name.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UNTIL", parseState)); }
        internal static readonly UntilToken Instance = new UntilToken();
        }
  [Serializable]
  internal sealed class SortingToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal SortingToken2() : base() {}
    /// <summary>
    /// Same body as the other actions; the literal "T_SORTING" is the only thing that sets this one
    /// apart. A new action of this kind would copy the body and change just that string.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SORTING", parseState)); }
        internal static readonly SortingToken2 Instance = new SortingToken2();
        }
  [Serializable]
  internal sealed class ProfileToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ProfileToken2() : base() {}
    /// <summary>
    /// "\"Profile 1\"" becomes Profile 1. The inner space and digit survive, because only the outer
    /// quote characters are removed.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROFILE", parseState)); }
        internal static readonly ProfileToken2 Instance = new ProfileToken2();
        }
  [Serializable]
  internal sealed class TableElementToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TableElementToken2() : base() {}
    /// <summary>
    /// The position comes from symbol 1 through TokenPosition.Of, not from the trimmed text.
    /// Stripping quotes does not move the recorded position.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TABLEELEMENT", parseState)); }
        internal static readonly TableElementToken2 Instance = new TableElementToken2();
        }
  [Serializable]
  internal sealed class LookupToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal LookupToken2() : base() {}
    /// <summary>
    /// Trim returns a new string when it removes anything and leaves the input as it was otherwise.
    /// Either way, input 1 held by the parse state is not modified.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_LOOKUP", parseState)); }
        internal static readonly LookupToken2 Instance = new LookupToken2();
        }
  [Serializable]
  internal sealed class TestPageToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TestPageToken2() : base() {}
    /// <summary>
    /// For an input of TestPage with no quotes, Trim finds nothing to strip, and the Identifier
    /// holds exactly the text that was read.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TESTPAGE", parseState)); }
        internal static readonly TestPageToken2 Instance = new TestPageToken2();
        }
  [Serializable]
  internal sealed class GridToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal GridToken2() : base() {}
    /// <summary>
    /// Casting to string instead of using as means a wrong input type fails loudly here. Using as
    /// would pass a null that only failed later at Trim.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GRID", parseState)); }
        internal static readonly GridToken2 Instance = new GridToken2();
        }
  [Serializable]
  internal sealed class FiltersPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal FiltersPropertyToken() : base() {}
    /// <summary>
    /// Because Identifier is built the same way in every action, later phases cannot tell these
    /// apart by construction. Only the literal handed to TokenPosition.Of varies.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_FILTERS", parseState)); }
        internal static readonly FiltersPropertyToken Instance = new FiltersPropertyToken();
        }
  [Serializable]
  internal sealed class StyleExpressionPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal StyleExpressionPropertyToken() : base() {}
    /// <summary>
    /// "\"Style\"Expr\"" becomes Style"Expr. The middle quote is kept because Trim stops at the
    /// first character that is not a quote from each end.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_STYLEEXPRESSION", parseState)); }
        internal static readonly StyleExpressionPropertyToken Instance = new StyleExpressionPropertyToken();
        }
  [Serializable]
  internal sealed class XmlPortToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal XmlPortToken2() : base() {}
    /// <summary>
    /// Stateless, so concurrent parses may share this Instance. Each Invoke works only on the
    /// IParseState it receives.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_XMLPORT", parseState)); }
        internal static readonly XmlPortToken2 Instance = new XmlPortToken2();
        }
  [Serializable]
  internal sealed class CodeUnitToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal CodeUnitToken2() : base() {}
    /// <summary>
    /// The literal "T_CODEUNIT" must name this action's own terminal. Copying a body from a sibling
    /// without updating it would pass the wrong name to TokenPosition.Of.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CODEUNIT", parseState)); }
        internal static readonly CodeUnitToken2 Instance = new CodeUnitToken2();
        }
  [Serializable]
  internal sealed class MultiLanguagePropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal MultiLanguagePropertyToken() : base() {}
    /// <summary>
    /// The name text may contain any characters besides outer quotes. Tabs, dots or brackets inside
    /// pass through untouched.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_MULTILANGUAGE", parseState)); }
        internal static readonly MultiLanguagePropertyToken Instance = new MultiLanguagePropertyToken();
        }
  [Serializable]
  internal sealed class SeparatorToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal SeparatorToken2() : base() {}
    /// <summary>
    /// Input 1 is read once and used once, with no lookahead or other symbols consulted. The action
    /// therefore fits a rule with exactly one right-hand-side symbol.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_SEPARATOR", parseState)); }
        internal static readonly SeparatorToken2 Instance = new SeparatorToken2();
        }
  [Serializable]
  internal sealed class TableFilterPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TableFilterPropertyToken() : base() {}
    /// <summary>
    /// "\"Table Filter\"" becomes Table Filter. With the quotes gone, the stored name no longer
    /// shows whether the source text was quoted.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEFILTER", parseState)); }
        internal static readonly TableFilterPropertyToken Instance = new TableFilterPropertyToken();
        }
  [Serializable]
  internal sealed class ViewToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ViewToken2() : base() {}
    /// <summary>
    /// Only index 1 is read, so the action returns the same result no matter how many symbols
    /// follow in the rule.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_VIEW", parseState)); }
        internal static readonly ViewToken2 Instance = new ViewToken2();
        }
  [Serializable]
  internal sealed class ColumnToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ColumnToken2() : base() {}
    /// <summary>
    /// Trimming runs before the Identifier is built, so the Identifier constructor only ever
    /// receives a string with no leading or trailing quote.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_COLUMN", parseState)); }
        internal static readonly ColumnToken2 Instance = new ColumnToken2();
        }
  [Serializable]
  internal sealed class FilterToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal FilterToken2() : base() {}
    /// <summary>
    /// The literal "T_FILTER" differs from "T_PROPERTYTYPE_FILTERS" and
    /// "T_PROPERTYTYPE_TABLEFILTER" used by neighbouring actions. Each class passes only its own
    /// literal.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_FILTER", parseState)); }
        internal static readonly FilterToken2 Instance = new FilterToken2();
        }
  [Serializable]
  internal sealed class CommaSeparatedFieldsPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal CommaSeparatedFieldsPropertyToken() : base() {}
    /// <summary>
    /// Commas in the text are kept as part of the one name, for example "\"A,B\"" becomes A,B.
    /// Nothing here splits on them.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDFIELDS", parseState)); }
        internal static readonly CommaSeparatedFieldsPropertyToken Instance = new CommaSeparatedFieldsPropertyToken();
        }
  [Serializable]
  internal sealed class OfToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal OfToken() : base() {}
    /// <summary>
    /// A two-letter text such as Of is returned unchanged, because it has no quotes to remove.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_OF", parseState)); }
        internal static readonly OfToken Instance = new OfToken();
        }
  [Serializable]
  internal sealed class AddBeforeToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal AddBeforeToken2() : base() {}
    /// <summary>
    /// Like every action here, this is an FSharpFunc. The parsing runtime calls it through Invoke,
    /// and the override is the only behaviour added.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ADDBEFORE", parseState)); }
        internal static readonly AddBeforeToken2 Instance = new AddBeforeToken2();
        }
  [Serializable]
  internal sealed class MaxToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal MaxToken2() : base() {}
    /// <summary>
    /// "\"\"Max\"" becomes Max: the two leading quotes and the one trailing quote are all removed.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_MAX", parseState)); }
        internal static readonly MaxToken2 Instance = new MaxToken2();
        }
  [Serializable]
  internal sealed class PageCustomizationToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal PageCustomizationToken2() : base() {}
    /// <summary>
    /// Reading input 1 with GetInput depends on the parse state of the current reduction. Calling
    /// Invoke outside a reduction would read whatever that state holds.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PAGECUSTOMIZATION", parseState)); }
        internal static readonly PageCustomizationToken2 Instance = new PageCustomizationToken2();
        }
  [Serializable]
  internal sealed class UpperLimitToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal UpperLimitToken3() : base() {}
    /// <summary>
    /// The name text is kept as it was read, so "UpperLimit" and "upperlimit" remain distinct
    /// strings in the resulting Identifier.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_UPPERLIMIT", parseState)); }
        internal static readonly UpperLimitToken3 Instance = new UpperLimitToken3();
        }
  [Serializable]
  internal sealed class PageFieldReferencePropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal PageFieldReferencePropertyToken() : base() {}
    /// <summary>
    /// Both the index 1 and the literal are constants, so the position request is the same on every
    /// call. Only the parse state differs between calls.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_PAGEFIELDREFERENCE", parseState)); }
        internal static readonly PageFieldReferencePropertyToken Instance = new PageFieldReferencePropertyToken();
        }
  [Serializable]
  internal sealed class CustomizesToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal CustomizesToken3() : base() {}
    /// <summary>
    /// An empty input string trims to an empty string without error. Only a null or non-string
    /// input fails.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_CUSTOMIZES", parseState)); }
        internal static readonly CustomizesToken3 Instance = new CustomizesToken3();
        }
  [Serializable]
  internal sealed class ReportToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ReportToken3() : base() {}
    /// <summary>
    /// The numeric suffix in ReportToken3 sets this class apart from other actions of the same
    /// name; the body itself follows the common pattern.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_REPORT", parseState)); }
        internal static readonly ReportToken3 Instance = new ReportToken3();
        }
  [Serializable]
  internal sealed class ActionToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ActionToken3() : base() {}
    /// <summary>
    /// "\" Action\"" becomes " Action": the leading space stays because it sits inside the outer
    /// quote.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ACTION", parseState)); }
        internal static readonly ActionToken3 Instance = new ActionToken3();
        }
  [Serializable]
  internal sealed class RenderingToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal RenderingToken3() : base() {}
    /// <summary>
    /// The action performs no validation of the text. Any string reaching input 1 becomes the
    /// Identifier's name once its outer quotes are removed.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_RENDERING", parseState)); }
        internal static readonly RenderingToken3 Instance = new RenderingToken3();
        }
  [Serializable]
  internal sealed class OptionValuesPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal OptionValuesPropertyToken() : base() {}
    /// <summary>
    /// Returning a boxed Identifier as object matches the FSharpFunc&lt;IParseState,object&gt;
    /// signature that every action in this set shares.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_OPTIONVALUES", parseState)); }
        internal static readonly OptionValuesPropertyToken Instance = new OptionValuesPropertyToken();
        }
  [Serializable]
  internal sealed class ElseToken2 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal ElseToken2() : base() {}
    /// <summary>
    /// Since the class has no fields, Instance and any other instance would behave identically. The
    /// singleton only avoids repeated allocation.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_ELSE", parseState)); }
        internal static readonly ElseToken2 Instance = new ElseToken2();
        }
  [Serializable]
  internal sealed class CommaSeparatedEnumLiteralsPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal CommaSeparatedEnumLiteralsPropertyToken() : base() {}
    /// <summary>
    /// "\"x,y,z\"" becomes x,y,z as one name. The literal names the terminal, but this action does
    /// not split or interpret the text.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS", parseState)); }
        internal static readonly CommaSeparatedEnumLiteralsPropertyToken Instance = new CommaSeparatedEnumLiteralsPropertyToken();
        }
  [Serializable]
  internal sealed class LiteralPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal LiteralPropertyToken() : base() {}
    /// <summary>
    /// The text is taken as is after trimming, with no escape processing. A backslash in the input
    /// stays a backslash in the name.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState)); }
        internal static readonly LiteralPropertyToken Instance = new LiteralPropertyToken();
        }
  [Serializable]
  internal sealed class GroupToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal GroupToken3() : base() {}
    /// <summary>
    /// Here, as in every action, the argument is parseState, and the result depends on nothing
    /// else.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_GROUP", parseState)); }
        internal static readonly GroupToken3 Instance = new GroupToken3();
        }
  [Serializable]
  internal sealed class TypeToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TypeToken3() : base() {}
    /// <summary>
    /// The literal "T_TYPE" is passed as a plain string, so a spelling error in it is not caught
    /// when the code compiles.
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TYPE", parseState)); }
        internal static readonly TypeToken3 Instance = new TypeToken3();
        }
  [Serializable]
  internal sealed class WhereToken3 : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal WhereToken3() : base() {}
    /// <summary>
    /// For "\"where\"" the Identifier gets where plus the position TokenPosition.Of returns for
    /// symbol 1 under "T_WHERE".
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_WHERE", parseState)); }
        internal static readonly WhereToken3 Instance = new WhereToken3();
        }
  [Serializable]
  internal sealed class TableViewPropertyToken : FSharpFunc<IParseState,object>  { 
    [System.Diagnostics.DebuggerNonUserCode]
    internal TableViewPropertyToken() : base() {}
    /// <summary>
    /// The final action in the set follows the same pattern: cast input 1, strip outer double
    /// quotes, and pair the result with a position for "T_PROPERTYTYPE_TABLEVIEW".
    /// </summary>
    public override object Invoke(IParseState parseState) {string arg1 = (string) parseState.GetInput(1); return new Identifier(arg1.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEVIEW", parseState)); }
        internal static readonly TableViewPropertyToken Instance = new TableViewPropertyToken();
        }
  [Serializable]
  internal sealed partial class EmptyTokenAction : FSharpFunc<IParseState,object>  { 
    /// <summary>
    /// This partial declaration of EmptyTokenAction adds only the internal parameterless
    /// constructor, marked as non-user code for the debugger.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal EmptyTokenAction() : base() {}
  }
}
}
