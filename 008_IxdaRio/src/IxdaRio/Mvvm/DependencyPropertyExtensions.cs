/*
 * Walks the visual tree below an element lazily, reading each step from VisualTreeHelper only as
 * the caller enumerates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;


namespace IxdaRio.Mvvm
{
    public static class DependencyPropertyExtensions
    {
        public static IEnumerable<DependencyObject> Children(this DependencyObject depObj)
        {
            if (depObj == null)
                yield break;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                yield return VisualTreeHelper.GetChild(depObj, i);
            }
        }

        /// <summary>
        /// Walks depth-first in pre-order: each child comes before its subtree, and a whole subtree
        /// comes before the next sibling. A null root yields nothing.
        /// </summary>
        public static IEnumerable<DependencyObject> GetDescendants(this DependencyObject? depObj)
        {
            if (depObj == null)
            {
                yield break;
            }

            foreach (DependencyObject child in depObj.Children())
            {
                yield return child;

                foreach (DependencyObject c in GetDescendants(child))
                {
                    yield return c;
                }
            }
        }
    }
}
