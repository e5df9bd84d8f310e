/*
 * Lets markup mark a MenuItem so that, while the attached flag is true, each check or uncheck of
 * the item saves the shared PrismSettings instance. Setting the flag to true hooks the item's
 * Checked and Unchecked events to one static handler, and setting it back to false unhooks them.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.AttachedProperties;

public static class AutoSaveSettingsBehavior
{
    public static readonly DependencyProperty EnableAutoSaveProperty =
        DependencyProperty.RegisterAttached(
            "EnableAutoSave",
            typeof(bool),
            typeof(AutoSaveSettingsBehavior),
            new PropertyMetadata(false, OnEnableAutoSaveChanged));

    public static void SetEnableAutoSave(DependencyObject element, bool value) =>
        element.SetValue(EnableAutoSaveProperty, value);

    public static bool GetEnableAutoSave(DependencyObject element) =>
        (bool)element.GetValue(EnableAutoSaveProperty);

    private static void OnEnableAutoSaveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is MenuItem menuItem)
        {
            // WPF calls this callback only when the value really changes, so repeating true never
            // adds the handler twice; elements that are not a MenuItem are ignored.
            if (e.NewValue is bool enable && enable)
            {
                menuItem.Checked += OnItemToggled;
                menuItem.Unchecked += OnItemToggled;
            }
            else
            {
                menuItem.Checked -= OnItemToggled;
                menuItem.Unchecked -= OnItemToggled;
            }
        }
    }

    private static void OnItemToggled(object sender, RoutedEventArgs e)
    {
        // Saves on both the check and the uncheck, so the stored settings follow whichever state
        // the item is left in.
        PrismSettings.Instance.Save();
    }
}
