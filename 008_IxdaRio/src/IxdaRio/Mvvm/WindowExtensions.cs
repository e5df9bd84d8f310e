/*
 * Window helpers: find the active window, reach named Frame and Page content through name lookups,
 * and raise a window above others. The frame and page lookups return null rather than throwing
 * when a name is missing or names the wrong type.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Gets the first window that is active or null if no windows are active.
        /// </summary>
        public static Window? ActiveWindowOrDefault
        {
            get
            {
                var current = Application.Current;
                if (current == null)
                    return null;

                // SingleOrDefault gives null when no window is active and throws
                // InvalidOperationException if more than one reports IsActive.
                return current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
            }
        }

        public static Frame? RootContentFrame(this Window window)
        {
            return window.FindName("RootContentFrame") is Frame frame
                ? frame
                : null;
        }

        public static Page? RootContentPage(this Window window)
        {
            var frame = window.RootContentFrame();
            return frame?.Content is Page page
                ? page
                : null;
        }


        public static TResult? FindInFrame<TResult>(this Window window, string frameName, string elementName)
            where TResult : class
        {
            // The element name is resolved through the page's FindName, not the window's.
            return window.FindName(frameName) is Frame frame && frame.Content is Page page
                ? page.FindName(elementName) as TResult
                : null;
        }


        /// <summary>
        /// Force window to the top of all windows, even above non-topmost windows
        /// </summary>
        public static void ForceToFront(this Window window)
        {
            if(window != null)
            {
                window.Activate();

                // Setting Topmost lifts the window above non-topmost windows, and clearing it at
                // once keeps that place without leaving it pinned; SetCurrentValue keeps any
                // binding on Topmost.
                window.SetCurrentValue(Window.TopmostProperty, true);
                window.SetCurrentValue(Window.TopmostProperty, false);
            }
        }
    }
}
