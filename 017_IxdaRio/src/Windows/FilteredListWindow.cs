using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace IxdaRio.Windows;

/// <summary>
/// A plain window over a list view model: a filter text box bound to the filter property, and a
/// list bound to the items view with one column per named item property; the selection is bound
/// to the selected-item property.
/// </summary>
public sealed class FilteredListWindow : Window
{
    public FilteredListWindow(string title, string filterPath, string itemsPath, string selectedPath, params (string Path, string Header)[] columns)
    {
        Title = title;
        Width = 900;
        Height = 600;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        var panel = new DockPanel { LastChildFill = true };
        if (filterPath != null)
        {
            var filter = new TextBox { Margin = new Thickness(4) };
            filter.SetBinding(TextBox.TextProperty, new Binding(filterPath) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            DockPanel.SetDock(filter, Dock.Top);
            panel.Children.Add(filter);
        }
        var grid = new GridView();
        foreach (var (path, header) in columns)
            grid.Columns.Add(new GridViewColumn { Header = header, DisplayMemberBinding = new Binding(path) });
        var list = new ListView { View = grid, Margin = new Thickness(4) };
        list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsPath));
        if (selectedPath != null)
            list.SetBinding(Selector.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay });
        panel.Children.Add(list);
        Content = panel;
    }
}
