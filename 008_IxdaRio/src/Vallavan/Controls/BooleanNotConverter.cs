/*
 * Negates a bound bool in both directions. Any value that is not a bool, including null, converts
 * to null in either direction.
 */
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls;

public sealed class BooleanNotConverter : IValueConverter
{
    public object Convert( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        if (value is bool boolValue) return !boolValue;

        return default;
    }

    public object ConvertBack( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        if (value is bool boolValue) return !boolValue;

        return default;
    }
}
