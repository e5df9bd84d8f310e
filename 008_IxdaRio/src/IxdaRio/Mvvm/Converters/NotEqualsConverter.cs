namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that returns whether an <see cref="object"/> value differs from the converter parameter.
/// </summary>
public sealed class NotEqualsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null equals only a null parameter; a non-null value compares through its own Equals, so
        // the parameter's string form must match the value's type to compare equal.
        return !(value?.Equals(parameter) ?? parameter is null);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
