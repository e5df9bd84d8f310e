using Microsoft.Win32;

namespace IxdaRio;

/// <summary>
/// Reads the Windows app theme (light or dark) and applies it to the app. The value is read once
/// and cached; <see cref="update"/> reads it again after Windows reports a theme change.
/// </summary>
public static class ThemeHelper
{
    private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";

    private static ApplicationTheme current = read();

    private static ApplicationTheme read()
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(PersonalizeKey);
            // A missing key or value means the light theme, the Windows default.
            return key?.GetValue("AppsUseLightTheme") is int light && light == 0 ? ApplicationTheme.Dark : ApplicationTheme.Light;
        }
        catch (Exception)
        {
            return ApplicationTheme.Light;
        }
    }

    public static ApplicationTheme theme() => current;

    public static void update() => current = read();

    /// <summary>
    /// Sets the WPF theme mode (Fluent styles and brushes) to the current Windows app theme.
    /// </summary>
    public static void applyStartupThemeMode(System.Windows.Application app)
    {
#pragma warning disable WPF0001
        app.ThemeMode = current.IsDark ? System.Windows.ThemeMode.Dark : System.Windows.ThemeMode.Light;
#pragma warning restore WPF0001
    }
}
