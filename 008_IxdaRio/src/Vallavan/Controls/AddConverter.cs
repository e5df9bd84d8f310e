/*
 * WPF value converter that adds the binding parameter to the bound value. It uses int, long or
 * double arithmetic depending on the requested target type, and converting back always yields
 * null.
 */
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls;

public sealed class AddConverter : IValueConverter
{
    public object Convert( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        if (targetType == typeof ( int ))
        {
            var input  = System.Convert.ToInt32( value );
            var number = System.Convert.ToInt32( parameter );

            return input + number;
        }

        if (targetType == typeof ( long ))
        {
            var input  = System.Convert.ToInt64( value );
            var number = System.Convert.ToInt64( parameter );

            return input + number;
        }

        {
            // Any target type other than int or long falls through to double addition; for
            // example, a value of 2.5 and a parameter of "1" give 3.5.
            var input  = System.Convert.ToDouble( value );
            var number = System.Convert.ToDouble( parameter );

            return input + number;
        }
    }

    public object? ConvertBack( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        return default;
    }
}
