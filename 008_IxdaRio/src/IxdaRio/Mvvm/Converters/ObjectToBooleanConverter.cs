namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

using IxdaRio.Mvvm.Helpers;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts an <see cref="object"/> value to a <see cref="bool"/> value.
/// </summary>
public sealed class ObjectToBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null value still goes through the not-parameter step, so an inverting parameter turns
        // null into true.
        if (value is null)
        {
            return ConverterHelper.ApplyNotParameter(false, parameter, culture);
        }

        // Both paths pass through the same parameter handling so inversion applies the same way to
        // null and non-null values.
        return ConverterHelper.ApplyNotParameter(ConverterHelper.ObjectToBoolean(value, culture), parameter, culture);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
