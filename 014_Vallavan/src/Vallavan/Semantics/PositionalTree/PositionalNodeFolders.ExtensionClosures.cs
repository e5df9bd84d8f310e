namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders
{
	internal sealed partial class ur : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>>
	{
		/// <summary>
		/// Takes the five folded parts of the extension at once and returns a function still
		/// waiting for the keyword identifier and positions; the parts are held by the returned
		/// closure until it is called.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc,
			global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) =>
			new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.us(this, ctx, pacc, pelacc, peaacc, cacc);

		/// <summary>
		/// One shared instance is enough because this function keeps no state of its own; all state
		/// lives in the closure it returns.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ur daj = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ur();
	}

	/// <summary>
	/// Closure holding the parts captured by ur until the remaining two arguments arrive.
	/// </summary>
	[global::System.Serializable]
	internal sealed class us : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Back reference to the creating function; Invoke never reads it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ur owner;

		public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc;

		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc;

		public global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal us(
			global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ur owner,
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc,
			global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc
		)
		{ this.owner = owner; this.ctx = ctx; this.pacc = pacc; this.pelacc = pelacc; this.peaacc = peaacc; this.cacc = cacc; }

		/// <summary>
		/// Builds one sequence from the parts in a fixed order: properties, then the layout when
		/// present, then the actions when present, then the trailing part. keywordId and p are
		/// accepted so the signature fits the fold but are never read. For example, with 2 property
		/// nodes, no layout, 3 action nodes and 1 trailing node, the result holds 6 nodes in that
		/// order.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
		{
			// Only the Result of each folded part is used; the folded syntax value itself plays no
			// part in the output.
			var propertyNodes = pacc.Result;
			// An FSharpOption of None is represented as null, so a null check is the test for an
			// absent layout; skipping it keeps the property nodes unchanged rather than appending
			// anything.
			var withLayout = pelacc != null
				? global::Microsoft.FSharp.Collections.SeqModule.Append(propertyNodes, pelacc.Value.Result)
				: propertyNodes;

			// Same rule for actions: an absent actions part adds nothing, and any layout nodes
			// already appended stay ahead of the action nodes.
			var withActions = peaacc != null
				? global::Microsoft.FSharp.Collections.SeqModule.Append(withLayout, peaacc.Value.Result)
				: withLayout;

			// The trailing part is not optional, so its nodes are always appended last; Seq.append
			// is lazy, so no part is walked until the result is enumerated.
			return global::Microsoft.FSharp.Collections.SeqModule.Append(withActions, cacc.Result);
		}
	}

	[global::System.Serializable]
	internal sealed class ut : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ut() { }

		/// <summary>
		/// A concrete control change contributes exactly the nodes already gathered for it; the
		/// context and positions are not used.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cccacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cccacc.Result;

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ut dal = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ut();
	}

	[global::System.Serializable]
	internal sealed class uu : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageControl, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal uu() { }

		/// <summary>
		/// Identifier nodes come before the control's nodes, so the anchor identifier precedes
		/// everything found inside the control. The positioning value is not read.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageControl, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pcacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pcacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uu dam = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uu();
	}

	[global::System.Serializable]
	internal sealed class uv : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal uv() { }

		/// <summary>
		/// Identifier nodes first, then property nodes; either part may be empty, which simply
		/// yields the other part's nodes.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uv dan = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uv();
	}

	[global::System.Serializable]
	internal sealed class uw : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal uw() { }

		/// <summary>
		/// Anchor identifier nodes first, then the nodes of the listed identifiers in list order;
		/// the positioning value is not read.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning psng,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cidsacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, cidsacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uw dao = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uw();
	}

	/// <summary>
	/// Ignores the path it is given and returns the same sequence every time, so repeated calls
	/// hand back the same object, not a copy.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ux : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ux(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
		{ this.initial = initial; }

		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) =>
			initial;
	}

	[global::System.Serializable]
	internal sealed class uy : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal uy() { }

		/// <summary>
		/// The first change's nodes come before the second's, which keeps the combined sequence in
		/// source order when the fold passes the parts that way.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cc1acc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cc2acc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(cc1acc.Result, cc2acc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uy dap = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uy();
	}

	[global::System.Serializable]
	internal sealed class uz : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal uz() { }

		/// <summary>
		/// A single control change passes its gathered nodes through unchanged.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ccacc) =>
			ccacc.Result;

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uz daq = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.uz();
	}

	[global::System.Serializable]
	internal sealed class va : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal va() { }

		/// <summary>
		/// A concrete action change contributes exactly the nodes already gathered for it; the
		/// context and positions are not used.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cacacc.Result;

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.va dar = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.va();
	}

	[global::System.Serializable]
	internal sealed class vb : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vb() { }

		/// <summary>
		/// Anchor identifier nodes first, then the action's nodes; the positioning value is not
		/// read.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> paacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, paacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vb das = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vb();
	}

	[global::System.Serializable]
	internal sealed class vc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vc() { }

		/// <summary>
		/// Identifier nodes first, then property nodes, matching the order used for controls.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vc dat = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vc();
	}

	[global::System.Serializable]
	internal sealed class vf : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vf() { }

		/// <summary>
		/// Anchor identifier nodes first, then the nodes of the listed identifiers in list order.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning psng,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idsacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, idsacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vf dau = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vf();
	}

	/// <summary>
	/// Returns the captured sequence for any path, the same object on every call.
	/// </summary>
	[global::System.Serializable]
	internal sealed class vg : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vg(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
		{ this.initial = initial; }

		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) =>
			initial;
	}

	[global::System.Serializable]
	internal sealed class vh : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vh() { }

		/// <summary>
		/// First action change's nodes, then the second's; swapping the arguments would reverse
		/// their order in the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ac1acc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ac2acc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(ac1acc.Result, ac2acc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vh dav = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vh();
	}

	[global::System.Serializable]
	internal sealed class vi : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vi() { }

		/// <summary>
		/// A single action change passes its gathered nodes through unchanged.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> acacc) =>
			acacc.Result;

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vi daw = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vi();
	}

	[global::System.Serializable]
	internal sealed class vj : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vj() { }

		/// <summary>
		/// A concrete view change contributes exactly the nodes already gathered for it.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cvcacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cvcacc.Result;

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vj dax = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vj();
	}

	[global::System.Serializable]
	internal sealed class vk : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal vk() { }

		/// <summary>
		/// The optional identifier's nodes come first, then the nodes of every view entry; the
		/// keyword identifier and positioning are accepted but not added, so they never appear in
		/// the result. An absent identifier contributes whatever its folded Result holds, which the
		/// fold decides.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idOptacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc,
			global::Vallavan.Syntax.Identifier keywordId) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(idOptacc.Result, viewacc.Result);

		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vk day = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vk();
	}
}
