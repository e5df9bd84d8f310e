/*
 * Runs the minimize, maximize/restore and close buttons of a custom caption bar by acting on
 * whichever Window hosts the control, looked up with Window.GetWindow on each click. Closing can
 * be redirected through two dependency properties: a non-null CloseCommand stops this class's own
 * close handling, a CloseClick handler comes next, and only when neither is set is the host window
 * closed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace IxdaRio.Views.UserControls;

/// <summary>
///     Interaction logic for CaptionButtonsBar.xaml
/// </summary>
public partial class CaptionButtonsBar : UserControl
{
    #region CloseClick

    public static readonly DependencyProperty CloseClickProperty = DependencyProperty.Register(
        nameof(CloseClick),
        typeof(RoutedEventHandler),
        typeof(CaptionButtonsBar),
        new PropertyMetadata()
    );

    /// <summary>
    /// Handler called with the close button's sender and event args in place of closing the window;
    /// as a dependency property it can be bound.
    /// </summary>
    public RoutedEventHandler? CloseClick
    {
        get => (RoutedEventHandler?)GetValue(CloseClickProperty);
        set => SetValue(CloseClickProperty, value);
    }

    #endregion

    #region CloseCommand

    public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(
        nameof(CloseCommand),
        typeof(ICommand),
        typeof(CaptionButtonsBar),
        new PropertyMetadata()
    );

    public ICommand? CloseCommand
    {
        get => (ICommand?)GetValue(CloseCommandProperty);
        set => SetValue(CloseCommandProperty, value);
    }

    #endregion

    #region RoundingEnabled

    public static readonly DependencyProperty RoundingEnabledProperty = DependencyProperty.Register(
        nameof(RoundingEnabled),
        typeof(bool),
        typeof(CaptionButtonsBar),
        new PropertyMetadata(true)
    );

    /// <summary>
    /// Defaults to true; nothing in this class reads it.
    /// </summary>
    public bool RoundingEnabled
    {
        get => (bool)GetValue(RoundingEnabledProperty);
        set => SetValue(RoundingEnabledProperty, value);
    }

    #endregion

    public CaptionButtonsBar()
    {
        InitializeComponent();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void MinimizeButton_OnClick(object sender, RoutedEventArgs e)
    {
        var window = Window.GetWindow(this);
        if (window != null) window.WindowState = WindowState.Minimized;
    }

    private void ResizeButton_OnClick(object sender, RoutedEventArgs e)
    {
        var window = Window.GetWindow(this);
        // Maximized goes to Normal, and any other state, Normal or Minimized, goes to Maximized;
        // nothing happens when the control has no hosting window.
        if (window != null)
            window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
        // A set command takes precedence over both CloseClick and the default close, so this
        // handler returns without acting.
        if (CloseCommand != null)
        {
            // Use command instead of raising event
            return;
        }

        if (CloseClick != null)
        {
            CloseClick(sender, e);
        }
        else
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
