/*
 * Turns a flat list of callee sites into the node trees returned by a find-callees tool. Sites are
 * grouped by target object, which is the callee declaration's own object when it names one and the
 * calling source object otherwise. Within each object, sites are grouped again by callee
 * declaration, giving object, declaration and code-line nodes, with line text only when requested.
 * Other helpers build count-only object headers, unresolved-call leaves capped at 500, and a count
 * of distinct callees based on string keys. Path strings carry a "prism:" prefix, and any
 * exception while building a path yields no path instead of propagating.
 */
namespace Vallavan.Services.ModelContextProtocol.Tools;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using WorkspaceQuery = Vallavan.Services.WorkspaceQuery;

internal static partial class FindCalleesHelpers
{
/// <summary>
/// Gives the object behind a callee declaration: the wrapped object for an external reference or an
/// object reference. Every other declaration kind, such as a system function, yields None, and
/// callers then fall back to the calling site's source object.
/// </summary>
internal static FSharpOption<ObjectReference> calleeObjectReference(DeclarationReference calleeDecl)
{
  if (calleeDecl.Tag == DeclarationReference.Tags.ExternalReference)
  {
    DeclarationReference.ExternalReference externalRef = (DeclarationReference.ExternalReference)calleeDecl;
    return FSharpOption<ObjectReference>.Some(externalRef.Item1.Object);
  }
  else if (calleeDecl.Tag == DeclarationReference.Tags.ObjectReference)
  {
    DeclarationReference.ObjectReference objectRef = (DeclarationReference.ObjectReference)calleeDecl;
    return FSharpOption<ObjectReference>.Some(objectRef.Item.Object);
  }
  else
  {
    // In F# a null option is None, so callers test the result with "is null".
    return null;
  }
}


/// <summary>
/// Builds one declaration node for a group of sites that share a callee declaration. The label is
/// picked in order: system function name, then the Prism path step label, then the identifier name,
/// then the fixed text "(declaration)".
/// </summary>
internal static FindReferencesMcpData.DeclarationNode toDeclarationNode(WorkspaceSymbolIndex symbols, bool includeLineText, DeclarationReference calleeDecl, FSharpList<WorkspaceQuery.CalleeSite> sites)
{
  string display;
  if (calleeDecl.Tag == DeclarationReference.Tags.SystemFunctionDeclarationReference)
  {
    DeclarationReference.SystemFunctionDeclarationReference systemRef = (DeclarationReference.SystemFunctionDeclarationReference)calleeDecl;
    BuiltInFunctionDefinition func = systemRef.Item1;
    display = func.Name;
  }
  else
  {
    FSharpValueOption<Tuple<PrismPathStepKind, string>> step = PrismToolServiceHelper.tryDeclPrismPathStep(calleeDecl);
    if (step.IsValueSome)
    {
      display = step.Item.Item2;
    }
    else
    {
      FSharpValueOption<Identifier> identifier = calleeDecl.TryIdentifier;
      if (identifier.IsSome)
      {
        display = identifier.Value.Name;
      }
      else
      {
        display = "(declaration)";
      }
    }
  }

  // Reading sites.Head requires a non-empty list. The groups produced by ListModule.GroupBy in
  // toObjectNode are never empty, so that caller always satisfies this.
  FSharpOption<string> path = FindCalleesHelpers.calleePrismPath(symbols, calleeDecl, sites.Head.sourceObject);
  FSharpList<FindReferencesMcpData.CodeLineNode> flatInstances = ListModule.Map<WorkspaceQuery.CalleeSite, FindReferencesMcpData.CodeLineNode>(new FindCalleesHelpers.CalleeToCodeLineFunc(includeLineText), sites);
  return new FindReferencesMcpData.DeclarationNode(display, flatInstances.TailOrNull is null, path, null, flatInstances);
}


/// <summary>
/// Builds a full object node for one target object, with the object's sites split into one
/// declaration node per distinct callee declaration.
/// </summary>
internal static FindReferencesMcpData.ObjectNode toObjectNode(WorkspaceSymbolIndex symbols, bool includeLineText, ObjectReference oref, FSharpList<WorkspaceQuery.CalleeSite> sites)
{
  string name;
  var lookup = symbols.Lookup(oref);
  if (!(lookup is null))
  {
    name = lookup.Value.Name;
  }
  else
  {
    // When the index has no entry for the object, the name stays empty, but a path is still
    // attempted with that empty name.
    name = "";
  }

  ObjectType t = PrismToolServiceHelper.objectTypeOfRef(oref);
  FSharpOption<PrismPath> path;
  // Building the path may throw for some names or kinds. Any exception leaves the node without a
  // path instead of failing the whole result.
  try
  {
    path = FSharpOption<PrismPath>.Some(PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(t), name));
  }
  catch (Exception)
  {
    path = null;
  }

