/*
 * Closure objects that combine the node sequences already folded from the children of page
 * extension syntax into one sequence for the parent. Each class is a function value of fixed arity
 * whose Invoke receives a node path, the child results (each wrapped in a Folded) and sometimes
 * positions or identifiers, and returns an IEnumerable of PositionalNode. Most classes are
 * stateless and share one static instance. Two classes capture state: the page extension body
 * continuation holds five captured arguments, and the initial-value classes hold one fixed
 * sequence. Outputs are built with Seq.append, so child results are read only when the combined
 * sequence is enumerated, and always in argument order.
 */
namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders
{
	internal sealed partial class PageExtensionBodyBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>>
	{
		/// <summary>
		/// Takes the five parts of a page extension body and returns a two-argument function
		/// instead of a sequence. All five are stored in a new PageExtensionBodyContinuation, so
		/// the nodes are combined only when that function later gets its identifier and positions.
		/// Each call builds a fresh continuation, because the captured values differ per body.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc,
			global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) =>
			new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionBodyContinuation(this, ctx, pacc, pelacc, peaacc, cacc);

		/// <summary>
		/// Shared instance of the binder. The binder keeps no fields, so one object can serve every
		/// page extension body.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionBodyBinder daj = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionBodyBinder();
	}

	/// <summary>
	/// Closure holding the parts captured by PageExtensionBodyBinder until the remaining two arguments arrive.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageExtensionBodyContinuation : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Binder that created this continuation. The constructor sets it once.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionBodyBinder owner;

		/// <summary>
		/// Node path given to the binder, stored with the other captured arguments when the
		/// continuation is built.
		/// </summary>
		public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

		/// <summary>
		/// Folded property section of the body. It is the one section that is always present, and
		/// its nodes come first in the combined output.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

		/// <summary>
		/// Optional folded layout section. An F# None is held as null, which is why Invoke tests
		/// this field against null before it reads Value.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc;

		/// <summary>
		/// Optional folded actions section. It has the same null-means-None rule as the layout
		/// field, and its nodes follow the layout nodes.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc;

		/// <summary>
		/// Folded tuple of variable declarations, procedure, event and positions. Its nodes always
		/// come last in the combined output.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc;

		/// <summary>
		/// Copies every captured argument into a field, so the continuation holds all it needs
		/// before Invoke is called.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageExtensionBodyContinuation(
			global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionBodyBinder owner,
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelacc,
			global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaacc,
			global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc
		)
		{ this.owner = owner; this.ctx = ctx; this.pacc = pacc; this.pelacc = pelacc; this.peaacc = peaacc; this.cacc = cacc; }

		/// <summary>
		/// Joins the captured sections in a fixed order: properties, then layout if present, then
		/// actions if present, then the declaration tuple. For example, properties [a], no layout,
		/// actions [b, c] and tuple [d] give a, b, c, d. The result depends only on the captured
		/// folded values, so calls with different identifiers or positions give equal sequences.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
		{
			// The property nodes start the chain, and each optional section is appended onto it in
			// turn.
			var propertyNodes = pacc.Result;
			// A null pelacc is the None case. The property nodes then pass through unchanged, so a
			// missing layout adds nothing and does not fail.
			var withLayout = pelacc != null
				? global::Microsoft.FSharp.Collections.SeqModule.Append(propertyNodes, pelacc.Value.Result)
				: propertyNodes;

			// Appends the action nodes after whatever withLayout holds. When layout and actions
			// are both missing, this is still just the property nodes.
			var withActions = peaacc != null
				? global::Microsoft.FSharp.Collections.SeqModule.Append(withLayout, peaacc.Value.Result)
				: withLayout;

			// The declaration tuple is appended without a null check, so cacc must always hold a
			// folded value.
			return global::Microsoft.FSharp.Collections.SeqModule.Append(withActions, cacc.Result);
		}
	}

	/// <summary>
	/// Folds a concrete control change by passing its child result upward unchanged. No nodes are
	/// added for this level itself.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ConcreteControlChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless, so the static instance dal can be reused.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ConcreteControlChangeResult() { }

		/// <summary>
		/// Returns the nodes folded for the concrete control change as they are. The node path and
		/// the positions array do not change the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cccacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cccacc.Result;

		/// <summary>
		/// Shared instance of ConcreteControlChangeResult, valid because the class has no fields.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteControlChangeResult dal = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteControlChangeResult();
	}

	/// <summary>
	/// Combines an anchored control change from its anchor identifier result and its page control
	/// result.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendAnchoredControlResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageControl, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor, kept internal so callers use the shared instance dam.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendAnchoredControlResults() { }

		/// <summary>
		/// Anchor identifier nodes come first, then the page control nodes. For example, an
		/// identifier result [x] and a control result [y, z] give x, y, z. The Positioning value
		/// does not change the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageControl, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pcacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pcacc.Result);

		/// <summary>
		/// Shared instance of AppendAnchoredControlResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredControlResults dam = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredControlResults();
	}

	/// <summary>
	/// Combines a control modification from the identifier of the control it targets and its folded
	/// properties.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendControlModifyResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor. The shared instance dan is used instead of new objects.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendControlModifyResults() { }

		/// <summary>
		/// Identifier nodes come before property nodes, so an empty property result leaves just the
		/// identifier nodes. Both inputs are read lazily through Seq.append.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pacc.Result);

		/// <summary>
		/// Shared instance of AppendControlModifyResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendControlModifyResults dan = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendControlModifyResults();
	}

	/// <summary>
	/// Combines a control move from the anchor identifier and the list of control identifiers being
	/// moved.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendControlMoveResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor paired with the shared instance dao.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendControlMoveResults() { }

		/// <summary>
		/// Anchor nodes come first, then the nodes folded from the identifier list in the order
		/// that result gives them. The Positioning argument psng does not change the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning psng,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cidsacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, cidsacc.Result);

		/// <summary>
		/// Shared instance of AppendControlMoveResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendControlMoveResults dao = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendControlMoveResults();
	}

	/// <summary>
	/// Function that returns one fixed sequence for any node path. It supplies the starting value
	/// for control changes, next to the append and result closures that follow.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ControlChangesInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Sequence captured at construction. Every Invoke returns this same object, so its nodes
		/// are enumerated again on each enumeration.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

		/// <summary>
		/// Each distinct initial sequence needs its own instance, which is why this class has no
		/// shared static instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ControlChangesInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
		{ this.initial = initial; }

		/// <summary>
		/// Returns the captured sequence whatever path is given.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) =>
			initial;
	}

	/// <summary>
	/// Joins the folded results of two control changes into one sequence.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ControlChangesAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dap.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ControlChangesAppend() { }

		/// <summary>
		/// The first change's nodes come before the second's. Chained calls therefore keep source
		/// order: joining [a] with [b], then that result with [c], gives a, b, c.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cc1acc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cc2acc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(cc1acc.Result, cc2acc.Result);

		/// <summary>
		/// Shared instance of ControlChangesAppend.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ControlChangesAppend dap = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ControlChangesAppend();
	}

	/// <summary>
	/// Lifts a single folded control change to a plain node sequence without adding nodes.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ControlChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance daq.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ControlChangeResult() { }

		/// <summary>
		/// Returns the Result of the folded control change. The node path does not change it.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ccacc) =>
			ccacc.Result;

		/// <summary>
		/// Shared instance of ControlChangeResult.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ControlChangeResult daq = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ControlChangeResult();
	}

	/// <summary>
	/// Action counterpart of ConcreteControlChangeResult. It passes the folded concrete action
	/// change upward unchanged.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ConcreteActionChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dar.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ConcreteActionChangeResult() { }

		/// <summary>
		/// Returns the already folded nodes. The positions array p is not combined into the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cacacc.Result;

		/// <summary>
		/// Shared instance of ConcreteActionChangeResult.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteActionChangeResult dar = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteActionChangeResult();
	}

	/// <summary>
	/// Combines an anchored action change from its anchor identifier result and its page action
	/// result.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendAnchoredActionResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance das.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendAnchoredActionResults() { }

		/// <summary>
		/// Anchor nodes first, then the page action nodes. For example, [x] and [y] give x, y. The
		/// Positioning value p does not affect the order.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> paacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, paacc.Result);

		/// <summary>
		/// Shared instance of AppendAnchoredActionResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredActionResults das = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredActionResults();
	}

	/// <summary>
	/// Combines an action modification from the target identifier and its folded properties.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendActionModifyResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dat.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendActionModifyResults() { }

		/// <summary>
		/// Identifier nodes are followed by property nodes, the same order used for control
		/// modifications.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, pacc.Result);

		/// <summary>
		/// Shared instance of AppendActionModifyResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendActionModifyResults dat = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendActionModifyResults();
	}

	/// <summary>
	/// Combines an action move from the anchor identifier and the list of moved action identifiers.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendActionMoveResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dau.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendActionMoveResults() { }

		/// <summary>
		/// Anchor nodes first, then the identifier-list nodes. psng is not used to order them.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning psng,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> aidacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idsacc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(aidacc.Result, idsacc.Result);

		/// <summary>
		/// Shared instance of AppendActionMoveResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendActionMoveResults dau = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendActionMoveResults();
	}

	/// <summary>
	/// Action counterpart of ControlChangesInitial. It returns one captured sequence for every node
	/// path.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ActionChangesInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Sequence returned by every Invoke. It is set once in the constructor.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

		/// <summary>
		/// Captures the initial sequence. A new instance is needed for each distinct sequence.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ActionChangesInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
		{ this.initial = initial; }

		/// <summary>
		/// Returns the captured sequence whatever path is given.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) =>
			initial;
	}

	/// <summary>
	/// Joins two folded action change results in argument order.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ActionChangesAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dav.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ActionChangesAppend() { }

		/// <summary>
		/// Nodes of ac1acc come before those of ac2acc. For example, [a, b] and [c] give a, b, c.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ac1acc,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> ac2acc) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(ac1acc.Result, ac2acc.Result);

		/// <summary>
		/// Shared instance of ActionChangesAppend.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ActionChangesAppend dav = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ActionChangesAppend();
	}

	/// <summary>
	/// Lifts one folded action change to its node sequence without adding nodes.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ActionChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance daw.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ActionChangeResult() { }

		/// <summary>
		/// Returns the folded action change nodes unchanged.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> acacc) =>
			acacc.Result;

		/// <summary>
		/// Shared instance of ActionChangeResult.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ActionChangeResult daw = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ActionChangeResult();
	}

	/// <summary>
	/// View counterpart of the concrete control and action change closures. It passes the folded
	/// concrete view change upward unchanged.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ConcreteViewChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance dax.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ConcreteViewChangeResult() { }

		/// <summary>
		/// Returns the folded nodes. The positions array p is not merged in.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cvcacc,
			global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) =>
			cvcacc.Result;

		/// <summary>
		/// Shared instance of ConcreteViewChangeResult.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteViewChangeResult dax = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ConcreteViewChangeResult();
	}

	/// <summary>
	/// Combines an anchored views change from an optional anchor identifier and a list of view
	/// entries, each with an identifier, a property, an optional layout and positions. This closure
	/// takes five arguments, one more than the other anchored closures.
	/// </summary>
	[global::System.Serializable]
	internal sealed class AppendAnchoredViewsResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
	{
		/// <summary>
		/// Stateless constructor for the shared instance day.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal AppendAnchoredViewsResults() { }

		/// <summary>
		/// Nodes from the optional identifier come before the view list nodes. For example, an
		/// identifier result [x] and a view result [v1, v2] give x, v1, v2. The Positioning value
		/// and keywordId do not change the output.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(
			global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx,
			global::Vallavan.Syntax.Positioning p,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idOptacc,
			global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc,
			global::Vallavan.Syntax.Identifier keywordId) =>
			global::Microsoft.FSharp.Collections.SeqModule.Append(idOptacc.Result, viewacc.Result);

		/// <summary>
		/// Shared instance of AppendAnchoredViewsResults.
		/// </summary>
		internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredViewsResults day = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendAnchoredViewsResults();
	}
}
