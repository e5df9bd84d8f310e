/*
 * Builds the sequences of PositionalNode for page, page extension, page action, control, action
 * and view change, and report data item syntax while a fold walks the tree. Each folder is an F#
 * function object that receives a NodePath, the Folded results already computed for its children,
 * and the node's positions. Page and page extension folders take their arguments in two stages:
 * the first call only captures values into a ByKeyword closure, and the second call, with
 * identifier and positions, joins the child sequences and hands them to cvy. The stateless folders
 * are shared through static Instance fields.
 */
namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders {
	internal sealed partial class ConcretePageActionNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcretePageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		/// <summary>
		/// Takes the node path, the folded result for one concrete page action and that action's
		/// positions; the child nodes are forwarded as they are, with nothing joined to them.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcretePageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cpaacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			// Result is the node sequence the fold already produced for the action's children.
			var nodes = cpaacc.Result;
			// ImmutableArray is a struct, so this cast boxes it, and cvy receives the positions as
			// a plain sequence; every folder in this file forwards positions this way.
			return PositionalNodeFolders.cvy(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
		}

		/// <summary>
		/// The folder holds no state of its own, so one shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.ConcretePageActionNodes Instance = new PositionalNodeFolders.ConcretePageActionNodes();
	}

	/// <summary>
	/// Folder for a page extension layout element that has a property list and an optional nested
	/// page extension layout; unlike the page folders, it takes all five arguments in a single
	/// Invoke.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageExtensionLayoutNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		/// <summary>
		/// Empty and internal; the static Instance field below is the one instance this file
		/// creates.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageExtensionLayoutNodes() {
		}

		/// <summary>
		/// With 2 property nodes and a nested layout that folded to 3 nodes, the result handed to
		/// cvy has 5 nodes, with the property nodes first; without a nested layout it has just the
		/// 2.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier vid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> laccOpt, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			// Property nodes are always present and always lead the combined sequence.
			var propertyNodes = pacc.Result;
			global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> allNodes;
			// An F# option None is represented as null, so this null check is the absent case;
			// reading Value on null would throw a NullReferenceException.
			if (laccOpt == null) {
				allNodes = propertyNodes;
			}
			else {
				// Seq.append is lazy, so neither input is enumerated here; the joined sequence
				// reads the property nodes, then the nested layout nodes, only when it is
				// consumed.
				allNodes = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(propertyNodes, laccOpt.Value.Result);
			}

			// The joined nodes go to cvy with the context and positions exactly as the fold passed
			// them in.
			return PositionalNodeFolders.cvy(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, allNodes);
		}

		/// <summary>
		/// Stateless folder, so a single shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.PageExtensionLayoutNodes Instance = new PositionalNodeFolders.PageExtensionLayoutNodes();
	}

	/// <summary>
	/// First stage of the page folder: it collects the context and the folded results for
	/// properties, optional layout, optional actions and the tuple of variable, procedure and event
	/// declarations, then returns a function that still needs an identifier and positions.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>> {
		/// <summary>
		/// Empty and internal; callers reach the folder through Instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageNodes() {
		}

		/// <summary>
		/// No node work happens here. The declared return type is the curried F# function from
		/// Identifier to positions to nodes, and PageNodesByKeyword satisfies it because the
		/// two-argument OptimizedClosures base derives from that curried type.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> placcOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> paaccOpt, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) {
			// A new closure is built on each call, so captured values for one page never mix with
			// another's; this instance goes along as owner.
			return new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageNodesByKeyword(this, ctx, pacc, placcOpt, paaccOpt, cacc);
		}

		/// <summary>
		/// PageNodes itself keeps no state, so one shared instance is enough; the state of each
		/// call lives in the closure it returns.
		/// </summary>
		internal static readonly PositionalNodeFolders.PageNodes Instance = new PositionalNodeFolders.PageNodes();
	}

	/// <summary>
	/// Second stage of the page folder: holds what PageNodes.Invoke captured and, once given an
	/// identifier and positions, joins all child node sequences in a fixed order.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageNodesByKeyword : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		/// <summary>
		/// Back-reference to the PageNodes instance that created this closure, hidden from debugger
		/// views.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageNodes owner;

		/// <summary>
		/// Node path captured at the first stage and passed to cvy at the second.
		/// </summary>
		public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
		/// <summary>
		/// Folded property results; required, and their nodes come first in the output.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;
		/// <summary>
		/// Folded page layout result as an F# option, where null means the page has no layout.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> placcOpt;
		/// <summary>
		/// Folded page actions result as an F# option, where null means the page has no actions.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> paaccOpt;
		/// <summary>
		/// Folded result for the tuple of variable declarations, procedure, event and positions;
		/// always present, and its nodes come last.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc;


		/// <summary>
		/// Copies each argument into its field without checks; null options are stored as they are
		/// and dealt with in Invoke.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageNodesByKeyword(PositionalNodeFolders.PageNodes a, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> placcOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> paaccOpt, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) {
			this.owner = a;
			this.ctx = ctx;
			this.pacc = pacc;
			this.placcOpt = placcOpt;
			this.paaccOpt = paaccOpt;
			this.cacc = cacc;
		}

		/// <summary>
		/// Trace: 2 property nodes, no layout, 3 action nodes and 1 node from cacc give P P A A A
		/// C, 6 nodes in all, which go to cvy with the captured context and these positions.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> withLayout;
			global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> withActions;

			// Property nodes start the accumulation that each later step extends.
			var propertyNodes = this.pacc.Result;
			// A null option means no layout, so the property nodes pass through unchanged.
			if (this.placcOpt == null) {
				withLayout = propertyNodes;
			}
			else {
				withLayout = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(propertyNodes, this.placcOpt.Value.Result);
			}

			// Same null-means-None test for the actions; when both options are null, withActions
			// is the property sequence itself.
			if (this.paaccOpt == null) {
				withActions = withLayout;
			}
			else {
				// Action nodes are appended after layout nodes, so reordering these two steps
				// would change the order of the output sequence.
				withActions = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(withLayout, this.paaccOpt.Value.Result);
			}

			// cacc is not optional and is always appended last; all appends stay lazy until cvy or
			// its caller enumerates the result.
			var allNodes = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(withActions, this.cacc.Result);
			// The positions come from this second call, not from the first stage, while the
			// context comes from the first stage.
			return PositionalNodeFolders.cvy(this.ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, allNodes);
		}
	}

	/// <summary>
	/// First stage of the page extension folder; same shape as PageNodes, but the optional layout
	/// and actions are the page extension syntax types.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageExtensionNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>> {
		/// <summary>
		/// Empty and internal; callers use Instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageExtensionNodes() {
		}

		/// <summary>
		/// Captures all five arguments and returns the curried identifier-then-positions function;
		/// no node sequence is built until that function is applied.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaaccOpt, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) {
			// Each call builds its own closure, so different page extensions keep separate
			// captured values.
			return new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionNodesByKeyword(this, ctx, pacc, pelaccOpt, peaaccOpt, cacc);
		}

		/// <summary>
		/// Stateless folder, so one shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.PageExtensionNodes Instance = new PositionalNodeFolders.PageExtensionNodes();
	}

	/// <summary>
	/// Second stage for page extensions: joins property, optional extension layout, optional
	/// extension actions and declaration nodes, in that order, once identifier and positions
	/// arrive.
	/// </summary>
	[global::System.Serializable]
	internal sealed class PageExtensionNodesByKeyword : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		/// <summary>
		/// Back-reference to the creating PageExtensionNodes instance, hidden from debugger views.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.PageExtensionNodes owner;

		/// <summary>
		/// Node path from the first stage, handed to cvy unchanged.
		/// </summary>
		public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
		/// <summary>
		/// Folded property results; required, and first in the output.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;
		/// <summary>
		/// Folded page extension layout as an F# option; null means there is no layout section.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelaccOpt;
		/// <summary>
		/// Folded page extension actions as an F# option; null means there is no actions section.
		/// </summary>
		public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaaccOpt;
		/// <summary>
		/// Folded declaration tuple result; required, and always last in the output.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc;


		/// <summary>
		/// Stores every argument as given; nulls in the option fields are expected and checked in
		/// Invoke.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageExtensionNodesByKeyword(PositionalNodeFolders.PageExtensionNodes a, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> pelaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> peaaccOpt, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacc) {
			this.owner = a;
			this.ctx = ctx;
			this.pacc = pacc;
			this.pelaccOpt = pelaccOpt;
			this.peaaccOpt = peaaccOpt;
			this.cacc = cacc;
		}

		/// <summary>
		/// Trace: 1 property node, an extension layout with 4 nodes, no actions and 2 declaration
		/// nodes give P L L L L D D, 7 nodes passed to cvy.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> withLayout;
			global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> withActions;

			// Property nodes open the accumulation.
			var propertyNodes = this.pacc.Result;
			// Null here is F# None, so the layout step is skipped and the property sequence is
			// reused as it is.
			if (this.pelaccOpt == null) {
				withLayout = propertyNodes;
			}
			else {
				withLayout = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(propertyNodes, this.pelaccOpt.Value.Result);
			}

			// With both options null, withActions is still the property sequence alone.
			if (this.peaaccOpt == null) {
				withActions = withLayout;
			}
			else {
				// Extension action nodes are appended after any layout nodes.
				withActions = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(withLayout, this.peaaccOpt.Value.Result);
			}

			// The declaration nodes close the sequence; Seq.append defers all reading until
			// enumeration.
			var allNodes = global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(withActions, this.cacc.Result);
			// The context captured at the first stage is paired with the positions from this call.
			return PositionalNodeFolders.cvy(this.ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, allNodes);
		}
	}

	/// <summary>
	/// Folder for one concrete control change; it forwards the folded child nodes with no others
	/// joined in.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ControlChangeNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ControlChangeNodes() {
		}

		/// <summary>
		/// Takes context, the folded control change and positions in a single call.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteControlChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cccacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			// Result is the node sequence the fold built for the control change's children.
			var nodes = cccacc.Result;
			// Boxes the positions to a sequence and hands everything to cvy, as the other folders
			// do.
			return PositionalNodeFolders.cvy(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
		}

		/// <summary>
		/// Stateless, so one shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.ControlChangeNodes Instance = new PositionalNodeFolders.ControlChangeNodes();
	}

	/// <summary>
	/// Folder for one concrete action change; same single-child shape as ControlChangeNodes.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ActionChangeNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ActionChangeNodes() {
		}

		/// <summary>
		/// Context, folded action change and positions all arrive in one call.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cacacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			var nodes = cacacc.Result;
			// The child nodes are forwarded unchanged, with the positions boxed as a sequence.
			return PositionalNodeFolders.cvy(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
		}

		/// <summary>
		/// Stateless, so one shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.ActionChangeNodes Instance = new PositionalNodeFolders.ActionChangeNodes();
	}

	/// <summary>
	/// Folder for one concrete view change; same single-child shape as the other change folders.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ViewChangeNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ViewChangeNodes() {
		}

		/// <summary>
		/// Context, folded view change and positions all arrive in one call.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> cvcacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
			var nodes = cvcacc.Result;
			// The child nodes are forwarded unchanged, with the positions boxed as a sequence.
			return PositionalNodeFolders.cvy(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
		}

		/// <summary>
		/// Stateless, so one shared instance serves every call.
		/// </summary>
		internal static readonly PositionalNodeFolders.ViewChangeNodes Instance = new PositionalNodeFolders.ViewChangeNodes();
	}

	/// <summary>
	/// First stage of the report data item folder: takes context, identifier, object reference,
	/// folded element results and folded property results, and leaves only the positions for later.
	/// </summary>
	[global::System.Serializable]
	internal sealed class ReportDataItemNodes : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> {
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ReportDataItemNodes() {
		}

		/// <summary>
		/// Because the base is the five-argument OptimizedClosures form, a caller that supplies all
		/// five arguments together reaches this override directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) {
			// This returns a closure that still waits for the position argument. The identifier,
			// the object reference and both folded results are captured unchanged into ReportDataItemNodesAt.
			return new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemNodesAt(this, ctx, id, tref, eltacc, pacc);
		}

		/// <summary>
		/// Stateless, so one shared instance serves every call; each call's values live in the
		/// returned closure.
		/// </summary>
		internal static readonly PositionalNodeFolders.ReportDataItemNodes Instance = new PositionalNodeFolders.ReportDataItemNodes();
	}

	[global::System.Serializable]
	internal sealed partial class ReportDataItemNodesAt : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
		/// <summary>
		/// Back-reference to the ReportDataItemNodes instance that built this closure, hidden from
		/// debugger views; the closure derives from the one-argument FSharpFunc, so it is applied
		/// to the positions alone.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemNodes owner;

		/// <summary>
		/// Node path captured when the report data item was folded.
		/// </summary>
		public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
		/// <summary>
		/// Identifier of the report data item, kept as it was given.
		/// </summary>
		public global::Vallavan.Syntax.Identifier id;
		/// <summary>
		/// Object reference of the data item, kept as it was given.
		/// </summary>
		public global::Vallavan.Syntax.ObjectReference tref;
		/// <summary>
		/// Folded results for the data item's elements.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc;
		/// <summary>
		/// Folded results for the data item's properties.
		/// </summary>
		public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;


		/// <summary>
		/// Copies each argument into its field without checks.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ReportDataItemNodesAt(PositionalNodeFolders.ReportDataItemNodes a, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc) {
			this.owner = a;
			this.ctx = ctx;
			this.id = id;
			this.tref = tref;
			this.eltacc = eltacc;
			this.pacc = pacc;
		}
	}
}
