/*
 * Lets markup turn on, per DataGrid, a handler that runs each time the grid's selection changes.
 * The attached flag adds or removes one shared static SelectionChanged handler. That handler
 * passes the selected item to the RevealItemAsync helper and awaits it, so the UI thread is not
 * blocked while it runs.
 */
using IxdaRio.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.AttachedProperties;

public static class DataGridSelectionBehavior
{
    public static readonly DependencyProperty EnableScrollIntoViewProperty =
      DependencyProperty.RegisterAttached(
          "EnableScrollIntoView",
          typeof(bool),
          typeof(DataGridSelectionBehavior),
          new PropertyMetadata(false, OnEnableScrollIntoViewChanged));


    [AttachedPropertyBrowsableForType(typeof(DependencyObject))]
    public static bool GetEnableScrollIntoView(DependencyObject obj)
    {
        return (bool)obj.GetValue(EnableScrollIntoViewProperty);
    }
    public static void SetEnableScrollIntoView(DependencyObject obj, bool value)
    {
        obj.SetValue(EnableScrollIntoViewProperty, value);
    }

    private static void OnEnableScrollIntoViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is DataGrid dataGrid)
        {
            // The callback fires only on a real change of value, so setting true again never
            // attaches the handler a second time.
            if ((bool)e.NewValue)
                dataGrid.SelectionChanged += Selector_OnSelectionChanged;
            else
                dataGrid.SelectionChanged -= Selector_OnSelectionChanged;
        }
    }

    private static async void Selector_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        // When the selection is cleared, SelectedItem is null and nothing is revealed. With
        // several rows selected, only SelectedItem, the first selected item, is passed on.
        if (sender is DataGrid dataGrid && dataGrid.SelectedItem is { } item)
        {
            await dataGrid.RevealItemAsync(item);
        }
    }
}
