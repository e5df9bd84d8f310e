/*
 * Shared logic for value converters: turns any value into a boolean, and inverts it when the
 * converter parameter is "not" or "!".
 */
using System;
using System.Globalization;

namespace IxdaRio.Mvvm.Helpers;

public static class ConverterHelper
{
    /// <summary>
    /// Null, false, blank strings and int, double or decimal zero give false. Any other type, such
    /// as a float or long zero, gives true.
    /// </summary>
    public static bool ObjectToBoolean(object value, CultureInfo _) =>
        value switch
        {
            null => false,
            bool b => b,
            string str => !string.IsNullOrWhiteSpace(str),
            int intValue => intValue != 0,
            double doubleValue => doubleValue != 0,
            decimal decimalValue => decimalValue != 0,
            _ => true
        };

    public static bool IsNotParameter(object parameter, CultureInfo _)
    {
        var text = parameter?.ToString() ?? "";

        return text.Equals("not", StringComparison.OrdinalIgnoreCase)
            || text.Equals("!", StringComparison.OrdinalIgnoreCase);
    }

    public static bool ApplyNotParameter(bool value, object parameter, CultureInfo culture) =>
        IsNotParameter(parameter, culture) ? !value : value;
}
