/*
 * Scrolls a ListView so an item lands at a vertical offset computed by a caller-supplied function,
 * then holds the ScrollViewer while waiting for the dispatcher to go idle. Each viewer keeps at
 * most one hold in a weak table, and a newer call cancels an older call's wait. While the hold
 * lasts, a ScrollChanged handler pins the horizontal offset to the left edge. Cleanup detaches the
 * handler and drops the table entry only if it still belongs to this call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace IxdaRio.Mvvm;

public static class ItemsControlExtensions
{
    /// <summary>
    /// This is the longest wait for idle before the hold's token fires and aborts it.
    /// </summary>
    private static readonly TimeSpan HoldLimit = TimeSpan.FromSeconds(3);
    /// <summary>
    /// Weak keys let a discarded ScrollViewer be collected along with its entry.
    /// </summary>
    private static readonly ConditionalWeakTable<ScrollViewer, CancellationTokenSource> Holds = new ConditionalWeakTable<ScrollViewer, CancellationTokenSource>();

    public static async Task VerticalScrollTo(this ListView listView, ListViewItem listViewItem, Func<double, double, double, double> position)
    {
        if (listView is null)
            throw new ArgumentNullException(nameof(listView));
        if (listViewItem is null)
            throw new ArgumentNullException(nameof(listViewItem));

        // 1
        ScrollViewer? scrollViewer = FindVisualChild<ScrollViewer>(listView);
        if (scrollViewer is null)
        {
            listViewItem.BringIntoView();             // like a ScrollIntoView
            return;
        }

        // 2
        if (Holds.TryGetValue(scrollViewer, out var prev))
        {
            // Aborts the earlier call's idle wait, so that call finishes and runs its own cleanup.
            prev.Cancel();
        }

        // 3
        using var hold = new CancellationTokenSource(HoldLimit);                                // dispose

        Holds.AddOrUpdate(scrollViewer, hold);

        scrollViewer.ScrollChanged += Cancel;

        // 4
        DispatcherOperation? idle = null;   // to clean up
        try
        {
            listViewItem.BringIntoView();                       // 0 will do like a "ScrollIntoView"
            scrollViewer.ScrollToLeftEnd();                     // restrict extra horizontal scroll

            // 5
            await listViewItem.Dispatcher
                .BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                // 7
                System.Windows.Point itemPoint = listViewItem.TranslatePoint(new Point(), scrollViewer);   // target of item point on area

                // 8
                double destination = position(scrollViewer.ActualHeight /* visible */,
                                              scrollViewer.ContentVerticalOffset /* start */,
                                              itemPoint.Y);

                // The inputs are visible height, current offset and item top in viewport
                // coordinates. Centring with (h, o, y) => o + y - h/2, where h is 400, o is 1000
                // and y is 300, gives 1100.
                scrollViewer.ScrollToVerticalOffset(destination);
            }));

            // 6
            // wait until the application is idle, unless the hold expires or is cancelled
            idle = listViewItem.Dispatcher.InvokeAsync(
                () => { }, DispatcherPriority.ApplicationIdle);

            using var _ = hold.Token.Register(
                operation => ((DispatcherOperation)operation!).Abort(), idle);

            // SuppressThrowing stops an aborted wait from raising, and resuming on the captured
            // context keeps cleanup on the UI thread.
            await idle.Task.ConfigureAwait(ConfigureAwaitOptions.ContinueOnCapturedContext | ConfigureAwaitOptions.SuppressThrowing);
        }
        finally
        {
            scrollViewer.ScrollChanged -= Cancel;

            idle?.Abort();

            // A newer call may have replaced the entry, and removing it would drop that call's
            // hold.
            if (Holds.TryGetValue(scrollViewer, out var found) && ReferenceEquals(found, hold))
            {
                Holds.Remove(scrollViewer);
            }
        }
    }

    // 1
    // dig visual tree for scrollViewer
    static T? FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
    {
        // Searches depth-first, testing each child before its subtree, and returns null when
        // nothing matches.
        int count = VisualTreeHelper.GetChildrenCount(parent);
        for (int idx = 0; idx < count; idx++)
        {
            var child = VisualTreeHelper.GetChild(parent, idx);

            if (child is T wanted)
                return wanted;

            var visual = FindVisualChild<T>(child);
            if (visual != null)
                return visual;
        }
        return default;
    }

    // keep the horizontal offset at the left end
    static void Cancel(object sender, ScrollChangedEventArgs e)
    {
        // Ignores scroll events that bubble up from nested viewers.
        if (ReferenceEquals(e.OriginalSource, sender as ScrollViewer) && ((ScrollViewer)sender!).HorizontalOffset > 0)
            ((ScrollViewer)sender!).ScrollToLeftEnd();
    }
}
