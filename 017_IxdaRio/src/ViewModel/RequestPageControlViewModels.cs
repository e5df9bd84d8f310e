/*
 * Models the controls of a page as outline declarations. An abstract base holds the control
 * identifier, a global declaration reference, a lazily built header and a list of applied moves.
 * Six sealed subclasses cover areas, labels, fields, chart parts, groups and system parts. Each
 * subclass constructor stores its arguments, creates empty child lists and binds itself through
 * Rendering.BindPageControl with the matching outline node type. UIClone creates a fresh instance
 * in either the given context or the original one, then copies the applied moves and Link but not
 * the children. Outline writes each child list in a fixed order between StartWriteOutline and
 * StopWriteOutline.
 */
using String = System.String;
using Vallavan.Basis;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel {
    /// <summary>
    /// Shared base of the page controls. Subclasses supply the child lists, the outline and the
    /// clone.
    /// </summary>
    [Serializable]
    [AbstractClass]
    public abstract class PageControlViewModel : DeclarationLinkableViewModel {
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal List<AppliedMoveControlChangeViewModel> appliedMoves;
        internal LazyCache<TextBlock> headerUI;
        /// <summary>
        /// Always Some, wrapping the base class's globalDeclRef field.
        /// </summary>
        public override FSharpOption<DeclarationReference> DeclarationReference { get { return FSharpOption<DeclarationReference>.Some(globalDeclRef); } }
        public TextBlock HeaderUI { get { return this.headerUI.Value; } }
        public String Name { get { return Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(this.identifier); } }
        public Identifier ControlId { get { return this.identifier; } }
        /// <summary>
        /// Each read returns a new read-only wrapper over the live list. Moves added later still
        /// show through the wrapper, but callers cannot add through it.
        /// </summary>
        public ReadOnlyCollection<AppliedMoveControlChangeViewModel> AppliedMoves { get { return new ReadOnlyCollection<AppliedMoveControlChangeViewModel>(appliedMoves); } }
        public void AddAppliedMove(AppliedMoveControlChangeViewModel move) {
            this.appliedMoves.Add(move);
        }
        /// <summary>
        /// Appends the source's move objects to this control in their original order. The moves are
        /// shared, not copied. Passing this instance itself would add to the list while it is being
        /// enumerated, and List&lt;T&gt; rejects that with an exception.
        /// </summary>
        public void CloneAppliedMoves(PageControlViewModel source) {
            foreach (var move in source.AppliedMoves) {
                this.AddAppliedMove(move);
            }
        }
    }
    [Serializable]
    public sealed partial class PageControlAreaViewModel : PageControlViewModel {
        /// <summary>
        /// An area whose children are properties and nested page controls.
        /// </summary>
        public PageControlAreaViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier)
        {
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.properties = new List<PropertyViewModel>();
            this.controls = new List<PageControlViewModel>();
            Rendering.BindPageControl(this, context, OutlineNodeTypes.PageControlArea, globalDeclRef, identifier);
        }

        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal ProjectionContextViewModel context;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        internal List<PageControlViewModel> controls;
        /// <summary>
        /// The copy gets empty properties and controls lists from its constructor. Only the applied
        /// moves and Link come from this instance.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            var newControl = new PageControlAreaViewModel(a, this.globalDeclRef, this.identifier);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        /// <summary>
        /// Writes properties before nested controls, so an area's own settings come before the
        /// controls it contains.
        /// </summary>
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            this.WriteItemsOutline<PageControlViewModel>(writer, this.controls);
            writer.StopWriteOutline();
        }
    }
    [Serializable]
    public sealed partial class LabelControlViewModel : PageControlViewModel {
        /// <summary>
        /// A label control whose only children are properties.
        /// </summary>
        public LabelControlViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState)
        {
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            Rendering.BindPageControl(this, context, OutlineNodeTypes.PageLabel, globalDeclRef, identifier);
        }

        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        /// <summary>
        /// Carries over the enabled and obsolete state together with the applied moves and Link.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            var newControl = new LabelControlViewModel(a, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            writer.StopWriteOutline();
        }
    }
    [Serializable]
    public sealed partial class FieldControlViewModel : PageControlViewModel {
        /// <summary>
        /// A field control that can hold properties, table relations, triggers, page trigger events
        /// and code lines. Outline writes the first four lists and leaves out code lines, which
        /// appear only among the children built by Update.
        /// </summary>
        public FieldControlViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState)
        {
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            this.tableRelations = new List<TableRelationViewModel>();
            this.triggers = new List<TriggerViewModel>();
            this.pageTriggerEvents = new List<PageTriggerEventViewModel>();
            this.codeLines = new List<CodeLineViewModel>();
            Rendering.BindPageControl(this, context, OutlineNodeTypes.PageField, globalDeclRef, identifier);
        }

        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        internal List<TableRelationViewModel> tableRelations;
        internal List<TriggerViewModel> triggers;
        internal List<PageTriggerEventViewModel> pageTriggerEvents;
        internal List<CodeLineViewModel> codeLines;
        /// <summary>
        /// The clone starts with all five child lists empty.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            var newControl = new FieldControlViewModel(a, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        /// <summary>
        /// Writes the lists in the order properties, table relations, triggers, page trigger
        /// events.
        /// </summary>
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            this.WriteItemsOutline<TableRelationViewModel>(writer, this.tableRelations);
            this.WriteItemsOutline<TriggerViewModel>(writer, this.triggers);
            this.WriteItemsOutline<PageTriggerEventViewModel>(writer, this.pageTriggerEvents);
            writer.StopWriteOutline();
        }
        /// <summary>
        /// Rebuilds the children. When code lines exist, they are grouped under a single
        /// "Expression" node that comes first. With no code lines, no such node is added. The four
        /// declaration lists follow in the same order as Outline, and the children are then marked
        /// current.
        /// </summary>
        internal void Update() {
            var me = this;
            me.ClearChildren();
            if (this.codeLines.Count > 0) {
                var expHeader = new SuperViewModel(context, "Expression");
                foreach (var line in this.codeLines) {
                    expHeader.AddChild(line);
                }
                me.AddChild(expHeader);
            }
            base.WriteDeclarations(properties);
            base.WriteDeclarations(tableRelations);
            base.WriteDeclarations(triggers);
            base.WriteDeclarations(pageTriggerEvents);
            me.cached = true;
            return;
        }
    }
    [Serializable]
    public sealed partial class ChartPartControlViewModel : PageControlViewModel {
        /// <summary>
        /// A chart part control. chartPartType is stored and passed to clones.
        /// </summary>
        public ChartPartControlViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, Identifier chartPartType, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState)
        {
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.chartPartType = chartPartType;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            Rendering.BindPageControl(this, context, OutlineNodeTypes.PageChartPart, globalDeclRef, identifier);
        }

        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal Identifier chartPartType;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            // The chart part type goes into the copy along with the identifier and state.
            var newControl = new ChartPartControlViewModel(a, this.globalDeclRef, this.identifier, this.chartPartType, this.enabled, this.obsoleteState);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            writer.StopWriteOutline();
        }
    }
    [Serializable]
    public sealed partial class PageGroupControlViewModel : PageControlViewModel {
        /// <summary>
        /// A group control whose outline node type depends on its kind. Its children are
        /// properties, nested controls and actions.
        /// </summary>
        public PageGroupControlViewModel(ProjectionContextViewModel context, Vallavan.Syntax.PageGroupKind kind, DeclarationReference globalDeclRef, Identifier identifier, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState)
        {
            this.context = context;
            this.kind = kind;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            this.controls = new List<PageControlViewModel>();
            this.actions = new List<BasePageActionViewModel>();
            // The same OfPageGroupKind mapping is used for SyntaxName, so the bound node type and
            // the shown syntax name follow the same kind.
            Rendering.BindPageControl(this, context, OutlineNodeTypes.OfPageGroupKind(kind), globalDeclRef, identifier);
        }

        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Vallavan.Syntax.PageGroupKind kind;
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        internal List<PageControlViewModel> controls;
        internal List<BasePageActionViewModel> actions;

        public override String SyntaxName {
            get {
                // The display name comes from the node type for this kind, rendered by
                // ToPrettyString with the two flags Some(true) and Some(false).
                return OutlineNodeTypes.OfPageGroupKind(kind).ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
            }
        }
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            // The kind goes into the copy, so the clone keeps the same node type.
            var newControl = new PageGroupControlViewModel(a, this.kind, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        /// <summary>
        /// Writes properties, then nested controls, then actions.
        /// </summary>
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            this.WriteItemsOutline<PageControlViewModel>(writer, this.controls);
            this.WriteItemsOutline<BasePageActionViewModel>(writer, this.actions);
            writer.StopWriteOutline();
        }
    }
    [Serializable]
    public sealed partial class SystemPartControlViewModel : PageControlViewModel {
        /// <summary>
        /// A system part control whose only children are properties. Unlike the other controls, it
        /// has its own Snapshot, Update and AddProperty.
        /// </summary>
        public SystemPartControlViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, Identifier systemPartType, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState)
        {
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.systemPartType = systemPartType;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            Rendering.BindPageControl(this, context, OutlineNodeTypes.PageSystemPart, globalDeclRef, identifier);
        }

        internal Identifier systemPartType;
        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Identifier identifier;
        internal DeclarationReference globalDeclRef;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal Boolean cached;
        internal List<PropertyViewModel> properties;
        /// <summary>
        /// This class declares its own headerUI as a LazyCache&lt;UIElement&gt;. HeaderUI in this
        /// class reads that field and builds it on first access.
        /// </summary>
        internal LazyCache<UIElement> headerUI;
        public UIElement HeaderUI { get { return this.headerUI.Value; } }
        public Identifier SystemPartType { get { return this.systemPartType; } }
        
        public override Boolean IsDeclarationEnabled {
            get { return this.enabled; }
        }
        public override Vallavan.Syntax.ObsoleteState ObsoleteState {
            get {
                return this.obsoleteState;
            }
        }
        /// <summary>
        /// Carries over systemPartType, the enabled and obsolete state, the applied moves and Link.
        /// The clone's properties start empty.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            var newControl = new SystemPartControlViewModel(a, this.globalDeclRef, this.identifier, this.systemPartType, this.enabled, this.obsoleteState);
            newControl.CloneAppliedMoves(this);
            newControl.Link = this.Link;
            return newControl;
        }
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            writer.StopWriteOutline();
            return;
        }
        /// <summary>
        /// Calls Update only when a property was added since the last build or no build has
        /// happened yet.
        /// </summary>
        public void Snapshot() {
            if (!this.cached) {
                this.Update();
            }
            return;
        }
        /// <summary>
        /// Replaces the children with the properties and marks them current. It runs whether or not
        /// they were already current.
        /// </summary>
        public void Update() {
            this.ClearChildren();
            base.WriteDeclarations(properties);
            this.cached = true;
            return;
        }
        /// <summary>
        /// Marks the children stale, so the next Snapshot includes the new property.
        /// </summary>
        public void AddProperty(PropertyViewModel property) {
            this.properties.Add(property);
            this.cached = false;
        }
    }
}
