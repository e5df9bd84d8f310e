/*
 * Holds one notification's content and the times of its life cycle. Close sets ClosedAt only once
 * and raises Closed only then, and the generated change hook keeps IsClosed in step with ClosedAt.
 * FractionCompleted is computed on each read from the time since SetShown and from CloseAfter.
 * Tick only raises its change notification, so bindings read it again.
 */
using System.Threading;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace IxdaRio.Mvvm.Notification;

public sealed partial class NotificationViewModel : ObservableObject
{
    private static int instanceCount;

    /// <summary>
    /// An interlocked increment of a static counter gives every instance a distinct id starting at
    /// 1, even when instances are created on several threads.
    /// </summary>
    public int MessageId { get; } = Interlocked.Increment(ref instanceCount);

    public DateTimeOffset CreatedAt { get; } = DateTimeOffset.Now;

    public TimeSpan? CloseAfter { get; init; }

    [ObservableProperty]
    public partial DateTimeOffset? ShownAt { get; private set; }

    [ObservableProperty]
    public partial DateTimeOffset? ClosedAt { get; private set; }

    [ObservableProperty]
    public partial bool IsClosed { get; private set; }

    [ObservableProperty]
    public partial string? Title { get; set; }

    [ObservableProperty]
    public partial string? Message { get; set; }

    [ObservableProperty]
    public partial UIElement? MessageUI { get; set; }

    [ObservableProperty]
    public partial NotificationStatus? Status { get; set; }

    [ObservableProperty]
    public partial bool MouseDownCloses { get; set; }

    [ObservableProperty]
    public partial object? Tag { get; set; }

    [RelayCommand]
    public void Close()
    {
        if (ClosedAt is null)
        {
            ClosedAt = DateTimeOffset.Now;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public void SetShown()
    {
        ShownAt = DateTimeOffset.Now;
    }

    public void Tick()
    {
        OnPropertyChanged(nameof(FractionCompleted));
    }

    public float FractionCompleted
    {
        get
        {
            if (CloseAfter is not { } duration || duration <= TimeSpan.Zero)
            {
                return 0.0f;
            }

            if (ShownAt is not { } shownAt)
            {
                return 0.0f;
            }

            // With no positive duration, or before the item is shown, the result is 0. Example:
            // shown 0.5 s ago with a CloseAfter of 2 s gives 0.25; anything past 2 s clamps to 1.
            TimeSpan elapsed = DateTimeOffset.Now - shownAt;
            return Math.Clamp((float)(elapsed / duration), 0.0f, 1.0f);
        }
    }

    public event EventHandler? Closed;

    partial void OnClosedAtChanged(DateTimeOffset? value)
    {
        IsClosed = value is not null;
    }
}
