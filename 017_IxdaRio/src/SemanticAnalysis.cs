/*
 * Supplies the per-node callbacks for a fold over report extension, table, table extension and
 * query declarations, each turning child results that were already folded into a sequence of Link
 * values. Every callback is an F# curried function: a Folder class takes up to five arguments in
 * one optimized Invoke. Where a node has a sixth argument, the Folder returns a companion Links
 * closure that captures the first five and is then invoked with the remaining one. Child results
 * arrive as Folded values whose Result is a link sequence, and the callbacks join these with
 * Seq.append, which yields them lazily in argument order. No positions argument ever changes a
 * result, and each Folder holds no state and is shared through its static Instance.
 */
using Vallavan.Folder;
using System.Diagnostics;

namespace IxdaRio;

public static partial class DeclarationSearch
{
/// <summary>
/// Callback for a report extension node. Its first five curried arguments are the node path, an
/// integer id, a name, an object reference and the folded body. The sixth, a positions array, is
/// taken by the ReportExtensionLinks closure this class returns, because FSharp.Core optimized
/// closures accept at most five arguments in one Invoke. The folded body combines properties,
/// optional data set changes, an optional tuple with page extension layout and actions, optional
/// rendering and labels, and a code tuple of variable declarations, procedure, event and positions.
/// </summary>
[System.Serializable]
internal sealed class ReportExtensionFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,int,string,Vallavan.Syntax.ObjectReference,Folded<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>,Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,Vallavan.Syntax.Identifier,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>>
{
/// <summary>
/// Sets nothing, since the class has no instance fields, so the single Instance below behaves the
/// same as any new object would.
/// </summary>
internal ReportExtensionFolder()
{
}

/// <summary>
/// Does no work of its own: it captures the five arguments in a new ReportExtensionLinks, so rebacc
/// is only read when that closure later receives the positions. Each call allocates one closure.
/// </summary>
public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>,Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,Vallavan.Syntax.Identifier,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> rebacc) => 
new DeclarationSearch.ReportExtensionLinks(this, ctx, id, name, oref, rebacc);

/// <summary>
/// Shared singleton; having no fields, it can serve every report extension node.
/// </summary>
internal static readonly DeclarationSearch.ReportExtensionFolder Instance = new DeclarationSearch.ReportExtensionFolder();
}

/// <summary>
/// Second stage of the report extension callback: a function from the positions array to the links,
/// holding what the folder captured.
/// </summary>
[System.Serializable]
internal sealed class ReportExtensionLinks:Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{

/// <summary>
/// The array p is never read, so any positions, including an empty array, give the same sequence.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
{
// The report extension's links are exactly those already gathered for its body; nothing is added
// for the extension node itself.
return rebacc.Result;
}

/// <summary>
/// Copies each argument into the public field of the same name; Owner keeps the folder that created
/// this closure.
/// </summary>
internal ReportExtensionLinks(DeclarationSearch.ReportExtensionFolder a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>,Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,Vallavan.Syntax.Identifier,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> rebacc)
{
this.Owner = a;
this.ctx = ctx;
this.id = id;
this.name = name;
this.oref = oref;
this.rebacc = rebacc;
}

/// <summary>
/// Back reference to the creating folder, hidden from debugger variable views by the attribute.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public DeclarationSearch.ReportExtensionFolder Owner;
/// <summary>
/// The node path, id, name and object reference are kept as captured, but Invoke reads only rebacc,
/// so their values do not change the returned links.
/// </summary>
public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
public int id;
public string name;
public Vallavan.Syntax.ObjectReference oref;
/// <summary>
/// Folded report extension body; its Result is the sequence Invoke hands back.
/// </summary>
public Folded<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>,Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,Vallavan.Syntax.Identifier,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> rebacc;
}

