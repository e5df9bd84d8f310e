/*
 * Turns a color string into a frozen SolidColorBrush using WPF's ColorConverter, which accepts
 * named colors and hex forms such as "#FF0000"; unparseable or non-string input yields a default
 * brush instead of an error.
 */
namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts a <see cref="string"/> value to a <see cref="SolidColorBrush"/> value.
/// </summary>
[ValueConversionAttribute(typeof(string), typeof(SolidColorBrush))]
public sealed class StringToSolidColorBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        SolidColorBrush? brush = null;

        try
        {
            if (value is string text
                && ColorConverter.ConvertFromString(text) is Color color)
            {
                brush = new SolidColorBrush(color);
            }
        }
        catch { }

        // The default brush's color has every channel at zero, so it is fully transparent.
        brush ??= new SolidColorBrush();

        if (brush.CanFreeze)
        {
            // A frozen brush is read-only and can be used from any thread.
            brush.Freeze();
        }

        return brush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
