using System.Collections.Immutable;
using System.Windows;
using Vallavan.Basis;

namespace IxdaRio.Theming;

/// <summary>
/// Central place for switching the application theme and preparing new windows for it.
/// </summary>
public static class SkinManager
{
    private static readonly ATrace trace = Tracers.atrace(nameof(SkinManager));

    /// <summary>
    /// This is the centralized point to change the theme of the Prism application.
    /// It will reload ALL merged application resources for the new theme
    /// eg. styles, images, any/all brushes...
    /// </summary>
    public static void ChangeTheme(ApplicationTheme newApplicationTheme)
    {
        using var activity = trace.Info(nameof(ChangeTheme));
        // Set before reloading, because each SkinResourceDictionary reads App.CurrentTheme to
        // choose its source.
        App.CurrentTheme = newApplicationTheme;

        // A snapshot, because reassigning Source may alter the merged collection during the loop.
        var mergedDictionaries = Application.Current.Resources.MergedDictionaries.ToImmutableArray();
        foreach (var originalDictionary in mergedDictionaries)
        {
            try
            {
                if (originalDictionary is SkinResourceDictionary skinDictionary)
                {
                    skinDictionary.UpdateSource();
                }
                else
                {
                    // Reassigning the same Source forces WPF to reload the dictionary so
                    // theme-dependent resources are resolved again.
                    originalDictionary.Source = originalDictionary.Source;
                }
            }
            catch (Exception ex)
            {
                // A dictionary that fails to reload is recorded and skipped, so the remaining ones
                // are still refreshed.
                activity.AddException(ex);
                Console.Error.WriteLine(ex.ToString());
            }
        }
    }

    public static void SetupNewWindow(Window window)
    {
        if (PrismEnv.IsWindows10)
        {
            // SourceInitialized is the first point at which the window has a native handle for the
            // dark title bar.
            window.SourceInitialized += (sender, e) =>
            {
                // Make the window or dialog use the dark theme.
                if (ThemeHelper.theme().IsDark)
                {
                    NativeWindows.SetImmersiveDarkMode(window, true);
                }
            };
        }
    }
}
