using System.Windows.Input;

namespace IxdaRio.Commands;

/// <summary>
/// Defines the routed commands used throughout the application.
/// </summary>
public static class RoutedCommands
{
    /// <summary>
    /// Toggles the current pinned state.
    /// </summary>
    public static readonly RoutedUICommand ToggleIsPinned =
        new("Toggle IsPinned", nameof(ToggleIsPinned), typeof(RoutedCommands));
}