  FSharpOption<string> str;
  if (!(path is null))
  {
    PrismPath objectPath = path.Value;
    str = FSharpOption<string>.Some("prism:" + objectPath.ToString());
  }
  else
  {
    str = null;
  }

  // GroupBy keeps groups in order of each key's first occurrence, so callees appear in the order
  // they were first called.
  FSharpList<FindReferencesMcpData.DeclarationNode> declaredCallees = ListModule.Map<Tuple<DeclarationReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.DeclarationNode>(new FindCalleesHelpers.DeclarationNodeBuilder(symbols, includeLineText), ListModule.GroupBy<WorkspaceQuery.CalleeSite, DeclarationReference>(CalleeDeclarationSelector.Instance, sites));
  // The trailing null leaves the site count unset. Only header nodes from ObjectHeaderBuilder
  // carry a count.
  return new FindReferencesMcpData.ObjectNode(Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule.toData(t), name, PrismToolServiceHelper.tryObjectId(oref), str, declaredCallees, null);
}


  // One declaration-less node per object reference, carrying its site count.
internal static FSharpList<FindReferencesMcpData.ObjectNode> buildObjectHeaders(FSharpList<WorkspaceQuery.CalleeSite> sites, WorkspaceSymbolIndex symbols)
{
  // Groups by the same target rule as buildObjects, so headers and full object nodes line up one
  // for one on the same input.
  return ListModule.Map<Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.ObjectNode>(new FindCalleesHelpers.ObjectHeaderBuilder(symbols), ListModule.GroupBy<WorkspaceQuery.CalleeSite, ObjectReference>(CalleeTargetObjectSelector.Instance, sites));
}


/// <summary>
/// Full counterpart of buildObjectHeaders: each object group is expanded through toObjectNode into
/// declaration and code-line nodes.
/// </summary>
internal static FSharpList<FindReferencesMcpData.ObjectNode> buildObjects(FSharpList<WorkspaceQuery.CalleeSite> sites, WorkspaceSymbolIndex symbols, bool includeLineText)
{
  return ListModule.Map<Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.ObjectNode>(new FindCalleesHelpers.ObjectNodeBuilder(symbols, includeLineText), ListModule.GroupBy<WorkspaceQuery.CalleeSite, ObjectReference>(CalleeTargetObjectPicker.Instance, sites));
}


  // Leaf nodes for unresolved calls; capped at 500.
internal static FSharpList<FindCalleesMcpData.UnresolvedCallNode> toUnresolvedNodes(bool includeLineText, FSharpList<WorkspaceQuery.CalleeSite> sites)
{
  // Truncate keeps the first 500 sites in list order before mapping, so sites past the cap are
  // never turned into nodes. Shorter lists pass through whole.
  return ListModule.Map<WorkspaceQuery.CalleeSite, FindCalleesMcpData.UnresolvedCallNode>(new FindCalleesHelpers.UnresolvedCallNodeBuilder(includeLineText), ListModule.Truncate<WorkspaceQuery.CalleeSite>(500, sites));
}


/// <summary>
/// Counts distinct callees rather than sites. For example, three calls to the same system function
/// abs all map to the key "system|abs" and count once.
/// </summary>
internal static int reachableCountOf(FSharpList<WorkspaceQuery.CalleeSite> sites)
{
  FSharpList<string> keys = ListModule.Map<WorkspaceQuery.CalleeSite, string>(CalleeKeyFormatter.Instance, sites);
  return SetModule.Count<string>(new FSharpSet<string>(keys));
}


