using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm;

namespace IxdaRio.Behaviors;

/// <summary>
/// Exposes an identification extension with selection behavior for a <see cref="DataGrid"/>.
/// </summary>
public static class DataGridSelectionBehavior
{
    /// <summary>
    /// Identifies the <see cref="EnableScrollIntoViewProperty"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty EnableScrollIntoViewProperty =
        DependencyProperty.RegisterAttached(
            "EnableScrollIntoView",
            typeof(bool),
            typeof(DataGridSelectionBehavior),
            new PropertyMetadata(false, OnEnableScrollIntoViewChanged));

    /// <summary>
    /// Gets a value that indicates whether to scroll the selected item into view
    /// as it gets selected.
    /// </summary>
    [AttachedPropertyBrowsableForType(typeof(DependencyObject))]
    public static bool GetEnableScrollIntoView(DependencyObject obj)
    {
        return (bool)obj.GetValue(EnableScrollIntoViewProperty);
    }

    /// <summary>
    /// Sets a value that indicates whether to scroll the selected item into view
    /// as it gets selected.
    /// </summary>
    public static void SetEnableScrollIntoView(DependencyObject obj, bool value)
    {
        obj.SetValue(EnableScrollIntoViewProperty, value);
    }

    /// <summary>
    /// Only a DataGrid is handled; on other elements the property has no effect.
    /// </summary>
    private static void OnEnableScrollIntoViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is DataGrid dataGrid)
        {
            if ((bool)e.NewValue)
            {
                // Setting true twice adds the handler twice, so one selection would reveal the
                // item twice.
                dataGrid.SelectionChanged += OnSelectionChanged;
            }
            else
            {
                dataGrid.SelectionChanged -= OnSelectionChanged;
            }
        }
    }

    private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Skipped when the selection is cleared and SelectedItem is null.
        if (sender is DataGrid dataGrid && dataGrid.SelectedItem is { } item)
        {
            // Fire-and-forget: the handler does not wait for the reveal, and any result or error
            // goes to UiTask.Forget.
            UiTask.Forget(dataGrid.RevealItemAsync(item));
        }
    }
}
