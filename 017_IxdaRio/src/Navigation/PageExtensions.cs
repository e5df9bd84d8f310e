using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Navigation
{
    /// <summary>
    /// Provides extension methods for working with WPF <see cref="Page"/> objects in the IxdaRio
    /// application.
    /// </summary>
    /// <remarks>
    /// These extension methods are intended to simplify common tasks when working with WPF pages, such as retrieving
    /// the data context from a parent frame. They are not intended for general use outside of the context of WPF page
    /// management.
    /// </remarks>
    public static class PageExtensions
    {
        /// <summary>
        /// Assigns the data context of the parent frame to the specified page if the page does not already have a
        /// data context of the specified type.
        /// </summary>
        /// <remarks>
        /// This method is useful for propagating the data context from a parent frame to a child page, ensuring
        /// that the page can access the necessary data for binding and display. If the page already has a data
        /// context of the specified type, no changes are made.
        /// </remarks>
        /// <typeparam name="TDataContext">The data context to create and apply to the page and child elements.</typeparam>
        /// <param name="page">The page to which the data context from the parent frame will be assigned. Cannot be null.</param>
        /// <returns>true if the data context was successfully assigned to the page; otherwise, false.</returns>
        public static bool AssignParentDataContext<TDataContext>(
            this Page page)
        {
            // A page that already holds a TDataContext is left alone, so a context set directly or
            // by an earlier call is never overwritten by the frame's.
            if (page.DataContext is TDataContext
                || page.TryGetParentDataContext(out TDataContext? d) == false)
                return false;

            // Reached only when the frame search succeeded, so d is non-null here by the
            // NotNullWhen contract.
            page.DataContext = d;
            return true;
        }

        /// <summary>
        /// Attempts to retrieve a data context of the specified type from the nearest ancestor Frame element of the
        /// given page.
        /// </summary>
        /// <remarks>
        /// This method is useful for retrieving a shared data context from the visual tree, allowing child pages
        /// to access the parent Frame's data context without needing to know the exact structure of the visual tree.
        /// If no parent Frame exists or its data context is not of the specified type, the method
        /// returns false.
        /// </remarks>
        /// <typeparam name="TDataContext">The expected type of the data context to retrieve.</typeparam>
        /// <param name="page">The Page element whose visual ancestors are searched for a Frame with a matching data context. Cannot be null.</param>
        /// <param name="dataContext">When this method returns, contains the data context of type TDataContext if found; otherwise, the default value for
        /// TDataContext.</param>
        /// <returns>true if a parent Frame with a data context of type TDataContext is found; otherwise, false.</returns>
        public static bool TryGetParentDataContext<TDataContext>(
            this Page page,
            [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out TDataContext? dataContext)
        {
            // Only the nearest Frame is checked; if its context is of another type the search
            // stops and does not continue to frames further up.
            if (FindParentFrame(page) is Frame f
                && f.DataContext is TDataContext)
            {
                // The pattern test above has no variable, so the cast repeats it; it cannot fail
                // because the same value was just matched.
                dataContext = (TDataContext)f.DataContext;
                return true;
            }
            else
            {
                dataContext = default;
                return false;
            }
        }

        /// <summary>
        /// The walk starts at the candidate itself, so a Frame passed in is returned directly; a
        /// null start yields null.
        /// </summary>
        private static Frame? FindParentFrame(DependencyObject? candidate)
        {
            while (candidate is not null)
            {
                if (candidate is Frame frame)
                    return frame;

                // Only visual parents are followed, so a page not yet in the visual tree, such as
                // before it is loaded, finds no frame.
                candidate = VisualTreeHelper.GetParent(candidate);
            }

            return null;
        }
    }
}
