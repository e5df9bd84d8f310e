/*
 * Holds the state behind a flow search results window: the result data, the filter settings
 * (search text, filter mode, CRUD flags, pinned/unpinned nodes, child steps) and the result counts
 * shown to the user. Each filter setter that changes a value ends in InvalidateView. That call
 * marks the view stale and validates at once only while automatic validation is on; otherwise the
 * stale flag waits for a refresh. Assigning ResultsData runs a fixed setup sequence. The class
 * also serves as IGraphNodeContext, so node view models can reach the workspace and the pinned set
 * and can trigger invalidation.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Serilog;
using Vallavan.Semantics;
using SemanticAnalysis = Vallavan.Semantics.SemanticAnalysis;
using Syntax = Vallavan.Syntax;


namespace IxdaRio.ViewModel;

[Serializable]
public partial class FlowSearchResultsViewModel : ViewModel, IGraphNodeContext
{
    /// <summary>
    /// None means no unlimited count is known, and UnlimitedCount then reports 0.
    /// </summary>
    internal FSharpOption<int> unlimitedResultCount;
    internal FlowSearchOptions searchOptions;
    /// <summary>
    /// None means no limit, and Limit then reports 0; this feeds ExcludedByLimitCount.
    /// </summary>
    internal FSharpOption<int> resultLimitCount;
    internal long declarationNodeId;
    internal SemanticAnalysis.Link declarationLink;
    internal IAppWorkspace context;
    internal ILogger logger;
    internal FlowsSearchKind searchKind;
    internal NodeLabelCounter counter;
    internal bool hasFilterSettings;
    internal string targetLabel;
    internal DataViewModel resultsData;
    /// <summary>
    /// Number of nodes currently displayed, before filtering; it is changed only by
    /// updateFlowCounts.
    /// </summary>
    internal int totalResultCount;
    /// <summary>
    /// Number of displayed nodes that also pass the filter; it is paired with totalResultCount for
    /// the messages and ratios below.
    /// </summary>
    internal int displayedResultCount;
    internal ObservableCollection<GraphNodeViewModel> pinned;
    internal ExpansionStateInstruction initialExpansionState;
    internal bool isViewAutomaticallyValidated;
    internal bool isViewInvalidated;
    internal int validationVersion;
    internal bool hasAutoRefreshCriteria;
    internal int maxAutoValidationResultCount;
    internal TimeSpan maxautoValidationDuration;
    internal string searchText;
    internal ImmutableArray<FlowFilterModeViewModel> filterModes;
    internal FlowFilterModeViewModel filterMode;
    internal bool includeUnpinned;
    internal bool includeFlowChildSteps;
    internal bool includeIntermediateFlowChildSteps;
    /// <summary>
    /// Bit flags that UpdateCrud combines; each IncludeXxxDispatch property reads or writes one
    /// bit.
    /// </summary>
    internal CrudFilter crudFilter;
    internal double snapshotWindowWidth;
    internal bool windowSizeChangedByUser;
    internal bool togglingFilterPanel;
    internal bool isFilterPanelVisible;
    internal bool isLimited;

    /// <summary>
    /// Filter setters call this after a real change; with automatic validation off, only the flag
    /// is set and the view stays as it was.
    /// </summary>
    public void InvalidateView()
    {
        IsViewInvalidated = true;

        if (IsViewAutomaticallyValidated)
        {
            ValiateView();
        }
    }

    public bool HasDeveloperFeature => context.Application.HasDeveloperFeature;

    public string TargetLabel
    {
        get => targetLabel;
        set => Set(ref targetLabel, value);
    }

    public SemanticAnalysis.Link DeclarationLink => declarationLink;

    public FlowsSearchKind SearchKind => searchKind;

    public DataViewModel ResultsData
    {
        get => resultsData;
        set
        {
            // Ordered sequence: store the data, wire the views and then the filter predicate,
            // notify, validate unconditionally (IsViewAutomaticallyValidated is ignored here), and
            // finally apply the stored initial expansion state.
            resultsData = value;
            setupViews();
            // setup filter predicate should come after setup views.  This wires the predicate to the collection view in case filter settings existed from back in time.
            setupFilterPredicate();
            OnPropertyChanged();
            ValiateView();
            applyExpansionState(initialExpansionState);
        }
    }

    public void SetResultsData(ICollectionView view)
    {
        // Both settings default to true when absent; assigning through ResultsData triggers the
        // full setup sequence.
        var data = new DataViewModel(context, view);
        data.EnableUiVirtualization = PrismSettings.Instance.GetOrDefault(true, "EnableUiVirtualizationInUsagesWindows");
        data.IsExpanded = PrismSettings.Instance.GetOrDefault(true, "FindUsagesResultGroupsExpanded");
        ResultsData = data;
    }

    public ObservableCollection<GraphNodeViewModel> Pinned => pinned;

    public FlowFilterModeViewModel FilterMode
    {
        get => filterMode;
        set
        {
            // SetAndThen returns true only on an actual change, so the four mode flags are
            // re-raised together and the view is invalidated once per switch.
            if (SetAndThen(ref filterMode, value))
            {
                OnPropertiesChanged(nameof(IsGeneralFilterMode), nameof(IsUserActionFilterMode), nameof(IsEventPublisherFilterMode), nameof(IsCrudFilterMode));
                InvalidateView();
            }
        }
    }

    public ImmutableArray<FlowFilterModeViewModel> FilterModes => filterModes;

    public bool IsGeneralFilterMode => filterMode.Value.Equals(FlowFilterMode.General);

    public bool IsUserActionFilterMode => filterMode.Value.Equals(FlowFilterMode.UserAction);

    public bool IsEventPublisherFilterMode => filterMode.Value.Equals(FlowFilterMode.EventPublisher);

    public bool IsCrudFilterMode => filterMode.Value.Equals(FlowFilterMode.CRUD);

    public bool IsViewInvalidated
    {
        get => isViewInvalidated;
        internal set => Set(ref isViewInvalidated, value);
    }

    public bool IsViewAutomaticallyValidated
    {
        get => isViewAutomaticallyValidated;
        set
        {
            // Any change of this flag, on or off, validates at once if an invalidation is pending.
            if (SetAndThen(ref isViewAutomaticallyValidated, value))
            {
                if (isViewInvalidated)
                {
                    ValiateView();
                }
            }
        }
    }

    public string SearchText
    {
        get => searchText;
        set
        {
            if (SetAndThen(ref searchText, value))
            {
                InvalidateView();
            }
        }
    }

    public bool IncludeIntermediateFlowChildSteps
    {
        get => includeIntermediateFlowChildSteps;
        set
        {
            if (SetAndThen(ref includeIntermediateFlowChildSteps, value))
            {
                InvalidateView();
            }
        }
    }

    public bool IncludeFlowChildSteps
    {
        get => includeFlowChildSteps;
        set
        {
            if (SetAndThen(ref includeFlowChildSteps, value))
            {
                InvalidateView();
            }
        }
    }

    public bool IncludeUnpinned
    {
        get => includeUnpinned;
        set
        {
            if (SetAndThen(ref includeUnpinned, value))
            {
                InvalidateView();
            }
        }
    }

    /// <summary>
    /// CallerMemberName supplies the calling property's name, such as IncludeReadDispatch, so the
    /// notification refreshes that binding.
    /// </summary>
    internal void UpdateCrud(CrudFilter changes, bool enable, [CallerMemberName] string memberName = "")
    {
        var current = crudFilter;

        // Enabling ORs the bits in; disabling clears them with AND NOT. Example: current
        // Create|Read with Read disabled gives Create.
        var updated =
            (CrudFilter)(enable
                     ? (int)current | (int)changes
                     : (int)current & ~(int)changes);

        // Nothing is raised or invalidated when the flags are unchanged, for example when enabling
        // a bit that is already set.
        if (current != updated)
        {
            crudFilter = updated;
            OnPropertyChanged(memberName);
            InvalidateView();
        }
    }

    public bool IncludeCreateDispatch
    {
        // HasFlag is true only when every bit of the argument is set.
        get => crudFilter.HasFlag(CrudFilter.Create);
        set => UpdateCrud(CrudFilter.Create, value);
    }

    public bool IncludeReadDispatch
    {
        get => crudFilter.HasFlag(CrudFilter.Read);
        set => UpdateCrud(CrudFilter.Read, value);
    }

    public bool IncludeUpdateDispatch
    {
        get => crudFilter.HasFlag(CrudFilter.Update);
        set => UpdateCrud(CrudFilter.Update, value);
    }

    public bool IncludeDeleteDispatch
    {
        get => crudFilter.HasFlag(CrudFilter.Delete);
        set => UpdateCrud(CrudFilter.Delete, value);
    }

    public bool IsFilterPanelVisible
    {
        get => isFilterPanelVisible;
        set => Set(ref isFilterPanelVisible, value);
    }

    public bool AreAllResultsShown => displayedResultCount == totalResultCount;

    public bool IsLimited => isLimited;

    public int Limit
    {
        get
        {
            if (resultLimitCount is { Value: var count })
            {
                return count;
            }

            return 0;
        }
    }

    public int UnlimitedCount
    {
        get
        {
            if (unlimitedResultCount is { Value: var count })
            {
                return count;
            }

            return 0;
        }
    }

    /// <summary>
    /// Example: an unlimited count of 500 with a limit of 200 gives 300 excluded; when both are
    /// None the result is 0.
    /// </summary>
    public int ExcludedByLimitCount => UnlimitedCount - Limit;

    public double IncludedResultsFilterFactor
    {
        get
        {
            // Guards against division by zero; otherwise, for example, 30 of 120 gives 0.25.
            if (totalResultCount == 0)
            {
                return 0;
            }

            return (double)displayedResultCount / totalResultCount;
        }
    }

    public bool HasFilterSettings => hasFilterSettings;

    public string FilterMessage
    {
        get
        {
            // Invariant N0 formatting groups thousands regardless of the UI culture, for example
            // 1,234.
            if (displayedResultCount == totalResultCount)
            {
                return FormattableString.Invariant($"Currently displaying all {totalResultCount:N0} flow nodes");
            }

            return FormattableString.Invariant($"Currently displaying {displayedResultCount:N0} of {totalResultCount:N0} flow nodes");
        }
    }

    public string ResultsHeader
    {
        get
        {
            var filtered = NotDisplayedResultCount;

            // The header is empty when no result is filtered out.
            if (filtered == 0)
            {
                return "";
            }

            return FormattableString.Invariant($"{filtered:N0} filtered out");
        }
    }

    public int DisplayedResultCount => displayedResultCount;

    public int NotDisplayedResultCount => totalResultCount - displayedResultCount;

    public int CrudNodeCount => counter.crudCount;

    public int EventPublisherNodeCount => counter.eventPublisherCount;

    public int UserActionNodeCount => counter.userActionCount;

    public ICommand RefreshViewCommand
    {
        // Each read of a command property builds a new command instance.
        get { return FuncCommand.New(_ => refreshView()); }
    }

    public ICommand ChangeExpansionStateCommand
    {
        get { return FuncCommand.New(x => changeExpansionState(x)); }
    }

    public ICommand CopyToClipboardCommand
    {
        get { return FuncCommand.New(_ => copyToClipboard()); }
    }

    public ICommand GoToDeclarationCommand
    {
        // The first delegate always returns true, so this command is always executable.
        get { return FuncCommand.New(_ => true, _ => goToDeclaration()); }
    }

    public ICommand WindowLoadedCommand
    {
        get { return FuncCommand.New(w => windowLoaded(w)); }
    }

    public ICommand WindowSizeChangedCommand
    {
        get { return FuncCommand.New(w => windowSizeChanged(w)); }
    }

    public ICommand FilterPanelToggledCommand
    {
        get { return FuncCommand.New(w => filterPanelToggled(w)); }
    }

    public ICommand ToggleUsageGroupsCommand
    {
        get { return FuncCommand.New(_ => toggleUsageGroups()); }
    }

    public ICommand ToggleFilterPanelCommand
    {
        get { return FuncCommand.New(w => toggleFilterPanel(w)); }
    }

    public ICommand OpenSettingsCommand
    {
        get { return FuncCommand.New(_ => openSettings()); }
    }

    IAppWorkspace IGraphNodeContext.Workspace => context;

    /// <summary>
    /// The origin is always Some, carrying the declaration's node id.
    /// </summary>
    FSharpOption<Int64> IGraphNodeContext.FlowSearchOrigin => FSharpOption<Int64>.Some(declarationNodeId);

    FlowSearchOptions IGraphNodeContext.SearchOptions => searchOptions;

    ObservableCollection<GraphNodeViewModel> IGraphNodeContext.Pinned => pinned;

    bool IGraphNodeContext.IncludeUnpinned
    {
        get => IncludeUnpinned;
        // Routes through the public property, so a change made by a node also invalidates the
        // view.
        set => IncludeUnpinned = value;
    }

    void IGraphNodeContext.InvalidateView() => InvalidateView();

    internal IEnumerable<GraphNodeViewModel> viewModels(bool recurse)
    {
        // Passes this instance and the recurse flag to ResultNodes and returns the sequence it
        // produces.
        return new FlowSearchResults.ResultNodes { @this = this, recurse = recurse }.Invoke(null);
    }

    internal void updateFlowCounts()
    {
        // Walks the node sequence twice: the total counts displayed nodes and the displayed count
        // counts nodes passing the filter, so the two differ by the number filtered out.
        totalResultCount = viewModels(true).Where(m => m.IsDisplayed).Count();
        displayedResultCount = viewModels(true).Where(m => m.PassesFilter).Count();
    }

    internal void checkCollectionCount<T>(T title)
    {
        var (viewCount, sourceCount) = collectionCount();
        // Logs the view and source collection counts under the given title as structured
        // properties.
        context.Application.Logger.Information($"{title}: View Collection Count = {{VC}}; Source Collection Count = {{SC}}", viewCount, sourceCount);
    }

    internal double getFilterPanelWidth(Window win)
    {
        // Looks up the element named FilterPanel as a ScrollViewer and returns its MaxWidth, not
        // its current width.
        var scroll = (ScrollViewer)win.FindName("FilterPanel");

        return scroll.MaxWidth;
    }
}
