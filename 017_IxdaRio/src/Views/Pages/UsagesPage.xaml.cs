/*
 * Code-behind for a page that shows find-usages results as a tree. On load it takes its view model
 * from the parent's data context. Selecting a node, or left-double-clicking it, dispatches on the
 * node's data: it selects a usage or navigates to an object or declaration group.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Interaction logic for UsagesPage.xaml
/// </summary>
public partial class UsagesPage : Page
{
  public UsagesPage()
  {
    InitializeComponent();
  }

  public FindUsagesViewModel? ViewModel => DataContext as FindUsagesViewModel;

  void Page_Loaded(object sender, RoutedEventArgs e)
  {
    this.AssignParentDataContext<FindUsagesViewModel>();
  }

  private void UsageTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    if (this.ViewModel is not { } vm)
      return;
    if (this.UsageTreeView.SelectedItem is not ObservableTreeNode node)
      return;
    // Returning when the forest already holds this node stops an already recorded selection from
    // running its action a second time.
    if (ReferenceEquals(vm.Forest.SelectedNode, node))
      return;
    vm.Forest.SelectedNode = node;

    switch (node.Data)
    {
      case UsageViewModel usage:
        usage.OnSelect();
        break;
      case UsageObjectGroupData objectGroup:
        objectGroup.Navigate();
        break;
      case UsageDeclarationGroupData declarationGroup:
        declarationGroup.Navigate();
        break;
      default:
        return;
    }
  }

  /// <summary>
  /// This repeats the selection dispatch without the selected-node check, so a left double-click on
  /// an already selected node still triggers its action.
  /// </summary>
  private void UsageTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
  {
    if (e.ChangedButton != MouseButton.Left)
      return;
    if (sender is not FlatTreeView tree)
      return;
    if (tree.SelectedItem is not ObservableTreeNode node)
      return;

    switch (node.Data)
    {
      case UsageViewModel usage:
        usage.OnSelect();
        break;
      case UsageObjectGroupData objectGroup:
        objectGroup.Navigate();
        break;
      case UsageDeclarationGroupData declarationGroup:
        declarationGroup.Navigate();
        break;
      default:
        return;
    }
  }
}
