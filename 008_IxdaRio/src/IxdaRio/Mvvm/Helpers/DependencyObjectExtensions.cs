/*
 * Walks the WPF visual tree, yielding direct children or all descendants, and checks the parent
 * chain for an element of a given type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace IxdaRio.Mvvm.Helpers;

public static class DependencyObjectExtensions
{
    public static IEnumerable<DependencyObject> Children(this DependencyObject depObj)
    {
        if (depObj is not null)
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                yield return VisualTreeHelper.GetChild(depObj, i);
        }
    }

    /// <summary>
    /// Pre-order: for A with children B (which has child D) and C, the order is B, D, C.
    /// </summary>
    public static IEnumerable<DependencyObject> Descendants(this DependencyObject depObj)
    {
        if (depObj is not null)
        {
            foreach (var child in depObj.Children())
            {
                yield return child;

                foreach (var c in child.Descendants())
                    yield return c;
            }
        }
    }

    public static bool IsAncestorOrSelfOfType<T>(this DependencyObject source)
        where T : DependencyObject
    {
        // The element itself is checked first, and the loop ends when GetParent returns null at
        // the root.
        for (; source is not null; source = VisualTreeHelper.GetParent(source))
        {
            if (source is T)
                return true;
        }

        return false;
    }
}