/// <summary>
/// Builds a "prism:" path for a callee: the object's path, extended by the declaration's step when
/// it has one. It returns None if the object is not in the index or if either path step throws.
/// </summary>
internal static FSharpOption<string> PrismPathForCallee(WorkspaceSymbolIndex symbols, DeclarationReference calleeDecl, FSharpOption<ObjectReference> matchValue, Unit unitVar)
{
  // Requires matchValue to be Some; reading .Value on None (null) throws.
  ObjectReference oref = matchValue.Value;
  var lookup = symbols.Lookup(oref);
  if (lookup is null)
  {
    return null;
  }

  var node = lookup.Value;
  ObjectType t = PrismToolServiceHelper.objectTypeOfRef(oref);
  string name = node.Name;
  FSharpOption<PrismPath> path;
  try
  {
    path = FSharpOption<PrismPath>.Some(PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(t), name));
  }
  catch (Exception)
  {
    path = null;
  }

  if (path is null)
  {
    return null;
  }

  PrismPath objPath = path.Value;
  FSharpValueOption<Tuple<PrismPathStepKind, string>> step = PrismToolServiceHelper.tryDeclPrismPathStep(calleeDecl);
  // A declaration with no Prism step is addressed by its object's path alone.
  if (step.IsValueNone)
  {
    return FSharpOption<string>.Some("prism:" + objPath.ToString());
  }

  PrismPathStepKind stepKind = step.Item.Item1;
  string label = step.Item.Item2;
  try
  {
    // Adding the step can throw, just as building the object path can, and that case also yields
    // None.
    PrismPath calleePath = objPath.Add(stepKind, label);
    return FSharpOption<string>.Some("prism:" + calleePath.ToString());
  }
  catch (Exception)
  {
    return null;
  }
}


/// <summary>
/// Function object that lets toCodeLineNode run inside ListModule.Map, carrying the includeLineText
/// flag with it.
/// </summary>
internal sealed class CalleeToCodeLineFunc : FSharpFunc<WorkspaceQuery.CalleeSite, FindReferencesMcpData.CodeLineNode>
{
  public bool includeLineText;
  internal CalleeToCodeLineFunc(bool includeLineText)
  {
    this.includeLineText = includeLineText;
  }

  public override FindReferencesMcpData.CodeLineNode Invoke(WorkspaceQuery.CalleeSite s)
  {
    return FindCalleesHelpers.toCodeLineNode(s, includeLineText);
  }
}


/// <summary>
/// Function object for ListModule.Map that unpacks a (declaration, sites) group and passes it to
/// toDeclarationNode with the captured index and flag.
/// </summary>
internal sealed class DeclarationNodeBuilder : FSharpFunc<Tuple<DeclarationReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.DeclarationNode>
{
  public WorkspaceSymbolIndex symbols;
  public bool includeLineText;
  internal DeclarationNodeBuilder(WorkspaceSymbolIndex symbols, bool includeLineText)
  {
    this.symbols = symbols;
    this.includeLineText = includeLineText;
  }

  public override FindReferencesMcpData.DeclarationNode Invoke(Tuple<DeclarationReference, FSharpList<WorkspaceQuery.CalleeSite>> tupledArg)
  {
    DeclarationReference decl = tupledArg.Item1;
    FSharpList<WorkspaceQuery.CalleeSite> group = tupledArg.Item2;
    return FindCalleesHelpers.toDeclarationNode(symbols, includeLineText, decl, group);
  }

}


/// <summary>
/// Stateless grouping key that selects each site's callee declaration. One shared Instance is
/// created in the static constructor and reused.
/// </summary>
internal sealed class CalleeDeclarationSelector : FSharpFunc<WorkspaceQuery.CalleeSite, DeclarationReference>
{
  internal CalleeDeclarationSelector()
  {
  }

  public override DeclarationReference Invoke(WorkspaceQuery.CalleeSite s)
  {
    return s.calleeDeclaration;
  }

  internal static readonly FindCalleesHelpers.CalleeDeclarationSelector Instance = null;
  static CalleeDeclarationSelector()
  {
    var localInstance = new FindCalleesHelpers.CalleeDeclarationSelector();
    Instance = localInstance;
  }
}


/// <summary>
/// Builds a header-only object node. Its name and path are worked out the same way as in
/// toObjectNode, but no declaration nodes are built.
/// </summary>
internal sealed class ObjectHeaderBuilder : FSharpFunc<Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.ObjectNode>
{
  public WorkspaceSymbolIndex symbols;
  internal ObjectHeaderBuilder(WorkspaceSymbolIndex symbols)
  {
    this.symbols = symbols;
  }

  public override FindReferencesMcpData.ObjectNode Invoke(Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>> tupledArg)
  {
    ObjectReference oref = tupledArg.Item1;
    FSharpList<WorkspaceQuery.CalleeSite> siteGroup = tupledArg.Item2;
    string name;
    var lookup = symbols.Lookup(oref);
    if (!(lookup is null))
    {
      name = lookup.Value.Name;
    }
    else
    {
      name = "";
    }

    ObjectType t = PrismToolServiceHelper.objectTypeOfRef(oref);
    FSharpOption<PrismPath> path;
    try
    {
      path = FSharpOption<PrismPath>.Some(PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(t), name));
    }
    catch (Exception)
    {
      path = null;
    }

