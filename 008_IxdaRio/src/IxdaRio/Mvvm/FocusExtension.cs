/*
 * Focuses an element when its bound IsFocused becomes true: the change callback queues Focus at
 * Loaded priority, then puts the property back to false so that a later true raises the callback
 * again.
 */
using System.Windows;

namespace IxdaRio.Mvvm;

/// <summary>
/// Attached property to imperatively focus an element (set <c>IsFocused="True"</c> and it focuses on the
/// next dispatcher tick, then resets).
/// </summary>
public static class FocusExtension
{
    public static readonly DependencyProperty IsFocusedProperty =
        DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsFocusedChanged));

    public static bool GetIsFocused(DependencyObject obj) => (bool)obj.GetValue(IsFocusedProperty);
    public static void SetIsFocused(DependencyObject obj, bool value) => obj.SetValue(IsFocusedProperty, value);

    private static void OnIsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            if (d is UIElement element)
            {
                // Queued rather than run at once, so the element can be loaded first; a change to
                // false does nothing.
                element.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
                    new Action(() =>
                    {
                        element.Focus();
                        // SetCurrentValue leaves a binding in place, and the two-way default
                        // carries the reset back to the source.
                        element.SetCurrentValue(IsFocusedProperty, false);
                    }));
            }
        }
    }
}
