using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Behaviors;

/// <summary>
/// Provides an attached property to toggle the visibility of a <see cref="DataGrid"/> column by setting its width,
/// minimum width, and maximum width to zero if not visible.
/// </summary>
public static class GridColumnToggleBehavior
{
    /// <summary>
    /// Identifies the <see cref="IsVisibleProperty"/> XAML dependency property.
    /// </summary>
    public static readonly DependencyProperty IsVisibleProperty =
        DependencyProperty.RegisterAttached(
            "IsVisible",
            typeof(bool),
            typeof(GridColumnToggleBehavior),
            new PropertyMetadata(true, OnIsVisibleChanged));

    /// <summary>
    /// The saved width, min and max are kept on the column itself, so one static behavior serves
    /// any number of columns.
    /// </summary>
    private static readonly DependencyProperty OriginalWidthProperty =
        DependencyProperty.RegisterAttached("OriginalWidth", typeof(GridLength), typeof(GridColumnToggleBehavior));

    private static readonly DependencyProperty OriginalMinWidthProperty =
        DependencyProperty.RegisterAttached("OriginalMinWidth", typeof(double), typeof(GridColumnToggleBehavior));

    private static readonly DependencyProperty OriginalMaxWidthProperty =
        DependencyProperty.RegisterAttached("OriginalMaxWidth", typeof(double), typeof(GridColumnToggleBehavior));

    /// <summary>
    /// Sets the <see cref="IsVisibleProperty"/> XAML attached property on the specified <see cref="ColumnDefinition"/>.
    /// </summary>
    /// <param name="element">The element on which to set the property.</param>
    /// <param name="value">true to make visible; false to collapse.</param>
    public static void SetIsVisible(DependencyObject element, bool value)
    {
        element.SetValue(IsVisibleProperty, value);
    }

    /// <summary>
    /// Gets the <see cref="IsVisibleProperty"/> XAML attached property on the specified <see cref="ColumnDefinition"/>.
    /// </summary>
    /// <param name="element">The element from which to read the property.</param>
    /// <returns>The property value.</returns>
    public static bool GetIsVisible(DependencyObject element)
    {
        return (bool)element.GetValue(IsVisibleProperty);
    }

    private static void SetOriginalWidth(DependencyObject element, GridLength value)
    {
        element.SetValue(OriginalWidthProperty, value);
    }

    private static GridLength GetOriginalWidth(DependencyObject element)
    {
        return (GridLength)element.GetValue(OriginalWidthProperty);
    }

    private static void SetOriginalMinWidth(DependencyObject element, double value)
    {
        element.SetValue(OriginalMinWidthProperty, value);
    }

    private static double GetOriginalMinWidth(DependencyObject element)
    {
        return (double)element.GetValue(OriginalMinWidthProperty);
    }

    private static void SetOriginalMaxWidth(DependencyObject element, double value)
    {
        element.SetValue(OriginalMaxWidthProperty, value);
    }

    private static double GetOriginalMaxWidth(DependencyObject element)
    {
        return (double)element.GetValue(OriginalMaxWidthProperty);
    }

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not ColumnDefinition column)
        {
            return;
        }

        // Restoring applies only values saved by an earlier hide; a column that was never hidden
        // keeps its own sizes.
        if ((bool)e.NewValue)
        {
            // restore
            if (column.ReadLocalValue(OriginalWidthProperty) is GridLength originalWidth)
            {
                column.Width = originalWidth;
            }

            var originalMinWidth = GetOriginalMinWidth(column);
            // A NaN here means no saved min width, so the current value is kept.
            if (!double.IsNaN(originalMinWidth))
            {
                column.MinWidth = originalMinWidth;
            }

            var originalMaxWidth = GetOriginalMaxWidth(column);
            // Same rule as the min width: the max is restored only when a saved, non-NaN value
            // exists.
            if (!double.IsNaN(originalMaxWidth))
            {
                column.MaxWidth = originalMaxWidth;
            }
        }
        else
        {
            // keep
            SetOriginalWidth(column, column.Width);
            // Saved before the zeroing below; the reverse order would save zeros and restore
            // nothing useful.
            SetOriginalMinWidth(column, column.MinWidth);
            SetOriginalMaxWidth(column, column.MaxWidth);

            // Width, MinWidth and MaxWidth are all zeroed, so a star or auto width cannot give the
            // hidden column space.
            column.Width = new GridLength(0);
            column.MinWidth = 0;
            column.MaxWidth = 0;
        }
    }
}
