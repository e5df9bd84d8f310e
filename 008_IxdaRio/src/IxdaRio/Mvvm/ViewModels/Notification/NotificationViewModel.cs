/*
 * Holds one notification's content and its lifecycle. ShownAt and ClosedAt are each set only once.
 * Setting ClosedAt updates IsClosed through its change hook, and Close raises Closed only on its
 * first call. FractionCompleted compares the time shown so far with CloseAfter. Tick raises change
 * notifications for both fractions so a bound progress indicator redraws.
 */
namespace IxdaRio.Mvvm.ViewModels.Notification;

using System.Threading;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

public sealed partial class NotificationViewModel : ViewModel
{
    private static int instanceCount = 0;

    public event EventHandler? Closed;

    /// <summary>
    /// The atomic increment gives each instance a distinct, rising id starting at 1, even when
    /// instances are created on several threads.
    /// </summary>
    public int MessageId { get; } = Interlocked.Increment(ref instanceCount);

    public DateTimeOffset CreatedAt { get; } = DateTimeOffset.Now;

    [ObservableProperty]
    public partial DateTimeOffset? ShownAt { get; private set; }

    [ObservableProperty]
    public partial DateTimeOffset? ClosedAt { get; private set; }

    [ObservableProperty]
    public partial bool IsClosed { get; private set; }

    partial void OnClosedAtChanged(DateTimeOffset? value)
        => IsClosed = value.HasValue;

    [ObservableProperty]
    private string? title;

    [ObservableProperty]
    private string? message;

    [ObservableProperty]
    private UIElement? messageUI;

    [ObservableProperty]
    private NotificationStatus? status;

    [ObservableProperty]
    private bool mouseDownCloses;

    [ObservableProperty]
    private bool focusWindow;

    [ObservableProperty]
    private object? tag;

    public TimeSpan? CloseAfter { get; init; }

    public bool ShowClosingProgress { get; init; }

    public float FractionCompleted
        => ShownAt.HasValue && CloseAfter.HasValue ? (float) (DateTimeOffset.Now - ShownAt.Value).Ticks / CloseAfter.Value.Ticks : 0f;

    public float FractionRemaining
        => (float) (1 - FractionCompleted);

    [RelayCommand]
    public void Close()
    {
        // This guard stops a second Close from resetting the time or raising Closed again.
        if (!ClosedAt.HasValue)
        {
            ClosedAt = DateTimeOffset.Now;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public void SetShown()
        => Application.Current.Dispatcher.Invoke(() =>
        {
            // A repeated call keeps the first shown time, so progress is not restarted.
            if (!ShownAt.HasValue)
            {
                ShownAt = DateTimeOffset.Now;
            }
        });

    public void Tick()
    {
        OnPropertyChanged(nameof(FractionCompleted));
        OnPropertyChanged(nameof(FractionRemaining));
    }
}
