/*
 * Opens the selected dependency list entry on an unmodified Enter key or a left double-click by
 * running the NavigateCommand of the ObjectUsageViewModel held by the selected tree node. Either
 * event is marked handled only when an entry was actually opened, so other keys and buttons pass
 * through.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Views.UserControls;

/// <summary>
///     Interaction logic for DependencyViewDetails.xaml
/// </summary>
public partial class DependencyViewDetails : UserControl
{

    public DependencyViewDetails()
    {
        this.InitializeComponent();
    }

    void OnListPreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Modifiers must be exactly None, so Ctrl+Enter or Shift+Enter are left to the list.
        if (e.Key == Key.Enter && e.KeyboardDevice.Modifiers == ModifierKeys.None && OpenSelected())
        {
            e.Handled = true;
        }
    }

    void OnListMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton == MouseButton.Left && OpenSelected())
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Returns false when nothing is selected, when the selection is not an ObservableTreeNode, or
    /// when its Data is not an ObjectUsageViewModel; the command always gets a null parameter.
    /// </summary>
    bool OpenSelected()
    {
        if (this.DependencyList.SelectedItem is ObservableTreeNode node
            && node.Data is ObjectUsageViewModel item)
        {
            item.NavigateCommand.Execute(null);
            return true;
        }
        return false;
    }
}
