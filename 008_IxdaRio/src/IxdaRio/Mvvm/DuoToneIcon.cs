using System.Windows;

namespace IxdaRio.Mvvm;

/// <summary>
/// Flags a DrawingImage source whose node-level Foreground brushes are duotone (lighter = highlight, darker
/// = silhouette) rather than mono. The flag is inherited, so setting it on a button reaches the icon inside;
/// the button style can probe the flag and key its accent triggers accordingly.
/// </summary>
public static class DuoToneIcon
{
    /// <summary>
    /// Defaults to false, so icons count as mono unless the flag is set on them or on an ancestor.
    /// </summary>
    public static readonly DependencyProperty IsOnAccentProperty =
        DependencyProperty.RegisterAttached("IsOnAccent", typeof(bool), typeof(DuoToneIcon),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    public static bool GetIsOnAccent(DependencyObject element) => (bool)element.GetValue(IsOnAccentProperty);
    public static void SetIsOnAccent(DependencyObject element, bool value) => element.SetValue(IsOnAccentProperty, value);
}
