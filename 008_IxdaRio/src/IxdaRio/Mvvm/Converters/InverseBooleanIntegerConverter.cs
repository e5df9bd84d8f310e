namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts a non-zero <see cref="int"/> value to <see langword="true"/>.
/// </summary>
public sealed class InverseBooleanIntegerConverter : IValueConverter
{
    /// <summary>
    /// Any non-zero int, negative included, gives true; a non-int value, such as a boxed long or
    /// null, gives false rather than throwing.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is int intValue)
        {
            return intValue != 0;
        }

        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way only; binding this in TwoWay mode throws when the target pushes a value back.
        throw new NotSupportedException();
    }
}
