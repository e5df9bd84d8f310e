/*
 * Hosts the flow search result tree, taking its FlowSearchResultsViewModel from the parent data
 * context on load. A tree selection is copied into the forest's SelectedNode, and a left
 * double-click navigates to the selected node with document focus. The ToggleIsPinned routed
 * command is forwarded to the forest's pin command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using IxdaRio.Commands;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

namespace IxdaRio.Views
{
    [PrismPage(PrismPageKind.Flows)]
    public partial class FlowsPage : Page, IComponentConnector
    {
        public FlowSearchResultsViewModel? ViewModel => DataContext as FlowSearchResultsViewModel;

        public FlowsPage()
        {
            InitializeComponent();
            ((UIElement)this).CommandBindings.Add(
                CommandBindingHelper.Create<ObservableTreeNode>(
                    RoutedCommands.ToggleIsPinned,
                    (ObservableTreeNode node) => ViewModel?.Forest.ToggleIsPinnedCommand.Execute(node)));
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            PageExtensions.AssignParentDataContext<FlowSearchResultsViewModel>(this);
        }

        private void FlowsTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FlowSearchResultsViewModel? viewModel = ViewModel;
            // Only ObservableTreeNode items reach the forest; any other selected item leaves
            // SelectedNode as it was.
            if (viewModel != null && ((Selector)FlowsTreeView).SelectedItem is ObservableTreeNode observableTreeNode)
            {
                viewModel.Forest.SelectedNode = observableTreeNode;
            }
        }

        private void FlowsTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Other buttons are ignored, and unlike the selection handler this does not check what
            // is selected before navigating.
            if (e != null && e.ChangedButton == MouseButton.Left)
            {
                ViewModel?.NavigateToSelectedNode(shouldFocusDocument: true);
            }
        }
    }
}
