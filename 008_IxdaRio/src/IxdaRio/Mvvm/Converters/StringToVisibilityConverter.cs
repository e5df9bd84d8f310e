/*
 * Maps a string to Visible or Hidden by emptiness: by default a non-empty string shows, and with
 * parameter "WhenEmpty" an empty string shows. A non-string value, including null, is Hidden,
 * which keeps its layout space, unlike Collapsed.
 */
namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts a <see cref="string"/> value to a <see cref="Visibility"/> value.
/// </summary>
[ValueConversionAttribute(typeof(string), typeof(Visibility))]
public sealed class StringToVisibilityConverter : IValueConverter
{
    private enum Parameter
    {
        WhenNotEmpty,
        WhenEmpty
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Parsing is case-sensitive; any parameter that fails to parse means WhenNotEmpty.
        var sanitized = Enum.TryParse<Parameter>(parameter as string, out var result) ? result : Parameter.WhenNotEmpty;

        return value is string text ? sanitized switch
        {
            Parameter.WhenNotEmpty => text.Length > 0 ? Visibility.Visible : Visibility.Hidden,
            Parameter.WhenEmpty => text.Length > 0 ? Visibility.Hidden : Visibility.Visible,
            _ => throw new ArgumentOutOfRangeException()
        } : Visibility.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
