namespace IxdaRio.Theming;

/// <summary>
/// Defines the different kinds of handling that is possible to conduct when a theme change is occurring.
/// </summary>
/// <remarks>
/// Values are used as tokens when switching themes.
/// </remarks>
public enum ThemeChangeHandlerKind
{
    /// <summary>
    /// Indicates that the application is to change its theme following a system theme change.
    /// </summary>
    ChangeTheme,

    /// <summary>
    /// Indicates that the active theme of the running operating system is currently not supported by the application.
    /// As a result, no color theme applies on the running system.
    /// </summary>
    WarnNotSupported
}
