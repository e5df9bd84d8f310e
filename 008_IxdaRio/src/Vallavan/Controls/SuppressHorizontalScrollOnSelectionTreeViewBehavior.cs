using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Vallavan.Controls;

/// <summary>
/// Provides attached properties and behavior for suppressing horizontal scrolling in a TreeView when an item is
/// selected.
/// </summary>
/// <remarks>Use this class to attach to a TreeView and prevent unwanted horizontal scroll jumps that can occur when
/// an item is selected. This is especially useful in scenarios where the TreeView is embedded in a container that
/// supports horizontal scrolling and selection-driven scrolling would otherwise disrupt the user experience.</remarks>
public static class SuppressHorizontalScrollOnSelectionTreeViewBehavior
{
    public static DependencyProperty IsEnabledProperty { get; } = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(SuppressHorizontalScrollOnSelectionTreeViewBehavior), new PropertyMetadata(false, OnIsEnabledChanged));

    /// <summary>
    /// Sets the value of the specified dependency property on the given element.
    /// </summary>
    /// <param name="element">The dependency object on which to set the property value.</param>
    /// <param name="value">The value to assign to the dependency property.</param>
    public static void SetIsEnabled(DependencyObject element, bool value)
    {
        element.SetValue(IsEnabledProperty, value);
    }

    /// <summary>
    /// Retrieves the value of the specified dependency property from the given element.
    /// </summary>
    /// <param name="element">The dependency object from which to get the property value.</param>
    /// <returns>The value of the dependency property on the specified element.</returns>
    public static bool GetIsEnabled(DependencyObject element)
    {
        return (bool)element.GetValue(IsEnabledProperty);
    }

    /// <summary>
    /// Only a TreeView gets the handler; setting the property on any other element has no effect.
    /// The same static handler is added per true value, so setting true twice without false between
    /// subscribes twice.
    /// </summary>
    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is TreeView treeView)
        {
            if ((bool)e.NewValue)
            {
                treeView.SelectedItemChanged += OnSelectedItemChanged;
            }
            else
            {
                treeView.SelectedItemChanged -= OnSelectedItemChanged;
            }
        }
    }

    private static void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if (sender is not TreeView treeView)
        {
            return;
        }

        var selectedItem = treeView.SelectedItem;
        if (selectedItem is not null)
        {
            // ContainerFromItem only finds direct children of the root, so a selected item in a
            // nested level returns null here and needs the recursive search.
            var container = treeView.ItemContainerGenerator.ContainerFromItem(selectedItem) as FrameworkElement;

            if (container is null)
            {
                // This search expands ancestors as a side effect, and a branch it opens stays open
                // when the item is found there.
                container = BringContainerIntoView(treeView, selectedItem);
            }

            if (container is not null)
            {
                var scrollViewer = FindScrollViewer(treeView);
                if (scrollViewer is not null)
                {
                    // The offset is captured before BringIntoView, because that call is what
                    // scrolls sideways and the value must be restored afterwards.
                    var horizontalOffset = scrollViewer.HorizontalOffset;

                    // Define a local method to handle the ScrollChanged event
                    void OnScrollChanged(object s, ScrollChangedEventArgs args)
                    {
                        // A vertical-only scroll change leaves the offset alone, yet the handler
                        // still unsubscribes after the first ScrollChanged event whatever it
                        // carried.
                        if (args.HorizontalChange != 0)
                        {
                            scrollViewer.ScrollToHorizontalOffset(horizontalOffset);
                        }
                        // Removing itself keeps this one-shot handler from pinning later user
                        // scrolling to the old offset.
                        scrollViewer.ScrollChanged -= OnScrollChanged;
                    }

                    // Subscribe to the ScrollChanged event
                    scrollViewer.ScrollChanged += OnScrollChanged;

                    // Bring the container into view
                    container.BringIntoView();

                    // If no scroll change follows, drop the handler once layout has settled
                    scrollViewer.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => scrollViewer.ScrollChanged -= OnScrollChanged));
                }
            }
        }
    }

    private static TreeViewItem BringContainerIntoView(ItemsControl parent, object item)
    {
        // A direct cast, so a container that is not a TreeViewItem throws instead of returning
        // null.
        var container = (TreeViewItem)parent.ItemContainerGenerator.ContainerFromItem(item);
        if (container is not null)
        {
            container.IsExpanded = true;
            return container;
        }

        foreach (var child in parent.Items)
        {
            if (parent.ItemContainerGenerator.ContainerFromItem(child) is TreeViewItem childContainer && childContainer.HasItems)
            {
                // The expanded state is kept so branches that did not hold the item can be
                // collapsed again.
                var wasExpanded = childContainer.IsExpanded;
                // Expanding lets the child generate its own containers; they may not exist yet on
                // this same pass, in which case the search misses the item.
                childContainer.IsExpanded = true;
                var result = BringContainerIntoView(childContainer, item);
                if (result is not null)
                {
                    return result;
                }

                childContainer.IsExpanded = wasExpanded;
            }
        }

        return null;
    }

    /// <summary>
    /// Depth-first search of the visual tree; the first ScrollViewer found, including the element
    /// itself, is returned.
    /// </summary>
    private static ScrollViewer FindScrollViewer(DependencyObject parent)
    {
        if (parent is ScrollViewer scrollViewer)
        {
            return scrollViewer;
        }

        var childCount = VisualTreeHelper.GetChildrenCount(parent);
        for (var i = 0; i < childCount; i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            var result = FindScrollViewer(child);
            if (result is not null)
            {
                return result;
            }
        }

        return null;
    }
}