/// <summary>
/// Callback for a table body. Its five-argument Invoke receives the node path and the folded
/// properties, fields, keys and optional field groups. The sixth argument, the folded code tuple,
/// goes to the TableBodyLinks closure it returns, which joins all the link sequences.
/// </summary>
[System.Serializable]
internal sealed class TableBodyFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Folded<Vallavan.Syntax.Fields,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Folded<Vallavan.Syntax.Keys,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.FieldGroups,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>>,Microsoft.FSharp.Core.FSharpFunc<Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>>
{
/// <summary>
/// No state to set; the shared Instance is used for every table body.
/// </summary>
internal TableBodyFolder()
{
}

/// <summary>
/// Only captures the five arguments; no child Result is read until the returned closure is invoked
/// with the code links.
/// </summary>
public override Microsoft.FSharp.Core.FSharpFunc<Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> pacc, Folded<Vallavan.Syntax.Fields,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> facc, Folded<Vallavan.Syntax.Keys,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> kacc, Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.FieldGroups,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>> gacc) => 
new DeclarationSearch.TableBodyLinks(this, ctx, pacc, facc, kacc, gacc);

/// <summary>
/// Shared singleton; the folder has no fields, so one instance fits all calls.
/// </summary>
internal static readonly DeclarationSearch.TableBodyFolder Instance = new DeclarationSearch.TableBodyFolder();
}

/// <summary>
/// Second stage of the table body callback, mapping the folded code tuple to the full link sequence
/// of the table body.
/// </summary>
[System.Serializable]
internal sealed class TableBodyLinks:Microsoft.FSharp.Core.FSharpFunc<Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{

/// <summary>
/// Appends in a fixed order: properties, fields, keys, field groups when present, and the code
/// links from cacc last. Seq.append is lazy, so the child sequences are enumerated only when, and
/// each time, the caller enumerates the result. For example, one property link, two field links, no
/// key links, gacc None and three code links yield six links in that order.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> cacc)
{
var links = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(this.pacc.Result, this.facc.Result), this.kacc.Result);
// An F# option of None is represented as null, so this check detects a table body without field
// groups; reading gacc.Value without it would throw a NullReferenceException.
if ((object)this.gacc != null)
{
// Field group links go after keys and before the code links.
links = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(links, this.gacc.Value.Result);
}
// Code links from cacc always come last, whether or not field groups were present.
return Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(links, cacc.Result);
}

/// <summary>
/// Copies each argument into its same-named field; Owner records the creating folder.
/// </summary>
internal TableBodyLinks(DeclarationSearch.TableBodyFolder a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> pacc, Folded<Vallavan.Syntax.Fields,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> facc, Folded<Vallavan.Syntax.Keys,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> kacc, Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.FieldGroups,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>> gacc)
{
this.Owner = a;
this.ctx = ctx;
this.pacc = pacc;
this.facc = facc;
this.kacc = kacc;
this.gacc = gacc;
}

/// <summary>
/// Back reference to the creating folder, hidden from debugger views by the attribute.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public DeclarationSearch.TableBodyFolder Owner;
/// <summary>
/// Node path captured with the other arguments; the join in Invoke does not read it.
/// </summary>
public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
/// <summary>
/// Folded properties; their links open the joined sequence.
/// </summary>
public Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> pacc;
/// <summary>
/// Folded fields; their links follow the properties.
/// </summary>
public Folded<Vallavan.Syntax.Fields,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> facc;
/// <summary>
/// Folded keys; their links follow the fields.
/// </summary>
public Folded<Vallavan.Syntax.Keys,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> kacc;
/// <summary>
/// Optional folded field groups; null stands for None, in which case they add nothing and the code
/// links follow the keys directly.
/// </summary>
public Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.FieldGroups,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>> gacc;
}

/// <summary>
/// Callback for a whole table: node path, id, name, folded table body and positions are exactly
/// five arguments. They fit in one optimized Invoke, so no second closure is needed and the links
/// are returned at once.
/// </summary>
[System.Serializable]
internal sealed class TableFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,int,string,Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// No state to set; the shared Instance serves every table.
/// </summary>
internal TableFolder()
{
}

/// <summary>
/// ctx, id, name and p are not read; the table's links are those gathered for its body of
/// properties, fields, keys, optional field groups and code tuple.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> tbacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => tbacc.Result;

