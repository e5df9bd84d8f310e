/*
 * Searches WPF element trees upward through logical or visual parents and downward through visual
 * children in depth-first order. The downward searches never test the starting object itself.
 * FindVisualAncestor and VisualAncestorOrSelf test the start first, while TryFindVisualAncestor
 * begins at the parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace IxdaRio.Mvvm
{
    public static class TreeHelper
    {
        /// <summary>
        /// Determines if the specified element is child of the parent or is the parent.
        /// </summary>
        public static bool IsLogicalAncestorOf(FrameworkElement parent, FrameworkElement source)
        {
            if (parent == source)
                return true;

            // Walks FrameworkElement.Parent upward from source; the walk ends after comparing the
            // first parent that isn't a FrameworkElement, so ancestors above it are never reached.
            for (var current = source; current != null && current.Parent != null; current = current.Parent as FrameworkElement)
            {
                if (current.Parent == parent)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Recursive search for all descendants of a WPF element.
        /// </summary>
        public static List<T> FindVisualChildren<T>(DependencyObject obj) where T : DependencyObject
        {
            List<T> objects = new List<T>();
            return FindVisualChildren(obj, objects);
        }

        /// <summary>
        /// Attempt to obtain the descendant element.
        /// http://stackoverflow.com/questions/3366866/finding-a-descendant-control-within-a-control-in-wpf
        /// </summary>
        public static T FindVisualDescendant<T>(DependencyObject obj) where T : DependencyObject
        {
            if (obj != null)
            {
                var count = VisualTreeHelper.GetChildrenCount(obj);
                // Pre-order depth-first: child i's whole subtree is searched before child i+1, so
                // a deep match under the first child wins over a direct second child.
                for (int i = 0; i < count; i++)
                {
                    var child = VisualTreeHelper.GetChild(obj, i);

                    if (child != null && child is T match)
                    {
                        return match;
                    }

                    var descendant = FindVisualDescendant<T>(child);
                    if (descendant != null)
                    {
                        return descendant;
                    }
                }
            }

            return null;
        }

        public static TAncestor FindVisualAncestor<TAncestor>(UIElement element) where TAncestor : class
        {
            // Starts with element itself and yields null when a parent isn't a UIElement, since
            // the as-cast then gives null.
            while (element != null && !(element is TAncestor))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
            }

            return element as TAncestor;
        }

        public static bool TryFindVisualAncestor<TAncestor>(UIElement element, out System.Windows.Window window) where TAncestor : class
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            // Starts at the parent, so element itself never matches.
            while (!(parent is TAncestor) && parent != null)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            if(parent == null)
            {
                window = null;
                return false;
            }

            // The match is cast to Window, so a match that isn't a Window makes this cast throw
            // InvalidCastException.
            window = (System.Windows.Window)parent;
            return true;
        }

        private static List<T> FindVisualChildren<T>(DependencyObject obj, List<T> matches) where T : DependencyObject
        {
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is T t)
                    {
                        matches.Add(t);
                    }
                    // Descends into every child, matched or not, so matches nested inside matches
                    // are all collected, in pre-order; a null start gives an empty list.
                    FindVisualChildren(child, matches);
                }
            }
            return matches;
        }


        public static T VisualAncestorOrSelf<T>(DependencyObject element)
            where T : DependencyObject
        {
            // Unlike FindVisualAncestor, climbs through any DependencyObject parent, not only
            // UIElements, and returns null at the root.
            while (element != null)
            {
                if (element is T target)
                    return target;

                element = VisualTreeHelper.GetParent(element);
            }

            return null;
        }

        /// <summary>
        /// Attempt to obtain the descendant element.
        /// http://stackoverflow.com/questions/3366866/finding-a-descendant-control-within-a-control-in-wpf
        /// </summary>
        public static bool TryVisualDescendant<T>(this DependencyObject obj, [NotNullWhen(true)] out T result) where T : DependencyObject
        {
            // NotNullWhen(true) lets callers use result without a null check after a true return.
            result = FindVisualDescendant<T>(obj);

            return result != null;
        }

    }
}
