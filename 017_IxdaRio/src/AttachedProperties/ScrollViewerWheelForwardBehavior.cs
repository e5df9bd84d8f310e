using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxdaRio.AttachedProperties;

/// <summary>
/// Lets the page-level scroll viewer keep scrolling while the pointer is over an inner
/// nested scroll viewer at one of that viewer's edges.
///
/// WPF lets a nested <see cref="ScrollViewer"/> consume a pointer-wheel event even when it
/// has reached its own boundary. This behavior observes the wheel on the page scroll viewer:
/// when the event originated inside the wheel-forward viewer, that viewer is at its top or
/// bottom, and the remaining page content is less than one viewport away, the event is
/// swallowed before the nested viewer can chain it and a synthetic wheel event is raised on
/// the nested viewer's parent element so the page-level viewer handles it.
/// </summary>
public static class ScrollViewerWheelForwardBehavior
{
    /// <summary>   Identifies the <see cref="IsEnabledProperty"/> dependency property. </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(ScrollViewerWheelForwardBehavior),
            new PropertyMetadata(false, OnIsEnabledChanged));

    public static void SetIsEnabled(DependencyObject element, bool value) =>
        element.SetValue(IsEnabledProperty, value);

    public static bool GetIsEnabled(DependencyObject element) =>
        (bool)element.GetValue(IsEnabledProperty);

    private static void OnIsEnabledChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not ScrollViewer scrollViewer)
            return;

        // Setting true twice adds the handler twice, and one false removes only one of them, so
        // the value should change only between true and false.
        if ((bool)e.NewValue)
            scrollViewer.PreviewMouseWheel += OnPreviewMouseWheel;
        else
            scrollViewer.PreviewMouseWheel -= OnPreviewMouseWheel;
    }

    private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // An event already handled by another handler is left untouched, so no second forwarded
        // event is raised.
        if (sender is not ScrollViewer scrollViewer || e.Handled)
            return;

        // Only the inner-most ScrollViewer hit-tests the pointer, so a wheel that reaches
        // this page-level viewer while the pointer is over a nested one carries that
        // nested viewer's element as its original source.
        if (!IsInVisualTreeOf(scrollViewer, e.OriginalSource))
            return;

        // Standard chaining already handles every case where the page can still scroll in
        // the wheel's direction, including forwarding to an even deeper nested viewer.
        bool pageCanScrollUp = e.Delta > 0 && scrollViewer.VerticalOffset > 0;
        // At its top the page has offset 0 and at its bottom offset equals ScrollableHeight; only
        // those edge cases, or a page without scrollable content, reach the forwarding below.
        bool pageCanScrollDown = e.Delta < 0 && scrollViewer.VerticalOffset < scrollViewer.ScrollableHeight;
        if (pageCanScrollUp || pageCanScrollDown)
            return;

        // Swallow the event so the nested viewer cannot chain it to the page (the
        // boundary fallback) and it never scrolls hidden content on its own. The synthetic
        // event takes over from the nested viewer's parent element, so the inner viewer
        // does not receive it a second time.
        e.Handled = true;

        // A new args object is required because the original is already marked handled; delta and
        // timestamp are copied so the outer viewer scrolls by the same amount.
        var forwarded = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = UIElement.MouseWheelEvent
        };

        // The logical parent is preferred and the visual parent used when there is none; a parent
        // that is not a UIElement means nothing is raised.
        UIElement? destination = (scrollViewer.Parent ?? System.Windows.Media.VisualTreeHelper.GetParent(scrollViewer)) as UIElement;
        destination?.RaiseEvent(forwarded);
    }

    private static bool IsInVisualTreeOf(ScrollViewer scrollViewer, object source)
    {
        // A source that is not a DependencyObject becomes null and returns false, so the event
        // proceeds normally.
        DependencyObject? candidate = source as DependencyObject;

        // OriginalSource may name a logical element; climb to the nearest visual in that case.
        while (candidate is not null && candidate is not Visual)
            candidate = System.Windows.LogicalTreeHelper.GetParent(candidate);

        // IsAncestorOf is false for the viewer itself, so a wheel over the page viewer's own
        // chrome is never swallowed.
        return candidate is Visual visual && scrollViewer.IsAncestorOf(visual);
    }
}
