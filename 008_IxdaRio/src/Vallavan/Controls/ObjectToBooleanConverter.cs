using System;
using System.Windows.Data;
using Vallavan.Controls.Helpers;

namespace Vallavan.Controls;

/// <summary>
/// Converts an object to a boolean value.
/// </summary>
/// <remarks>
/// If the object is `null`, `false` is returned.
/// If any other object is supplied, true is returned.
/// If 'Not' is supplied as a parameter, the boolean value is negated (`!`)
/// </remarks>
public sealed class ObjectToBooleanConverter : IValueConverter
{
    /// <summary>
    /// Converts an object to a boolean value.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Null handling and the "Not" rule live in ConverterHelper; this converter only chains
        // them.
        return ConverterHelper.ApplyNotParameter(ConverterHelper.ObjectToBoolean(value, culture), parameter, culture);
    }

    /// <summary>
    /// Converts a boolean value back to an object (not supported).
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
