/*
 * Eight sealed view-model classes present declarations as nodes of a UI tree and of an outline.
 * Most keep child view models in lists; their Add methods append to a list and clear a cached
 * flag. Update clears the node's children, writes them back from those lists and sets the flag,
 * and Snapshot calls Update only when the flag is clear, so adds should come before the Snapshot
 * that shows them. UIClone builds a fresh instance from the identity fields, under the same or a
 * replacement projection context, and copies Link. Outline writes the child lists between paired
 * StartWriteOutline and StopWriteOutline calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.ObjectPool;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Vallavan.Basis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a view change declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class ModifyViewChangeViewModel : IxdaRio.ViewModel.ViewChangeViewModel
            {
            	/// <summary>
            	/// Identity field: together with context it is the only state UIClone passes to the
            	/// new instance's constructor.
            	/// </summary>
            	internal Vallavan.Syntax.Identifier viewId;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	/// <summary>
            	/// Child properties in insertion order; both Update and Outline read this list, so
            	/// an AddProperty shows up in the outline at once but in the UI children only after
            	/// the next Update.
            	/// </summary>
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	/// <summary>
            	/// Cleared by AddProperty and set by Update; Snapshot reads it to skip a rebuild
            	/// when nothing was added since the last Update.
            	/// </summary>
            	internal bool cached;
            	/// <summary>
            	/// The header element is read through the cache's Value, so HeaderUI does not build
            	/// a new TextBlock at the call site.
            	/// </summary>
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		// Returns the cached TextBlock typed as a plain UIElement, so callers outside
            		// this class see no TextBlock members.
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	public override string SyntaxName
            	{
            		get {
            		    // The node type is fixed for this class, so SyntaxName does not depend on
            		    // any field, unlike the move-view class whose node type varies with
            		    // positioning.
            		    var nodeType = IxdaRio.ViewModel.OutlineNodeTypes.ModifyView;
            		    return nodeType.ToPrettyString(Microsoft.FSharp.Core.FSharpOption<bool>.Some(true), Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));
            		}
            	}
            	/// <summary>
            	/// Snapshots the <c>ModifyViewChangeViewModel</c> UI elements. This should be called
            	/// prior to the <c>UIClone</c> method if the underlying declaration
            	/// instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		// The rebuild is skipped while cached is true, so two Snapshot calls in a row
            		// with no AddProperty between them rebuild once.
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	internal void Update()
            	{
            		// Children are cleared before the property list is written back, so a repeated
            		// Update leaves one copy of each property rather than appending the list
            		// again.
            		this.ClearChildren();
            		// Properties are written in the order they were added; with an empty list the
            		// node ends up with no property children.
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		// Set after the rebuild so a later Snapshot does not redo it until AddProperty
            		// clears the flag again.
            		this.cached = true;
            	}
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		// An F# None option is represented by null, so an omitted argument keeps this
            		// node's own context and Some(c) puts the clone under c.
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.ModifyViewChangeViewModel(context, this.viewId);
            		// Link is not a constructor argument, so it is copied after construction; the
            		// properties list is not handed to the constructor here.
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The property list is written between the paired Start and Stop calls; an empty
            	/// list still produces the bracket for this node.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		writer.StopWriteOutline();
            	}
            	/// <summary>
            	/// Adds the specified property to this instance of <c>ModifyViewChangeViewModel</c>
            	/// </summary>
            	public void AddProperty(IxdaRio.ViewModel.PropertyViewModel property)
            	{
            		// The new property is appended after any earlier ones, and duplicates are not
            		// checked.
            		this.properties.Add(property);
            		// Clearing the flag makes the next Snapshot run Update so the new property
            		// appears among the UI children.
            		this.cached = false;
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a view change declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class MoveViewChangeViewModel : IxdaRio.ViewModel.ViewChangeViewModel
            {
            	/// <summary>
            	/// Immutable F# list of the identifiers being moved; Matches searches it and
            	/// UIClone passes it to the clone unchanged.
            	/// </summary>
            	internal Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier> viewsToMoveIds;
            	/// <summary>
            	/// Decides both the arrow character shown and the outline node type used by
            	/// SyntaxName.
            	/// </summary>
            	internal Vallavan.Syntax.Positioning positioning;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	/// <summary>
            	/// Optional anchor identifier; None is null, and it is passed to the clone as it
            	/// stands.
            	/// </summary>
            	internal Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> anchorViewIdOpt;
            	/// <summary>
            	/// Set by Update and read by Snapshot; this class has no Add method, so once Update
            	/// has run, Snapshot does not run it again.
            	/// </summary>
            	internal bool cached;
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	/// <summary>
            	/// Exposes the positioning value as stored, without conversion.
            	/// </summary>
            	public Vallavan.Syntax.Positioning Positioning
            	{
            		get {
            		    return this.positioning;
            		}
            	}
            	/// <summary>
            	/// The arrow character is derived from positioning on each read, not stored, so it
            	/// follows whatever positioning the instance holds.
            	/// </summary>
            	public char PositioningArrow
            	{
            		get {
            		    return IxdaRio.ViewModel.ConcreteSyntaxSteps.Arrow(this.positioning);
            		}
            	}
            	public override string SyntaxName
            	{
            		get {
            		    // Unlike the modify-view case, the node type is built from positioning, so
            		    // two moves with different positioning get different syntax names.
            		    var nodeType = IxdaRio.ViewModel.OutlineNodeTypes.MoveViewsTo(this.positioning);
            		    return nodeType.ToPrettyString(Microsoft.FSharp.Core.FSharpOption<bool>.Some(true), Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));
            		}
            	}
            	/// <summary>
            	/// Snapshots the <c>MoveViewChangeViewModel</c> UI elements. This should be called
            	/// prior to the <c>UIClone</c> method if the underlying declaration
            	/// instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		// Runs Update on the first call and does nothing afterwards.
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	/// <summary>
            	/// Only clears the children and sets the flag: this node holds no child view-model
            	/// lists to write back.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		this.cached = true;
            	}
            	/// <summary>
            	/// A node matches if the base check succeeds or if any of the moved view
            	/// identifiers satisfies the search expression.
            	/// </summary>
            	public override bool Matches(IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            	{
            		// The base check runs first and short-circuits, so the identifier scan runs
            		// only when it fails.
            		if (base.Matches(searchExpression)) {
            			return true;
            		}
            		// Exists stops at the first identifier the predicate accepts and returns false
            		// for an empty list; for example, with three ids and a match on the second,
            		// the third is never tested.
            		return Microsoft.FSharp.Collections.SeqModule.Exists<Vallavan.Syntax.Identifier>(new IxdaRio.ViewModel.ViewIdSearchPredicate(searchExpression), this.viewsToMoveIds);
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. Anchor,
            	/// positioning and moved ids are passed to the constructor in that order.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.MoveViewChangeViewModel(context, this.anchorViewIdOpt, this.positioning, this.viewsToMoveIds);
            		// Link is not a constructor argument, so it is copied after construction.
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// Only this node's own bracket is written, with nothing between Start and Stop,
            	/// because the class has no child lists.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		writer.StopWriteOutline();
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents an enum value declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class EnumValueViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	/// <summary>
            	/// Passed to the clone's constructor; this class does not override ObsoleteState
            	/// with it the way the report classes do.
            	/// </summary>
            	internal Vallavan.Syntax.ObsoleteState obsoleteState;
            	/// <summary>
            	/// The enum value's number, passed to the clone as it stands with no range check
            	/// here.
            	/// </summary>
            	internal int number;
            	internal Vallavan.Syntax.Identifier identifier;
            	internal bool enabled;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	/// <summary>
            	/// No method of this class reads or writes the flag.
            	/// </summary>
            	internal bool cached;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	/// <summary>
            	/// Gets the name.
            	/// </summary>
            	public string Name
            	{
            		// Returns the identifier's name as stored, without the QuoteIdentifier call
            		// the report view models apply.
            		get {
            		    return this.identifier.Name;
            		}
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. The
            	/// identifier, number, enabled flag and obsolete state go to the constructor, and
            	/// the properties list does not.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.EnumValueViewModel(context, this.identifier, this.number, this.enabled, this.obsoleteState);
            		// Link is not a constructor argument, so it is copied after construction.
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The property list is written inside this node's bracket.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		// Outline reads the list directly, so properties show in the outline without
            		// any Update or Snapshot call.
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		writer.StopWriteOutline();
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a .net type declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class DotNetTypeViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	internal Vallavan.Syntax.Identifier identifier;
            	/// <summary>
            	/// Passed to the clone's constructor ahead of the identifier; the constructor's
            	/// argument order differs from the field order.
            	/// </summary>
            	internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	/// <summary>
            	/// Optional alias; None is null, and it is passed to the clone as it stands.
            	/// </summary>
            	internal Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> @alias;
            	internal bool cached;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	/// <summary>
            	/// Snapshots the <c>DotNetTypeViewModel</c> UI elements. This should be called pr
            	/// ior to the <c>UIClone</c> method if the underlying <c>DotNetTypeDeclaration</c>
            	/// instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		// Update runs only when cached is clear, which AddProperty brings about.
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	/// <summary>
            	/// Clearing comes first so a repeated Update does not write the property children
            	/// twice; the flag is set last.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		this.cached = true;
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. The
            	/// declaration reference, identifier and alias go to the constructor, and the
            	/// properties list does not.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.DotNetTypeViewModel(context, this.globalDeclRef, this.identifier, this.@alias);
            		// Link is not a constructor argument, so it is copied after construction.
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The properties are written between the paired Start and Stop calls, in insertion
            	/// order.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		writer.StopWriteOutline();
            	}
            	/// <summary>
            	/// Adds the specified property to this instance of <c>DotNetTypeViewModel</c>
            	/// </summary>
            	public void AddProperty(IxdaRio.ViewModel.PropertyViewModel property)
            	{
            		// Appends without any duplicate check and clears cached so the next Snapshot
            		// rebuilds the UI children.
            		this.properties.Add(property);
            		this.cached = false;
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a .net assembly declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class DotNetAssemblyViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	internal Vallavan.Syntax.Identifier identifier;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	internal bool cached;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	/// <summary>
            	/// Type view models listed under this assembly; Update groups them under a Types
            	/// node, while Outline writes them directly after the properties.
            	/// </summary>
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.DotNetTypeViewModel> dotNetTypes;
            	/// <summary>
            	/// Gets the name of the .net assembly.
            	/// </summary>
            	public string Name
            	{
            		// Returns the identifier's name as stored, without quoting.
            		get {
            		    return this.identifier.Name;
            		}
            	}
            	/// <summary>
            	/// There is no Snapshot in this class, so nothing here reads cached before running
            	/// Update.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		// With no types the Types group node is skipped entirely, so an assembly
            		// without types shows only its properties.
            		if (this.dotNetTypes.Count > 0) {
            			// Groups the type view models under one child node; for example, two types
            			// give a single Types child with two children of its own.
            			var typesNode = new IxdaRio.ViewModel.SuperViewModel(this.context, "Types");
            			foreach (var dotNetType in this.dotNetTypes)
            			{
            				// Each type view model is added as it stands, in list order.
            				typesNode.AddChild(dotNetType);
            			}
            			// The group is added after the property children, so in the UI it follows
            			// them.
            			this.AddChild(typesNode);
            		}
            		this.cached = true;
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. Only
            	/// the identifier goes to the constructor, not the property or type lists.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.DotNetAssemblyViewModel(context, this.identifier);
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The types are written straight after the properties inside this node's bracket,
            	/// with no Types grouping level in the outline.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		this.WriteItemsOutline<IxdaRio.ViewModel.DotNetTypeViewModel>(writer, this.dotNetTypes);
            		writer.StopWriteOutline();
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a report data item declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class ReportDataItemViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	/// <summary>
            	/// Object reference passed to the clone's constructor after the identifier.
            	/// </summary>
            	internal Vallavan.Syntax.ObjectReference oref;
            	internal Vallavan.Syntax.ObsoleteState obsoleteState;
            	internal Vallavan.Syntax.Identifier identifier;
            	internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
            	internal bool enabled;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	internal bool cached;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	/// <summary>
            	/// The column, sub-item and trigger lists are filled by the matching Add methods,
            	/// and Update and Outline both read them in this order.
            	/// </summary>
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.ReportColumnViewModel> columns;
            	/// <summary>
            	/// Nested data items of the same class, so the outline and the UI tree recurse
            	/// through this list.
            	/// </summary>
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.ReportDataItemViewModel> subitems;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.TriggerViewModel> triggers;
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	/// <summary>
            	/// Gets a value indicating whether this declaration is <c>enabled</c>.
            	/// </summary>
            	public override bool IsDeclarationEnabled
            	{
            		// Returns the stored flag, which is set at construction and passed on
            		// unchanged by UIClone.
            		get {
            		    return this.enabled;
            		}
            	}
            	/// <summary>
            	/// Returns the stored obsolete state without changing it.
            	/// </summary>
            	public override Vallavan.Syntax.ObsoleteState ObsoleteState
            	{
            		get {
            		    return this.obsoleteState;
            		}
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. The
            	/// declaration reference, identifier, object reference, enabled flag and obsolete
            	/// state go to the constructor, and none of the four child lists do.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.ReportDataItemViewModel(context, this.globalDeclRef, this.identifier, this.oref, this.enabled, this.obsoleteState);
            		// Link is not a constructor argument, so it is copied after construction.
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The four lists are written in a fixed order, properties, columns, sub-items,
            	/// triggers, matching the order Update uses for the UI children.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		this.WriteItemsOutline<IxdaRio.ViewModel.ReportColumnViewModel>(writer, this.columns);
            		// Each nested data item writes its own bracket and children, so the outline
            		// nests as deeply as the sub-item lists do.
            		this.WriteItemsOutline<IxdaRio.ViewModel.ReportDataItemViewModel>(writer, this.subitems);
            		this.WriteItemsOutline<IxdaRio.ViewModel.TriggerViewModel>(writer, this.triggers);
            		writer.StopWriteOutline();
            	}
            	/// <summary>
            	/// All children are cleared first, then the four lists are written in the same
            	/// order Outline uses, so the UI tree and the outline list children alike.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		this.WriteDeclarations<IxdaRio.ViewModel.ReportColumnViewModel>(this.columns);
            		this.WriteDeclarations<IxdaRio.ViewModel.ReportDataItemViewModel>(this.subitems);
            		this.WriteDeclarations<IxdaRio.ViewModel.TriggerViewModel>(this.triggers);
            		this.cached = true;
            	}
            	/// <summary>
            	/// Snapshots the <c>ReportDataItemViewModel</c> UI elements. This should be calle
            	/// d pr ior to the <c>UIClone</c> method if the underlying <c>ReportDataItemDecl
            	/// aration</c> instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		// Update runs only after one of the four Add methods has cleared the flag.
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	/// <summary>
            	/// Gets the name of the report data item.
            	/// </summary>
            	public string Name
            	{
            		// Unlike the enum value and assembly view models, the name passes through
            		// QuoteIdentifier before it is returned.
            		get {
            		    return Vallavan.Syntax.Extensions.SyntaxExtensions.QuoteIdentifier(this.identifier.Name);
            		}
            	}
            	/// <summary>
            	/// Gets the data items contained in this instance of <c>ReportDataItemViewModel
            	/// </c>
            	/// </summary>
            	public System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.ReportDataItemViewModel> DataItems
            	{
            		// The list is wrapped by Seq.readonly, so callers can enumerate the sub-items
            		// but cannot cast the result back to the List and change it.
            		get {
            		    return Microsoft.FSharp.Collections.SeqModule.ReadOnly<IxdaRio.ViewModel.ReportDataItemViewModel>(this.subitems);
            		}
            	}
            	/// <summary>
            	/// Adds the specified property to this instance of <c>ReportDataItemViewModel</c
            	/// >
            	/// </summary>
            	public void AddProperty(IxdaRio.ViewModel.PropertyViewModel item)
            	{
            		// Each of the four Add methods appends to its own list and clears cached, so
            		// any one of them causes the next Snapshot to rebuild all children.
            		this.properties.Add(item);
            		this.cached = false;
            	}
            	/// <summary>
            	/// Adds the specified trigger to this instance of <c>ReportDataItemViewModel</c>
            	/// </summary>
            	public void AddTrigger(IxdaRio.ViewModel.TriggerViewModel item)
            	{
            		// Appends without a duplicate check; the trigger shows in the outline at once
            		// and in the UI children after the next Update.
            		this.triggers.Add(item);
            		this.cached = false;
            	}
            	/// <summary>
            	/// Adds the specified column to this instance of <c>ReportDataItemViewModel</c>
            	/// </summary>
            	public void AddColumn(IxdaRio.ViewModel.ReportColumnViewModel item)
            	{
            		// Appends without a duplicate check; the column shows in the outline at once
            		// and in the UI children after the next Update.
            		this.columns.Add(item);
            		this.cached = false;
            	}
            	/// <summary>
            	/// Adds the specified data item to this instance of <c>ReportDataItemViewModel</c
            	/// >
            	/// </summary>
            	public void AddDataItem(IxdaRio.ViewModel.ReportDataItemViewModel item)
            	{
            		// Appends without a duplicate check or cycle test; the item shows in the
            		// outline at once and in the UI children after the next Update.
            		this.subitems.Add(item);
            		this.cached = false;
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a report column declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class ReportColumnViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	internal Vallavan.Syntax.ObsoleteState obsoleteState;
            	internal Vallavan.Syntax.Identifier identifier;
            	internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
            	/// <summary>
            	/// Position passed as it stands to the clone's constructor; ExpressionPosition
            	/// returns it unchanged.
            	/// </summary>
            	internal Vallavan.Syntax.Position expressionPosition;
            	internal bool enabled;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	internal bool cached;
            	/// <summary>
            	/// Code lines of the column's expression; Update groups them under an Expression
            	/// node, and Outline does not write them.
            	/// </summary>
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.CodeLineViewModel> expCodeLines;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	/// <summary>
            	/// Gets a value indicating whether this declaration is <c>enabled</c>.
            	/// </summary>
            	public override bool IsDeclarationEnabled
            	{
            		get {
            		    return this.enabled;
            		}
            	}
            	public override Vallavan.Syntax.ObsoleteState ObsoleteState
            	{
            		get {
            		    return this.obsoleteState;
            		}
            	}
            	/// <summary>
            	/// Gets the name.
            	/// </summary>
            	public string Name
            	{
            		get {
            		    // The name passes through QuoteIdentifier, as in the other report view
            		    // models.
            		    return Vallavan.Syntax.Extensions.SyntaxExtensions.QuoteIdentifier(this.identifier.Name);
            		}
            	}
            	/// <summary>
            	/// Gets the position that this code line occurs on.
            	/// </summary>
            	public Vallavan.Syntax.Position ExpressionPosition
            	{
            		// Returns the stored position; nothing in this class changes it after
            		// construction.
            		get {
            		    return this.expressionPosition;
            		}
            	}
            	/// <summary>
            	/// The Expression group comes first and the properties after it, so in the UI tree
            	/// the expression sits above the column's properties.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		// Without code lines the Expression node is skipped, so the column shows only
            		// its properties.
            		if (this.expCodeLines.Count > 0) {
            			// For example, three code lines give one Expression child with three
            			// children of its own, in the order they were added.
            			var expressionNode = new IxdaRio.ViewModel.SuperViewModel(this.context, "Expression");
            			foreach (var codeLine in this.expCodeLines)
            			{
            				expressionNode.AddChild(codeLine);
            			}
            			this.AddChild(expressionNode);
            		}
            		// Properties are written after the expression group, so they follow it among
            		// the children.
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		this.cached = true;
            	}
            	/// <summary>
            	/// Snapshots the <c>ReportColumnViewModel</c> UI elements. This should be called
            	///  pr ior to the <c>UIClone</c> method if the underlying <c>ReportColumnDeclarat
            	/// ion</c> instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. The
            	/// declaration reference, identifier, expression position, enabled flag and
            	/// obsolete state go to the constructor, and the code-line and property lists do
            	/// not.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.ReportColumnViewModel(context, this.globalDeclRef, this.identifier, this.expressionPosition, this.enabled, this.obsoleteState);
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// Only the properties are written inside this node's bracket; the expression code
            	/// lines appear in the UI tree alone.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		// The property list is read directly here, so it needs no Update first.
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		writer.StopWriteOutline();
            	}
            	/// <summary>
            	/// Adds the specified codelineviewmodel to this instance of <c>ReportColumnViewM
            	/// odel</c>
            	/// </summary>
            	public void AddExpressionCodeLine(IxdaRio.ViewModel.CodeLineViewModel codeLineViewModel)
            	{
            		// Appends the line at the end of the expression and clears cached so the next
            		// Snapshot rebuilds the Expression group.
            		this.expCodeLines.Add(codeLineViewModel);
            		this.cached = false;
            	}
            	/// <summary>
            	/// Adds the specified property to this instance of <c>ReportColumnViewModel</c>
            	/// </summary>
            	public void AddProperty(IxdaRio.ViewModel.PropertyViewModel item)
            	{
            		this.properties.Add(item);
            		this.cached = false;
            	}
            }
        }
}
namespace IxdaRio
{
        namespace ViewModel
        {
            /// <summary>
            /// Represents a report layout declaration in the UI.
            /// </summary>
            [Microsoft.FSharp.Core.SealedAttribute()]
            [System.Serializable()]
            public sealed partial class ReportLayoutViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
            {
            	/// <summary>
            	/// Identity field: together with context it is the only state UIClone passes to the
            	/// new instance's constructor.
            	/// </summary>
            	internal Vallavan.Syntax.Identifier identifier;
            	internal IxdaRio.ViewModel.ProjectionContextViewModel context;
            	internal bool cached;
            	internal System.Collections.Generic.List<IxdaRio.ViewModel.PropertyViewModel> properties;
            	internal Vallavan.Basis.LazyCache<System.Windows.Controls.TextBlock> headerUI;
            	/// <summary>
            	/// Gets the header. This is used for display in the UI.
            	/// </summary>
            	public System.Windows.UIElement HeaderUI
            	{
            		get {
            		    return this.headerUI.Value;
            		}
            	}
            	/// <summary>
            	/// Gets the name of the report layout.
            	/// </summary>
            	public string Name
            	{
            		get {
            		    // The name passes through QuoteIdentifier, as in the other report view
            		    // models.
            		    return Vallavan.Syntax.Extensions.SyntaxExtensions.QuoteIdentifier(this.identifier.Name);
            		}
            	}
            	/// <summary>
            	/// Clearing before writing keeps a repeated Update from writing the properties
            	/// twice; the flag is set once the rebuild is done.
            	/// </summary>
            	internal void Update()
            	{
            		this.ClearChildren();
            		this.WriteDeclarations<IxdaRio.ViewModel.PropertyViewModel>(this.properties);
            		this.cached = true;
            	}
            	/// <summary>
            	/// Snapshots the <c>ReportLayoutViewModel</c> UI elements. This should be called
            	/// prior to the <c>UIClone</c> method if the underlying <c>ReportLayoutDeclaratio
            	/// n</c> instance has modified since the last call to this method.
            	/// </summary>
            	public void Snapshot()
            	{
            		// Update runs only after AddProperty has cleared the flag.
            		if (!this.cached) {
            			this.Update();
            		}
            	}
            	/// <summary>
            	/// None (null) keeps this node's context; Some(c) places the clone under c. Only
            	/// the identifier goes to the constructor, and Link is copied after construction.
            	/// </summary>
            	public override IxdaRio.ViewModel.DeclarationViewModel UIClone([Microsoft.FSharp.Core.OptionalArgumentAttribute()] Microsoft.FSharp.Core.FSharpOption<IxdaRio.ViewModel.ProjectionContextViewModel> replaceContextOpt)
            	{
            		IxdaRio.ViewModel.ProjectionContextViewModel context;
            		if (replaceContextOpt != null) {
            			context = replaceContextOpt.Value;
            		} else {
            			context = this.context;
            		} var clone = new IxdaRio.ViewModel.ReportLayoutViewModel(context, this.identifier);
            		clone.Link = this.Link;
            		return clone;
            	}
            	/// <summary>
            	/// The properties are written between the paired Start and Stop calls, in the order
            	/// they were added.
            	/// </summary>
            	public override void Outline(IxdaRio.ViewModel.OutlineWriter writer)
            	{
            		writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            		this.WriteItemsOutline<IxdaRio.ViewModel.PropertyViewModel>(writer, this.properties);
            		writer.StopWriteOutline();
            	}
            	/// <summary>
            	/// Adds the specified property to this instance of <c>ReportLayoutViewModel</c>
            	/// </summary>
            	public void AddProperty(IxdaRio.ViewModel.PropertyViewModel item)
            	{
            		// Appends without a duplicate check and clears cached, so the property shows
            		// in the outline at once and in the UI children after the next Snapshot.
            		this.properties.Add(item);
            		this.cached = false;
            	}
            }
        }
}
