using System.Windows;

namespace IxdaRio.Theming;

/// <summary>
/// Resource dictionary whose source follows the current theme:
/// <see cref="DarkSource"/> for a dark theme, <see cref="LightSource"/> otherwise.
/// </summary>
public sealed class SkinResourceDictionary : ResourceDictionary
{
    public required Uri DarkSource
    {
        get;
        set
        {
            field = value;
            // Runs on each setter; while the other source is still unset it is null and is
            // skipped.
            this.UpdateSource();
        }
    }
    public required Uri LightSource
    {
        get;
        set
        {
            field = value;
            this.UpdateSource();
        }
    }

    public void UpdateSource()
    {
        var source = App.CurrentTheme.IsDark ? this.DarkSource : this.LightSource;
        // Comparing first avoids reloading a dictionary whose source already matches.
        if (source is not null && this.Source != source)
        {
            this.Source = source;
        }
    }
}
