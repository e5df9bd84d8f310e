/*
 * Scrolls a WPF TreeView until a given node is visible, even when virtualization has not yet
 * created containers for its ancestors. ScrollIntoView reverses the node's PathToRoot with a stack
 * and handles one level per step. For each level, RealizeTreeNode expands the current container,
 * asks its VirtualizingStackPanel to generate the child's container, and returns that container
 * for the next step. Each realized item is scrolled into place with anchor 0, and the final item
 * with anchor 0.25. VerticalScrollTo runs its offset calculation at Render priority, after layout
 * has caught up.
 */
using IxdaRio.Mvvm;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.Interfaces;

namespace IxdaRio.Helpers
{
    
    public static class TreeViewExtensions
    {
        /// <summary>
        /// The anchor is passed unchanged to ScrollOffset.PlaceAt; callers use 0 for intermediate
        /// levels and 0.25 for the target item.
        /// </summary>
        private static async Task VerticalScrollTo(this TreeView treeView, TreeViewItem treeViewItem, double anchor)
        {
            ArgumentNullException.ThrowIfNull(treeView);
            ArgumentNullException.ThrowIfNull(treeViewItem);
            
            // Prepare the scrollable things
            if (VisualTreeHelper.GetChild(treeView, 0) is not Decorator scrollBorder)
                throw new InvalidOperationException("Could not find scrollBorder");

            // BringIntoView makes the item reachable first; the code below then corrects the
            // vertical position.
            treeViewItem.BringIntoView();
            
            // Without a ScrollViewer inside the border, only BringIntoView takes effect.
            if (scrollBorder.TryVisualDescendant(out ScrollViewer? scrollViewer))
            {
                // Do horizontal first
                scrollViewer.ScrollToLeftEnd();

                // Deferred to Render priority so that layout from the horizontal scroll and
                // BringIntoView has run before TranslatePoint measures the item.
                await treeViewItem.Dispatcher.InvokeAsync(() =>
                {
                    var itemPosition = treeViewItem.TranslatePoint(default, scrollViewer);
                    // When CanContentScroll is true, offsets use the panel's scroll unit (items or
                    // pixels), so that unit is passed to PlaceAt; otherwise offsets are always
                    // pixels.
                    var newOffset = ScrollOffset.PlaceAt(
                        scrollViewer.CanContentScroll
                            ? VirtualizingPanel.GetScrollUnit(treeView)
                            : ScrollUnit.Pixel,
                        scrollViewer.ContentVerticalOffset,
                        scrollViewer.ViewportHeight,
                        scrollViewer.ActualHeight,
                        itemPosition.Y,
                        anchor);
            
                    scrollViewer.ScrollToVerticalOffset(newOffset);
                }, DispatcherPriority.Render);
            }
        }

        public static async Task ScrollIntoView(this TreeView treeView, ITreeNode node)
        {
            if (node is null) return;
            // Build the path
            
            var path = new System.Collections.Generic.Stack<ITreeNode>();
            foreach (ITreeNode p in node.PathToRoot)
                path.Push(p);

            ItemsControl containerOfCurrentLevel = treeView;
            // Each pass realizes one level, and the container it returns becomes the parent
            // searched in the next pass.
            while (path.Count > 0)
            {
                // If a level cannot be realized, the same container comes back, and the next node
                // is looked up in it instead.
                containerOfCurrentLevel = RealizeTreeNode(containerOfCurrentLevel, path.Pop());
                if (containerOfCurrentLevel is TreeViewItem t)
                    await treeView.VerticalScrollTo(t, 0);
            }

            if (containerOfCurrentLevel is TreeViewItem treeViewItem)
                await treeView.VerticalScrollTo(treeViewItem, 0.25);
        }
        
        private static ItemsControl RealizeTreeNode(ItemsControl container, ITreeNode node)
        {
            if (container is TreeViewItem item)
            {
                item.IsExpanded = true; // Guarantee the item itself is expanded
                item.ApplyTemplate(); // Lazily create contents of the item, so the virtualizing panel can be found
                item.UpdateLayout();
            }
            
            // Only a VirtualizingStackPanel that is the first child of the ItemsPresenter is
            // handled here; otherwise only containers that already exist are found below.
            if (container.VisualDescendant<ItemsPresenter>() is {} itemsPresenter
                && VisualTreeHelper.GetChildrenCount(itemsPresenter) > 0
                && VisualTreeHelper.GetChild(itemsPresenter, 0) is VirtualizingStackPanel virtualizingStackPanel
                && container.ItemsSource is { } itemsSource)
            {
                // Nodes are matched by reference, so an equal but different instance is not found;
                // Index pairs each node with the position that BringIndexIntoView needs.
                foreach (var curr in itemsSource.OfType<ITreeNode>().Index())
                    if(ReferenceEquals(curr.Item, node)) { virtualizingStackPanel.BringIndexIntoView(curr.Index); break; };    
            }

            // Falls back to the parent container when no TreeViewItem exists for the node, for
            // example when it is not in ItemsSource.
            return container.ItemContainerGenerator.ContainerFromItem(node) as TreeViewItem ?? container;
            
        }

    }
}
