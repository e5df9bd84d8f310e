/*
 * Runs the free-text search page, taking its FreeTextSearchViewModel from the parent data context
 * on load and listening to that view model's property changes. When a search finishes, focus
 * returns to the search box with the caret at the end. Selecting a tree node updates the forest
 * and shows a preview of the node. Enter or a left double-click navigates to the node, and
 * ToggleIsPinned is forwarded to the forest's pin command.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using IxdaRio.Commands;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel.FreeTextSearch;

namespace IxdaRio.Views
{
    [PrismPage(PrismPageKind.FreeTextSearch)]
    public partial class FreeTextSearchPage : Page, IComponentConnector
    {
        public FreeTextSearchViewModel? ViewModel => DataContext as FreeTextSearchViewModel;

        public FreeTextSearchPage()
        {
            InitializeComponent();
            ((UIElement)this).CommandBindings.Add(
                CommandBindingHelper.Create<ObservableTreeNode>(
                    RoutedCommands.ToggleIsPinned,
                    (ObservableTreeNode node) => ViewModel?.Forest.ToggleIsPinnedCommand.Execute(node)));
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            PageExtensions.AssignParentDataContext<FreeTextSearchViewModel>(this);
            FreeTextSearchViewModel? viewModel = ViewModel;
            // Detaching before attaching keeps exactly one subscription when Loaded fires more
            // than once for the same view model.
            if (viewModel != null)
            {
                ((ObservableObject)viewModel).PropertyChanged -= new PropertyChangedEventHandler(OnViewModelPropertyChanged);
                ((ObservableObject)viewModel).PropertyChanged += new PropertyChangedEventHandler(OnViewModelPropertyChanged);
            }
        }

        private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Acts only when IsSearching changes to false, at the end of a search; starting a
            // search leaves focus alone.
            if (e.PropertyName == "IsSearching"
                && sender is FreeTextSearchViewModel viewModel && !viewModel.IsSearching)
            {
                // Queued at Input priority instead of run inline, so focusing happens after this
                // change notification returns. For the text "abc" the caret lands at index 3,
                // after the last character.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    ((UIElement)SearchTextField).Focus();
                    SearchTextField.CaretIndex = SearchTextField.Text.Length;
                }));
            }
        }

        private void FreeTextSearchTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FreeTextSearchViewModel? viewModel = ViewModel;
            if (viewModel != null && ((Selector)FreeTextSearchTreeView).SelectedItem is ObservableTreeNode observableTreeNode)
            {
                viewModel.Forest.SelectedNode = observableTreeNode;
                viewModel.ShowPreview(observableTreeNode);
            }
        }

        private void FreeTextSearchTreeView_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                FreeTextSearchViewModel? viewModel = ViewModel;
                // Enter is handled only when a tree node is selected; otherwise the key keeps
                // routing.
                if (viewModel != null && ((Selector)FreeTextSearchTreeView).SelectedItem is ObservableTreeNode)
                {
                    viewModel.NavigateToSelectedNode();
                    e.Handled = true;
                }
            }
        }

        private void FreeTextSearchTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e != null && e.ChangedButton == MouseButton.Left)
            {
                ViewModel?.NavigateToSelectedNode();
            }
        }
    }
}
