/*
 * Attached flag that tells an element's DataContext whether the element overlaps the visible area
 * of its ScrollViewer. Turning it on waits for Loaded, looks up a ScrollViewer through TreeHelper,
 * and then on every LayoutUpdated maps the element's bounds into the viewer's space, intersects
 * them with the viewport and passes the result with the element's Visibility to
 * IViewPortAware.SetIsInViewPort. Unloading removes the layout and unload handlers and hooks
 * Loaded again while the flag is still true.
 */
namespace IxdaRio.Mvvm.Behaviors;

using System;
using System.Windows;
using System.Windows.Controls;

public static class ViewPortWatcher
{
    public static readonly DependencyProperty IsInViewPortTrackingProperty =
        DependencyProperty.RegisterAttached("IsInViewPortTracking", typeof(bool), typeof(ViewPortWatcher), new PropertyMetadata(false, OnIsInViewPortTrackingChanged));

    public static void SetIsInViewPortTracking(DependencyObject element, bool value)
    {
        element.SetValue(IsInViewPortTrackingProperty, value);
    }

    public static bool GetIsInViewPortTracking(DependencyObject element)
    {
        return (bool)element.GetValue(IsInViewPortTrackingProperty);
    }

    private static void OnIsInViewPortTrackingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Turning the flag off does nothing here; handlers added earlier stay until the next
        // unload, where the flag check stops the re-hook.
        if (d is not FrameworkElement fe || e.NewValue is not bool enabled || !enabled)
        {
            return;
        }

        fe.Loaded += OnLoaded;

        void OnLoaded(object sender, RoutedEventArgs args)
        {
            fe.Loaded -= OnLoaded;

            var scrollViewer = TreeHelper.VisualAncestorOrSelf<ScrollViewer>(fe);
            // With no ScrollViewer, tracking ends for this load and no unload hook is added, so a
            // later reload does not retry.
            if (scrollViewer is null)
            {
                return;
            }

            // Notify when layout updates (useful during scrolling or layout changes)
            fe.LayoutUpdated += OnLayoutUpdated;
            // Both handlers come off on unload; Loaded is hooked again, so a reload restarts
            // tracking while it is still enabled.
            fe.Unloaded += OnUnloaded;

            void OnUnloaded(object _, RoutedEventArgs __)
            {
                fe.Unloaded -= OnUnloaded;
                fe.LayoutUpdated -= OnLayoutUpdated;
                if (GetIsInViewPortTracking(fe))
                    fe.Loaded += OnLoaded;
            }

            void OnLayoutUpdated(object? _, EventArgs __)
            {
                // Skip if element isn't inside the ScrollViewer
                if (!scrollViewer.IsAncestorOf(fe))
                {
                    return;
                }

                // Transform element bounds to ScrollViewer's coordinate space
                var bounds = fe.TransformToAncestor(scrollViewer).TransformBounds(new Rect(0, 0, fe.ActualWidth, fe.ActualHeight));
                // The viewport starts at the origin because the bounds are already in viewer
                // coordinates. With a 400x300 viewport, an element at y 350 is out of view, while
                // one whose top is exactly at y 300 counts as in view, since touching edges
                // intersect.
                var viewPort = new Rect(0, 0, scrollViewer.ViewportWidth, scrollViewer.ViewportHeight);
                var inView = viewPort.IntersectsWith(bounds);
                var visibility = fe.Visibility;

                // If the DataContext implements IViewPortAware, notify it.
                TryNotify(fe, inView, visibility);
            }
        }
    }

    private static void TryNotify(FrameworkElement frameworkElement, bool isInViewPort, Visibility visibility)
    {
        // Runs on every layout pass, even when the result is unchanged; a DataContext that is not
        // IViewPortAware gets nothing.
        if (frameworkElement?.DataContext is IViewPortAware viewPortAware)
        {
            viewPortAware.SetIsInViewPort(isInViewPort, visibility);
        }
    }
}
