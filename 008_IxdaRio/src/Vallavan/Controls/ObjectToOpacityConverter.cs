/*
 * Maps a bound value to an opacity. Empty values (null, false, a blank string, or a zero int,
 * double or decimal) get the opacity from the parameter. Anything else gets 1.
 */
using System;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public sealed class ObjectToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A string parameter is parsed with the binding culture. For example, "0.4" gives 0.4
            // for empty values, while a missing or unparseable parameter gives 0.
            var falseOpacity = parameter switch
            {
                string s => double.TryParse(s, System.Globalization.NumberStyles.Float, culture, out var result) ? result : 0d,
                float f => f,
                double d => d,
                decimal m => (double)m,
                _ => 0d
            };

            return value switch {
                        null      => falseOpacity,
                        bool   b when b == false         => falseOpacity,
                        string s when string.IsNullOrWhiteSpace(s) => falseOpacity,
                        int    i when i == 0             => falseOpacity,
                        double d when d == 0d            => falseOpacity,
                        decimal m when m == decimal.Zero => falseOpacity,
                        _                                => 1d
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
    }
}
