/*
 * Models a request page and a report extension's request page as outline declarations.
 * RequestPageViewModel collects properties, control areas, action areas, triggers, variables and
 * procedures through Add methods that also mark its children stale. Snapshot rebuilds the children
 * in that same order only when they are stale, and Outline writes the lists in the same order.
 * ReportExtensionRequestPageViewModel keeps triggers, variables, procedures, control changes and
 * action changes, and writes them through Outline. Both clone through their constructors, so a
 * clone keeps the context choice and Link but starts with empty lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.License;

namespace IxdaRio.ViewModel {
    [Serializable]
    public sealed partial class RequestPageViewModel : DeclarationLinkableViewModel {
        internal Vallavan.Syntax.ObsoleteState obsoleteState;
        internal Boolean enabled;
        internal ProjectionContextViewModel context;
        internal List<PropertyViewModel> properties;
        internal List<PageControlAreaViewModel> controlAreas;
        internal List<PageActionAreaViewModel> actionAreas;
        internal List<TriggerViewModel> triggers;
        internal List<VariableViewModel> variables;
        internal List<ProcedureViewModel> procedures;
        /// <summary>
        /// Starts false, so the first Snapshot always builds the children.
        /// </summary>
        internal Boolean cached;

        public RequestPageViewModel(ProjectionContextViewModel context, Boolean enabled, Vallavan.Syntax.ObsoleteState obsoleteState) {
            this.context = context;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            this.controlAreas = new List<PageControlAreaViewModel>();
            this.actionAreas = new List<PageActionAreaViewModel>();
            this.triggers = new List<TriggerViewModel>();
            this.variables = new List<VariableViewModel>();
            this.procedures = new List<ProcedureViewModel>();
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.RequestPage);
        }
        public override Boolean IsDeclarationEnabled { get { return this.enabled; } }
        public override Vallavan.Syntax.ObsoleteState ObsoleteState { get { return this.obsoleteState; } }
        /// <summary>
        /// Uses the same list order as Snapshot, so the outline and the child list show the
        /// sections in matching order.
        /// </summary>
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
            this.WriteItemsOutline<PageControlAreaViewModel>(writer, this.controlAreas);
            this.WriteItemsOutline<PageActionAreaViewModel>(writer, this.actionAreas);
            this.WriteItemsOutline<TriggerViewModel>(writer, this.triggers);
            this.WriteItemsOutline<VariableViewModel>(writer, this.variables);
            this.WriteItemsOutline<ProcedureViewModel>(writer, this.procedures);
            writer.StopWriteOutline();
        }
        /// <summary>
        /// Every Add method appends its item and clears cached. Items are kept in the order they
        /// are added, and no duplicate check is made.
        /// </summary>
        public void AddProperty(PropertyViewModel item) { this.properties.Add(item); this.cached = false; }
        public void AddControlArea(PageControlAreaViewModel item) { this.controlAreas.Add(item); this.cached = false; }
        public void AddActionArea(PageActionAreaViewModel item) { this.actionAreas.Add(item); this.cached = false; }
        public void AddTrigger(TriggerViewModel item) { this.triggers.Add(item); this.cached = false; }
        public void AddVariable(VariableViewModel item) { this.variables.Add(item); this.cached = false; }
        public void AddProcedure(ProcedureViewModel item) { this.procedures.Add(item); this.cached = false; }
        /// <summary>
        /// Rebuilds the children only when something was added since the last rebuild.
        /// </summary>
        public void Snapshot() {
            if (!this.cached) {
                // The children are cleared before writing, so a rebuild replaces them instead of
                // adding a second copy of each section.
                this.ClearChildren();
                this.WriteDeclarations(this.properties);
                this.WriteDeclarations(this.controlAreas);
                this.WriteDeclarations(this.actionAreas);
                this.WriteDeclarations(this.triggers);
                this.WriteDeclarations(this.variables);
                this.WriteDeclarations(this.procedures);
                this.cached = true;
            }
        }
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            // A null option keeps the original context, and any other option supplies the copy's
            // context.
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            // The copy gets only the context, the enabled and obsolete state and Link, and all six
            // lists start empty.
            return new RequestPageViewModel(a, this.enabled, this.obsoleteState) { Link = this.Link };
        }
    }
    [Serializable]
    public sealed partial class ReportExtensionRequestPageViewModel : DeclarationLinkableViewModel {
        internal ProjectionContextViewModel context;
        internal List<TriggerViewModel> triggers;
        internal List<VariableViewModel> variables;
        internal List<ProcedureViewModel> procedures;
        internal List<ControlChangeViewModel> controlChanges;
        internal List<ActionChangeViewModel> actionChanges;
        internal Boolean cached;

        /// <summary>
        /// Holds only child lists. It has no enabled or obsolete state of its own.
        /// </summary>
        public ReportExtensionRequestPageViewModel(ProjectionContextViewModel context) {
            this.context = context;
            this.triggers = new List<TriggerViewModel>();
            this.variables = new List<VariableViewModel>();
            this.procedures = new List<ProcedureViewModel>();
            this.controlChanges = new List<ControlChangeViewModel>();
            this.actionChanges = new List<ActionChangeViewModel>();
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportExtensionRequestPage);
        }
        /// <summary>
        /// Writes the lists in the order triggers, variables, procedures, control changes, action
        /// changes.
        /// </summary>
        public override void Outline(OutlineWriter writer) {
            writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
            this.WriteItemsOutline<TriggerViewModel>(writer, this.triggers);
            this.WriteItemsOutline<VariableViewModel>(writer, this.variables);
            this.WriteItemsOutline<ProcedureViewModel>(writer, this.procedures);
            this.WriteItemsOutline<ControlChangeViewModel>(writer, this.controlChanges);
            this.WriteItemsOutline<ActionChangeViewModel>(writer, this.actionChanges);
            writer.StopWriteOutline();
        }
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            // The copy keeps the context choice and Link, and its five lists start empty.
            return new ReportExtensionRequestPageViewModel(a) { Link = this.Link };
        }
    }
}