/// <summary>
/// Shared singleton; the folder has no fields.
/// </summary>
internal static readonly DeclarationSearch.TableFolder Instance = new DeclarationSearch.TableFolder();
}

/// <summary>
/// Callback for a table extension. It has the same body type as TableFolder plus an ObjectReference
/// argument, which pushes the positions to a sixth argument handled by the TableExtensionLinks
/// closure this class returns.
/// </summary>
[System.Serializable]
internal sealed class TableExtensionFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,int,string,Vallavan.Syntax.ObjectReference,Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>>
{
/// <summary>
/// No state to set; the shared Instance serves every table extension.
/// </summary>
internal TableExtensionFolder()
{
}

/// <summary>
/// Only captures the five arguments; tbacc is read later, when the returned closure receives the
/// positions.
/// </summary>
public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference bid, Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> tbacc) => 
new DeclarationSearch.TableExtensionLinks(this, ctx, id, name, bid, tbacc);

/// <summary>
/// Shared singleton; the folder has no fields.
/// </summary>
internal static readonly DeclarationSearch.TableExtensionFolder Instance = new DeclarationSearch.TableExtensionFolder();
}

/// <summary>
/// Second stage of the table extension callback: a function from the positions array to the
/// extension's links.
/// </summary>
[System.Serializable]
internal sealed class TableExtensionLinks:Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{

/// <summary>
/// The array p is never read, so the result is the same for any positions.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
{
// The extension's links are those of its folded body alone; nothing is added for the extension
// node or its object reference.
return tbacc.Result;
}

/// <summary>
/// Copies each argument into its same-named field; Owner records the creating folder.
/// </summary>
internal TableExtensionLinks(DeclarationSearch.TableExtensionFolder a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference bid, Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> tbacc)
{
this.Owner = a;
this.ctx = ctx;
this.id = id;
this.name = name;
this.bid = bid;
this.tbacc = tbacc;
}

/// <summary>
/// Back reference to the creating folder, hidden from debugger views by the attribute.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public DeclarationSearch.TableExtensionFolder Owner;
public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
public int id;
public string name;
/// <summary>
/// Object reference given to the table extension; Invoke does not read it, nor ctx, id or name.
/// </summary>
public Vallavan.Syntax.ObjectReference bid;
/// <summary>
/// Folded table extension body; its Result is the sequence Invoke returns.
/// </summary>
public Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.Fields,Vallavan.Syntax.Keys,Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> tbacc;
}

/// <summary>
/// Callback for a query body: node path plus folded properties, query elements and code tuple are
/// four arguments. They fit in one optimized Invoke, so the joined links are returned directly with
/// no second closure.
/// </summary>
[System.Serializable]
internal sealed class QueryBodyFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Folded<Vallavan.Syntax.QueryElements,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// No state to set; the shared Instance serves every query body.
/// </summary>
internal QueryBodyFolder()
{
}

/// <summary>
/// Joins lazily in the order properties, query elements, code, leaving ctx unread. For example, two
/// property links, no element links and one code link yield three links, the two property links
/// first.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> pacc, Folded<Vallavan.Syntax.QueryElements,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> eacc, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> cacc) => Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(pacc.Result, eacc.Result), cacc.Result);

/// <summary>
/// Shared singleton; the folder has no fields.
/// </summary>
internal static readonly DeclarationSearch.QueryBodyFolder Instance = new DeclarationSearch.QueryBodyFolder();
}

[System.Serializable]
internal sealed partial class QueryFolder:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,int,string,Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.QueryElements,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// No state to set; the folder has no instance fields.
/// </summary>
internal QueryFolder()
{
}

/// <summary>
/// Positions are ignored. The result is exactly the query body's links.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Folded<System.Tuple<Vallavan.Syntax.Property,Vallavan.Syntax.QueryElements,System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.ProcedureDeclaration,Vallavan.Syntax.EventDeclaration,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>> qbacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
{
// ctx, id and name, like the positions, do not affect what is returned.
return qbacc.Result;
}
}
}
