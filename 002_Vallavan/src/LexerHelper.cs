/*
 * Defines a set of function objects that each turn a string into one case of the parser's token
 * union, by calling that case's New factory with the string as its payload. Every class derives
 * from FSharpFunc<string, token>, so an instance can be passed to F# code as an ordinary string ->
 * token function, and applying it there runs the class's Invoke override. Each class keeps one
 * static Instance, created when its type is initialised. The classes have no fields, so a result
 * depends only on the argument and one Instance can serve every call.
 */
using static Vallavan.Syntax.Parser;
using System;
using System.Text;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;
using StringBuilder = System.Text.StringBuilder;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

public static partial class LexerHelper 
{ 
  internal sealed partial class DefaultTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    /// <summary>
    /// Shared instance of DefaultTokenFunction; being static readonly, it is assigned once during
    /// type initialisation and cannot be replaced afterwards, so every user of Instance gets the
    /// same object.
    /// </summary>
    internal static readonly DefaultTokenFunction Instance = new DefaultTokenFunction();
    
  }
  /// <summary>
  /// Serializable marks the type as acceptable to .NET runtime serializers; the class declares no
  /// instance fields, so a serialized value records only which function it is.
  /// </summary>
  [global::System.Serializable]
  internal sealed class FieldElementTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat this constructor as non-user code, so with Just
    /// My Code enabled, stepping passes over it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FieldElementTokenFunction() { }
    /// <summary>
    /// Wraps the argument unchanged in the T_FIELDELEMENT case: Invoke("fieldelement") yields
    /// T_FIELDELEMENT carrying "fieldelement". No check on Item is made here, so whatever string
    /// arrives becomes the payload.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FIELDELEMENT(Item); }
    /// <summary>
    /// One shared instance is enough because Invoke reads nothing but its argument; reusing it
    /// avoids allocating a new function object whenever a string -&gt; token function is needed.
    /// </summary>
    internal static readonly FieldElementTokenFunction Instance = new FieldElementTokenFunction();
  
  }
  /// <summary>
  /// Same shape as FieldElementTokenFunction: serializable, no fields, one conversion.
  /// </summary>
  [global::System.Serializable]
  internal sealed class FieldGroupTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FieldGroupTokenFunction() { }
    /// <summary>
    /// Produces T_FIELDGROUP, the singular case; FieldGroupsTokenFunction below builds
    /// T_FIELDGROUPS instead, so picking the wrong Instance gives a token of a different case with
    /// the same text.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FIELDGROUP(Item); }
    /// <summary>
    /// Static readonly, so the instance exists once the type is initialised and later code cannot
    /// swap it for another function.
    /// </summary>
    internal static readonly FieldGroupTokenFunction Instance = new FieldGroupTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class FieldGroupsTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FieldGroupsTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_FIELDGROUPS; for input "fieldgroups" the result is
    /// T_FIELDGROUPS("fieldgroups"), and the plural case is the only thing that sets it apart from
    /// the class above.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FIELDGROUPS(Item); }
    /// <summary>
    /// Shared instance for the plural field-group conversion.
    /// </summary>
    internal static readonly FieldGroupsTokenFunction Instance = new FieldGroupsTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class FieldsTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FieldsTokenFunction() { }
    /// <summary>
    /// Builds T_FIELDS from the argument; the text is kept as payload, so later stages can still
    /// read the original string.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FIELDS(Item); }
    /// <summary>
    /// Single shared T_FIELDS converter.
    /// </summary>
    internal static readonly FieldsTokenFunction Instance = new FieldsTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class FileUploadActionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FileUploadActionTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_FILEUPLOADACTION; a multi-word name such as this still maps to exactly
    /// one case, with no splitting of the text.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FILEUPLOADACTION(Item); }
    /// <summary>
    /// Shared instance for the T_FILEUPLOADACTION conversion.
    /// </summary>
    internal static readonly FileUploadActionTokenFunction Instance = new FileUploadActionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class FilterTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FilterTokenFunction() { }
    /// <summary>
    /// Returns T_FILTER holding the argument; an empty string is not rejected here and becomes an
    /// empty payload.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FILTER(Item); }
    /// <summary>
    /// Shared T_FILTER converter; the class holds no state, so the instance never changes between
    /// calls.
    /// </summary>
    internal static readonly FilterTokenFunction Instance = new FilterTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class FixedTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal FixedTokenFunction() { }
    /// <summary>
    /// Wraps the argument as T_FIXED; the input is not normalised, so "FIXED" and "fixed" give the
    /// same case with different payloads.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FIXED(Item); }
    /// <summary>
    /// Shared T_FIXED converter.
    /// </summary>
    internal static readonly FixedTokenFunction Instance = new FixedTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ForTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ForTokenFunction() { }
    /// <summary>
    /// Produces T_FOR; ForEachTokenFunction below yields the separate T_FOREACH case, so the two
    /// must not be interchanged when wiring up converters.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FOR(Item); }
    /// <summary>
    /// Shared T_FOR converter.
    /// </summary>
    internal static readonly ForTokenFunction Instance = new ForTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ForEachTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ForEachTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_FOREACH, as in Invoke("foreach") giving T_FOREACH("foreach").
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_FOREACH(Item); }
    /// <summary>
    /// Shared T_FOREACH converter.
    /// </summary>
    internal static readonly ForEachTokenFunction Instance = new ForEachTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class GridTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal GridTokenFunction() { }
    /// <summary>
    /// Builds T_GRID from the argument; every converter here follows this one-call pattern, so
    /// adding a case means copying a class and changing only the factory called.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_GRID(Item); }
    /// <summary>
    /// Shared T_GRID converter.
    /// </summary>
    internal static readonly GridTokenFunction Instance = new GridTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class GroupTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal GroupTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_GROUP; distinct from T_FIELDGROUP and T_FIELDGROUPS above, although
    /// the words overlap.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_GROUP(Item); }
    /// <summary>
    /// Shared T_GROUP converter.
    /// </summary>
    internal static readonly GroupTokenFunction Instance = new GroupTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class IfTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal IfTokenFunction() { }
    /// <summary>
    /// Produces T_IF carrying the argument; the result depends only on Item, so repeated calls with
    /// equal strings build equal tokens.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_IF(Item); }
    /// <summary>
    /// Shared T_IF converter.
    /// </summary>
    internal static readonly IfTokenFunction Instance = new IfTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ImplementsTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ImplementsTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_IMPLEMENTS.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_IMPLEMENTS(Item); }
    /// <summary>
    /// Shared T_IMPLEMENTS converter.
    /// </summary>
    internal static readonly ImplementsTokenFunction Instance = new ImplementsTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class InTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal InTokenFunction() { }
    /// <summary>
    /// Builds T_IN; InterfaceTokenFunction and InternalTokenFunction below target their own cases,
    /// so a word sharing the "in" prefix is not folded into this one.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_IN(Item); }
    /// <summary>
    /// Shared T_IN converter.
    /// </summary>
    internal static readonly InTokenFunction Instance = new InTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class InterfaceTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal InterfaceTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_INTERFACE.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_INTERFACE(Item); }
    internal static readonly InterfaceTokenFunction Instance = new InterfaceTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class InternalTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal InternalTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_INTERNAL; Invoke("internal") gives T_INTERNAL("internal").
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_INTERNAL(Item); }
    internal static readonly InternalTokenFunction Instance = new InternalTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class IsTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal IsTokenFunction() { }
    /// <summary>
    /// Produces T_IS holding the argument unchanged.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_IS(Item); }
    internal static readonly IsTokenFunction Instance = new IsTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class KeyTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal KeyTokenFunction() { }
    /// <summary>
    /// Builds T_KEY; the plural T_KEYS is made by KeysTokenFunction, the next class.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_KEY(Item); }
    internal static readonly KeyTokenFunction Instance = new KeyTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class KeysTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal KeysTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_KEYS, the plural counterpart of T_KEY.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_KEYS(Item); }
    internal static readonly KeysTokenFunction Instance = new KeysTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class LabelTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal LabelTokenFunction() { }
    /// <summary>
    /// Produces T_LABEL; LabelsTokenFunction below builds the plural T_LABELS.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_LABEL(Item); }
    internal static readonly LabelTokenFunction Instance = new LabelTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class LabelsTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal LabelsTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_LABELS.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_LABELS(Item); }
    internal static readonly LabelsTokenFunction Instance = new LabelsTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class LayoutTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal LayoutTokenFunction() { }
    /// <summary>
    /// Builds T_LAYOUT from the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_LAYOUT(Item); }
    internal static readonly LayoutTokenFunction Instance = new LayoutTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class LocalTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal LocalTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_LOCAL.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_LOCAL(Item); }
    internal static readonly LocalTokenFunction Instance = new LocalTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class LookupTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal LookupTokenFunction() { }
    /// <summary>
    /// Produces T_LOOKUP carrying the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_LOOKUP(Item); }
    internal static readonly LookupTokenFunction Instance = new LookupTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MaxTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MaxTokenFunction() { }
    /// <summary>
    /// Builds T_MAX; MinTokenFunction below mirrors it with T_MIN.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MAX(Item); }
    internal static readonly MaxTokenFunction Instance = new MaxTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MinTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MinTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_MIN.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MIN(Item); }
    internal static readonly MinTokenFunction Instance = new MinTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ModTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ModTokenFunction() { }
    /// <summary>
    /// Produces T_MOD; ModifyTokenFunction below creates the separate T_MODIFY case, so the shorter
    /// name does not cover the longer one.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MOD(Item); }
    internal static readonly ModTokenFunction Instance = new ModTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ModifyTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ModifyTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_MODIFY.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MODIFY(Item); }
    internal static readonly ModifyTokenFunction Instance = new ModifyTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MoveAfterTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MoveAfterTokenFunction() { }
    /// <summary>
    /// Builds T_MOVEAFTER; the four Move converters that follow differ only in which of
    /// T_MOVEAFTER, T_MOVEBEFORE, T_MOVEFIRST and T_MOVELAST they construct.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MOVEAFTER(Item); }
    internal static readonly MoveAfterTokenFunction Instance = new MoveAfterTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MoveBeforeTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MoveBeforeTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_MOVEBEFORE.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MOVEBEFORE(Item); }
    internal static readonly MoveBeforeTokenFunction Instance = new MoveBeforeTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MoveFirstTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MoveFirstTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_MOVEFIRST.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MOVEFIRST(Item); }
    internal static readonly MoveFirstTokenFunction Instance = new MoveFirstTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class MoveLastTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal MoveLastTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_MOVELAST.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_MOVELAST(Item); }
    internal static readonly MoveLastTokenFunction Instance = new MoveLastTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class NamespaceTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal NamespaceTokenFunction() { }
    /// <summary>
    /// Produces T_NAMESPACE holding the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_NAMESPACE(Item); }
    internal static readonly NamespaceTokenFunction Instance = new NamespaceTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class NotTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal NotTokenFunction() { }
    /// <summary>
    /// Builds T_NOT.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_NOT(Item); }
    internal static readonly NotTokenFunction Instance = new NotTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class OfTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal OfTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_OF.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_OF(Item); }
    internal static readonly OfTokenFunction Instance = new OfTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class OptionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal OptionTokenFunction() { }
    /// <summary>
    /// Produces T_OPTION carrying the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_OPTION(Item); }
    internal static readonly OptionTokenFunction Instance = new OptionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class OrTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal OrTokenFunction() { }
    /// <summary>
    /// Builds T_OR; OrderTokenFunction below targets T_ORDER, so the two converters are not
    /// interchangeable.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_OR(Item); }
    internal static readonly OrTokenFunction Instance = new OrTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class OrderTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal OrderTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_ORDER.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_ORDER(Item); }
    internal static readonly OrderTokenFunction Instance = new OrderTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PageTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PageTokenFunction() { }
    /// <summary>
    /// Produces T_PAGE; the customization and extension variants that follow each have their own
    /// case.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PAGE(Item); }
    internal static readonly PageTokenFunction Instance = new PageTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PageCustomizationTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PageCustomizationTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_PAGECUSTOMIZATION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PAGECUSTOMIZATION(Item); }
    internal static readonly PageCustomizationTokenFunction Instance = new PageCustomizationTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PageExtensionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PageExtensionTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_PAGEEXTENSION; Invoke("pageextension") gives
    /// T_PAGEEXTENSION("pageextension").
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PAGEEXTENSION(Item); }
    internal static readonly PageExtensionTokenFunction Instance = new PageExtensionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PartTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PartTokenFunction() { }
    /// <summary>
    /// Builds T_PART.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PART(Item); }
    internal static readonly PartTokenFunction Instance = new PartTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PermissionSetTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PermissionSetTokenFunction() { }
    /// <summary>
    /// Produces T_PERMISSIONSET; the extension form is the separate T_PERMISSIONSETEXTENSION case
    /// built by the next class.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PERMISSIONSET(Item); }
    internal static readonly PermissionSetTokenFunction Instance = new PermissionSetTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class PermissionSetExtensionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal PermissionSetExtensionTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_PERMISSIONSETEXTENSION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PERMISSIONSETEXTENSION(Item); }
    internal static readonly PermissionSetExtensionTokenFunction Instance = new PermissionSetExtensionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ProcedureTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ProcedureTokenFunction() { }
    /// <summary>
    /// Builds T_PROCEDURE carrying the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PROCEDURE(Item); }
    internal static readonly ProcedureTokenFunction Instance = new ProcedureTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ProfileTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ProfileTokenFunction() { }
    /// <summary>
    /// Produces T_PROFILE; ProfileExtensionTokenFunction below yields T_PROFILEEXTENSION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PROFILE(Item); }
    internal static readonly ProfileTokenFunction Instance = new ProfileTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ProfileExtensionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ProfileExtensionTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_PROFILEEXTENSION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PROFILEEXTENSION(Item); }
    internal static readonly ProfileExtensionTokenFunction Instance = new ProfileExtensionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ProtectedTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ProtectedTokenFunction() { }
    /// <summary>
    /// Builds T_PROTECTED.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_PROTECTED(Item); }
    internal static readonly ProtectedTokenFunction Instance = new ProtectedTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class QueryTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal QueryTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_QUERY.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_QUERY(Item); }
    internal static readonly QueryTokenFunction Instance = new QueryTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class RecordTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal RecordTokenFunction() { }
    /// <summary>
    /// Produces T_RECORD holding the argument.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_RECORD(Item); }
    internal static readonly RecordTokenFunction Instance = new RecordTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class RenderingTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal RenderingTokenFunction() { }
    /// <summary>
    /// Builds T_RENDERING.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_RENDERING(Item); }
    internal static readonly RenderingTokenFunction Instance = new RenderingTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class RepeatTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal RepeatTokenFunction() { }
    /// <summary>
    /// Produces T_REPEAT; RepeaterTokenFunction below creates the distinct T_REPEATER case.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_REPEAT(Item); }
    internal static readonly RepeatTokenFunction Instance = new RepeatTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class RepeaterTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal RepeaterTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_REPEATER.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_REPEATER(Item); }
    internal static readonly RepeaterTokenFunction Instance = new RepeaterTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ReportTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ReportTokenFunction() { }
    /// <summary>
    /// Builds T_REPORT; the extension form is T_REPORTEXTENSION, made by the next class.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_REPORT(Item); }
    internal static readonly ReportTokenFunction Instance = new ReportTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class ReportExtensionTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal ReportExtensionTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_REPORTEXTENSION.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_REPORTEXTENSION(Item); }
    internal static readonly ReportExtensionTokenFunction Instance = new ReportExtensionTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class RequestPageTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal RequestPageTokenFunction() { }
    /// <summary>
    /// Produces T_REQUESTPAGE, separate from T_PAGE even though both names contain "page".
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_REQUESTPAGE(Item); }
    internal static readonly RequestPageTokenFunction Instance = new RequestPageTokenFunction();
  
  }
  [global::System.Serializable]
  internal sealed class SchemaTokenFunction : global::Microsoft.FSharp.Core.FSharpFunc<string,Vallavan.Syntax.Parser.token> {
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal SchemaTokenFunction() { }
    /// <summary>
    /// Wraps the string as T_SCHEMA, like every converter above: one factory call with the argument
    /// as payload and no other work.
    /// </summary>
    public override Vallavan.Syntax.Parser.token Invoke(string Item) { return Vallavan.Syntax.Parser.token.NewT_SCHEMA(Item); }
    /// <summary>
    /// Shared T_SCHEMA converter, initialised once with its type like each Instance in this class.
    /// </summary>
    internal static readonly SchemaTokenFunction Instance = new SchemaTokenFunction();
  
  }
}
