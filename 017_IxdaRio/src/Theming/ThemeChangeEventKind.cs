namespace IxdaRio.Theming;

/// <summary>
/// Defines the different kinds of events indicating theme change, matching those of the runtime.
/// </summary>
/// <remarks>
/// Values are used as tokens when switching themes.
/// </remarks>
public enum ThemeChangeEventKind
{
    /// <summary>
    /// Theme change event originating from the Windows native messaging.
    /// </summary>
    NativeWindowsEvent,

    /// <summary>
    /// Theme change event originating from the Windows user preferences.
    /// </summary>
    UserPreferencesChangedEvent
}
