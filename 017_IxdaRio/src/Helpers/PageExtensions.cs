/*
 * Lets a page take its data context from the nearest Frame found by walking up the visual tree,
 * optionally projecting the frame's data context through a selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using IxdaRio.Interfaces;
using IxdaRio.ViewModel;

namespace IxdaRio.Helpers
{
    /// <summary>
    /// Helps a <see cref="Page"/> relate to its parent data context.
    /// </summary>
    public static class PageExtensions
    {
        /// <summary>
        /// Returns true only when it assigned. Nothing happens when the page already holds a
        /// TSelectedDataContext (unless forceAssign), when no Frame ancestor exists, or when the
        /// frame's data context is not a TDataContext.
        /// </summary>
        public static bool AssignParentDataContext<TDataContext, TSelectedDataContext>(
            this Page page,
            Func<TDataContext, TSelectedDataContext> selector,
            bool forceAssign = false)
        {
            if (forceAssign
                || page.DataContext is not TSelectedDataContext)
            {
                if (FindFrame<TDataContext, TSelectedDataContext>(page) is { } frame
                    && frame.DataContext is TDataContext dataContext)
                {
                    page.DataContext = selector.Invoke(dataContext);
                    return true;
                }
            }
            return false;
        }

        public static bool AssignParentDataContext<TDataContext>(this Page page)
        {
            // Identity selector: copies the frame's data context unchanged when it is a
            // TDataContext.
            return page.AssignParentDataContext<TDataContext, TDataContext>(x => x);
        }

        /// <summary>
        /// The search starts at the candidate itself, so a Frame passed in is returned directly;
        /// the type parameters play no part in it.
        /// </summary>
        internal static Frame? FindFrame<TDataContext, TSelectedDataContext>(DependencyObject? candidate)
        {
            while (candidate is not null)
            {
                if (candidate is Frame result)
                {
                    return result;
                }
                candidate = VisualTreeHelper.GetParent(candidate);
            }
            return null;
        }
    }
}
