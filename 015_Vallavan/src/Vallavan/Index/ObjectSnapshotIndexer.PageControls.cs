/*
 * Supplies the callbacks that a fold over page syntax calls to turn each page control or page
 * action into one index entry. Each callback takes the context, the item's identifiers and Folded
 * values for its children. It pulls property, trigger, nested control or nested action nodes out
 * of those children's Result through findProperties, findTriggers, findPageControls and
 * findPageActions. It then returns a one-element sequence holding a single node, with the context
 * stored as Some. The classes derive from OptimizedClosures FSharpFunc, so an F# caller that
 * supplies every argument reaches Invoke in one call, and each kind has one stateless shared
 * instance.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Vallavan.Index
{
	public static partial class ObjectSnapshotIndexer
	{
		internal sealed partial class EmptyIndexFunc<c> : OptimizedClosures.FSharpFunc<c, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>>, IEnumerable<ObjectIndexSearchResult<c>>> {
			/// <summary>
			/// Builds a label entry. The folded property Result is read twice, once for plain
			/// properties and once for triggers, and both lists go on the node. The result is
			/// always a one-element sequence, so the caller can concatenate it with the sequences
			/// of sibling controls.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Identifier lid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> pacc) {
				FSharpList<PropertyIndexNode<c>> properties = findProperties<c>(pacc.Result);
				FSharpList<TriggerIndexNode<c>> triggers = findTriggers<c>(pacc.Result);
				return SeqModule.Singleton<ObjectIndexSearchResult<c>>(ObjectIndexSearchResult<c>.NewPageControlIndex(PageControlIndexNode<c>.NewLabel(new LabelControlIndexNode<c>(FSharpOption<c>.Some(ctx), lid, properties, triggers))));
			}
			/// <summary>
			/// The function is stateless, so there is one shared instance for each c, and it
			/// can be reused across calls and threads.
			/// </summary>
			internal static readonly EmptyIndexFunc<c> SharedLabel = new EmptyIndexFunc<c>();
		}
		/// <summary>
		/// Indexes a field control. Besides properties and triggers, a field node also carries the
		/// field's expression and its position, which no other control callback here records.
		/// </summary>
		[Serializable]
		internal sealed class FieldIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Expression, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, Position, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal FieldIndexer() {
			}
			/// <summary>
			/// The field's expression and its position are copied onto the node unchanged.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier fid, Vallavan.Folder.Folded<Expression, IEnumerable<ObjectIndexSearchResult<TContext>>> eacc, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, Position p) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// eacc.Source is stored rather than eacc.Result, so the node keeps the field's
				// expression as it was written, and the expression's own folded results are not
				// used here.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewField(new FieldControlIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), fid, eacc.Source, properties, triggers, p))));
			}
			/// <summary>
			/// Single reused instance, stateless in the same way as SharedLabel.
			/// </summary>
			internal static readonly FieldIndexer<TContext> SharedField = new FieldIndexer<TContext>();
		}
		/// <summary>
		/// Indexes a chart part, keeping both identifiers it is given (pid and typ) along with
		/// properties and triggers.
		/// </summary>
		[Serializable]
		internal sealed class ChartPartIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal ChartPartIndexer() {
			}
			/// <summary>
			/// Properties and triggers both come from the one folded property Result. pid and typ
			/// are stored in that order, so swapping them at the call site would swap them on the
			/// node.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier pid, Identifier typ, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewChartPart(new ChartPartControlIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), pid, typ, properties, triggers))));
			}
			internal static readonly ChartPartIndexer<TContext> SharedChartPart = new ChartPartIndexer<TContext>();
		}
		/// <summary>
		/// Builds a system part entry. Its argument shape is identical to ChartPartIndexer and it
		/// differs only in the node case it creates, so exchanging the two shared instances at a
		/// call site would mislabel entries without any type error.
		/// </summary>
		[Serializable]
		internal sealed class PageControlAttributeVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal PageControlAttributeVisitor() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier pid, Identifier typ, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// The node case is NewSystemPart, wrapped as a page-control result like every
				// control callback in this group.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewSystemPart(new SystemPartControlIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), pid, typ, properties, triggers))));
			}
			internal static readonly PageControlAttributeVisitor<TContext> SharedSystemPart = new PageControlAttributeVisitor<TContext>();
		}
		/// <summary>
		/// Indexes a page part. It reads only properties from the folded children, with no
		/// triggers, and keeps the ObjectReference that names the part's target object.
		/// </summary>
		[Serializable]
		internal sealed class PageControlAreaVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal PageControlAreaVisitor() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier pid, ObjectReference poref, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				// poref goes last in the node's constructor even though it comes before pacc in
				// the arguments.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewPagePart(new PagePartControlIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), pid, properties, poref))));
			}
			internal static readonly PageControlAreaVisitor<TContext> SharedPagePart = new PageControlAreaVisitor<TContext>();
		}
		/// <summary>
		/// Indexes a user control. It has the same argument types as PageControlAreaVisitor, but it
		/// also collects triggers and produces a UserControl node instead of a PagePart node.
		/// </summary>
		[Serializable]
		internal sealed class PageControlAreaNameVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal PageControlAreaNameVisitor() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier uid, ObjectReference cid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// uid and cid go onto the node in argument order, followed by properties and
				// triggers.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewUserControl(new PageUserControlIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), uid, cid, properties, triggers))));
			}
			internal static readonly PageControlAreaNameVisitor<TContext> SharedUserControl = new PageControlAreaNameVisitor<TContext>();
		}
		/// <summary>
		/// Indexes a page group, which takes six arguments. Five are accepted here and the sixth,
		/// the folded page actions, is supplied later to the closure this returns.
		/// </summary>
		[Serializable]
		internal sealed class PageControlAreaTypeVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, PageGroupKind, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>>, FSharpFunc<Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>> {
			[DebuggerNonUserCode]
			internal PageControlAreaTypeVisitor() {
			}
			/// <summary>
			/// Does no indexing itself. It captures the five arguments in a PageGroupClosure, and
			/// the group entry is built only when the returned function is applied to the folded
			/// page actions.
			/// </summary>
			[DebuggerNonUserCode]
			public override FSharpFunc<Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(TContext ctx, PageGroupKind kind, Identifier id, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>> pcacc) {
				return new PageGroupClosure<TContext>(this, ctx, kind, id, pacc, pcacc);
			}
			internal static readonly PageControlAreaTypeVisitor<TContext> SharedPageGroup = new PageControlAreaTypeVisitor<TContext>();
		}
		/// <summary>
		/// Holds the five captured arguments of a page group until the folded page actions arrive.
		/// Each application of the closure rebuilds the entry from the captured values.
		/// </summary>
		[Serializable]
		internal sealed class PageGroupClosure<TContext> : FSharpFunc<Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public PageControlAreaTypeVisitor<TContext> Owner;
			public TContext ctx;
			public PageGroupKind kind;
			public Identifier id;
			/// <summary>
			/// pacc supplies both the group's properties and its triggers.
			/// </summary>
			public Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;
			/// <summary>
			/// pcacc supplies the controls nested inside the group.
			/// </summary>
			public Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>> pcacc;
			[DebuggerNonUserCode]
			internal PageGroupClosure(PageControlAreaTypeVisitor<TContext> owner, TContext ctx, PageGroupKind kind, Identifier id, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>> pcacc) {
				Owner = owner;
				this.ctx = ctx;
				this.kind = kind;
				this.id = id;
				this.pacc = pacc;
				this.pcacc = pcacc;
			}
			/// <summary>
			/// Combines the captured values with paacc to build the group node. Of all the control
			/// callbacks here, a group is the only one that holds properties, triggers, nested
			/// controls and nested actions together.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>> paacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(this.pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(this.pacc.Result);
				// Nested controls come from the captured pcacc, while nested actions come from
				// paacc, the argument given to this call.
				FSharpList<PageControlIndexNode<TContext>> controls = findPageControls<TContext>(this.pcacc.Result);
				FSharpList<PageActionIndexNode<TContext>> actions = findPageActions<TContext>(paacc.Result);
				// The node takes the captured kind and id in that order, followed by the four
				// lists.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewGroup(new PageGroupControlIndexNode<TContext>(FSharpOption<TContext>.Some(this.ctx), this.kind, this.id, properties, triggers, controls, actions))));
			}
		}
		/// <summary>
		/// Indexes a control area, which holds properties and nested controls but no triggers.
		/// </summary>
		[Serializable]
		internal sealed class AreaControlIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal AreaControlIndexer() {
			}
			/// <summary>
			/// Child controls come before properties in the argument list. This is the same order
			/// ActionAreaIndexer uses for its actions and the reverse of ActionGroupIndexer.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<PageControl, IEnumerable<ObjectIndexSearchResult<TContext>>> pcacc, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<PageControlIndexNode<TContext>> controls = findPageControls<TContext>(pcacc.Result);
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageControlIndex(PageControlIndexNode<TContext>.NewArea(new PageControlAreaIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, controls))));
			}
			/// <summary>
			/// Single reused instance, stateless like the other shared callbacks.
			/// </summary>
			internal static readonly AreaControlIndexer<TContext> SharedArea = new AreaControlIndexer<TContext>();
		}
		/// <summary>
		/// Indexes a real page action. The node is wrapped as a page-action result, not a
		/// page-control result, as are all callbacks from here on.
		/// </summary>
		[Serializable]
		internal sealed class ActionIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal ActionIndexer() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// Nested actions are read from the same property Result as properties and
				// triggers, not from a separate page-action accumulator as in ActionGroupIndexer.
				FSharpList<PageActionIndexNode<TContext>> actions = findPageActions<TContext>(pacc.Result);
				// The node's last constructor argument is passed as null.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewAction(new PageRealActionIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, triggers, actions, null))));
			}
			internal static readonly ActionIndexer<TContext> SharedAction = new ActionIndexer<TContext>();
		}
		/// <summary>
		/// Indexes an action separator. It receives only the context and an identifier, with no
		/// folded children, so the node holds nothing but those two.
		/// </summary>
		[Serializable]
		internal sealed class PageActionTypeVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal PageActionTypeVisitor() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid) {
				// Returns a single separator node wrapped as a page-action result.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewSeparator(new PageActionSeparatorIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid))));
			}
			internal static readonly PageActionTypeVisitor<TContext> SharedSeparator = new PageActionTypeVisitor<TContext>();
		}
		/// <summary>
		/// Indexes an action group, whose nested actions come from their own folded page-action
		/// accumulator.
		/// </summary>
		[Serializable]
		internal sealed class ActionGroupIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal ActionGroupIndexer() {
			}
			/// <summary>
			/// Properties come from pacc and nested actions from paacc. Triggers are not collected
			/// for a group.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>> paacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<PageActionIndexNode<TContext>> actions = findPageActions<TContext>(paacc.Result);
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewGroup(new PageActionGroupIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, actions))));
			}
			internal static readonly ActionGroupIndexer<TContext> SharedActionGroup = new ActionGroupIndexer<TContext>();
		}
		/// <summary>
		/// Indexes an action reference, which keeps the referenced identifier as written.
		/// </summary>
		[Serializable]
		internal sealed class ActionRefIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal ActionRefIndexer() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> ridacc, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				// ridacc.Source is stored rather than its folded Result, so the node holds the
				// referenced identifier itself. Only properties are collected.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewActionRef(new ActionRefIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, ridacc.Source, properties))));
			}
			internal static readonly ActionRefIndexer<TContext> SharedActionRef = new ActionRefIndexer<TContext>();
		}
		/// <summary>
		/// Indexes a custom action with properties only and no triggers.
		/// </summary>
		[Serializable]
		internal sealed class CustomActionIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal CustomActionIndexer() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				// Returns one custom-action node holding the context, aid and the collected
				// properties.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewCustomAction(new CustomActionIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties))));
			}
			internal static readonly CustomActionIndexer<TContext> SharedCustomAction = new CustomActionIndexer<TContext>();
		}
		/// <summary>
		/// Builds a system action entry with properties and triggers, both read from the one folded
		/// property Result.
		/// </summary>
		[Serializable]
		internal sealed class PageViewVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal PageViewVisitor() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// Apart from the node case it creates, this matches FileUploadActionIndexer
				// argument for argument.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewSystemAction(new SystemActionIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, triggers))));
			}
			internal static readonly PageViewVisitor<TContext> SharedSystemAction = new PageViewVisitor<TContext>();
		}
		/// <summary>
		/// Indexes a file upload action. Its shape matches PageViewVisitor and differs only in the
		/// node case, FileUploadAction.
		/// </summary>
		[Serializable]
		internal sealed class FileUploadActionIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal FileUploadActionIndexer() {
			}
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
				// Returns one file-upload node holding the context, aid, properties and triggers.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewFileUploadAction(new FileUploadActionIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, triggers))));
			}
			internal static readonly FileUploadActionIndexer<TContext> SharedFileUploadAction = new FileUploadActionIndexer<TContext>();
		}
		[Serializable]
		internal sealed partial class ActionAreaIndexer<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>>, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>> {
			[DebuggerNonUserCode]
			internal ActionAreaIndexer() {
			}
			/// <summary>
			/// Builds an action area entry, the page-action counterpart of AreaControlIndexer. The
			/// folded child actions come before the properties, and no triggers are collected.
			/// </summary>
			public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier aid, Vallavan.Folder.Folded<PageAction, IEnumerable<ObjectIndexSearchResult<TContext>>> paacc, Vallavan.Folder.Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc) {
				FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
				FSharpList<PageActionIndexNode<TContext>> actions = findPageActions<TContext>(paacc.Result);
				// Properties and nested actions go onto an Area node wrapped as a page-action
				// result.
				return SeqModule.Singleton<ObjectIndexSearchResult<TContext>>(ObjectIndexSearchResult<TContext>.NewPageActionIndex(PageActionIndexNode<TContext>.NewArea(new PageActionAreaIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), aid, properties, actions))));
			}
		}
	}
}
