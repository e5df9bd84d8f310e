using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace IxdaRio.Behaviors;

/// <summary>
/// Provides an attached behavior that suppresses navigation history in a <see cref="Frame"/>.
/// </summary>
public static class FrameNavigationSuppressor
{
    /// <summary>
    /// Identifies the <see cref="DisableNavigationProperty"/> attached dependency property.
    /// </summary>
    public static readonly DependencyProperty DisableNavigationProperty =
        DependencyProperty.RegisterAttached(
            "DisableNavigation",
            typeof(bool),
            typeof(FrameNavigationSuppressor),
            new PropertyMetadata(false, OnDisableNavigationChanged));

    /// <summary>
    /// Gets a value that indicates whether the frame is suppressed.
    /// </summary>
    public static bool GetDisableNavigation(DependencyObject obj)
    {
        return (bool)obj.GetValue(DisableNavigationProperty);
    }

    /// <summary>
    /// Sets a value that indicates whether the frame is suppressed.
    /// </summary>
    public static void SetDisableNavigation(DependencyObject obj, bool value)
    {
        obj.SetValue(DisableNavigationProperty, value);
    }

    private static void OnDisableNavigationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Frame frame)
        {
            // Any value other than true, null included, detaches the handler.
            if (e.NewValue is bool disableNavigation && disableNavigation)
            {
                // Enabling twice adds the handler twice; clearing history twice does no harm.
                frame.Navigated += OnNavigated;
            }
            else
            {
                frame.Navigated -= OnNavigated;
            }
        }
    }

    private static void OnNavigated(object sender, NavigationEventArgs e)
        => NavigationLogic.ClearHistory((Frame)sender);
}

internal static class NavigationLogic
{
    internal static void ClearHistory(Frame frame)
    {
        // Pops back entries until RemoveBackEntry returns null, so the journal is empty after
        // every navigation and Back has nothing to go to.
        while (frame.NavigationService.RemoveBackEntry() is not null) { }
    }
}
