/*
 * Scrolls a WPF TreeView to a given node even when its items are virtualized and so have no
 * containers yet. ScrollIntoView walks the node's path level by level: RealizeTreeNode expands
 * each container and brings the child's index into view so a TreeViewItem is generated, and
 * VerticalScrollTo scrolls that item to the top before the next level. The target is then placed a
 * quarter of the way down the viewport. ScrollOffset.PlaceAt turns the item's pixel position into
 * a new offset in pixels or in items.
 */
#region ========== WheelScrollingBehavior ==========

#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Interfaces;

namespace IxdaRio;

public static class ScrollOffset
{
    public static double PlaceAt(ScrollUnit unit, double verticalOffset, double viewportHeight, double viewportPixelHeight, double itemTop, double anchor)
    {
        // Pixels the item must move so its top sits at the anchor fraction of the viewport:
        // itemTop 300, height 400, anchor 0.25 gives 300 - 100 = 200.
        var delta = itemTop - viewportPixelHeight * anchor;

        if (unit == ScrollUnit.Pixel)
            return verticalOffset + delta;

        // Guards the division below while the viewport has no size yet; the offset stays
        // unchanged.
        if (viewportPixelHeight <= 0)
            return verticalOffset;

        // In item scrolling ViewportHeight counts items, so pixels are scaled: delta 200, 10 items
        // across 400 pixels gives 5 items.
        return verticalOffset + Math.Round(delta * viewportHeight / viewportPixelHeight);
    }
}

internal static class TreeViewExtensions
{
    /// <summary>
    /// Looked up once, including non-public members; if null, RealizeTreeNode skips index-based
    /// realization.
    /// </summary>
    static readonly MethodInfo? BringIndexIntoViewMethod = typeof(VirtualizingPanel).GetMethod(
        "BringIndexIntoView",
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
        binder: null,
        types: [typeof(int)],
        modifiers: null);

    /// <summary>
    /// Scrolls tree view to ensure the specified item is visible with optional vertical alignment.
    /// </summary>
    /// <param name="anchor">Vertical position: 0=top, 0.5=center, 1=bottom</param>
    private static async Task VerticalScrollTo(this TreeView treeView, TreeViewItem treeViewItem, double anchor)
    {
        ArgumentNullException.ThrowIfNull(treeView);
        ArgumentNullException.ThrowIfNull(treeViewItem);

        // The ScrollViewer is searched under the template's first child, which must be a
        // Decorator, or nothing is scrolled.
        if (VisualTreeHelper.GetChild(treeView, 0) is not Decorator border)
            return;

        treeViewItem.BringIntoView();

        if (!TreeHelper.TryVisualDescendant<ScrollViewer>(border, out var scrollViewer))
            return;

        scrollViewer.ScrollToLeftEnd();

        // Render priority lets the layout from BringIntoView finish, so TranslatePoint reads the
        // item's new position.
        await treeViewItem.Dispatcher.InvokeAsync(() =>
        {
            var position = treeViewItem.TranslatePoint(default, scrollViewer);
            // Without CanContentScroll the ScrollViewer scrolls in pixels whatever the panel's
            // scroll unit is.
            var unit = scrollViewer.CanContentScroll ? VirtualizingPanel.GetScrollUnit(treeView) : ScrollUnit.Pixel;
            var offset = ScrollOffset.PlaceAt(unit, scrollViewer.ContentVerticalOffset, scrollViewer.ViewportHeight, scrollViewer.ActualHeight, position.Y, anchor);

            scrollViewer.ScrollToVerticalOffset(offset);
        }, DispatcherPriority.Render);
    }

    /// <summary>
    /// Scrolls tree view to ensure the specified node is visible by realizing its ancestors first.
    /// </summary>
    public static async Task ScrollIntoView(this TreeView treeView, INewTreeNode node)
    {
        if (node is null)
            return;

        var path = new Stack<INewTreeNode>();

        // The stack reverses PathToRoot, so the element yielded last is realized first.
        foreach (var ancestor in node.PathToRoot)
            path.Push(ancestor);

        ItemsControl container = treeView;

        while (path.Count > 0)
        {
            container = RealizeTreeNode(container, path.Pop());

            // Scrolling each level before popping the next gives that item's child panel a layout,
            // so its children can be generated.
            if (container is TreeViewItem treeViewItem)
                await treeView.VerticalScrollTo(treeViewItem, anchor: 0);
        }

        if (container is TreeViewItem target)
            await treeView.VerticalScrollTo(target, anchor: 0.25);
    }

    static ItemsControl RealizeTreeNode(ItemsControl container, INewTreeNode node)
    {
        if (container is TreeViewItem treeViewItem)
        {
            // Expanding and forcing template and layout creates the ItemsPresenter and panel
            // searched below.
            treeViewItem.IsExpanded = true;

            treeViewItem.ApplyTemplate();
            treeViewItem.UpdateLayout();
        }

        if (TreeHelper.FindVisualDescendant<ItemsPresenter>(container) is { } itemsPresenter && VisualTreeHelper.GetChildrenCount(itemsPresenter) > 0)
        {
            if (VisualTreeHelper.GetChild(itemsPresenter, 0) is VirtualizingStackPanel virtualizingStackPanel)
            {
                if (container.ItemsSource is { } itemsSource)
                {
                    foreach (var (index, item) in itemsSource.OfType<INewTreeNode>().Index())
                    {
                        // Interface == compares references, so only the same node instance
                        // matches.
                        if (item == node)
                        {
                            if (BringIndexIntoViewMethod is null)
                                break;

                            BringIndexIntoViewMethod.Invoke(virtualizingStackPanel, [index]);
                            break;
                        }
                    }
                }
            }
        }

        if (container.ItemContainerGenerator.ContainerFromItem(node) is TreeViewItem result)
            return result;

        // If no container was generated, the parent is returned and the next level is searched
        // from it.
        return container;
    }
}
#endregion ========== WheelScrollingBehavior ==========
