/*
 * Code-behind for the usages tree: it takes a UsageSearchResultsViewModel as data context on load,
 * keeps the forest's SelectedNode in step with the tree selection, and navigates to a usage when a
 * node is selected or left-double-clicked.
 */
using System.Windows;
using System.Windows.Input;
using IxdaRio.Commands;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

/// <summary>
/// Interaction logic for UsagesPage.xaml
/// </summary>
[PrismPage(PrismPageKind.Usages)]
public partial class UsagesPage
{
    public UsageSearchResultsViewModel? ViewModel => DataContext as UsageSearchResultsViewModel;

    public UsagesPage()
    {
        InitializeComponent();

        // The ToggleIsPinned routed command is forwarded to the forest's command with the node as
        // parameter; nothing happens while no view model is attached.
        CommandBindings.Add(CommandBindingHelper.Create<ObservableTreeNode>(RoutedCommands.ToggleIsPinned, node =>
        {
            ViewModel?.Forest.ToggleIsPinnedCommand.Execute(node);
        }));
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<UsageSearchResultsViewModel>();
    }

    private void UsageTreeView_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        if (UsageTreeView.SelectedItem is ObservableTreeNode node && ViewModel != null)
        {
            // Skips navigation when the selection matches the node already held, so only a real
            // change navigates; a double-click still navigates again.
            if (ViewModel.Forest.SelectedNode == node) return;
            ViewModel.Forest.SelectedNode = node;
            NavigateToUsageNode(node);
        }
    }

    private void UsageTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton != MouseButton.Left) return;
        if (sender is not FlatTreeView treeView || treeView.SelectedItem == null) return;
        NavigateToUsageNode(treeView.SelectedItem);
    }

    private static void NavigateToUsageNode( object node )
    {
        if (node is not ObservableTreeNode treeNode) return;
        if (treeNode.Data is not UsageDataViewModel dataViewModel) return;
        // Module-level usage nodes are selectable but never navigate.
        if (dataViewModel is ModuleUsageDataViewModel) return;
        dataViewModel.NavigateCommand.Execute(null);
    }
}
