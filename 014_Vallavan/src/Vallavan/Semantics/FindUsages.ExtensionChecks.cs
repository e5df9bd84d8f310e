/*
 * Closures that a syntax fold calls on page, report, table and enum extension nodes to find which
 * of them point at one target object symbol. Each folder closure takes a node's path, id, name,
 * base reference and folded body and returns a second closure; only when that closure is applied
 * to the node's positions does it resolve the reference through options.dkb.TryObjectSymbol, using
 * the path's ObjectSymbol as lookup context. When the resolved symbol equals targetSymbol, an
 * external object link to sourceObjectRef is appended to the results list, tagged Extends,
 * Customizes or Implements by node kind. Nothing is returned, so the caller creates the list
 * before the fold and reads it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Semantics {
public static partial class FindUsages {
	/// <summary>
	/// Second stage of the page extension check: it holds the values of the node it was built for
	/// and, once applied to that node's positions, records an Extends link if the extended page
	/// resolves to the target symbol.
	/// </summary>
	[Serializable]
	internal sealed class PageExtensionBaseCheck : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> {
		/// <summary>
		/// These four fields are stored on construction, but Invoke reads options, results,
		/// sourceObjectRef and targetSymbol through outer, so the owner's values are the ones that
		/// decide the result.
		/// </summary>
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		/// <summary>
		/// Owner closure that supplies the search state to Invoke; the attribute hides it from the
		/// debugger's variable view.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FindUsages.PageExtensionBaseUsage outer;
		/// <summary>
		/// Node path of the page extension; its ObjectSymbol is the context in which basePageOref
		/// is resolved.
		/// </summary>
		public SemanticAnalysis.NodePath ctx;
		public int id;
		public string name;
		/// <summary>
		/// Extended page as written in the extension; it is resolved only when Invoke runs, not
		/// when the check is built.
		/// </summary>
		public Vallavan.Syntax.ObjectReference basePageOref;
		/// <summary>
		/// Folded result of the extension's body, captured together with the node's id and name.
		/// </summary>
		public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> pebacc;
		/// <summary>
		/// Only stores its arguments; no lookup or list change happens until Invoke.
		/// </summary>
		[DebuggerNonUserCode]
		internal PageExtensionBaseCheck(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.PageExtensionBaseUsage outer, SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference basePageOref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> pebacc) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.outer = outer;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.basePageOref = basePageOref;
			this.pebacc = pebacc; }
		/// <summary>
		/// Example: if the lookup yields ValueSome 42 and the owner's targetSymbol is 42, one
		/// Extends link is added; ValueNone or any other number adds nothing. Either way it returns
		/// null, which is how the F# unit value is represented.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p) {
		    FSharpValueOption<int> symbol;
		    FindUsages.PageExtensionBaseUsage owner = this.outer;
		    SemanticAnalysis.NodePath path = this.ctx;
		    Vallavan.Syntax.ObjectReference baseRef = this.basePageOref;

		    // The extension's own ObjectSymbol is passed with the written reference, so resolution
		    // happens relative to the object that contains the extension.
		    symbol = owner.options.dkb.TryObjectSymbol(path.ObjectSymbol, baseRef);
		    // Tag 1 is ValueSome; Item is read only after the tag check because ValueNone carries
		    // no number.
		    if (symbol.Tag == 1 && symbol.Item == owner.targetSymbol) {
		      // The link points at sourceObjectRef rather than at the extension node; each
		      // matching call adds one more entry, so visiting the same node twice gives two
		      // links.
		      owner.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(owner.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
		      return null;
		    } else {
		      return null;
		    }
		}
	}

	/// <summary>
	/// Single-stage variant for page customization nodes: all five arguments arrive in one call,
	/// and it records a Customizes link when the base page resolves to the target symbol.
	/// </summary>
	[Serializable]
	internal sealed class PageViewCustomizationCheck : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>, Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit> {
		/// <summary>
		/// Search state read directly by Invoke; results is only appended to here, never cleared or
		/// read.
		/// </summary>
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		/// <summary>
		/// Only stores its arguments; it takes no owner closure because Invoke reads these fields
		/// itself.
		/// </summary>
		[DebuggerNonUserCode]
		internal PageViewCustomizationCheck(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol; }
		/// <summary>
		/// Unlike the folder classes it does not return a second closure: the lookup happens during
		/// this call, and the result is the unit value null.
		/// </summary>
		public override Unit Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Syntax.ObjectReference basePageOref, 
Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>, Unit> pebacc, ImmutableArray<Vallavan.Syntax.Position> p) {
		    // Same resolution as the extension checks: ctx.ObjectSymbol is the lookup context for
		    // basePageOref.
		    FSharpValueOption<int> symbol = this.options.dkb.TryObjectSymbol(ctx.ObjectSymbol, basePageOref);
		    // A link is added only when the lookup succeeds and the symbol equals targetSymbol; an
		    // unresolved reference adds nothing.
		    if (symbol.Tag == 1 && symbol.Item == this.targetSymbol) {
		      // Tagged Customizes rather than Extends, so callers reading results can tell
		      // customizations apart from extensions of the same page.
		      this.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(this.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Customizes)));
		      return null;
		    } else {
		      return null;
		    }
		}
	}

	/// <summary>
	/// First stage for report extension nodes: takes the node's path, id, name, base report
	/// reference and folded body and returns a ReportExtensionBaseCheck that still waits for the
	/// positions.
	/// </summary>
	[Serializable]
	internal sealed class ReportExtensionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>> {
		/// <summary>
		/// Search state handed on to every check this folder creates.
		/// </summary>
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		[DebuggerNonUserCode]
		internal ReportExtensionFolder(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol; }
		/// <summary>
		/// Does no lookup itself; it passes itself as outer, so the returned check reads options,
		/// results, sourceObjectRef and targetSymbol from this folder. If the caller never applies
		/// the returned closure, no link is recorded for that node.
		/// </summary>
		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference baseOref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> bacc) {
		    return new ReportExtensionBaseCheck(this.options, this.results, this.sourceObjectRef, this.targetSymbol, this, ctx, id, name, baseOref, bacc);
		}
	}

	/// <summary>
	/// Second stage for report extensions; it follows the same steps as the page check, with
	/// baseOref naming the extended report.
	/// </summary>
	[Serializable]
	internal sealed class ReportExtensionBaseCheck : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> {
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		/// <summary>
		/// The folder that created this check; Invoke reads the search state from it rather than
		/// from the copies above.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FindUsages.ReportExtensionFolder outer;
		public SemanticAnalysis.NodePath ctx;
		public int id;
		public string name;
		/// <summary>
		/// Extended report as written in the extension, captured per node so each check tests its
		/// own base.
		/// </summary>
		public Vallavan.Syntax.ObjectReference baseOref;
		public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> bacc;
		[DebuggerNonUserCode]
		internal ReportExtensionBaseCheck(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.ReportExtensionFolder outer, SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference baseOref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> bacc) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.outer = outer;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.baseOref = baseOref;
			this.bacc = bacc; }
		/// <summary>
		/// Example: ctx.ObjectSymbol and baseOref resolve to ValueSome 7; with targetSymbol 7 one
		/// Extends link is appended, while targetSymbol 8 or a ValueNone result leaves results
		/// unchanged.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p) {
		    FSharpValueOption<int> symbol;
		    FindUsages.ReportExtensionFolder owner = this.outer;
		    SemanticAnalysis.NodePath path = this.ctx;
		    Vallavan.Syntax.ObjectReference baseRef = this.baseOref;

		    symbol = owner.options.dkb.TryObjectSymbol(path.ObjectSymbol, baseRef);
		    // Both conditions must hold: the reference resolved and its symbol equals the target.
		    if (symbol.Tag == 1 && symbol.Item == owner.targetSymbol) {
		      // Report extensions share the Extends tag with page and table extensions; the link
		      // carries only sourceObjectRef and the tag.
		      owner.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(owner.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
		      return null;
		    } else {
		      return null;
		    }
		}
	}

	/// <summary>
	/// First stage for table extension nodes; the returned TableExtensionBaseCheck resolves
	/// baseTableOref once applied to the node's positions.
	/// </summary>
	[Serializable]
	internal sealed class TableExtensionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>> {
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		[DebuggerNonUserCode]
		internal TableExtensionFolder(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol; }
		/// <summary>
		/// Builds a new check for each visited node, capturing that node's ctx and base reference,
		/// so each node is tested against its own base table.
		/// </summary>
		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference baseTableOref, 
Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> tbacc) {
			return new TableExtensionBaseCheck(this.options, this.results, this.sourceObjectRef, this.targetSymbol, this, ctx, id, name, baseTableOref, tbacc);
		}
	}

	/// <summary>
	/// Second stage for table extensions: resolves the extended table in the extension's context
	/// and adds an Extends link on a match.
	/// </summary>
	[Serializable]
	internal sealed class TableExtensionBaseCheck : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> {
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		/// <summary>
		/// Owner folder that supplies options, results, sourceObjectRef and targetSymbol to Invoke.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FindUsages.TableExtensionFolder outer;
		public SemanticAnalysis.NodePath ctx;
		public int id;
		public string name;
		/// <summary>
		/// Extended table as written in the extension, resolved only when Invoke runs.
		/// </summary>
		public Vallavan.Syntax.ObjectReference baseTableOref;
		public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> tbacc;
		[DebuggerNonUserCode]
		internal TableExtensionBaseCheck(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.TableExtensionFolder outer, SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference baseTableOref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, Unit> tbacc) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.outer = outer;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.baseTableOref = baseTableOref;
			this.tbacc = tbacc; }
		/// <summary>
		/// Example: a table extension whose base resolves to ValueSome 15 while targetSymbol is 15
		/// adds one Extends link; a failed lookup adds none. Returns the unit value null in both
		/// cases.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p) {
		    FSharpValueOption<int> symbol;
		    FindUsages.TableExtensionFolder owner = this.outer;
		    SemanticAnalysis.NodePath path = this.ctx;
		    Vallavan.Syntax.ObjectReference baseRef = this.baseTableOref;

		    // ctx.ObjectSymbol gives the lookup context, as in the page and report checks.
		    symbol = owner.options.dkb.TryObjectSymbol(path.ObjectSymbol, baseRef);
		    if (symbol.Tag == 1 && symbol.Item == owner.targetSymbol) {
		      // Appended to the owner's list, so links from tables, pages and reports end up in
		      // one list in the order the nodes are visited.
		      owner.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(owner.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
		      return null;
		    } else {
		      return null;
		    }
		}
	}

	/// <summary>
	/// First stage for enum extension nodes: instead of a single base reference it captures the
	/// list of implemented interface references and returns an EnumExtensionInterfaceCheck.
	/// </summary>
	[Serializable]
	internal sealed class EnumExtensionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, FSharpList<Vallavan.Syntax.ObjectReference>, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>> {
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		[DebuggerNonUserCode]
		internal EnumExtensionFolder(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol; }
		/// <summary>
		/// Captures this node's interface list and path; the lookups run only when the returned
		/// closure gets the positions.
		/// </summary>
		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<Vallavan.Syntax.ObjectReference> interfaces, 
Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, Unit> ebacc) {
			return new EnumExtensionInterfaceCheck(this.options, this.results, this.sourceObjectRef, this.targetSymbol, this, ctx, id, name, interfaces, ebacc);
		}
	}

	/// <summary>
	/// Second stage for enum extensions: checks every listed interface against the target symbol
	/// and records an Implements link for each match.
	/// </summary>
	[Serializable]
	internal sealed class EnumExtensionInterfaceCheck : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> {
		public FindUsages.FindUsageOptions options;
		public List<SemanticAnalysis.Link> results;
		public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;
		public int targetSymbol;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FindUsages.EnumExtensionFolder outer;
		public SemanticAnalysis.NodePath ctx;
		public int id;
		public string name;
		/// <summary>
		/// Interface references written on the enum extension; when the list is empty Invoke adds
		/// nothing.
		/// </summary>
		public FSharpList<Vallavan.Syntax.ObjectReference> interfaces;
		public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, Unit> ebacc;
		[DebuggerNonUserCode]
		internal EnumExtensionInterfaceCheck(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol, FindUsages.EnumExtensionFolder outer, SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, Unit> ebacc) {
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.outer = outer;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.interfaces = interfaces;
			this.ebacc = ebacc; }
		/// <summary>
		/// Walks the whole interface list and does not stop at the first match, so several matching
		/// entries give several links.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p) {
		    FSharpList<Vallavan.Syntax.ObjectReference> current;
		    FSharpList<Vallavan.Syntax.ObjectReference> tail;
		    Vallavan.Syntax.ObjectReference interfaceRef;
		    FSharpValueOption<int> symbol;
		    FindUsages.EnumExtensionFolder owner = this.outer;
		    SemanticAnalysis.NodePath path = this.ctx;

		    // The loop runs while the current cell's tail is non-null, which holds for every cons
		    // cell and fails only on the empty list. Trace for [A; B]: cell A has tail [B], so A
		    // is checked; cell B has the empty list as tail, so B is checked; the empty list has a
		    // null tail and ends the loop.
		    current = this.interfaces;
		    tail = current.TailOrNull;
		    while (tail is not null) {
		      // Head of the current cons cell; it is always present here because the loop
		      // condition excludes the empty list.
		      interfaceRef = current.HeadOrDefault;
		      // Each interface is resolved in the context of the extension's own ObjectSymbol.
		      symbol = owner.options.dkb.TryObjectSymbol(path.ObjectSymbol, interfaceRef);
		      // An interface listed twice that resolves to the target yields two Implements links.
		      if (symbol.Tag == 1 && symbol.Item == owner.targetSymbol) {
		        owner.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(owner.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Implements)));
		      }
		      // Advances to the next cell and reads its tail, which the loop condition tests next.
		      current = tail;
		      tail = current.TailOrNull;
		    }

		    // Returns the unit value null once the whole list has been checked.
		    return null;
		}
	}
}}
