using System;
using System.Windows.Data;

namespace Vallavan.Controls;

/// <summary>
/// Inverts an integer value to a boolean value.
/// </summary>
/// <remarks>Used for situations where '0' of an ordered/zero index value should be 'false' and '1' (any value not '0') should be 'true'.</remarks>
public sealed class InverseBooleanIntegerConverter : IValueConverter
{
    /// <summary>
    /// Converts an integer to a boolean, where 0 is false and any other value is true.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Anything but an int, including null, gives false; negative numbers give true.
        return value is int intValue && intValue != 0;
    }

    /// <summary>
    /// Converting a boolean back to an integer is not supported.
    /// </summary>
    /// <exception cref="NotSupportedException">Always thrown.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
