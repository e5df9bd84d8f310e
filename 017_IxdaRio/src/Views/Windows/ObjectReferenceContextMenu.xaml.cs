using System.Linq;
using System.Reflection;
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
            // The most derived declaration: a row that hides or overrides a command with another type
            // has several properties of that name, which GetProperty finds ambiguous.
            PropertyInfo property = null;
            for (var type = viewModel?.GetType(); type != null && property == null; type = type.BaseType)
                property = type.GetProperty((string)item.Tag, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var command = property?.GetValue(viewModel) as ICommand;
            item.Command = command;
            item.Visibility = command != null ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
