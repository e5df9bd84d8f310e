using CommunityToolkit.Mvvm.ComponentModel;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.ViewModels.Notification;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Shell;

namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// A view model for an application window.
/// </summary>
public partial class WindowViewModel : ValidatingViewModel, INotifiableViewModel
{
    private readonly IEscapeClosesWindow escapeClosesWindow;

    private int workCount;

    private string? title;

    private TaskbarItemProgressState taskBarProgressState;

    /// <summary>
    /// A collection of notifications.
    /// </summary>
    public NotificationCollectionViewModel Notifications { get; } = new();

    /// <summary>
    /// A view model for an application window.
    /// </summary>
    /// <param name="escapeClosesWindow">Specifies whether the window closes when the escape key is pressed.</param>
    /// <param name="windowTitle">The title of the window.</param>
    public WindowViewModel(IEscapeClosesWindow escapeClosesWindow, string? windowTitle = null)
    {
        this.escapeClosesWindow = escapeClosesWindow;
        WindowTitle = windowTitle;
    }

    public virtual string? WindowTitle { get => title; set => SetProperty(ref title, value); }

    [ObservableProperty]
    public partial bool CloseTrigger { get; set; }

    [ObservableProperty]
    public partial bool DialogResult { get; set; }

    /// <summary>
    /// Specifies whether the escape key closes the window.
    /// </summary>
    public bool EscapeClosesWindow => escapeClosesWindow.EscapeClosesWindow(this);

    /// <summary>
    /// The state of the task bar progress indicator.
    /// </summary>
    public TaskbarItemProgressState TaskBarProgressState { get => taskBarProgressState; set => SetProperty(ref taskBarProgressState, value); }

    private void UpdateTaskBarProgressState()
    {
        // Marshalled to the UI thread because StartWork may be called from any thread. With no
        // application or dispatcher, such as in tests, the update is skipped.
        Application.Current?.Dispatcher?.Invoke(() => TaskBarProgressState = workCount == 0 ? TaskbarItemProgressState.None : TaskbarItemProgressState.Indeterminate);
    }

    /// <summary>
    /// Shows an indeterminate taskbar state while any work is active. Nested calls are counted: two
    /// starts and one dispose leave it indeterminate. Each returned handle must be disposed exactly
    /// once.
    /// </summary>
    public IDisposable StartWork()
    {
        Interlocked.Increment(ref workCount);
        UpdateTaskBarProgressState();
        return new DisposableAction(() =>
        {
            Interlocked.Decrement(ref workCount);
            UpdateTaskBarProgressState();
        });
    }

    /// <summary>
    /// Closes the window.
    /// </summary>
    public void CloseWindow()
    {
        // The view is expected to close the window when this flips to true.
        CloseTrigger = true;
    }

    public void CloseWindowOk()
    {
        // DialogResult is set before closing so the view reads true when it handles the close.
        DialogResult = true;
        CloseWindow();
    }

    public static bool HasDisableFluentThemeWindowBackdrop
    {
        get
        {
            // Reads false when the switch is absent, so caption buttons are shown only when the
            // backdrop is explicitly disabled.
            return AppContext.TryGetSwitch("Switch.System.Windows.Appearance.DisableFluentThemeWindowBackdrop", out var isSet) && isSet;
        }
    }

    public bool ShowCaptionButtons => HasDisableFluentThemeWindowBackdrop;
}
