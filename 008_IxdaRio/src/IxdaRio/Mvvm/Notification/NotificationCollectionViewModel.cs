/*
 * Keeps a queue of notifications and shows one at a time as Current. Notify appends an item and
 * subscribes to its Closed event. When nothing is current, the new item becomes Current, and the
 * change handler marks it shown. If it has a positive CloseAfter, the handler also starts a
 * polling loop that closes it once its progress reaches 1. Closing any item removes it, and
 * closing the current one promotes the last item left in the list. A tag lets a new notification
 * replace older ones that carry an equal tag.
 */
using System.Collections.ObjectModel;
using System.Threading;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.Notification;

public sealed partial class NotificationCollectionViewModel : ObservableObject
{
    /// <summary>
    /// Private list behind the read-only Items view; only Notify adds to it and only the Closed
    /// handler removes from it.
    /// </summary>
    private readonly ObservableCollection<NotificationViewModel> items = [];

    public NotificationCollectionViewModel()
    {
        Items = new ReadOnlyObservableCollection<NotificationViewModel>(items);
    }

    public ReadOnlyObservableCollection<NotificationViewModel> Items { get; }

    [ObservableProperty]
    public partial NotificationViewModel? Current { get; set; }

    [ObservableProperty]
    public partial bool HasCurrent { get; set; }

    private void Show(NotificationViewModel notification)
    {
        notification.SetShown();

        if (notification.CloseAfter is { } duration && duration > TimeSpan.Zero)
        {
            // The loop's task is not awaited, so Show returns at once while the countdown runs on
            // its own.
            _ = AutoCloseAsync(notification, duration);
        }
    }

    private async Task AutoCloseAsync(NotificationViewModel notification, TimeSpan duration)
    {
        using CancellationTokenSource cts = new();

        try
        {
            // 16 ms is about one frame at 60 Hz, so a bound progress bar moves smoothly. With a
            // CloseAfter of 2 s, FractionCompleted reaches 1 after about 125 ticks.
            PeriodicTimer timer = new(TimeSpan.FromMilliseconds(16));
            while (await timer.WaitForNextTickAsync(cts.Token))
            {
                // Stops polling when the item was already closed some other way, for example by
                // the user or by a newer notification with the same tag.
                if (notification.IsClosed)
                {
                    break;
                }

                notification.Tick();

                if (notification.FractionCompleted >= 1.0f)
                {
                    notification.Close();
                    break;
                }
            }
        }
        catch (OperationCanceledException)
        {
            return;
        }
    }

    public void CloseWithTag(object tag)
    {
        // Walks backwards because Close raises Closed, and that handler removes the item from this
        // same list during the loop. Going downwards keeps the remaining lower indices valid.
        for (int i = items.Count - 1; i >= 0; i--)
        {
            NotificationViewModel existing = items[i];
            if (Equals(existing.Tag, tag))
            {
                existing.Close();
            }
        }
    }

    public NotificationViewModel Notify(NotificationViewModel notification)
    {
        items.Add(notification);

        notification.Closed += OnNotificationClosed;
        // Takes over only when nothing is shown; otherwise the item waits in the list until the
        // current one closes.
        Current ??= notification;

        return notification;
    }

    partial void OnCurrentChanged(NotificationViewModel? value)
    {
        HasCurrent = value is not null;

        if (value is not null)
        {
            Show(value);
        }
    }

    private void OnNotificationClosed(object? sender, EventArgs e)
    {
        if (sender is not NotificationViewModel notification)
        {
            return;
        }

        notification.Closed -= OnNotificationClosed;
        items.Remove(notification);

        if (ReferenceEquals(notification, Current))
        {
            // Promotes the last item in the list, which then gets its own shown time and countdown
            // through OnCurrentChanged. An empty list clears Current, which also sets HasCurrent
            // to false.
            Current = items.Count > 0 ? items[^1] : null;
        }
    }

    public NotificationViewModel Notify(
        string title,
        string? message = default,
        NotificationStatus? status = default,
        TimeSpan? closeAfter = default,
        bool mouseDownCloses = false,
        object? tag = default)
    {
        if (tag is not null)
        {
            // Closes earlier notifications with an equal tag first, so a repeated message replaces
            // the old one instead of stacking.
            CloseWithTag(tag);
        }

        return Notify(new NotificationViewModel
        {
            Title = title,
            Message = message,
            Status = status,
            MouseDownCloses = mouseDownCloses,
            CloseAfter = closeAfter,
            Tag = tag
        });
    }

    public void NotifySuccess(
        string title,
        string? message = default,
        TimeSpan? closeAfter = default,
        object? tag = default)
    {
        Notify(title, message, NotificationStatus.Success, closeAfter, false, tag);
    }

    public void NotifyInformation(
        string title,
        string? message = default,
        TimeSpan? closeAfter = default,
        object? tag = default)
    {
        Notify(title, message, NotificationStatus.Information, closeAfter, false, tag);
    }

    public void NotifyWarning(
        string title,
        string? message = default,
        TimeSpan? closeAfter = default,
        object? tag = default)
    {
        Notify(title, message, NotificationStatus.Warning, closeAfter, false, tag);
    }

    public void NotifyError(
        string title,
        string? message = default,
        TimeSpan? closeAfter = default,
        object? tag = default)
    {
        Notify(title, message, NotificationStatus.Error, closeAfter, false, tag);
    }

    public void NotifyShortInfo(
        string title,
        string? message = default,
        object? tag = default)
    {
        // Short info always closes itself after 2 s and also on mouse down.
        Notify(title, message, NotificationStatus.Information, TimeSpan.FromSeconds(2), true, tag);
    }
}
