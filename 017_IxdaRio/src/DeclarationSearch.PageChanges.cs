/*
 * Merges the link sequences already computed for the child parts of page-extension syntax
 * (control, action and view changes) into one sequence per node. Each class is a callback that
 * receives a NodePath context and the Folded results of a node's children, reads each child's
 * Result and joins them with SeqModule.Append in a fixed order, so links come out in the order the
 * children are passed. Stateless callbacks are reached through one shared Instance each, the two
 * Initial classes return a seed sequence given at construction, and PageExtensionLinksClosure
 * reads the accumulators held in its fields pelacc, peaacc, pacc and cacc. None of the callbacks
 * here use the NodePath, position, positioning or keyword identifier they receive, so the output
 * depends only on the child results.
 */
namespace IxdaRio;
public static partial class DeclarationSearch{
internal sealed partial class PageExtensionLinksClosure:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>{
/// <summary>
/// Builds the page-extension node's links from the field accumulators, ignoring keywordId and p:
/// pacc first, then pelacc if present, then peaacc if present, then cacc last. For example, if pacc
/// yields a, pelacc is null, peaacc yields b and cacc yields c, the result yields a, b, c.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(Vallavan.Syntax.Identifier keywordId,System.Collections.Immutable.ImmutableArray<
Vallavan.Syntax.Position>p)
{
// A null pelacc contributes nothing; otherwise the Result under its Value is appended after pacc's
// links, so pacc's links always lead.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>withLayout=
pelacc==null
?
pacc.Result
:
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(pacc.Result,
pelacc.Value.Result);
// Same null test for peaacc, applied to the sequence built so far, so these links land after both
// pacc's and pelacc's.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>withActions=
peaacc==null
?
withLayout
:
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(withLayout,
peaacc.Value.Result);
// cacc has no null test and is always appended last. Because SeqModule.Append is lazy, none of the
// four sequences is enumerated here; they are walked each time the caller enumerates the result.
return
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
withActions,
cacc.Result);
}
}
/// <summary>
/// Passes a concrete control change's folded links through unchanged; the position array is
/// accepted only to fit the callback's shape.
/// </summary>
[System.Serializable]
internal sealed class ConcreteControlChangeResult:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Immutable.ImmutableArray<
Vallavan.Syntax.Position>,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ConcreteControlChangeResult()
:
base()
{
return;
}
/// <summary>
/// The result is exactly cccacc.Result, the same sequence object, with nothing added or wrapped.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>cccacc,
System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>p)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
cccacc.Result;
return r;
}
/// <summary>
/// The class holds no state, so this one shared instance can serve every call.
/// </summary>
internal static readonly DeclarationSearch.ConcreteControlChangeResult Instance=new DeclarationSearch.ConcreteControlChangeResult();
}
/// <summary>
/// Links for an add-control change: the anchor identifier's links followed by the added page
/// control's links.
/// </summary>
[System.Serializable]
internal sealed class AddControlChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<Vallavan.Syntax.PageControl,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal AddControlChange()
:
base()
{
return;
}
/// <summary>
/// The Positioning argument is not used, so changing where a control is placed does not change the
/// links produced.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning p,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<Vallavan.Syntax.PageControl,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>pcacc)
{
// Identifier links come first, then the page control's links. If aidacc yields x and pcacc yields
// y and z, the result yields x, y, z.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
pcacc.Result);
return r;
}
/// <summary>
/// Stateless, so one shared instance is reused for every add-control node.
/// </summary>
internal static readonly DeclarationSearch.AddControlChange Instance=new DeclarationSearch.AddControlChange();
}
/// <summary>
/// Links for a modify-control change: the target identifier's links followed by the links found in
/// the property being set.
/// </summary>
[System.Serializable]
internal sealed class ModifyControlChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,Vallavan.Folder.Folded<
Vallavan.Syntax.Property,System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ModifyControlChange()
:
base()
{
return;
}
/// <summary>
/// ctx is ignored; only the two child results decide the output.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<Vallavan.Syntax.Property,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>pacc)
{
// Identifier before property keeps links in the order the two parts are passed; swapping the
// arguments would reorder the output but not change its contents.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
pacc.Result);
return r;
}
internal static readonly DeclarationSearch.ModifyControlChange Instance=new DeclarationSearch.ModifyControlChange();
}
/// <summary>
/// Links for a move-control change: the anchor identifier's links followed by the links of the list
/// of moved identifiers.
/// </summary>
[System.Serializable]
internal sealed class MoveControlChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal MoveControlChange()
:
base()
{
return;
}
/// <summary>
/// psng is ignored; the placement of the move does not affect which links are found.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning psng,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>cidsacc)
{
// The whole list is already folded into one sequence in cidsacc, so a single append places every
// moved identifier's links after the anchor's. With aidacc yielding a and cidsacc yielding b and
// c, the result yields a, b, c.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
cidsacc.Result);
return r;
}
internal static readonly DeclarationSearch.MoveControlChange Instance=new DeclarationSearch.MoveControlChange();
}
/// <summary>
/// Returns a fixed seed sequence whatever node path it is called with, giving a starting value when
/// control changes are combined.
/// </summary>
[System.Serializable]
internal sealed class ControlChangesInitial:Microsoft.FSharp.Core.FSharpFunc<
Vallavan.Semantics.SemanticAnalysis.NodePath,System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// Set once by the constructor and read on every Invoke; it is hidden from the debugger's variable
/// view by the attribute.
/// </summary>
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
public System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>initial;
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ControlChangesInitial(System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>initial)
:
base()
{
// The sequence is stored as given; no copy is taken and it is not enumerated here.
this.initial=initial;
return;
}
/// <summary>
/// ctx is ignored, so each call returns the same stored sequence object.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
initial;
return r;
}
}
/// <summary>
/// Joins the links of two control changes so that, when a series of changes is combined pairwise,
/// the first change's links stay ahead of the second's.
/// </summary>
[System.Serializable]
internal sealed class AppendControlChanges:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal AppendControlChanges()
:
base()
{
return;
}
/// <summary>
/// Only the Result of each folded change is read.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
cc1acc,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>cc2acc)
{
// cc1acc's links precede cc2acc's. Combining three changes yielding a, b and c as (a then b) then
// c gives a, b, c.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
cc1acc.Result,
cc2acc.Result);
return r;
}
/// <summary>
/// Stateless, so one shared instance serves every pair.
/// </summary>
internal static readonly DeclarationSearch.AppendControlChanges Instance=new DeclarationSearch.AppendControlChanges();
}
/// <summary>
/// Unwraps a single folded control change to its link sequence.
/// </summary>
[System.Serializable]
internal sealed class ControlChangeResult:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ControlChangeResult()
:
base()
{
return;
}
/// <summary>
/// Returns ccacc.Result as it is; ctx is not used.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ControlChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
ccacc)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
ccacc.Result;
return r;
}
internal static readonly DeclarationSearch.ControlChangeResult Instance=new DeclarationSearch.ControlChangeResult();
}
/// <summary>
/// Passes a concrete action change's folded links through unchanged; the position array is accepted
/// only to match the callback's shape.
/// </summary>
[System.Serializable]
internal sealed class ConcreteActionChangeResult:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<
Vallavan.Syntax.ConcreteActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Immutable.ImmutableArray<
Vallavan.Syntax.Position>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ConcreteActionChangeResult()
:
base()
{
return;
}
/// <summary>
/// Returns cacacc.Result directly without appending anything.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<
Vallavan.Syntax.ConcreteActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
cacacc,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>p)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
cacacc.Result;
return r;
}
internal static readonly DeclarationSearch.ConcreteActionChangeResult Instance=new DeclarationSearch.ConcreteActionChangeResult();
}
/// <summary>
/// Links for an add-action change: the anchor identifier's links followed by the added page
/// action's links.
/// </summary>
[System.Serializable]
internal sealed class AddActionChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<Vallavan.Syntax.PageAction,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal AddActionChange()
:
base()
{
return;
}
/// <summary>
/// The Positioning argument p is ignored.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning p,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<Vallavan.Syntax.PageAction,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
paacc)
{
// Identifier links first, then the page action's. If aidacc yields nothing and paacc yields q, the
// result yields just q.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
paacc.Result);
return r;
}
internal static readonly DeclarationSearch.AddActionChange Instance=new DeclarationSearch.AddActionChange();
}
/// <summary>
/// Links for a modify-action change, built from the target identifier and the property being set.
/// </summary>
[System.Serializable]
internal sealed class ModifyActionChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<
Vallavan.Syntax.Property,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ModifyActionChange()
:
base()
{
return;
}
/// <summary>
/// Same identifier-then-property order as ModifyControlChange, used for a different node kind.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<Vallavan.Syntax.Property,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>pacc)
{
// With aidacc yielding a and pacc yielding b and c, the result yields a, b, c; enumeration of both
// is deferred until the caller reads the result.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
pacc.Result);
return r;
}
internal static readonly DeclarationSearch.ModifyActionChange Instance=new DeclarationSearch.ModifyActionChange();
}
/// <summary>
/// Links for a move-action change: the anchor identifier's links followed by the links of the list
/// of moved identifiers.
/// </summary>
[System.Serializable]
internal sealed class MoveActionChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal MoveActionChange()
:
base()
{
return;
}
/// <summary>
/// psng and ctx are ignored.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning psng,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
aidacc,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>idsacc)
{
// The folded identifier list arrives as one sequence, so its links follow the anchor's as a single
// block.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
aidacc.Result,
idsacc.Result);
return r;
}
internal static readonly DeclarationSearch.MoveActionChange Instance=new DeclarationSearch.MoveActionChange();
}
/// <summary>
/// Same role as ControlChangesInitial: returns the stored sequence for any node path.
/// </summary>
[System.Serializable]
internal sealed class ActionChangesInitial:Microsoft.FSharp.Core.FSharpFunc<
Vallavan.Semantics.SemanticAnalysis.NodePath,System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// Set once by the constructor and read on every Invoke; hidden from the debugger's variable view.
/// </summary>
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
public System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>initial;
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ActionChangesInitial(System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>initial)
:
base()
{
this.initial=initial;
return;
}
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
{
// The stored sequence is returned as it is, with ctx unused.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
initial;
return r;
}
}
/// <summary>
/// Joins the links of two action changes, first change first, mirroring AppendControlChanges.
/// </summary>
[System.Serializable]
internal sealed class AppendActionChanges:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal AppendActionChanges()
:
base()
{
return;
}
/// <summary>
/// Only each argument's Result is read.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
ac1acc,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>ac2acc)
{
// ac1acc's links precede ac2acc's, so source order survives a left-to-right combination of several
// action changes.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
ac1acc.Result,
ac2acc.Result);
return r;
}
internal static readonly DeclarationSearch.AppendActionChanges Instance=new DeclarationSearch.AppendActionChanges();
}
/// <summary>
/// Unwraps a single folded action change to its link sequence.
/// </summary>
[System.Serializable]
internal sealed class ActionChangeResult:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ActionChangeResult()
:
base()
{
return;
}
/// <summary>
/// Returns acacc.Result directly; ctx is ignored.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ActionChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
acacc)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
acacc.Result;
return r;
}
internal static readonly DeclarationSearch.ActionChangeResult Instance=new DeclarationSearch.ActionChangeResult();
}
/// <summary>
/// Passes a concrete view change's folded links through unchanged; the position array is accepted
/// only to fit the callback's shape.
/// </summary>
[System.Serializable]
internal sealed class ConcreteViewChangeResult:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteViewChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Immutable.ImmutableArray<
Vallavan.Syntax.Position>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ConcreteViewChangeResult()
:
base()
{
return;
}
/// <summary>
/// The result is cvcacc.Result itself, with nothing added.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteViewChange,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
cvcacc,
System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>p)
{
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
cvcacc.Result;
return r;
}
internal static readonly DeclarationSearch.ConcreteViewChangeResult Instance=new DeclarationSearch.ConcreteViewChangeResult();
}
/// <summary>
/// Links for an add-view change: the optional identifier's links followed by the links gathered
/// from the list of view entries, each entry being an identifier, a property, an optional layout
/// and its positions.
/// </summary>
[System.Serializable]
internal sealed class AddViewChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
System.Tuple<Vallavan.Syntax.Identifier,Vallavan.Syntax.Property,
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
System.Collections.Immutable.ImmutableArray<
Vallavan.Syntax.Position>>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal AddViewChange()
:
base()
{
return;
}
/// <summary>
/// keywordId and p are ignored; the view entries have already been reduced to one sequence in
/// viewacc.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning p,
Vallavan.Folder.Folded<
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
idOptacc,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
System.Tuple<Vallavan.Syntax.Identifier,Vallavan.Syntax.Property,
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
viewacc,Vallavan.Syntax.Identifier keywordId)
{
// idOptacc is read like any other child, so when the optional identifier is absent its Result is
// simply whatever the fold produced for that case. If idOptacc yields a and viewacc yields b, the
// result yields a, b.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
idOptacc.Result,
viewacc.Result);
return r;
}
internal static readonly DeclarationSearch.AddViewChange Instance=new DeclarationSearch.AddViewChange();
}
/// <summary>
/// Links for a modify-view change: the identifier's links followed by the property's links.
/// </summary>
[System.Serializable]
internal sealed class ModifyViewChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<Vallavan.Syntax.Property,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal ModifyViewChange()
:
base()
{
return;
}
/// <summary>
/// ctx is ignored; only idacc and pacc contribute.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Folder.Folded<Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
idacc,
Vallavan.Folder.Folded<Vallavan.Syntax.Property,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>pacc)
{
// Identifier links precede property links, matching the modify callbacks for controls and actions.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
idacc.Result,
pacc.Result);
return r;
}
internal static readonly DeclarationSearch.ModifyViewChange Instance=new DeclarationSearch.ModifyViewChange();
}
[System.Serializable]
internal sealed partial class MoveViewChange:Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath,
Vallavan.Syntax.Positioning,
Vallavan.Folder.Folded<
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>,
Vallavan.Syntax.Identifier,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
{
/// <summary>
/// Stateless constructor; unlike its siblings this class has no shared Instance field alongside it.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute]
internal MoveViewChange()
:
base()
{
return;
}
/// <summary>
/// Same order as AddViewChange, but the view part here is a plain identifier list; keywordId and p are
/// ignored.
/// </summary>
public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>Invoke(
Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
Vallavan.Syntax.Positioning p,
Vallavan.Folder.Folded<
Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
idOptacc,
Vallavan.Folder.Folded<
Microsoft.FSharp.Collections.FSharpList<
Vallavan.Syntax.Identifier>,
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>>
viewacc,
Vallavan.Syntax.Identifier keywordId)
{
// With idOptacc yielding a and viewacc yielding b and c, the result yields a, b, c; both sequences
// are enumerated only when the caller reads the result.
System.Collections.Generic.IEnumerable<
Vallavan.Semantics.SemanticAnalysis.Link>r=
Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.SemanticAnalysis.Link>(
idOptacc.Result,
viewacc.Result);
return r;
}
}
}
