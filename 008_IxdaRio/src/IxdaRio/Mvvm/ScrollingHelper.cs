/*
 * Installs class-wide handlers that swallow RequestBringIntoView at ScrollContentPresenter, either
 * always or only for matching content, and offers helpers that reset scroll offsets. Class
 * handlers stay registered for the rest of the process, so each call to either Stop method adds
 * another permanent handler. ScrollLeft defers its scroll through the dispatcher, while
 * ScrollToTopLeft scrolls at once.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Mvvm
{
    public static class ScrollingHelper
    {
        /// <summary>
        /// Stop any RequestBringIntoView events. Provides a workaround for the focus mess ups when a window is brought into view.
        /// </summary>
        /// <remarks>NOTE: Can only be called once per application</remarks>
        public static void StopRequestBringIntoViewEvent()
        {
            EventManager.RegisterClassHandler(typeof(ScrollContentPresenter), FrameworkElement.RequestBringIntoViewEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs ev)
            {
                // Marking the bubbling event handled here means handlers further up that don't
                // listen for handled events never see it.
                ev.Handled = true;
            }));
        }

        public static void StopRequestBringIntoViewEventForOriginalSourceContent<TContent>(Predicate<TContent>? predicate = null)
        {
            EventManager.RegisterClassHandler(typeof(ScrollContentPresenter), FrameworkElement.RequestBringIntoViewEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs ev)
            {

                // Only events raised by a presenter itself are stopped, and only when its Content
                // is TContent and the predicate, if given, returns true.
                if (ev.OriginalSource is ScrollContentPresenter scrollContentPresenter)
                {
                    var content = scrollContentPresenter.Content;
                    if (content is TContent typedContent)
                    {
                        if (predicate == null || predicate(typedContent))
                            ev.Handled = true;
                    }
                }
            }));
        }

        public static void ScrollLeft(FrameworkElement element)
        {
            if (element == null)
                return;

            if (element.Children().Any())
            {
                // Throws InvalidOperationException when the first visual child isn't a Decorator
                // wrapping a ScrollViewer, whereas DataGridExtensions.ScrollToLeft simply does
                // nothing.
                if (!(VisualTreeHelper.GetChild(element, 0) is Decorator scrollBorder))
                    throw new InvalidOperationException("Could not find scrollBorder");

                if (!(scrollBorder.Child is ScrollViewer scrollViewer))
                    throw new InvalidOperationException("Could not find scrollViewer");


                // Queued at Loaded priority, below Render, so the offset is reset after pending
                // layout and rendering work.
                element.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Loaded,
                    new Action(delegate ()
                    {
                        scrollViewer.ScrollToHorizontalOffset(0);
                    }));
            }
        }

        public static void ScrollToTopLeft(this ScrollViewer scrollViewer)
        {
            scrollViewer.ScrollToVerticalOffset(0);
            scrollViewer.ScrollToHorizontalOffset(0);
        }
    }
}
