/*
 * Turns a Frame into a one-way host: while the attached flag is true, every completed navigation
 * empties the frame's back stack, leaving nothing to go back to. The flag adds or removes a static
 * Navigated handler on that frame, and elements that are not a Frame are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace IxdaRio.AttachedProperties;

public static class FrameNavigationSuppressor
{
    public static readonly DependencyProperty DisableNavigationProperty =
        DependencyProperty.RegisterAttached(
            "DisableNavigation",
            typeof(bool),
            typeof(FrameNavigationSuppressor),
            new PropertyMetadata(false, OnDisableNavigationChanged));

    public static bool GetDisableNavigation(DependencyObject obj) => (bool)obj.GetValue(DisableNavigationProperty);
    public static void SetDisableNavigation(DependencyObject obj, bool value) => obj.SetValue(DisableNavigationProperty, value);

    private static void OnDisableNavigationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Frame frame && e.NewValue is bool isDisabled)
        {
            if (isDisabled)
            {
                frame.Navigated += ClearHistory;
            }
            else
            {
                frame.Navigated -= ClearHistory;
            }
        }
    }

    private static void ClearHistory(object sender, NavigationEventArgs e)
    {
        // RemoveBackEntry removes the newest journal entry and returns null once the journal is
        // empty, which ends the loop. Example: with three back entries the loop makes four calls,
        // and the last one returns null.
        if (sender is Frame frame)
        {
            // Clear the back-stack so the user cannot go back
            while (frame.NavigationService.RemoveBackEntry() != null) { }
        }
    }
}
