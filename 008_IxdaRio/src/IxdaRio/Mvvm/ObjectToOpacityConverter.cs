/*
 * Maps a bound value to an opacity. False, null, blank strings and zero int, double or decimal get
 * the parameter's opacity, and anything else gets 1.0. With parameter "0.3", a value of 0 gives
 * 0.3 and 5 gives 1.0.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxdaRio.Mvvm;

public sealed class ObjectToOpacityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A string parameter is parsed with the binding's culture. An unparsable string or a
        // parameter of another type gives 0, which is fully transparent.
        var opacity = parameter switch
        {
            string s => double.TryParse(s, System.Globalization.NumberStyles.Float,
                                              culture, out var d)
                                    ? d : 0,
            float @f => f,
#pragma warning disable CA1300
            double @d => d,
#pragma warning restore CA1300
            decimal @m => (double)m,
            _ => 0,
        };

        return value switch
        {
            // bool
            bool b when b == false => opacity,

            // null
            _ when value is null => opacity,

            // string
            string s when string.IsNullOrWhiteSpace(s) => opacity,

            // number
            int i when i == 0 => opacity,
            double d when d == 0 => opacity,
            decimal m when m == decimal.Zero => opacity,

            _ => 1.0
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Leaves the source value untouched.
        return Binding.DoNothing;
    }
}
