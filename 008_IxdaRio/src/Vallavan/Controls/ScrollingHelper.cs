/*
 * Installs class handlers on ScrollContentPresenter for RequestBringIntoView, which apply to every
 * instance in the application and add one more handler on each call. Also offers helpers that
 * reset scroll offsets.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Vallavan.Controls;

public static class ScrollingHelper
{
    /// <summary>
    /// This does NOT prevent mouse wheel scrolling, even with Focus on the parent
    /// </summary>
    public static void StopRequestBringIntoViewEvent() =>
    EventManager.RegisterClassHandler(
        typeof(ScrollContentPresenter),
        FrameworkElement.RequestBringIntoViewEvent,
        new RoutedEventHandler((_, ev) => ev.Handled = true));

    /// <summary>
    /// Retrict RequestBringIntoView events that aren't caused by user interaction
    /// </summary>
    public static void StopRequestBringIntoViewEventForOriginalSourceContent<TContent>(Predicate<TContent>? predicate = null) =>
    EventManager.RegisterClassHandler(
        typeof(ScrollContentPresenter),
        FrameworkElement.RequestBringIntoViewEvent,
        new RoutedEventHandler((_, ev) =>
        {
            // Only requests whose original source is a presenter holding a TContent are
            // candidates; all others continue unhandled.
            if (ev.OriginalSource is ScrollContentPresenter { Content: TContent content })
            {
                // A null predicate suppresses every such request.
                if (predicate is null || predicate(content))
                    ev.Handled = true;
            }
        }));

    public static void ScrollLeft(FrameworkElement? element)
    {
        if (element is null) return;
        // When Children() yields nothing there is no template child to search, so it returns
        // quietly.
        if (!element.Children().Any()) return;

        //grab the scroll viewer
        var scrollBorder = VisualTreeHelper.GetChild(element, 0) as Decorator;
        var scrollViewer = scrollBorder?.Child as ScrollViewer;

        //scroll to 0,_
        if (scrollBorder is null)
        {
            // Throws only when the first visual child is not a Decorator; a child that is not a
            // ScrollViewer is ignored later.
            throw new InvalidOperationException("Could not find scrollBorder");
        }

        // Queued at ApplicationIdle and not awaited, so the offset changes after the method
        // returns.
        element.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, () =>
        {
            scrollViewer?.ScrollToHorizontalOffset(0);
        });
    }

    public static void ScrollToTopLeft(this ScrollViewer scrollViewer)
    {
        scrollViewer.ScrollToVerticalOffset(0);
        scrollViewer.ScrollToHorizontalOffset(0);
    }
}
