/*
 * Backs a WPF view of a module dependency graph drawn by an MSAGL GraphViewer, which it reaches
 * through a weakly held control. The display toggles, the list selections and the chosen
 * resolution step each store their value and call UpdateGraph, but only when the value actually
 * changes; a step change first invalidates the caches derived from that step. Mouse hover goes
 * through GViewerObjectUnderMouseCursorChanged, which restores the previous object's saved
 * attributes and then clones and recolours the new one. NodeUnderCursor, EdgeUnderCursor and the
 * active selection together decide CurrentModule and the notifications tied to it. FormatEdge and
 * RecomputeLayoutDirection style the graph, and StatusText reports the update, layout and render
 * stages.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel.ModuleDependencyGraph
{
    using global::IxdaRio.ViewModel.GraphControl;
    using global::Vallavan.Basis;
    using global::Vallavan.Basis.Graph;
    using global::Vallavan.Controls;
    using global::Vallavan.Workspace;
    using global::Microsoft.FSharp.Core;
    using global::Microsoft.FSharp.Collections;
    using global::Microsoft.Msagl.Core.Geometry;
    using global::Microsoft.Msagl.Core.Geometry.Curves;
    using global::Microsoft.Msagl.Core.Layout;
    using global::Microsoft.Msagl.Drawing;
    using global::Microsoft.Msagl.WpfGraphControl;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.ComponentModel;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using global::System.Text;
    using global::System.Windows;
    using global::System.Windows.Controls;
    using global::System.Windows.Media;
    using global::Serilog;
    using global::System.Windows.Input;
    
    [Serializable]
    public partial class ModuleDependencyGraphViewModel : TreeNodeViewModel
    {
        
        internal string windowTitle;
        
        /// <summary>
        /// Held weakly, so this view model does not keep the WPF control alive. GetViewer
        /// dereferences it and throws once the control has been collected, so every member that
        /// reaches the viewer needs the control to still exist.
        /// </summary>
        internal WeakReference<PrismGraphControl> controlRef;
        
        internal AppWorkspaceViewModel contextViewModel;
        
        internal IAppWorkspace context;
        
        /// <summary>
        /// Used by the catch blocks below, which log hover and edge-formatting failures instead of
        /// rethrowing them.
        /// </summary>
        internal global::Serilog.ILogger? logger;
        
        internal ObservableCollection<int> resolutionStepIndices;
        
        /// <summary>
        /// Changing this through SelectedResolutionStepIndex invalidates the step-derived caches
        /// and then redraws the graph.
        /// </summary>
        internal int selectedResolutionStepIndex;
        
        internal int lastResolutionStepIndex;
        
        /// <summary>
        /// These caches, down to lastResolvedAtStep, together with
        /// selectedResolutionStepEventDescriptor, depend on the selected step and are invalidated
        /// together by resolutionStepUpdated.
        /// </summary>
        internal LazyCache<Vallavan.Workspace.WorkspaceResolutionStep> selectedResolutionStep;
        
        internal LazyCache<string> selectedResolutionStepEventDescriptor;
        
        internal LazyCache<FSharpMap<Guid, ResolvedModule>> resolvedModules;
        
        internal LazyCache<FSharpMap<ModuleRef, RequiredModuleStatus>> unresolvedModules;
        
        internal LazyCache<FSharpMap<Guid, WorkspaceDiscovery>> unusedModuleDiscoveries;
        
        internal LazyCache<Vallavan.Workspace.ResolvedModule> lastResolvedAtStep;
        
        internal IMultiMap<Guid, Vallavan.Workspace.ModuleDependency> dependenciesByModuleId;
        
        internal MutableDependencyGraph<Guid, ExplorerDependencyType> moduleDependencyGraph;
        
        internal FSharpMap<Guid, int> outboundModuleDependencyCount;
        
        internal FSharpMap<Guid, int> inboundModuleDependencyCount;
        
        /// <summary>
        /// Written by the NodeUnderCursor setter, which reformats both the old node and the new
        /// node whenever this reference changes.
        /// </summary>
        internal Microsoft.Msagl.Drawing.Node? nodeUnderCursor;
        
        internal Microsoft.Msagl.Drawing.Edge? edgeUnderCursor;
        
        /// <summary>
        /// This flag, renderingInProgress and graphUpdateInProgress together decide which stage
        /// StatusText reports.
        /// </summary>
        internal bool layoutInProgress;
        
        internal bool renderingInProgress;
        
        /// <summary>
        /// Each of the four show flags from here down calls UpdateGraph when it changes.
        /// ShowSystemMagicDependencies is also switched on whenever the System module becomes the
        /// active selection.
        /// </summary>
        internal bool showSystemMagicDependencies;
        
        internal bool showPropagatedMagicDependencies;
        
        internal bool showUnresolvedDependencies;
        
        internal bool showUnusedDiscoveries;
        
        internal ObservableCollection<ListableViewModel> edgeRoutings;

        internal ListableViewModel? selectedEdgeRouting;
        
        internal ObservableCollection<ListableViewModel> layerDirections;
        
        /// <summary>
        /// Written by RecomputeLayoutDirection with the direction actually applied to the graph.
        /// When Auto is selected this differs from the selection itself.
        /// </summary>
        internal Microsoft.Msagl.Drawing.LayerDirection computedLayerDirection;

        internal ListableViewModel? selectedLayerDirection;
        
        internal ObservableCollection<ListableViewModel> relationalEmphases;

        internal ListableViewModel? selectedRelationalEmphasis;
        
        /// <summary>
        /// Edge and label colour for dependencies whose target the symbol index cannot find;
        /// FormatEdge pairs it with a dashed style.
        /// </summary>
        internal Microsoft.Msagl.Drawing.Color dottedRed;
        
        /// <summary>
        /// Hover state: the drawing object currently recoloured as being under the cursor.
        /// selectedObjectAttr holds a clone of its attributes, taken before the recolouring, so
        /// RestoreSelectedObjAttr can put them back.
        /// </summary>
        internal DrawingObject? selectedModuleDrawingObject;
        
        internal ModuleDefinitionViewModel? activelySelectedModule;
        
        internal AttributeBase? selectedObjectAttr;
        
        internal bool showModuleDegrees;
        
        internal bool showModuleLocation;
        
        internal bool showDependencyVersion;
        
        /// <summary>
        /// HighlightModules replaces this with a new set on each call, so later changes to the
        /// caller's sequence do not reach it.
        /// </summary>
        internal HashSet<Guid> highlightedModules;
        
        /// <summary>
        /// StatusText shows the completed-update summary only while this is above zero. Until then
        /// it reports Idle when nothing is in progress.
        /// </summary>
        internal int graphUpdateCount;
        
        internal bool graphUpdateInProgress;
        
        /// <summary>
        /// Duration of the last update. StatusText shows it with three decimals, so 1.23456 seconds
        /// appears as 1.235.
        /// </summary>
        internal TimeSpan graphUpdateTimeSpan;
        
        internal TimeSpan layoutElapsed;
        
        internal TimeSpan renderElapsed;
        
        public Microsoft.Msagl.Drawing.Graph? Graph
        {
            get
            {
                // The null branch covers a control whose GraphViewer is null. A collected control
                // makes GetViewer throw instead.
                var patternInput = this.GetViewer();
                if (patternInput == null)
                {
                    return null;
                }
                else
                {
                    return patternInput.Graph;
                }
            }
        }
        
        /// <summary>
        /// Uses the graph passed in when there is one, otherwise the viewer's current graph. If
        /// neither exists it changes nothing, not even ComputedLayerDirection.
        /// </summary>
        public void RecomputeLayoutDirection([global::Microsoft.FSharp.Core.OptionalArgument()] FSharpOption<Microsoft.Msagl.Drawing.Graph> graph)
        {
            var patternInput = ((graph == null) ? (this.Graph) : (graph.Value));
            if (patternInput != null)
            {
                var g = patternInput;
                // The selected layer direction's Tag is cast to LayerDirection2, so
                // selectedLayerDirection must already be set before this runs.
                var patternInput_1 = (LayerDirection2)this.selectedLayerDirection.Tag;
                if (patternInput_1.IsAuto)
                {
                    // Auto rule: with fewer than 8 modules and module locations hidden, the graph
                    // flows top to bottom; otherwise it flows left to right. For example, 5
                    // modules with ShowModuleLocation off gives TB, while 5 modules with it on, or
                    // 12 modules, gives LR.
                    if ((this.context.SymbolIndex.ModuleCount < 8) && (!showModuleLocation))
                    {
                        g.Attr.LayerDirection = Microsoft.Msagl.Drawing.LayerDirection.TB;
                    }
                    else
                    {
                        g.Attr.LayerDirection = Microsoft.Msagl.Drawing.LayerDirection.LR;
                    }
                }
                else
                {
                    var v = ((LayerDirection2.Const)patternInput_1).item;
                    g.Attr.LayerDirection = v;
                }
                // Read back from the graph, so the published value matches what was applied in
                // whichever branch ran.
                this.ComputedLayerDirection = g.Attr.LayerDirection;
            }
        }
        
        public bool HasNodeUnderCursor
        {
            get
            {
                return !Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.Msagl.Drawing.Node>(this.nodeUnderCursor, null);
            }
        }
        
        public bool HasEdgeUnderCursor
        {
            get
            {
                return !Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.Msagl.Drawing.Edge>(this.edgeUnderCursor, null);
            }
        }
        
        public Microsoft.Msagl.Drawing.Node? NodeUnderCursor
        {
            get
            {
                return this.nodeUnderCursor;
            }
            set
            {
                Microsoft.Msagl.Drawing.Node old = this.nodeUnderCursor;
                // Assigning the same node instance again returns early, with no reformatting and
                // no notifications.
                if (object.ReferenceEquals(old, value))
                {
                    return;
                }
                else
                {
                    // The field is assigned before either FormatNode call, so both calls run with
                    // the new hovered node already stored.
                    this.nodeUnderCursor = value;
                    if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.Msagl.Drawing.Node>(old, null))
                    {
                        this.FormatNode(old);
                    }
                    if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.Msagl.Drawing.Node>(value, null))
                    {
                        this.FormatNode(value);
                    }
                    // Everything derived from the hovered node is re-raised: CurrentModule prefers
                    // the module under the cursor over the active selection, and
                    // NavigateToUriCommand builds a new command on every read.
                    this.OnPropertyChanged("NodeUnderCursor");
                    this.OnPropertyChanged("CurrentModule");
                    this.OnPropertyChanged("HasCurrentModule");
                    this.OnPropertyChanged("NavigateToUriCommand");
                    this.OnPropertyChanged("ConnectionUnderCursor");
                    this.OnPropertyChanged("HasNodeUnderCursor");
                    this.OnPropertyChanged("HasEdgeUnderCursor");
                }
            }
        }
        
        public FSharpOption<Guid> ModuleUnderCursor
        {
            get
            {
                // Gives None when nothing is hovered; otherwise gives the Id from the hovered
                // node's module tag.
                Microsoft.Msagl.Drawing.Node nodeUnderCursor = this.NodeUnderCursor;
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.Msagl.Drawing.Node>(nodeUnderCursor, null))
                {
                    return null;
                }
                else
                {
                    return FSharpOption<Guid>.Some(nodeUnderCursor.GetModuleTag().Id);
                }
            }
        }
        
        public ModuleDefinitionViewModel? ActiveSelectedModule
        {
            get
            {
                return this.activelySelectedModule;
            }
            set
            {
                // The follow-up steps run only when the stored selection actually changes.
                if (this.SetAndThen<ModuleDefinitionViewModel>(ref this.activelySelectedModule, value, "ActiveSelectedModule"))
                {
                    if (value != null)
                    {
                        // Selecting the System module turns on system magic dependencies, and that
                        // setter redraws the graph. Selecting some other module never turns them
                        // off again.
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(((ModuleDefinitionViewModel)value).Id, Vallavan.Workspace.Modules.System.Id))
                        {
                            this.ShowSystemMagicDependencies = true;
                        }
                    }
                    this.OnPropertyChanged("HasCurrentModule");
                    this.OnPropertyChanged("CurrentModule");
                    this.OnPropertyChanged("NavigateToUriCommand");
                }
            }
        }
        
        public bool HasCurrentModule
        {
            get
            {
                return !Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ModuleDefinitionViewModel>(this.CurrentModule, null);
            }
        }
        
        public ModuleDefinitionViewModel CurrentModule
        {
            get
            {
                // Hovering takes precedence. With module A selected and module B under the cursor,
                // CurrentModule is B's definition; once the cursor leaves B, it goes back to A.
                var patternInput = this.ModuleUnderCursor;
                if (patternInput == null)
                {
                    return this.activelySelectedModule;
                }
                else
                {
                    var ownerId = patternInput.Value;
                    // HasCurrentModule reports false both when nothing is hovered or selected and
                    // when this lookup yields null.
                    return this.contextViewModel.GetModuleDefinitionOrDefault(ownerId);
                }
            }
        }
        
        public Microsoft.Msagl.Drawing.Edge? EdgeUnderCursor
        {
            get
            {
                return this.edgeUnderCursor;
            }
            set
            {
                // Unlike the node setter, this applies no formatting; edge hover colouring happens
                // in GViewerObjectUnderMouseCursorChanged.
                if (this.SetAndThen<Microsoft.Msagl.Drawing.Edge>(ref this.edgeUnderCursor, value, "EdgeUnderCursor"))
                {
                    this.OnPropertyChanged("ModuleUnderCursor");
                    this.OnPropertyChanged("ConnectionUnderCursor");
                    this.OnPropertyChanged("HasNodeUnderCursor");
                    this.OnPropertyChanged("HasEdgeUnderCursor");
                }
            }
        }
        
        public FSharpOption<Tuple<Guid, Guid>> ConnectionUnderCursor
        {
            get
            {
                // Gives Some(source Id, target Id) of the hovered edge, read from the module tags
                // of its two end nodes; gives None when no edge is hovered.
                if (this.HasEdgeUnderCursor)
                {
                }
                else
                {
                    return null;
                }
                return FSharpOption<Tuple<Guid, Guid>>.Some(new Tuple<Guid, Guid>(this.EdgeUnderCursor.SourceNode.GetModuleTag().Id, this.EdgeUnderCursor.TargetNode.GetModuleTag().Id));
            }
        }
        
        public bool ShowModuleDegrees
        {
            get
            {
                return this.showModuleDegrees;
            }
            set
            {
                // Each display toggle redraws only on an actual change, so assigning the current
                // value again does not trigger an update.
                if (this.SetAndThen<bool>(ref this.showModuleDegrees, value, "ShowModuleDegrees"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool ShowDependencyVersion
        {
            get
            {
                return this.showDependencyVersion;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showDependencyVersion, value, "ShowDependencyVersion"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool ShowModuleLocation
        {
            get
            {
                return this.showModuleLocation;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showModuleLocation, value, "ShowModuleLocation"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        /// <summary>
        /// Copies the sequence into a new set, which drops duplicate Ids. It raises no change
        /// notification and does not redraw anything.
        /// </summary>
        public void HighlightModules(IEnumerable<Guid> modules)
        {
            this.highlightedModules = new HashSet<Guid>(modules);
        }
        
        public HashSet<Guid> HighlightedModules
        {
            get
            {
                return this.highlightedModules;
            }
        }
        
        /// <summary>
        /// Scans the viewer's entities and returns the first one that PickModuleEntity accepts for
        /// this Id, or None. It needs a live control, because GetViewer throws otherwise.
        /// </summary>
        internal FSharpOption<IViewerObject> TryFindViewerEntity(Guid moduleId)
        {
            var graphViewer = this.GetViewer();
            return SeqModule.TryPick<IViewerObject, IViewerObject>(ExploreModuleRelations.PickModuleEntity(moduleId), graphViewer.Entities);
        }
        
        public void UpdateObjectMarking(Guid moduleId, MarkingChoice marking)
        {
            // Modules with no viewer entity are ignored.
            var item = this.TryFindViewerEntity(moduleId);
            if (item != null)
            {
                FSharpOption<IViewerObject> matchValue = item;
                var entity = (IViewerObject)matchValue.Value;
                // Any choice other than Marked counts as unmarked.
                bool desiredState = MarkingChoice.Marked.Equals(marking);
                // The layout editor is called only when the entity's dragging mark differs from
                // the requested one, so repeating the same choice does nothing.
                if (((IViewerObject)entity).MarkedForDragging != desiredState)
                {
                    if (desiredState)
                    {
                        this.GetViewer().LayoutEditor.MarkForDragging(entity);
                    }
                    else
                    {
                        this.GetViewer().LayoutEditor.UnmarkForDragging(entity);
                    }
                }
            }
        }
        
        /// <summary>
        /// True only for the Id of the active selection. The hovered module and the
        /// highlightedModules set play no part here.
        /// </summary>
        public bool IsHighlightedModule(Guid moduleId)
        {
            if (this.activelySelectedModule == null)
            {
                return false;
            }
            else
            {
                var moduleId_1 = ((ModuleDefinitionViewModel)this.activelySelectedModule).Id;
                return ((Guid)moduleId).Equals(moduleId_1);
            }
        }
        
        public ObservableCollection<ListableViewModel> EdgeRoutings
        {
            get
            {
                return this.edgeRoutings;
            }
        }
        
        public ListableViewModel? SelectedEdgeRouting
        {
            get
            {
                return this.selectedEdgeRouting;
            }
            set
            {
                if (this.SetAndThen<ListableViewModel>(ref this.selectedEdgeRouting, value, "SelectedEdgeRouting"))
                {
                    this.OnPropertyChanged("SelectedEdgeRouting");
                    this.UpdateGraph(null);
                }
            }
        }
        
        public ObservableCollection<ListableViewModel> LayerDirections
        {
            get
            {
                return this.layerDirections;
            }
        }
        
        public ListableViewModel? SelectedLayerDirection
        {
            get
            {
                return this.selectedLayerDirection;
            }
            set
            {
                if (this.SetAndThen<ListableViewModel>(ref this.selectedLayerDirection, value, "SelectedLayerDirection"))
                {
                    // IsSelectedLayerDirectionAuto is derived from this selection, so it is
                    // re-raised before the redraw.
                    this.OnPropertyChanged("IsSelectedLayerDirectionAuto");
                    this.UpdateGraph(null);
                }
            }
        }
        
        public ObservableCollection<ListableViewModel> RelationalEmphases
        {
            get
            {
                return this.relationalEmphases;
            }
        }
        
        public ListableViewModel? SelectedRelationalEmphasis
        {
            get
            {
                return this.selectedRelationalEmphasis;
            }
            set
            {
                if (this.SetAndThen<ListableViewModel>(ref this.selectedRelationalEmphasis, value, "SelectedRelationalEmphasis"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool IsSelectedLayerDirectionAuto
        {
            get
            {
                // Compares the selected item's Tag with LayerDirection2.Auto, the same Tag that
                // RecomputeLayoutDirection casts and inspects.
                return LayerDirection2.Auto.Equals(this.selectedLayerDirection.Tag);
            }
        }
        
        public Microsoft.Msagl.Drawing.LayerDirection ComputedLayerDirection
        {
            get
            {
                return this.computedLayerDirection;
            }
            set
            {
                // ComputedLayerDirectionSymbol depends only on this value, so it is re-raised
                // together with it.
                if (this.SetAndThen<Microsoft.Msagl.Drawing.LayerDirection>(ref this.computedLayerDirection, value, "ComputedLayerDirection"))
                {
                    this.OnPropertyChanged("ComputedLayerDirectionSymbol");
                }
            }
        }
        
        public string ComputedLayerDirectionSymbol
        {
            get
            {
                // Maps each of the four layer directions to its own glyph string. Any other value
                // falls back to the same glyph used for BT.
                switch(this.computedLayerDirection)
                {
                    case Microsoft.Msagl.Drawing.LayerDirection.TB:
                        return "\uF0AE";
                    case Microsoft.Msagl.Drawing.LayerDirection.BT:
                        return "\uF0AD";
                    case Microsoft.Msagl.Drawing.LayerDirection.LR:
                        return "\uF0AF";
                    case Microsoft.Msagl.Drawing.LayerDirection.RL:
                        return "\uF0B0";
                    default:
                        return "\uF0AD";
                }
            }
        }
        
        public ObservableCollection<int> ResolutionStepIndices
        {
            get
            {
                return this.resolutionStepIndices;
            }
        }
        
        public int SelectedResolutionStepIndex
        {
            get
            {
                return this.selectedResolutionStepIndex;
            }
            set
            {
                // The order matters here. Invalidating the caches first means that reads triggered
                // by the descriptor notification and by UpdateGraph do not see values cached for
                // the previous step.
                if (this.SetAndThen<int>(ref this.selectedResolutionStepIndex, value, "SelectedResolutionStepIndex"))
                {
                    this.resolutionStepUpdated();
                    this.OnPropertiesChanged("SelectedResolutionStepEventDescriptor");
                    this.UpdateGraph(null);
                }
            }
        }
        
        public LazyCache<string> SelectedResolutionStepEventDescriptor
        {
            get
            {
                return this.selectedResolutionStepEventDescriptor;
            }
        }
        
        public int LastResolutionStepIndex
        {
            get
            {
                return this.lastResolutionStepIndex;
            }
        }
        
        public bool ShowSystemMagicDependencies
        {
            get
            {
                return this.showSystemMagicDependencies;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showSystemMagicDependencies, value, "ShowSystemMagicDependencies"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool ShowPropagatedMagicDependencies
        {
            get
            {
                return this.showPropagatedMagicDependencies;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showPropagatedMagicDependencies, value, "ShowPropagatedMagicDependencies"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool ShowUnresolvedDependencies
        {
            get
            {
                return this.showUnresolvedDependencies;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showUnresolvedDependencies, value, "ShowUnresolvedDependencies"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool ShowUnusedDiscoveries
        {
            get
            {
                return this.showUnusedDiscoveries;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.showUnusedDiscoveries, value, "ShowUnusedDiscoveries"))
                {
                    this.UpdateGraph(null);
                }
            }
        }
        
        public bool GraphUpdateInProgress
        {
            get
            {
                return this.graphUpdateInProgress;
            }
            set
            {
                // The progress flags and timings all re-raise StatusText, because its text is
                // built from them.
                if (this.SetAndThen<bool>(ref this.graphUpdateInProgress, value, "GraphUpdateInProgress"))
                {
                    this.OnPropertyChanged("StatusText");
                }
            }
        }
        
        public TimeSpan GraphUpdateTimeSpan
        {
            get
            {
                return this.graphUpdateTimeSpan;
            }
            set
            {
                if (this.SetAndThen<TimeSpan>(ref this.graphUpdateTimeSpan, value, "GraphUpdateTimeSpan"))
                {
                    this.OnPropertyChanged("StatusText");
                }
            }
        }

        public TimeSpan LayoutElapsed
        {
            get
            {
                return this.layoutElapsed;
            }
            set
            {
                if (this.SetAndThen<TimeSpan>(ref this.layoutElapsed, value, "LayoutElapsed"))
                {
                    this.OnPropertyChanged("StatusText");
                }
            }
        }
        
        public TimeSpan RenderElapsed
        {
            get
            {
                return this.renderElapsed;
            }
            set
            {
                if (this.SetAndThen<TimeSpan>(ref this.renderElapsed, value, "RenderElapsed"))
                {
                    this.OnPropertyChanged("StatusText");
                }
            }
        }
        
        public string StatusText
        {
            get
            {
                // The viewer is fetched before any check, so reading StatusText needs a live
                // control even when it ends up returning Idle.
                var graphViewer = this.GetViewer();
                // Checks run in priority order: an update in progress beats rendering, and
                // rendering beats layout. The 1/3 to 3/3 counters follow the pipeline order
                // update, layout, render, not the order of these checks.
                if (this.GraphUpdateInProgress)
                {
                    return "Updating graph… (1/3)";
                }
                else
                {
                    if (this.RenderingInProgress)
                    {
                        return string.Format(CultureInfo.InvariantCulture, "Graph render ({0} nodes; {1} edges)… (3/3)", graphViewer.Graph.NodeCount, graphViewer.Graph.EdgeCount);
                    }
                    else
                    {
                        if (this.LayoutInProgress)
                        {
                            return string.Format(CultureInfo.InvariantCulture, "Graph layout ({0} nodes; {1} edges)… (2/3)", graphViewer.Graph.NodeCount, graphViewer.Graph.EdgeCount);
                        }
                        else
                        {
                            // After at least one completed update, the summary shows node and edge
                            // counts plus the last update time. For example, 40 nodes, 55 edges
                            // and 0.5 s give "Done (40 nodes; 55 edges; update 0.500 seconds)".
                            if (this.graphUpdateCount > 0)
                            {
                                string graphUpdateSeconds = this.graphUpdateTimeSpan.TotalSeconds.ToString("F3", CultureInfo.InvariantCulture);
                                return string.Format(CultureInfo.InvariantCulture, "Done ({0} nodes; {1} edges; update {2} seconds)", new object[] { graphViewer.Graph.NodeCount, graphViewer.Graph.EdgeCount, graphUpdateSeconds});
                            }
                        }
                    }
                }
                // Reached when nothing is in progress and no update has completed yet.
                return "Idle";
            }
        }
        
        public string WindowTitle
        {
            get
            {
                return this.windowTitle;
            }
        }
        
        internal void InvalidateModule(Guid moduleId)
        {
            // Asks the viewer to redraw one module's entity; modules with no entity are ignored.
            var item = this.TryFindViewerEntity(moduleId);
            if (item != null)
            {
                FSharpOption<IViewerObject> matchValue = item;
                var entity = (IViewerObject)matchValue.Value;
                this.GetViewer().Invalidate(entity);
            }
        }
        
        /// <summary>
        /// Hover handler: it first undoes the previous object's recolouring, then records and
        /// recolours the new one. The restore relies on the clone taken here, so attributes stay
        /// consistent only if every hover change passes through this handler.
        /// </summary>
        public void GViewerObjectUnderMouseCursorChanged(Microsoft.Msagl.Drawing.ObjectUnderMouseCursorChangedEventArgs e)
        {
            try
            {
                var viewer = this.GetViewer();
                // The previously hovered object is taken from the event arguments, not from the
                // stored field.
                this.selectedModuleDrawingObject = (e.OldObject == null) ? null : e.OldObject.DrawingObject;
                if (this.selectedModuleDrawingObject != null)
                {
                    this.RestoreSelectedObjAttr();
                    viewer.Invalidate(e.OldObject);
                    this.selectedModuleDrawingObject = null;
                }
                if (viewer.ObjectUnderMouseCursor != null)
                {
                    // Only nodes and edges are recoloured. Any other object under the cursor
                    // leaves selectedObjectAttr as it was.
                    this.selectedModuleDrawingObject = TypeCasting.castAs<DrawingObject>(viewer.ObjectUnderMouseCursor);
                    switch(this.selectedModuleDrawingObject)
                    {
                        case Microsoft.Msagl.Drawing.Node node:
                            // Attributes are cloned before any change, so the restore brings back
                            // the exact look before the hover. The node's outline is widened by a
                            // quarter, so a width of 2 becomes 2.5.
                            this.selectedObjectAttr = ((Microsoft.Msagl.Drawing.Node)node).Attr.Clone();
                            ((Microsoft.Msagl.Drawing.Node)node).Attr.Color = GraphPalette.Colors.NodeUnderCursor;
                            ((Microsoft.Msagl.Drawing.Node)node).Attr.LineWidth = ((Microsoft.Msagl.Drawing.Node)node).Attr.LineWidth * 1.25;
                            viewer.Invalidate(e.NewObject);
                            break;
                        
                        case Microsoft.Msagl.Drawing.Edge edge:
                            // Edges only change colour; their width stays as FormatEdge set it.
                            this.selectedObjectAttr = ((Microsoft.Msagl.Drawing.Edge)edge).Attr.Clone();
                            ((Microsoft.Msagl.Drawing.Edge)edge).Attr.Color = GraphPalette.Colors.EdgeUnderCursor;
                            viewer.Invalidate(e.NewObject);
                            break;
                        
                        default:
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and swallowed, so a failure while hovering does not leave this
                // handler.
                this.logger.Error(ex, "GViewerObjectUnderMouseCursorChanged");
            }
        }
        
        internal void RestoreSelectedObjAttr()
        {
            // Reapplies the cloned attributes to the stored hovered object, casting them to
            // NodeAttr or EdgeAttr to match the object's type.
            switch(this.selectedModuleDrawingObject)
            {
                case Microsoft.Msagl.Drawing.Node v1:
                    ((Microsoft.Msagl.Drawing.Node)v1).SetAttr(TypeCasting.castAs<NodeAttr>(this.selectedObjectAttr));
                    break;
                
                case Microsoft.Msagl.Drawing.Edge v1:
                    ((Microsoft.Msagl.Drawing.Edge)v1).SetAttr(TypeCasting.castAs<EdgeAttr>(this.selectedObjectAttr));
                    break;
                
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Sets the edge to a black line of width 1, then chooses its colour in a fixed order of
        /// precedence. First comes the magic tag if there is one; then a target of Application;
        /// then a source of Artificial; then a target missing from the index (red, dashed) or a
        /// target that isKestrel accepts (royal blue). Relational emphasis for the active selection
        /// is applied last and overrides both colour and width. Label font size, weight and colour
        /// are set only when dependency versions are shown.
        /// </summary>
        public void FormatEdge(Microsoft.Msagl.Drawing.Edge edge)
        {
            if (edge != null)
            {
                try
                {
                    // This is the baseline width and colour, which each later branch either keeps
                    // or overrides.
                    edge.Attr.LineWidth = 1;
                    edge.Attr.Color = Microsoft.Msagl.Drawing.Color.Black;
                    if (this.showDependencyVersion)
                    {
                        edge.Label.FontSize = 8;
                        edge.Label.FontStyle = Microsoft.Msagl.Drawing.FontStyle.Bold;
                    }
                    var magic = edge.GetDependencyTag().Magic;
                    if (magic != null)
                    {
                        // Tag 0 gets a gray dashed line with half the arrowhead length and width
                        // 0.5. Tag 1 gets sky blue. Any other tag gets gray dashed with a black
                        // label.
                        var p1 = magic.Value.Tag;
                        if (p1 == 0)
                        {
                            edge.Attr.Color = Microsoft.Msagl.Drawing.Color.Gray;
                            edge.Attr.AddStyle(Microsoft.Msagl.Drawing.Style.Dashed);
                            edge.Attr.ArrowheadLength = edge.Attr.ArrowheadLength * 0.5;
                            edge.Attr.LineWidth = 0.5;
                            if (this.showDependencyVersion)
                            {
                                edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.Gray;
                            }
                        }
                        else
                        {
                            if (p1 == 1)
                            {
                                edge.Attr.Color = Microsoft.Msagl.Drawing.Color.SkyBlue;
                                if (this.showDependencyVersion)
                                {
                                    edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.SkyBlue;
                                }
                            }
                            else
                            {
                                edge.Attr.Color = Microsoft.Msagl.Drawing.Color.Gray;
                                edge.Attr.AddStyle(Microsoft.Msagl.Drawing.Style.Dashed);
                                if (this.showDependencyVersion)
                                {
                                    edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.Black;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a magic tag, an edge into the Application module is blue,
                        // whatever its source is.
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(edge.TargetNode.GetModuleTag().Id, Vallavan.Workspace.Modules.Application.Id))
                        {
                            edge.Attr.Color = Microsoft.Msagl.Drawing.Color.Blue;
                            if (this.showDependencyVersion)
                            {
                                edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.Blue;
                            }
                        }
                        else
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(edge.SourceNode.GetModuleTag().Id, Vallavan.Workspace.Modules.Artificial.Id))
                            {
                                edge.Attr.Color = Microsoft.Msagl.Drawing.Color.LightGray;
                                if (this.showDependencyVersion)
                                {
                                    edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.LightGray;
                                }
                            }
                            else
                            {
                                // Targets missing from the symbol index are drawn dashed in
                                // dottedRed. Known targets stay black unless isKestrel accepts
                                // them.
                                var p2_1 = this.context.SymbolIndex.TryGetModule(edge.TargetNode.GetModuleTag().Id);
                                if (p2_1 == null)
                                {
                                    edge.Attr.Color = dottedRed;
                                    edge.Attr.AddStyle(Microsoft.Msagl.Drawing.Style.Dashed);
                                    if (this.showDependencyVersion)
                                    {
                                        edge.Label.FontColor = dottedRed;
                                    }
                                }
                                else
                                {
                                    FSharpOption<ModuleDefinition> matchValue = p2_1;
                                    ModuleDefinition targetModule = matchValue.Value;
                                    if (ModuleExtensions.isKestrel(targetModule))
                                    {
                                        edge.Attr.Color = Microsoft.Msagl.Drawing.Color.RoyalBlue;
                                        if (this.showDependencyVersion)
                                        {
                                            edge.Label.FontColor = Microsoft.Msagl.Drawing.Color.RoyalBlue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Emphasis applies only while a module is actively selected and the selected
                    // emphasis Tag is a RelationalEmphasis. The inbound test runs first, so under
                    // InOut an edge into the selected module turns deep pink and an edge out of it
                    // turns fuchsia, both at width 2.
                    if (this.activelySelectedModule != null)
                    {
                        if (this.selectedRelationalEmphasis.Tag is RelationalEmphasis highlightPaint)
                        {
                            // In and InOut emphasis mark edges that end at the selected
                            // module.
                            var p3 = (highlightPaint.IsInOut || highlightPaint.IsIn) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(edge.TargetNode.GetModuleTag().Id, ((ModuleDefinitionViewModel)this.activelySelectedModule).Id);
                            if (p3)
                            {
                                edge.Attr.LineWidth = 2;
                                edge.Attr.Color = Microsoft.Msagl.Drawing.Color.DeepPink;
                            }
                            else
                            {
                                // Out and InOut emphasis mark edges that start at the selected
                                // module.
                                var p4 = (highlightPaint.IsInOut || highlightPaint.IsOut) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(edge.SourceNode.GetModuleTag().Id, ((ModuleDefinitionViewModel)this.activelySelectedModule).Id);
                                if (p4)
                                {
                                    edge.Attr.LineWidth = 2;
                                    edge.Attr.Color = Microsoft.Msagl.Drawing.Color.Fuchsia;
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // When a failure is logged here, the edge keeps whatever attributes were set
                    // before the exception.
                    logger.Error(ex, "Module relations failed on FormatEdge.");
                }
            }
        }
        
        internal bool OverrideNodeRendering(Microsoft.Msagl.Drawing.Node node, object graphics)
        {
            // Returns false for every node and ignores both arguments.
            return false;
        }
        
        public bool LayoutInProgress
        {
            get
            {
                return this.layoutInProgress;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.layoutInProgress, value, "LayoutInProgress"))
                {
                    this.OnPropertyChanged("LayoutNotInProgress");
                    this.OnPropertyChanged("StatusText");
                }
            }
        }
        
        public bool LayoutNotInProgress
        {
            get
            {
                return !this.LayoutInProgress;
            }
            set
            {
                // Setting this sets LayoutInProgress to the opposite value, and that setter raises
                // the notifications for both properties.
                this.LayoutInProgress = !value;
            }
        }
        
        public bool RenderingInProgress
        {
            get
            {
                return this.renderingInProgress;
            }
            set
            {
                if (this.SetAndThen<bool>(ref this.renderingInProgress, value, "RenderingInProgress"))
                {
                    this.OnPropertyChanged("StatusText");
                }
            }
        }
        
        public ICommand NavigateToUriCommand
        {
            get
            {
                // A new command is built on every read. That is why hover and selection changes
                // raise NavigateToUriCommand: it makes bindings fetch a fresh instance.
                return new FuncCommand(ExploreModuleRelations.CanNavigateToUri<object>(), ExploreModuleRelations.NavigateToUri<object>(this));
            }
        }
        
        public ICommand UpdateCommand
        {
            get
            {
                // Also rebuilt on each read, pairing the can-execute and execute functions created
                // for this instance.
                return new FuncCommand(ExploreModuleRelations.CanUpdate<object>(this), ExploreModuleRelations.Update<object>(this));
            }
        }
        
        internal void resolutionStepUpdated()
        {
            // Invalidates each of the six caches derived from the selected resolution step. This
            // must run before anything reads them after the index changes.
            this.selectedResolutionStep.Invalidate();
            this.resolvedModules.Invalidate();
            this.unresolvedModules.Invalidate();
            this.unusedModuleDiscoveries.Invalidate();
            this.lastResolvedAtStep.Invalidate();
            this.selectedResolutionStepEventDescriptor.Invalidate();
        }
        
        internal Microsoft.Msagl.WpfGraphControl.GraphViewer GetViewer()
        {
            PrismGraphControl gc = null;
            // Resolves the weak reference and throws a general Exception if the control has been
            // collected. TryFindViewerEntity, StatusText and the other viewer users therefore need
            // a live control, and the Graph property checks the returned viewer for null.
            bool couldGet = this.controlRef.TryGetTarget(out gc);
            if (couldGet)
            {
            }
            else
            {
                throw new Exception("Could not access GraphControl. Garbage collected or otherwise gone.");
            }
            return gc.GraphViewer;
        }
    }
}
