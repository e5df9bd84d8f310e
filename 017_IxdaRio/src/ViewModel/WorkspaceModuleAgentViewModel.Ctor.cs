/*
 * Initializes a module agent view model. Values taken from the agent's resolution are read at
 * once, and the topological orders are fetched from the symbol index in both directions.
 * Collections and the module map start empty, and the module definition view model is built only
 * when it is first needed.
 */
namespace IxdaRio.ViewModel {
    using System;
    using System.Collections.ObjectModel;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Vallavan.FileSystem;
    using Vallavan.Index;
    using Vallavan.Workspace;

    public sealed partial class WorkspaceModuleAgentViewModel {
        /// <summary>
        /// The agent stands for a resolved module: its definition, paths and version come from that
        /// resolution, its places in the module topology from the symbol index. The used-by and
        /// using lists stay empty until SetModuleMap; the repository is set by discovery.
        /// </summary>
        public WorkspaceModuleAgentViewModel(IAppWorkspace context, SharedModuleStateViewModel sharedState, IWorkspaceModuleAgent agent, AppWorkspaceViewModel appWorkspace, WorkspaceDiscoveryViewModel2 discovery) {
            this.context = context;
            this.sharedState = sharedState;
            this.agent = agent;
            this.appWorkspace = appWorkspace;
            this.discovery = discovery;
            // Every field below that describes the module reads from this resolution, so it is
            // taken first.
            this.resolution = agent.Module.Resolution.Value;
            this.resolutionViewModel = new ResolvedModuleViewModel { resolution = this.resolution };
            this.moduleDef = this.resolution.Module;
            this.path = this.resolution.Path.Name;
            FSharpOption<FilePath> physicalPath = this.resolution.PhysicalPath;
            // A physical path, when present, is wrapped as a file name; otherwise the option stays
            // None, which is null.
            this.physicalFileNameOpt = physicalPath == null ? null : FSharpOption<FileName>.Some(FileName.NewFile(physicalPath.Value));
            this.sortableVersion = this.resolution.Version;
            // The cast selects the option overload of Create. A null option is F# None, so
            // HasConstraint is false and Text is empty.
            this.versionConstraint = VersionConstraintViewModel.Create((FSharpOption<VersionConstraint>)null);
            this.topologicalSortOrder = context.SymbolIndex.TopologicalSortOrder(this.moduleDef.Id, TopologicalDirection.TopDown);
            this.reverseTopologicalSortOrder = context.SymbolIndex.TopologicalSortOrder(this.moduleDef.Id, TopologicalDirection.BottomUp);
            this.applicableTranslationFiles = new ObservableCollection<ApplicableTranslationFileViewModel>();
            this.objectMetrics = ObjectMetrics.Empty;
            this.resolvedModuleMap = MapModule.Empty<Guid, WorkspaceModuleAgentViewModel>();
            this.usedByModules = new ObservableCollection<InboundModuleDependencyViewModel>();
            this.usingModules = new ObservableCollection<OutboundModuleDependencyViewModel>();
            // Lazy defers building the definition view model, and its read of SourceType, until
            // Value is first read.
            this.moduleDefViewModel = new Lazy<ModuleDefinitionViewModel>(() => new ModuleDefinitionViewModel(context, this.moduleDef, this.SourceType));
            this.initCount = 1;
        }
    }
}
