/*
 * Enumerates the visual tree below an element lazily. Children yields the direct visual children,
 * and GetDescendants walks them depth-first, yielding each child before that child's own
 * descendants.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Vallavan.Controls
{
    public static class DependencyPropertyExtensions
    {
        public static IEnumerable<DependencyObject> Children(this DependencyObject depObj)
        {
            if (depObj is not null)
                for (int i = 0, n = VisualTreeHelper.GetChildrenCount(depObj); i < n; i++)
                    yield return VisualTreeHelper.GetChild(depObj, i);
        }

        /// <summary>
        /// For example, a root with children B (which holds C) and D yields B, C, D. A null start
        /// yields nothing.
        /// </summary>
        public static IEnumerable<DependencyObject> GetDescendants(this DependencyObject depObj)
        {
            if (depObj is not null)
                foreach (DependencyObject child in depObj.Children())
                {
                    yield return child;
                    foreach (var des in child.GetDescendants())
                        yield return des;
                }
        }
    }
}
