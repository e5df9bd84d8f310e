/*
 * Code-behind for a text-constant search page that gets its view model from the navigation helper
 * on load. Unlike the code-line page, selecting a results node records it in the forest and
 * activates its data at once, with no separate preview step. A left double-click activates the
 * selected node again, which is how a node that is already selected can be reopened.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

public partial class FindTextConstantsPage : Page
{
    public FindTextConstantsPage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        PageExtensions.AssignParentDataContext<FindTextConstantsViewModel>(this);
    }

    private void SearchResultsTree_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SearchResultsTree.SelectedItem is not ObservableTreeNode node)
        {
            return;
        }

        // A node that is already the forest's selected node is skipped, so the same selection
        // never activates twice through this path.
        if (DataContext is not FindTextConstantsViewModel viewModel || ReferenceEquals(viewModel.Forest.SelectedNode, node))
        {
            return;
        }

        viewModel.Forest.SelectedNode = node;
        Activate(node.Data);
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
    /// Rows open their constant, and group rows navigate; any other data is ignored.
    /// </summary>
    private static void Activate(object? data)
    {
        switch (data)
        {
            case TextConstantSearchResultViewModel row:
                row.OnSelect();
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
