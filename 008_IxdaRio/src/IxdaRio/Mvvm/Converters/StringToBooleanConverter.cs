/*
 * Converts a string to whether it is non-empty, or to whether it is empty when the parameter is
 * "WhenEmpty". Any other or missing parameter means WhenNotEmpty, and a non-string value,
 * including null, gives false.
 */
namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts a <see cref="string"/> value to a <see cref="bool"/> value.
/// </summary>
[ValueConversionAttribute(typeof(string), typeof(bool))]
public sealed class StringToBooleanConverter : IValueConverter
{
    private enum Parameter
    {
        WhenNotEmpty,
        WhenEmpty
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Parsing is case-sensitive, so "whenempty" falls back to WhenNotEmpty.
        var sanitized = Enum.TryParse<Parameter>(parameter as string, out var result) ? result : Parameter.WhenNotEmpty;

        return value is string text ? sanitized switch
        {
            Parameter.WhenNotEmpty => text.Length > 0,
            Parameter.WhenEmpty => text.Length <= 0,
            _ => throw new ArgumentOutOfRangeException()
        } : false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
