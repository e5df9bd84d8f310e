using System.Linq;
using System.Windows;
using System.Windows.Data;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

public partial class FlowSearchResultsViewModel
{
    /// <summary>Re-applies the filters to the result tree and recounts; clears the invalidated flag.</summary>
    internal void ValiateView()
    {
        if (resultsData == null)
            return;
        validationVersion++;
        updateAcceptance();
        foreach (var node in viewModels(true))
            node.ChildrenView?.Refresh();
        resultsData.View.Refresh();
        updateFlowCounts();
        IsViewInvalidated = false;
        OnPropertiesChanged(nameof(DisplayedResultCount), nameof(NotDisplayedResultCount), nameof(FilterMessage), nameof(ResultsHeader));
    }

    /// <summary>Gives every result node a view of its children (the filter is set by setupFilterPredicate).</summary>
    internal void setupViews()
    {
        foreach (var node in viewModels(true))
            node.ChildrenView = CollectionViewSource.GetDefaultView(node.Children);
    }

    /// <summary>Only nodes whose path is accepted by the current filter settings are shown, at every level.</summary>
    internal void setupFilterPredicate()
    {
        if (resultsData == null)
            return;
        resultsData.View.Filter = FlowSearchResults.PathAccepted.Invoke;
        foreach (var node in viewModels(true))
            if (node.ChildrenView != null)
                node.ChildrenView.Filter = FlowSearchResults.PathAccepted.Invoke;
    }

    internal void applyExpansionState(ExpansionStateInstruction instruction)
    {
        if (resultsData == null)
            return;
        foreach (var root in resultsData.Items.OfType<GraphNodeViewModel>())
            ExpansionStateInstructionModule.apply(instruction, null, root, 0);
    }

    internal void refreshView() => ValiateView();

    internal void changeExpansionState(object instruction)
    {
        if (instruction is ExpansionStateInstruction instr)
            applyExpansionState(instr);
    }

    /// <summary>Copies the displayed result tree as indented text.</summary>
    internal void copyToClipboard()
    {
        if (resultsData == null)
            return;
        var sb = new PrettyTextBuilder(null);
        foreach (var root in resultsData.View)
            FlowSearchResults.AppendNode(sb, false, new FlowSearchResults.ChildrenTypeFunc(false), root);
        Clipboard.SetText(sb.ToString());
    }

    internal void goToDeclaration() =>
        FSharpAsync.StartImmediate(new FlowSearchResults.GoToDeclaration(this).Invoke(null), null);

    internal void windowLoaded(object window) => new FlowSearchResults.RestoreWindowSize { @this = this }.Invoke(window);

    internal void windowSizeChanged(object window) => new FlowSearchResults.WindowSizeChanged { @this = this }.Invoke(window);

    internal void filterPanelToggled(object window) => new FlowSearchResults.FilterPanelToggled { @this = this }.Invoke(window);

    /// <summary>Opens or closes all result groups at once.</summary>
    internal void toggleUsageGroups() => new FlowSearchResults.ToggleResultsExpanded { @this = this }.Invoke(null);

    internal void toggleFilterPanel(object window) => new FlowSearchResults.FilterPanelToggle<object>(this).Invoke(window);

    internal void openSettings() => new FlowSearchResults.OpenSettings { @this = this }.Invoke(null);

    /// <summary>Rows shown by the view and rows behind it.</summary>
    internal (int, int) collectionCount() =>
        resultsData == null ? (0, 0) : (resultsData.View.Cast<object>().Count(), resultsData.Count);
}
