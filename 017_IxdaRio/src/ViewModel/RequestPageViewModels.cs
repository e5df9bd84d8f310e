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
        internal Boolean cached;
        /// <summary>
        /// Uses the given context, or the current one when the option is null. Only enabled, the
        /// obsolete state and Link are passed on. The property, area, trigger, variable and
        /// procedure lists are not.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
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
        /// Only the context and Link go into the clone. Triggers, variables, procedures and the
        /// control and action changes are not passed to the new instance.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
            var a = replaceContextOpt == null ? this.context : replaceContextOpt.Value;
            return new ReportExtensionRequestPageViewModel(a) { Link = this.Link };
        }
    }
}
