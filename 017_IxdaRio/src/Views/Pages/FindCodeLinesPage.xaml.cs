/*
 * Code-behind for a code-line search page that takes its view model from the navigation helper and
 * moves keyboard focus to the search field whenever the view model reports that search input is
 * possible. Selecting a node in the results tree records it as the forest's selection and previews
 * the first usage found in its subtree. Pressing Enter or double-clicking with the left button
 * goes further and activates the node's data, either opening a usage or navigating to a group. The
 * view model's Forest.SelectedNode is the shared state that keeps tree selection and preview from
 * repeating work.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

public partial class FindCodeLinesPage : Page
{
    public FindCodeLinesPage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        PageExtensions.AssignParentDataContext<FindCodeLinesViewModel>(this);

        // Whenever search input becomes possible, the search field gets keyboard focus
        // with its caret at the end.
        if (DataContext is FindCodeLinesViewModel viewModel)
        {
            // Only a FindCodeLinesViewModel left in DataContext by the helper gets the focus
            // subscription.
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Reacts only when CanInputSearchText itself changed and has become true; changes to other
        // properties, or to false, are ignored.
        if (e.PropertyName != nameof(FindCodeLinesViewModel.CanInputSearchText)
            || sender is not FindCodeLinesViewModel { CanInputSearchText: true })
        {
            return;
        }

        // Deferred to the dispatcher so the focus lands after the current property change
        // has finished.
        Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
        {
            SearchTextField.Focus();
            SearchTextField.CaretIndex = SearchTextField.Text.Length;
        }));
    }

    private void SearchResultsTree_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SearchResultsTree.SelectedItem is not ObservableTreeNode node)
        {
            return;
        }

        if (DataContext is not FindCodeLinesViewModel viewModel || ReferenceEquals(viewModel.Forest.SelectedNode, node))
        {
            return;
        }

        viewModel.Forest.SelectedNode = node;

        // A group node has no usage of its own, so the preview falls back to the first usage below
        // it; with none there, nothing is previewed.
        if (FirstUsage(node) is { } usage)
        {
            viewModel.ShowPreview(usage);
        }
    }

    /// <summary>
    /// Depth-first pre-order search that returns the node's own usage before any child's, taking
    /// children in order; for a group holding [declaration group → [usage A, usage B], usage C] it
    /// returns A, and it returns null when the subtree holds no usage.
    /// </summary>
    private static UsageViewModel? FirstUsage(ObservableTreeNode node)
    {
        if (node.Data is UsageViewModel usage)
        {
            return usage;
        }

        foreach (var child in node.Children)
        {
            if (FirstUsage(child) is { } childUsage)
            {
                return childUsage;
            }
        }

        return null;
    }

    private void SearchResultsTree_OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter && SearchResultsTree.SelectedItem is ObservableTreeNode node)
        {
            // Marking the key handled keeps Enter from being processed further by the tree.
            Activate(node.Data);
            e.Handled = true;
        }
    }

    private void SearchResultsTree_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton != MouseButton.Left)
        {
            return;
        }

        if (sender is FlatTreeView { SelectedItem: ObservableTreeNode node })
        {
            Activate(node.Data);
        }
    }

    /// <summary>
    /// Data of any type other than these three is ignored.
    /// </summary>
    private static void Activate(object? data)
    {
        switch (data)
        {
            case UsageViewModel usage:
                usage.OnSelect();
                break;
            case UsageObjectGroupData group:
                group.Navigate();
                break;
            case UsageDeclarationGroupData declarationGroup:
                declarationGroup.Navigate();
                break;
        }
    }
}
