/*
 * Maps a bound value, after conversion to int, to 0 when it is zero, and otherwise alternates
 * between 1 and 2.
 */
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls;

public sealed class AlternateConverter : IValueConverter
{
    public object Convert( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        var input = System.Convert.ToInt32( value );

        // For positive inputs, odd numbers give 1 + 0 = 1 and even numbers give 1 + 1 = 2; for
        // example, 3 gives 1 and 4 gives 2.
        return input == 0 ? 0 : 1 + ( ( input + 1 ) % 2 );
    }

    public object? ConvertBack( object value , Type targetType , object parameter , CultureInfo? culture )
    {
        return default;
    }
}
