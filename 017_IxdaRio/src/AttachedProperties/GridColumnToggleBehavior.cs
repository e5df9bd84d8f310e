/*
 * Hides and restores a Grid column by toggling an attached bool on its ColumnDefinition. A change
 * to false first stores the column's Width, MinWidth and MaxWidth in private attached properties
 * on that same column, then sets all three to zero. A change back to true copies the stored values
 * back, so each column keeps its own saved sizes.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.AttachedProperties;

public static class GridColumnToggleBehavior
{
    // The attached property to toggle column visibility
    public static readonly DependencyProperty IsVisibleProperty =
        DependencyProperty.RegisterAttached(
            "IsVisible",
            typeof(bool),
            typeof(GridColumnToggleBehavior),
            new PropertyMetadata(true, OnIsVisibleChanged));

    /// <summary>
    /// IsVisible defaults to true, so the first change that reaches the callback is always a
    /// collapse.
    /// </summary>
    public static void SetIsVisible(DependencyObject element, bool value) => element.SetValue(IsVisibleProperty, value);
    public static bool GetIsVisible(DependencyObject element) => (bool)element.GetValue(IsVisibleProperty);

    // Internal properties to cache original sizing
    private static readonly DependencyProperty OriginalWidthProperty =
        DependencyProperty.RegisterAttached("OriginalWidth", typeof(GridLength), typeof(GridColumnToggleBehavior));
    private static readonly DependencyProperty OriginalMinWidthProperty =
        DependencyProperty.RegisterAttached("OriginalMinWidth", typeof(double), typeof(GridColumnToggleBehavior));
    private static readonly DependencyProperty OriginalMaxWidthProperty =
        DependencyProperty.RegisterAttached("OriginalMaxWidth", typeof(double), typeof(GridColumnToggleBehavior));

    private static void SetOriginalWidth(DependencyObject element, GridLength value) => element.SetValue(OriginalWidthProperty, value);
    private static GridLength GetOriginalWidth(DependencyObject element) => (GridLength)element.GetValue(OriginalWidthProperty);

    private static void SetOriginalMinWidth(DependencyObject element, double value) => element.SetValue(OriginalMinWidthProperty, value);
    private static double GetOriginalMinWidth(DependencyObject element) => (double)element.GetValue(OriginalMinWidthProperty);

    private static void SetOriginalMaxWidth(DependencyObject element, double value) => element.SetValue(OriginalMaxWidthProperty, value);
    private static double GetOriginalMaxWidth(DependencyObject element) => (double)element.GetValue(OriginalMaxWidthProperty);

    private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not ColumnDefinition column) return;

        // ReadLocalValue returns DependencyProperty.UnsetValue rather than a GridLength for a
        // column that was never collapsed, so Width is left alone in that case. Example: a 2*
        // column with MinWidth 50 and MaxWidth Infinity that is collapsed and then shown again
        // comes back as 2*, 50 and Infinity.
        if ((bool)e.NewValue)
        {
            // RESTORE
            if (column.ReadLocalValue(OriginalWidthProperty) is GridLength origW)
                column.Width = origW;

            // Stored values that are NaN are skipped and never written back onto the column.
            if (GetOriginalMinWidth(column) is { } origMinW && !double.IsNaN(origMinW))
                column.MinWidth = origMinW;

            if (GetOriginalMaxWidth(column) is { } origMaxW && !double.IsNaN(origMaxW))
                column.MaxWidth = origMaxW;
        }
        else
        {
            // COLLAPSE
            // 1. Save the current state before we destroy it
            SetOriginalWidth(column, column.Width);
            // The sizes are saved before they are zeroed; in the other order all three saved
            // values would be zero. A second false fires no callback, so it cannot overwrite the
            // saved sizes.
            SetOriginalMinWidth(column, column.MinWidth);
            SetOriginalMaxWidth(column, column.MaxWidth);

            // 2. Force it to take up absolutely zero space
            column.Width = new GridLength(0, GridUnitType.Pixel);
            // MinWidth wins over Width in WPF layout, so a column with MinWidth 50 would still
            // take 50 pixels at Width 0. Zeroing MinWidth and MaxWidth as well makes the zero
            // width hold.
            column.MinWidth = 0;
            column.MaxWidth = 0;
        }
    }
}
