/*
 * Adds an attached IsEnabled property that, once set to true on a TreeView or ListBox, restores
 * the horizontal scroll position after a selection, so the view moves only vertically. For a
 * ListBox, the offset is recorded and written back at Loaded priority, after the queued layout
 * work. For a TreeView, the selected item's container is found, with ancestor nodes expanded if
 * needed, and brought into view; any horizontal change in the next ScrollChanged is then undone.
 * Both paths locate the first ScrollViewer in the visual tree by a depth-first search. Other
 * element types, and any element in the designer, get no handlers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace IxdaRio.Mvvm;

/// <summary>
/// Prevents a TreeView from scrolling horizontally when an item is selected.
/// </summary>
public static class SuppressHorizontalScrollOnSelectionTreeViewBehavior
{
    /// <summary>
    /// The change callback runs only when the value really changes, so setting true twice
    /// subscribes once, and setting false unsubscribes.
    /// </summary>
    public static DependencyProperty IsEnabledProperty { get; }
        = DependencyProperty.RegisterAttached(
            name: "IsEnabled",
            propertyType: typeof(bool),
            ownerType: typeof(SuppressHorizontalScrollOnSelectionTreeViewBehavior),
            defaultMetadata: new PropertyMetadata(defaultValue: false, OnIsEnabledChanged));

    public static void SetIsEnabled(DependencyObject element, bool value)
        => element.SetValue(IsEnabledProperty, value);

    public static bool GetIsEnabled(DependencyObject element)
        => (bool)element.GetValue(IsEnabledProperty);

    private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (DesignerProperties.GetIsInDesignMode(d))
        {
            return;
        }

        if (d is TreeView tree)
        {
            if ((bool)e.NewValue)
                tree.SelectedItemChanged += OnSelectedItemChanged;
            else
                tree.SelectedItemChanged -= OnSelectedItemChanged;
        }
        else if (d is ListBox list)
        {
            if ((bool)e.NewValue)
                list.SelectionChanged += OnListSelectionChanged;
            else
                list.SelectionChanged -= OnListSelectionChanged;
        }
    }

    private static void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is not ListBox { SelectedItem: not null } listBox)
        {
            return;
        }

        // SelectionChanged bubbles, so selections inside nested selectors, such as a ComboBox in
        // an item template, arrive with another OriginalSource and are ignored.
        if (e.OriginalSource != listBox)
        {
            return;
        }

        var scrollViewer = FindScrollViewer(listBox);

        if (scrollViewer == null)
        {
            return;
        }

        // The offset is captured now, before layout reacts to the selection. The callback at
        // Loaded priority runs after the pending layout and render work, and then puts the
        // horizontal position back.
        double offset = scrollViewer.HorizontalOffset;

        listBox.Dispatcher.InvokeAsync(() =>
            {
                scrollViewer.ScrollToHorizontalOffset(offset);
            },
            DispatcherPriority.Loaded);
    }

    private static void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if (sender is not TreeView tree)
        {
            return;
        }

        // A null selection leaves the scroll position alone.
        if (tree.SelectedItem is { } selectedItem)
        {
            // The tree's own generator only holds containers for top-level items, so nested items
            // usually fall through to the recursive search below.
            var container
                = tree.ItemContainerGenerator.ContainerFromItem(selectedItem) as FrameworkElement;

            if (container == null)
            {
                // We have to expand and retry finding container until we find the container.
                container = BringContainerIntoView(tree, selectedItem);
            }

            if (container != null)
            {
                ScrollViewer? scrollViewer
                    = FindScrollViewer(tree);

                if (scrollViewer != null)
                {
                    double offset = scrollViewer.HorizontalOffset;

                    // The handler is removed after the first ScrollChanged, or once layout has run
                    // if none came, whether or not the view moved sideways. Vertical movement from
                    // BringIntoView is kept.
                    ScrollChangedEventHandler? handler = null;
                    handler = (s, args) =>
                    {
                        // Re-adjust horizontal scroll.
                        if (args.HorizontalChange != 0)
                        {
                            scrollViewer.ScrollToHorizontalOffset(offset);
                        }

                        scrollViewer.ScrollChanged -= handler;
                    };
                    scrollViewer.ScrollChanged += handler;

                    // The handler is attached before BringIntoView, so it sees the scroll change
                    // that this call causes.
                    container.BringIntoView();

                    tree.Dispatcher.InvokeAsync(() =>
                        {
                            scrollViewer.ScrollChanged -= handler;
                        },
                        DispatcherPriority.Loaded);
                }
            }
        }
    }

    /// <summary>
    /// Searches depth first. At each level, a directly generated container is expanded and
    /// returned. Otherwise each child container with items is expanded and searched, and its
    /// previous expansion state is restored when the item is not found beneath it. Child items
    /// without a generated container are skipped.
    /// </summary>
    private static TreeViewItem? BringContainerIntoView(ItemsControl parent, object item)
    {
        if (parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem c)
        {
            // The found container is also expanded, which shows its own children.
            c.IsExpanded = true;

            return c;
        }

        foreach (object childItem in parent.Items)
        {
            if (parent.ItemContainerGenerator.ContainerFromItem(childItem) is TreeViewItem childNode && childNode.HasItems)
            {
                bool wasExpanded
                    = childNode.IsExpanded;

                childNode.IsExpanded = true;

                var foundContainer
                    = BringContainerIntoView(childNode, item);

                if (foundContainer != null)
                {
                    return foundContainer;
                }

                childNode.IsExpanded = wasExpanded;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the element itself if it is a ScrollViewer; otherwise the first one found in child
    /// order at any depth. Returns null when there is none, for example before the template has
    /// been applied.
    /// </summary>
    private static ScrollViewer? FindScrollViewer(DependencyObject parent)
    {
        if (parent is ScrollViewer sv)
        {
            return sv;
        }

        int childrenCount
            = VisualTreeHelper.GetChildrenCount(parent);

        for (int i = 0; i < childrenCount; i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            var result = FindScrollViewer(child);

            if (result != null)
            {
                return result;
            }
        }

        return null;
    }
}
