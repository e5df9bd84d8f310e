/*
 * Finds or creates the container for a view model in a ListView, virtualized lists included, and
 * scrolls a container to a computed vertical offset. The lookup first asks the container
 * generator. If there is no container, it applies templates, forces the items host's generator,
 * brings the item's index into view and asks again. Non-public WPF members are reached through
 * UnsafeAccessor declarations, which bind by name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Mvvm.Helpers;

public static class ListViewHelper
{
    /// <summary>
    /// These bind by member name to non-public WPF methods; a renamed member fails only when it is
    /// called.
    /// </summary>
    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "get_ItemsHost")]
    static extern Panel ItemsHost(ItemsControl @this);

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "EnsureGenerator")]
    static extern void EnsureGenerator(Panel @this);

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "BringIndexIntoView")]
    static extern void BringIndexIntoView(VirtualizingPanel @this, int index);

    public static bool TryGetListViewItemFromItem(
        ListView listView,
        object viewModel,
        [NotNullWhen(true)] out ListViewItem? result
    )
    {
        if (listView.ItemContainerGenerator.ContainerFromItem(viewModel) is ListViewItem listViewResult)
        {
            result = listViewResult;

            return true;
        }

        // Try virtualized ListViewItem.
        listView.ApplyTemplate();

        // When the template has no part named ItemsHost, a layout pass is run instead so that the
        // items host exists.
        var itemsPresenter = listView.Template.FindName("ItemsHost", listView) as ItemsPresenter;

        if (itemsPresenter is not null)
        {
            itemsPresenter.ApplyTemplate();
        }
        else
        {
            listView.UpdateLayout();
        }

        var itemsHost = ItemsHost(listView) as VirtualizingPanel;

        if (itemsHost is not null)
        {
            EnsureGenerator(itemsHost);
        }

        // An item that is not in Items returns false without scrolling.
        var index = listView.Items.IndexOf(viewModel);

        if (index < 0)
        {
            result = null;

            return false;
        }

        if (itemsHost is not null)
        {
            // Scrolling the index into view makes the virtualizing panel create the container that
            // is looked up next.
            BringIndexIntoView(itemsHost, index);
        }

        if (listView.ItemContainerGenerator.ContainerFromIndex(index) is ListViewItem listVirtualingResult)
        {
            result = listVirtualingResult;

            return true;
        }

        result = null;

        return false;
    }

    /// <summary>
    /// The position function gets the viewport height, the current offset and the item's top
    /// relative to the viewport, and returns the new offset. For example, (h, o, y) =&gt; o + y
    /// puts the item at the top.
    /// </summary>
    public static async Task VerticalScrollToAsync(
        ListView listView,
        ListViewItem listViewItem,
        Func<double, double, double, double> position
    )
    {
        ArgumentNullException.ThrowIfNull(listView);
        ArgumentNullException.ThrowIfNull(listViewItem);

        // Expects the first visual child of the ListView to be a Decorator that contains the
        // ScrollViewer.
        if (VisualTreeHelper.GetChild(listView, 0) is not Decorator scrollBorder)
        {
            throw new InvalidOperationException("Could not find scrollBorder");
        }

        listViewItem.BringIntoView();

        if (scrollBorder.TryVisualDescendant(out ScrollViewer? scrollViewer))
        {
            // Queued at Loaded priority so the layout from BringIntoView is done before positions
            // are read.
            await listViewItem.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Loaded,
                () =>
                {
                    // Get the item's position relative to the ListView's viewport.
                    var itemPosition = listViewItem.TranslatePoint(new System.Windows.Point(), scrollViewer);

                    // Calculate the needed scroll offset.
                    var scrollOffset = position.Invoke(
                        scrollViewer.ActualHeight,
                        scrollViewer.ContentVerticalOffset,
                        itemPosition.Y
                    );

                    // Perform the scroll!
                    scrollViewer.ScrollToVerticalOffset(scrollOffset);

                    scrollViewer.ScrollToLeftEnd();
                }
            );
        }
    }
}