    FSharpOption<string> str;
    if (!(path is null))
    {
      PrismPath objectPath = path.Value;
      str = FSharpOption<string>.Some("prism:" + objectPath.ToString());
    }
    else
    {
      str = null;
    }

    // The empty callee list plus the group's length carry the site count in place of the
    // per-declaration detail; for example, a group of four sites gives a count of 4.
    return new FindReferencesMcpData.ObjectNode(Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule.toData(t), name, PrismToolServiceHelper.tryObjectId(oref), str, FSharpList<FindReferencesMcpData.DeclarationNode>.Empty, FSharpOption<int>.Some(siteGroup.Length));
  }

}


/// <summary>
/// Grouping key for headers. For example, a call to an external routine groups under that routine's
/// object, while a call to a system function groups under the calling object.
/// </summary>
internal sealed class CalleeTargetObjectSelector : FSharpFunc<WorkspaceQuery.CalleeSite, ObjectReference>
{
  internal CalleeTargetObjectSelector()
  {
  }

  public override ObjectReference Invoke(WorkspaceQuery.CalleeSite s)
  {
    FSharpOption<ObjectReference> calleeRef = FindCalleesHelpers.calleeObjectReference(s.calleeDeclaration);
    if (!(calleeRef is null))
    {
      return calleeRef.Value;
    }
    else
    {
      return s.sourceObject;
    }
  }

  internal static readonly FindCalleesHelpers.CalleeTargetObjectSelector Instance = null;
  static CalleeTargetObjectSelector()
  {
    var localInstance = new FindCalleesHelpers.CalleeTargetObjectSelector();
    Instance = localInstance;
  }
}


internal sealed class ObjectNodeBuilder : FSharpFunc<Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>>, FindReferencesMcpData.ObjectNode>
{
  public WorkspaceSymbolIndex symbols;
  public bool includeLineText;
  internal ObjectNodeBuilder(WorkspaceSymbolIndex symbols, bool includeLineText)
  {
    this.symbols = symbols;
    this.includeLineText = includeLineText;
  }

  public override FindReferencesMcpData.ObjectNode Invoke(Tuple<ObjectReference, FSharpList<WorkspaceQuery.CalleeSite>> tupledArg)
  {
    ObjectReference oref = tupledArg.Item1;
    FSharpList<WorkspaceQuery.CalleeSite> siteGroup = tupledArg.Item2;
    return FindCalleesHelpers.toObjectNode(symbols, includeLineText, oref, siteGroup);
  }

}


/// <summary>
/// Applies the same target rule as CalleeTargetObjectSelector and is used by buildObjects.
/// </summary>
internal sealed class CalleeTargetObjectPicker : FSharpFunc<WorkspaceQuery.CalleeSite, ObjectReference>
{
  internal CalleeTargetObjectPicker()
  {
  }

  public override ObjectReference Invoke(WorkspaceQuery.CalleeSite s)
  {
    FSharpOption<ObjectReference> calleeRef = FindCalleesHelpers.calleeObjectReference(s.calleeDeclaration);
    if (!(calleeRef is null))
    {
      return calleeRef.Value;
    }
    else
    {
      return s.sourceObject;
    }
  }

  internal static readonly FindCalleesHelpers.CalleeTargetObjectPicker Instance = null;
  static CalleeTargetObjectPicker()
  {
    var localInstance = new FindCalleesHelpers.CalleeTargetObjectPicker();
    Instance = localInstance;
  }
}


/// <summary>
/// Turns one site into an unresolved-call leaf: the callee's identifier name (or empty), the call
/// line number, and the line text only when includeLineText is set.
/// </summary>
internal sealed class UnresolvedCallNodeBuilder : FSharpFunc<WorkspaceQuery.CalleeSite, FindCalleesMcpData.UnresolvedCallNode>
{
  public bool includeLineText;
  internal UnresolvedCallNodeBuilder(bool includeLineText)
  {
    this.includeLineText = includeLineText;
  }

