/*
 * Attached Enabled flag that splits a left-button press into a short click or a long press that
 * opens the element's ContextMenu at the pointer. Enabling creates an ElementState, stores it in a
 * private attached property and hooks press, release, leave and unload; disabling unhooks the same
 * delegates, disposes the state and clears it. A press starts a DispatcherTimer for DelayMs and
 * captures the mouse. If the timer fires while the button is still down, the menu opens; a release
 * before that runs the Button's command or raises Click. Both press and release are marked
 * handled.
 */
namespace IxdaRio.Mvvm.Behaviors;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

public static class LongPressContextMenuBehavior
{
    /// <summary>
    /// The registered name is built from nameof with "Property" removed, giving "Enabled" to match
    /// SetEnabled and GetEnabled for XAML.
    /// </summary>
    public static readonly DependencyProperty EnabledProperty =
        DependencyProperty.RegisterAttached(nameof(EnabledProperty).Replace("Property", "", StringComparison.Ordinal), typeof(bool), typeof(LongPressContextMenuBehavior), new PropertyMetadata(false, OnEnabledChanged));

    /// <summary>
    /// Read at each press, so a change applies to the next press; values below 1 are raised to 1 ms
    /// there.
    /// </summary>
    public static readonly DependencyProperty DelayMsProperty =
        DependencyProperty.RegisterAttached(nameof(DelayMsProperty).Replace("Property", "", StringComparison.Ordinal), typeof(int), typeof(LongPressContextMenuBehavior), new PropertyMetadata(1000)); // default 1s

    /// <summary>
    /// Holds the per-element ElementState so that disabling can unsubscribe the exact delegate
    /// instances added when enabling.
    /// </summary>
    private static readonly DependencyProperty StateProperty =
        DependencyProperty.RegisterAttached("State", typeof(ElementState), typeof(LongPressContextMenuBehavior), new PropertyMetadata(propertyChangedCallback: null));

    public static void SetEnabled(UIElement element, bool value) => element.SetValue(EnabledProperty, value);
    public static bool GetEnabled(UIElement element) => (bool)element.GetValue(EnabledProperty);

    public static void SetDelayMs(UIElement element, int value) => element.SetValue(DelayMsProperty, value);
    public static int GetDelayMs(UIElement element) => (int)element.GetValue(DelayMsProperty);

    private static void SetState(UIElement e, ElementState? s) => e.SetValue(StateProperty, s);
    private static ElementState? GetState(UIElement e) => (ElementState?)e.GetValue(StateProperty);

    private static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not FrameworkElement fe)
        {
            return;
        }

        if ((bool)e.NewValue)
        {
            // Change callbacks run only when the value actually changes, so setting true twice
            // hooks the handlers once.
            var st = new ElementState(fe);
            SetState(fe, st);
            fe.PreviewMouseLeftButtonDown += st.OnPreviewMouseLeftButtonDown;
            fe.PreviewMouseLeftButtonUp += st.OnPreviewMouseLeftButtonUp;
            fe.MouseLeave += st.OnMouseLeave;
            fe.Unloaded += st.OnUnloaded;
        }
        else
        {
            var st = GetState(fe);
            if (st is null)
            {
                return;
            }

            fe.PreviewMouseLeftButtonDown -= st.OnPreviewMouseLeftButtonDown;
            fe.PreviewMouseLeftButtonUp -= st.OnPreviewMouseLeftButtonUp;
            fe.MouseLeave -= st.OnMouseLeave;
            fe.Unloaded -= st.OnUnloaded;
            st.Dispose();
            SetState(fe, null);
        }
    }

    /// <summary>
    /// Per-element press tracking: _mouseDown is true from a press until its release or a leave,
    /// and _longPressed records whether the timer fired during the current press so the release
    /// skips the click.
    /// </summary>
    private class ElementState : IDisposable
    {
        private readonly FrameworkElement _element;
        private readonly DispatcherTimer _timer;
        private bool _longPressed;
        private bool _mouseDown;

        public ElementState(FrameworkElement element)
        {
            _element = element;
            // The timer is created stopped and ticks on the dispatcher thread it was created on.
            _timer = new DispatcherTimer();
            _timer.Tick += Timer_Tick;
        }

        public void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _longPressed = false;
            _mouseDown = true;
            // For example, DelayMs 0 or -5 becomes 1 ms through Math.Max, and the default 1000
            // gives one second.
            var delay = GetDelayMs(_element);
            _timer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, delay));
            _timer.Start();

            // capture mouse to ensure we get the up event even if pointer moves outside small pixel region
            try
            {
                // Capturing keeps the release routed to this element even if the pointer ends up
                // outside it.
                _ = Mouse.Capture(_element);
            }
            catch { /* best-effort */ }

            // Handling the preview press keeps the element's own left-button handling from seeing
            // it, so a Button's normal Click never fires; the release handler raises it instead.
            e.Handled = true;
        }

        public void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // After a leave this is false, so releasing then neither clicks nor opens a menu;
            // after a long press it is still true, and _longPressed blocks the click.
            if (!_mouseDown)
            {
                return;
            }

            _mouseDown = false;
            _timer.Stop();
            ReleaseCaptureIfCaptured();

            // Only Buttons react to a short press; with a Command it runs if CanExecute allows,
            // otherwise Click is raised. Other elements get nothing.
            if (!_longPressed)
            {
                // short click -> invoke associated command/click
                if (_element is Button button)
                {
                    if (button.Command is ICommand command)
                    {
                        var param = button.CommandParameter;
                        if (command.CanExecute(param))
                        {
                            command.Execute(param);
                        }
                    }
                    else
                    {
                        // raise Click event explicitly
                        button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, button));
                    }
                }
            }
        }

        /// <summary>
        /// Leaving while pressed cancels the press: the timer stops, capture is released and a
        /// later tick or release does nothing.
        /// </summary>
        public void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                _timer.Stop();
                ReleaseCaptureIfCaptured();
                _mouseDown = false;
            }
        }

        private void Timer_Tick(object? sender, EventArgs e)
        {
            // Stopping first makes the tick fire at most once per press.
            _timer.Stop();
            // Guards against a tick that arrives after the press was already ended by release or
            // leave.
            if (!_mouseDown)
            {
                return;
            }

            _longPressed = true;
            ReleaseCaptureIfCaptured();

            // show element's ContextMenu if set
            if (_element.ContextMenu is ContextMenu cm)
            {
                cm.PlacementTarget = _element;
                cm.Placement = PlacementMode.MousePoint;
                cm.IsOpen = true;
            }
        }

        private void ReleaseCaptureIfCaptured()
        {
            // Capture is released only when this element holds it, leaving any other element's
            // capture alone.
            if (Mouse.Captured == _element)
            {
                try
                {
                    _ = Mouse.Capture(null);
                }
                catch { /* best-effort */ }
            }
        }

        /// <summary>
        /// Unloading stops the timer but leaves the element's handlers, the timer hook and the
        /// Enabled value in place, so presses work again after a reload.
        /// </summary>
        public void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // cleanup when element is removed
            _timer.Stop();
        }

        /// <summary>
        /// Removes only the timer hook; the element's event handlers are removed by the caller
        /// before disposing.
        /// </summary>
        public void Dispose()
        {
            _timer.Tick -= Timer_Tick;
            _timer.Stop();
        }
    }
}
