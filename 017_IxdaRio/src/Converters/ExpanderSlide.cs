/*
 * Declares the attached boolean IsEnabled property, which XAML can set on any element; the Get and
 * Set methods are the accessors WPF needs for an attached property.
 */
using System.Windows;

namespace IxdaRio.Converters;

public static class ExpanderSlide
{
    /// <summary>
    /// The default of true leaves an element enabled unless the property is set to false.
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(ExpanderSlide),
            new PropertyMetadata(true));

    public static bool GetIsEnabled(DependencyObject element) 
        => (bool)element.GetValue(IsEnabledProperty);

    public static void SetIsEnabled(DependencyObject element, bool value)
        => element.SetValue(IsEnabledProperty, value);
}
