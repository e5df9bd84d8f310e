using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Views.Windows;

public partial class ObjectReferenceContextMenu : ContextMenu
{
    public ObjectReferenceContextMenu()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each item runs the command its Tag names on the view model the menu opens on (an object
    /// reference, or a field, key, procedure or trigger row); an item whose command that view model
    /// lacks or leaves null is hidden.
    /// </summary>
    private void ContextMenu_Opened(object sender, RoutedEventArgs e)
    {
        var viewModel = (PlacementTarget as FrameworkElement)?.DataContext ?? DataContext;
        foreach (var item in Items.OfType<MenuItem>())
        {
            var command = viewModel?.GetType().GetProperty((string)item.Tag)?.GetValue(viewModel) as ICommand;
            item.Command = command;
            item.Visibility = command != null ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
