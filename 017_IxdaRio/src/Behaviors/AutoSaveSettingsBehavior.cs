using System.Configuration;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Behaviors;

/// <summary>
/// Provides an attached behavior that saves application settings immediately
/// when the associated <see cref="MenuItem"/> is toggled.
/// </summary>
public static class AutoSaveSettingsBehavior
{
    /// <summary>
    /// Identifies the <see cref="EnableAutoSaveProperty"/> attached dependency property.
    /// </summary>
    public static readonly DependencyProperty EnableAutoSaveProperty =
        DependencyProperty.RegisterAttached(
            "EnableAutoSave",
            typeof(bool),
            typeof(AutoSaveSettingsBehavior),
            new PropertyMetadata(false, OnEnableAutoSaveChanged));

    /// <summary>
    /// Sets a value indicating whether the auto-save behavior is enabled on the specified element.
    /// </summary>
    public static void SetEnableAutoSave(DependencyObject element, bool value)
        => element.SetValue(EnableAutoSaveProperty, value);

    /// <summary>
    /// Gets a value indicating whether the auto-save behavior is enabled on the specified element.
    /// </summary>
    public static bool GetEnableAutoSave(DependencyObject element)
        => (bool)element.GetValue(EnableAutoSaveProperty);

    /// <summary>
    /// Only a MenuItem is handled; on other elements the property is stored but has no effect.
    /// </summary>
    private static void OnEnableAutoSaveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is MenuItem item && e.NewValue is bool enable)
        {
            if (enable)
            {
                // Setting true twice subscribes twice, so one toggle would then save twice.
                item.Checked += OnItemToggled;
                item.Unchecked += OnItemToggled;
            }
            else
            {
                item.Checked -= OnItemToggled;
                item.Unchecked -= OnItemToggled;
            }
        }
    }

    /// <summary>
    /// Saves on both Checked and Unchecked, so each toggle is written to disk at once.
    /// </summary>
    private static void OnItemToggled(object sender, RoutedEventArgs e)
        => AutoSaveLogic.OnToggle();
}

internal static class AutoSaveLogic
{
    /// <summary>
    /// Saves every setting on PrismSettings.Instance, not just the one the menu item is bound to.
    /// </summary>
    internal static void OnToggle()
        => ((SettingsBase)PrismSettings.Instance).Save();
}
