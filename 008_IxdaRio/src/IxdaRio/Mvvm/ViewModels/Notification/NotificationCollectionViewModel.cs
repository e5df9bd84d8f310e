/*
 * Keeps the list of live notifications and picks one as Current for display. Notify adds an item
 * on the UI dispatcher and makes it Current only when nothing is shown. It also subscribes to the
 * item's Closed event. When an item closes it is removed, and if it was Current, the last
 * remaining item takes its place. Setting Current marks that notification shown. If the
 * notification has CloseAfter, a background loop updates its progress about sixty times a second
 * and closes it when the delay ends or when it is closed some other way.
 */
namespace IxdaRio.Mvvm.ViewModels.Notification;

using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.ComponentModel;

public sealed partial class NotificationCollectionViewModel : ViewModel
{
    /// <summary>
    /// This class changes the list only inside dispatcher calls, and Items exposes it read-only.
    /// </summary>
    private readonly ObservableCollection<NotificationViewModel> items = [];

    public NotificationCollectionViewModel()
        => Items = new ReadOnlyObservableCollection<NotificationViewModel>(items);

    public ReadOnlyObservableCollection<NotificationViewModel> Items { get; }

    [ObservableProperty]
    private NotificationViewModel? current;

    [ObservableProperty]
    private bool hasCurrent;

    partial void OnCurrentChanged(NotificationViewModel? value)
    {
        HasCurrent = value != null;
        if (value != null)
        {
            Show(value);
        }
    }

    private static void Show(NotificationViewModel notification)
    {
        notification.SetShown();

        if (notification.CloseAfter.HasValue)
        {
            var closeAfter = notification.CloseAfter.Value;
            // The task is discarded, so Show returns at once while the loop runs on its own.
            _ = Age();

            async Task Age()
            {
                // A period of 1/60 s gives about 60 progress updates each second.
                using var timer = new PeriodicTimer(TimeSpan.FromSeconds(1d / 60));
                using var cts = new CancellationTokenSource();
                try
                {
                    // When CloseAfter elapses, WaitForNextTickAsync throws
                    // OperationCanceledException, which the empty catch absorbs.
                    cts.CancelAfter(closeAfter);

                    while (await timer.WaitForNextTickAsync(cts.Token))
                    {
                        await Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            if (notification.ShowClosingProgress)
                            {
                                notification.Tick();
                            }

                            // Stops the loop early when the notification has already been closed
                            // by other means, such as its close command.
                            if (notification.IsClosed && !cts.IsCancellationRequested)
                            {
                                cts.Cancel();
                            }
                        });
                    }
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    // Runs on every exit path, and a second call to Close does nothing.
                    await Application.Current.Dispatcher.InvokeAsync(notification.Close);
                }
            }
        }
    }

    public void CloseWithTag(object tag)
        => Application.Current.Dispatcher.Invoke(() =>
        {
            // Loops over a copy because Close raises Closed, and that handler removes the item
            // from items during the loop.
            foreach (var item in items.ToArray())
            {
                // Object == compares references, so only the very same tag instance matches.
                if (item.Tag == tag)
                {
                    item.Close();
                }
            }
        });

    public NotificationViewModel Notify(NotificationViewModel notification)
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            items.Add(notification);

            if (Current == null)
            {
                Current = notification;
            }

            notification.Closed += OnNotificationClosed;

            // The local handler captures this notification, which lets it unsubscribe itself
            // exactly when its own item closes.
            void OnNotificationClosed(object? sender, EventArgs e)
            {
                notification.Closed -= OnNotificationClosed;
                items.Remove(notification);
                if (Current == notification)
                {
                    // Example: if the list is [A, B, C] and Current A closes, C becomes Current;
                    // when the list is empty, Current becomes null.
                    Current = items.Count == 0 ? null : items[^1];
                }
            }
        });
        return notification;
    }
}
