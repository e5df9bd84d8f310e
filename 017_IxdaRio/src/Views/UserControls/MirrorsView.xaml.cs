/*
 * Lays out the mirrors page, and its one handler opens a button's context menu below that button
 * on a normal click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxdaRio.Views.UserControls;

public partial class MirrorsView : UserControl
{
    public MirrorsView()
    {
        InitializeComponent();
    }

    private void MoreActionsButton_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not Button button || button.ContextMenu == null)
        {
            return;
        }
        // Anchoring to the sender each time keeps the menu under the button that was clicked.
        button.ContextMenu.PlacementTarget = button;
        button.ContextMenu.Placement = PlacementMode.Bottom;
        button.ContextMenu.IsOpen = true;
    }
}
