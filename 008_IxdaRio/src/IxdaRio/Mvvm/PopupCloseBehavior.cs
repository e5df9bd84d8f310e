/*
 * Closes a Popup when its host window moves, resizes, changes state, loses activation, or receives
 * a mouse-up. On attach the behavior subscribes to those five window events, or waits for the
 * popup's Loaded event when no window is found yet. Detaching looks the window up again and
 * unsubscribes. Close acts only on an open popup: it logs the popup name and window title, then
 * sets IsOpen to false.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using Serilog;

namespace IxdaRio.Mvvm;

public sealed class PopupCloseBehavior : Behavior<Popup>
{
    private void Close()
    {
        // A missing AssociatedObject or an already closed popup does nothing.
        if (AssociatedObject?.IsOpen == true)
        {
            string windowTitle
                = HostWindow.Title;

            Log.Debug("Closing popup with name {popupName} in window with title {windowTitle}",
                AssociatedObject.Name, windowTitle);

            // SetCurrentValue keeps any binding on IsOpen in place rather than replacing it with a
            // local false.
            AssociatedObject.SetCurrentValue(Popup.IsOpenProperty, false);
        }
    }

    /// <summary>
    /// Window.GetWindow returns null while the popup is not inside any window.
    /// </summary>
    private Window HostWindow
        => Window.GetWindow(AssociatedObject);

    protected override void OnAttached()
    {
        base.OnAttached();

        // The window is looked up at attach time. If the popup is not yet inside a window, the
        // handlers are added once the popup has loaded. Detaching looks the window up again, and only removes handlers from
        // that window.
        var hostWindow = HostWindow;

        if (hostWindow == null)
        {
            AssociatedObject.Loaded += Popup_Loaded;
        }
        else
        {
            Log.Debug("Attaching PopupCloseBehavior to {popupName} in window with title {windowTitle}",
                AssociatedObject.Name, HostWindow.Title);

            hostWindow.LocationChanged += Window_LocationChanged;
            hostWindow.SizeChanged += Window_SizeChanged;
            hostWindow.StateChanged += Window_StateChanged;
            hostWindow.Deactivated += Window_Deactivated;
            hostWindow.MouseUp += Window_MouseUp;
        }
    }
    private void Popup_Loaded(object sender, RoutedEventArgs e)
    {
        // The Loaded handler is removed before retrying, so it runs once per wait. If the window
        // is still missing, OnAttached subscribes to Loaded again and the lookup repeats on the
        // next load.
        AssociatedObject.Loaded -= Popup_Loaded;
        OnAttached();
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        // This removal covers detaching before the popup ever loaded. Removing a handler that was
        // never added has no effect.
        AssociatedObject.Loaded -= Popup_Loaded;

        var hostWindow = HostWindow;

        if (hostWindow != null)
        {
            Log.Debug("Detaching PopupCloseBehavior to {popupName} in window with title {windowTitle}",
                AssociatedObject.Name, HostWindow.Title);

            hostWindow.LocationChanged -= Window_LocationChanged;
            hostWindow.SizeChanged -= Window_SizeChanged;
            hostWindow.StateChanged -= Window_StateChanged;
            hostWindow.Deactivated -= Window_Deactivated;
            hostWindow.MouseUp -= Window_MouseUp;
        }
    }

    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        Close();
    }
    private void Window_LocationChanged(object? sender, EventArgs e)
    {
        Close();
    }
    private void Window_StateChanged(object? sender, EventArgs e)
    {
        Close();
    }
    private void Window_Deactivated(object? sender, EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// Only a mouse-up that reaches the window through routing, without being handled first, closes
    /// the popup.
    /// </summary>
    private void Window_MouseUp(object sender, MouseButtonEventArgs e)
    {
        Close();
    }
}
