/*
 * Finds the ListViewItem for a data item, creating it when UI virtualization has not done so yet,
 * then scrolls to it. TryGetListViewItemFromItem realizes the container through non-public WPF
 * panel members, and VerticalScrollToAsync lets a caller function choose the final vertical
 * offset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace Vallavan.Controls.Helpers;

public static class ListViewHelper
{
    /// <summary>
    /// UnsafeAccessor binds each extern to the named non-public WPF member without reflection.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "get_ItemsHost")]
    private static extern Panel ItemsHost(ItemsControl @this);

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "EnsureGenerator")]
    private static extern void EnsureGenerator(Panel @this);

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "BringIndexIntoView")]
    private static extern void BringIndexIntoView(VirtualizingPanel @this, int index);

    public static bool TryGetListViewItemFromItem(ListView listView, object viewModel, out ListViewItem? result)
    {
        //try get item
        var item = listView.ItemContainerGenerator.ContainerFromItem(viewModel) as ListViewItem;

        // Null when no container is realized yet; applying templates makes sure the items panel
        // exists before it is read.
        if (item is null)
        {
            listView.ApplyTemplate();
            var host = (ItemsPresenter?)listView.Template.FindName("ItemsHost", listView);
            if (host is not null)
            {
                host.ApplyTemplate();
            }
            else
            {
                listView.UpdateLayout();
            }

            //try get item again
            if(ItemsHost(listView) is not VirtualizingPanel itemsHost)
            {
                // Without a VirtualizingPanel host the lookup gives up and reports false.
                item = null;
            }
            else
            {
                EnsureGenerator(itemsHost);

                var index = listView.Items.IndexOf(viewModel);
                if (index < 0)
                {
                    // Throws rather than returning false when the item is not in Items at all.
                    throw new InvalidOperationException($"Node '{viewModel}' cannot be found in container");
                }

                // Bringing the index into view creates its container, which ContainerFromIndex can
                // then return.
                BringIndexIntoView(itemsHost, index);
                item = listView.ItemContainerGenerator.ContainerFromIndex(index) as ListViewItem;
            }
        }

        result = item;
        return item is not null;
    }

    public static async Task VerticalScrollToAsync
        (ListView listView, ListViewItem listViewItem, Func<double, double, double, double> position)
    {
        ArgumentNullException.ThrowIfNull(listView, nameof(listView));
        ArgumentNullException.ThrowIfNull(listViewItem, nameof(listViewItem));

        //You need to scroll to 0,0 while also scrolling to the node

        var border = VisualTreeHelper.GetChild(listView, 0);
        if (border is not Decorator scrollDecorator)
            throw new InvalidOperationException("Could not find scrollBorder");

        // Starts bringing the item into view before the horizontal reset and the idle-time
        // correction.
        listViewItem.BringIntoView();

        var scrollChild = scrollDecorator.Child;
        if (scrollChild is ScrollViewer scrollViewer)
        {
            //scroll to x = 0
            scrollViewer.ScrollToLeftEnd();
            // ApplicationIdle runs after pending layout, so TranslatePoint sees the item's final
            // position; awaiting completes once the offset is set.
            await listViewItem.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
            {
                //scroll to y = X
                var itemHeightPosition = listViewItem.TranslatePoint(new Point(0, 0), scrollViewer);

                // The callback gets viewport height, current offset and the item's Y relative to
                // the viewer; e.g. offset + y - height/2 with 400, 1000 and 300 gives 1100.
                var i = position(
                    scrollViewer.ActualHeight,
                    scrollViewer.ContentVerticalOffset,
                    itemHeightPosition.Y);

                scrollViewer.ScrollToVerticalOffset(i);
            });
        }
    }
}
