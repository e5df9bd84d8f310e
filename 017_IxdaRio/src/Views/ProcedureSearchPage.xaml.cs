/*
 * Code-behind for a search page whose result tree is driven by DeclarationSearchViewModel. On
 * load, that type goes to AssignParentDataContext. When the tree's selection moves, the item it
 * left gets IsSelected false and the item it reached gets true, skipping any item that is not
 * ISelectable. A left double-click forwards the selected TreeNodeViewModel to its OnSelect method.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.ProcedureSearch)]
public partial class ProcedureSearchPage : Page
{
    public ProcedureSearchPage()
    {
        this.InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<ViewModel.DeclarationSearchViewModel>();
    }

    private void ResultsTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        Mvvm.Interfaces.ISelectable? previous = e.OldValue as Mvvm.Interfaces.ISelectable;
        if (previous != null)
        {
            previous.IsSelected = false;
        }

        Mvvm.Interfaces.ISelectable? current = e.NewValue as Mvvm.Interfaces.ISelectable;
        if (current != null)
        {
            current.IsSelected = true;
        }
    }

    /// <summary>
    /// Right and middle double-clicks return early, so only the left button can trigger OnSelect.
    /// </summary>
    private void ResultsTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton != MouseButton.Left)
        {
            return;
        }

        TreeView? treeView = sender as TreeView;
        if (treeView is null)
        {
            return;
        }

        // A null SelectedItem also fails this pattern, so a double-click on an empty selection
        // does nothing.
        if (treeView.SelectedItem is not TreeNodeViewModel itm)
        {
            return;
        }

        itm.OnSelect();
    }
}