  public override FindCalleesMcpData.UnresolvedCallNode Invoke(WorkspaceQuery.CalleeSite s)
  {
    string text;
    string note;
    // The declaration is localized first, and both the tag test and the identifier lookup use the
    // localized form.
    DeclarationReference localized = s.calleeDeclaration.Localize;
    if (localized.Tag == DeclarationReference.Tags.UnresolvableReference)
    {
      DeclarationReference.UnresolvableReference unresolvable = (DeclarationReference.UnresolvableReference)localized;
      // The unresolvable reference carries the identifier and the scope it was looked up in, but
      // no note text, so the note stays empty here as for all other references.
      note = "";
      Identifier identifier = unresolvable.Item1;
      text = identifier.Name;
    }
    else
    {
      FSharpValueOption<Identifier> identifier = localized.TryIdentifier;
      if (identifier.IsSome)
      {
        text = identifier.Value.Name;
      }
      else
      {
        text = "";
      }

      note = "";
    }

    string display = text;
    // Every leaf gets a line number, whether or not line text is included.
    FSharpOption<int> line = FSharpOption<int>.Some(s.callLineNo);
    string ctxt;
    if (includeLineText)
    {
      ctxt = s.callLineText;
    }
    else
    {
      ctxt = "";
    }

    return new FindCalleesMcpData.UnresolvedCallNode(display, line, ctxt, note);
  }

}


/// <summary>
/// Wraps the final string-to-string stage of a curried format function so it can be invoked as a
/// separate FSharpFunc.
/// </summary>
internal sealed class StringFormatPartial : FSharpFunc<string, string>
{
  public FSharpFunc<string, string> InnerFunc;
  internal StringFormatPartial(FSharpFunc<string, string> innerFunc)
  {
    this.InnerFunc = innerFunc;
  }

  public override string Invoke(string text)
  {
    return this.InnerFunc.Invoke(text);
  }
}


/// <summary>
/// Applies a curried formatter to an object reference and returns the remaining name stage wrapped
/// in a StringFormatPartial.
/// </summary>
internal sealed class ObjectRefFormatter : FSharpFunc<ObjectReference, FSharpFunc<string, string>>
{
  public FSharpFunc<ObjectReference, FSharpFunc<string, string>> InnerFunc;
  internal ObjectRefFormatter(FSharpFunc<ObjectReference, FSharpFunc<string, string>> innerFunc)
  {
    this.InnerFunc = innerFunc;
  }

  public override FSharpFunc<string, string> Invoke(ObjectReference objectRef)
  {
    FSharpFunc<string, string> nameFormatter = this.InnerFunc.Invoke(objectRef);
    return new StringFormatPartial(nameFormatter);
  }
}


/// <summary>
/// Makes the deduplication key used by reachableCountOf. System functions key on "system|" plus
/// their name. Every other callee keys on its target object and identifier name, so equal names on
/// different objects stay distinct.
/// </summary>
internal sealed class CalleeKeyFormatter : FSharpFunc<WorkspaceQuery.CalleeSite, string>
{
  internal CalleeKeyFormatter()
  {
  }

  public override string Invoke(WorkspaceQuery.CalleeSite s)
  {
    string name;
    FSharpValueOption<Identifier> identifier = s.calleeDeclaration.Localize.TryIdentifier;
    if (identifier.IsSome)
    {
      name = identifier.Value.Name;
    }
    else
    {
      name = "";
    }

    string nm = name;
    // System functions are keyed by name alone, so the name worked out above is not used on this
    // branch.
    if (s.calleeDeclaration.Localize.Tag == DeclarationReference.Tags.SystemFunctionDeclarationReference)
    {
      return "system|" + ((DeclarationReference.SystemFunctionDeclarationReference)s.calleeDeclaration.Localize).Item1.Name;
    }
    else
    {
      ObjectReference objRef;
      FSharpOption<ObjectReference> calleeRef = FindCalleesHelpers.calleeObjectReference(s.calleeDeclaration);
      if (calleeRef is null)
      {
        objRef = s.sourceObject;
      }
      else
      {
        objRef = calleeRef.Value;
      }

      // "%A" prints the object reference in F# structural form and "%s" appends the identifier
      // name, giving keys such as "<object text>|name".
      FSharpFunc<ObjectReference, FSharpFunc<string, string>> keyFormat = PrintfModule.PrintFormatToStringThen<FSharpFunc<ObjectReference, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<ObjectReference, FSharpFunc<string, string>>, Unit, string, string, Tuple<ObjectReference, string>>("%A|%s"));
      return FSharpFunc<ObjectReference, string>.InvokeFast<string>(new ObjectRefFormatter(keyFormat), objRef, nm);
    }
  }

  internal static readonly FindCalleesHelpers.CalleeKeyFormatter Instance = null;
  static CalleeKeyFormatter()
  {
    var localInstance = new FindCalleesHelpers.CalleeKeyFormatter();
    Instance = localInstance;
  }
}
}
