// Stand-in for the outside WPF library Microsoft.Xaml.Behaviors.Wpf, which NuGet does not serve here: only the members this program calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Microsoft.Xaml.Behaviors
{
    public static class DependencyObjectHelper
    {
        /// <summary>The object itself, then its visual parents up to the root.</summary>
        public static IEnumerable<DependencyObject> GetSelfAndAncestors(this DependencyObject dependencyObject)
        {
            for (DependencyObject current = dependencyObject; current != null; current = VisualTreeHelper.GetParent(current))
                yield return current;
        }
    }
}
