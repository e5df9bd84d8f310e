/*
 * Code-behind for the outline tree. It keeps the outline node selected in the tree in step with
 * the current object of the workspace in its DataContext. Reveal requests come from a click or a
 * RevealSelectedOutlineNodeMessage on that workspace's messenger, and both end in
 * RevealSelectedNode.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.ViewModel;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// Interaction logic for <c>OutlineView.xaml</c>.
/// </summary>
public partial class OutlineView : IRecipient<RevealSelectedOutlineNodeMessage>
{
  public OutlineView()
  {
    InitializeComponent();
    // DataContext is the per-window workspace; the directed "Reveal" push
    // register/unregisters on it so the message aimed at
    // this workspace reaches exactly this outline view.
    DataContextChanged += OnDataContextChanged;
  }

  /// <summary>
  /// Unregistering from the old workspace first stops a replaced workspace's reveal messages from
  /// reaching this view. A DataContext that is not an AppWorkspaceViewModel leaves the view
  /// unsubscribed.
  /// </summary>
  private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
  {
    if (e.OldValue is AppWorkspaceViewModel oldWorkspace)
      PrismMessenger.Workspace(oldWorkspace.Context.WorkspaceId).Unregister(this);
    if (e.NewValue is AppWorkspaceViewModel newWorkspace)
      PrismMessenger.Workspace(newWorkspace.Context.WorkspaceId).Register(this);
  }

  /// <inheritdoc />
  public void Receive(RevealSelectedOutlineNodeMessage message)
  {
    // Deferred to ApplicationIdle priority so the FlatTreeView has finished its own
    // container creation before the ancestor chain is walked.
    Dispatcher.InvokeAsync(RevealSelectedNode, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
  }

  /// <summary>
  /// Null when the DataContext is not a workspace or has no current object, which makes the
  /// handlers below return early.
  /// </summary>
  private ObjectViewModel? CurrentObject => (DataContext as AppWorkspaceViewModel)?.CurrentObject;

  private void FilterStatus_Click(object sender, RoutedEventArgs e)
  {
    OutlineFilterPopup.SetCurrentValue(Popup.IsOpenProperty, true);
  }

  private void ExplorerTreeView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
  {
    if (ExplorerTreeView.SelectedItem is not ObservableTreeNode node ||
        CurrentObject is not { } obj) return;
    // Compared before the assignment, because afterwards the two would always match. Reselecting
    // the same node therefore does not run SelectCommand again.
    bool changed = !ReferenceEquals(obj.SelectedOutlineNode, node);
    obj.SelectedOutlineNode = node;
    if (changed && node.Data is TreeNodeViewModel vm)
      vm.SelectCommand?.Execute(null);
  }

  private void ExplorerTreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
  {
    // Only a left double-click acts, and it calls OnSelect even when the node was already
    // selected.
    if (e.ChangedButton != MouseButton.Left) return;
    if (ExplorerTreeView.SelectedItem is ObservableTreeNode
        {
          Data: TreeNodeViewModel vm
        })
      vm.OnSelect();
  }

  private void RevealInOutline_OnClick(object sender, RoutedEventArgs e)
  {
    RevealSelectedNode();
  }

  private void RevealSelectedNode()
  {
    // Called directly from the click handler and, deferred, from Receive. With no current object
    // or no selected outline node it leaves the tree untouched.
    if (CurrentObject?.SelectedOutlineNode is not { } node) return;
    node.ExpandToReveal();
    FlatTree.GetRows(ExplorerTreeView)?.Flush();
    // SetCurrentValue changes the selection while leaving any binding on SelectedItem in place.
    ExplorerTreeView.SetCurrentValue(Selector.SelectedItemProperty, node);
    OutlineStickyRows.Reveal(node);
    node.IsSelected = true;
  }

  private void ToggleOutlineSearchBox_OnClick(object sender, RoutedEventArgs e)
  {
    // Any state other than Visible, including Hidden, becomes Visible.
    OutlineSearchRow.SetCurrentValue(VisibilityProperty, OutlineSearchRow.Visibility == Visibility.Visible
      ? Visibility.Collapsed
      : Visibility.Visible);
  }

}
