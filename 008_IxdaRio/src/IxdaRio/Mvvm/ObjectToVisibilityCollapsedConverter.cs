/*
 * Turns a bound value into Visible or Collapsed by truthiness. A parameter of NOT, in any letter
 * case, swaps the result.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxdaRio.Mvvm
{
    public sealed class ObjectToVisibilityCollapsedConverter : IValueConverter
    {
        private const string NOT         = @"NOT";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True, non-blank strings and non-zero int, double or decimal are Visible. Their
            // opposites and null are Collapsed. Any other type, long or float included, is Visible
            // whatever its value.
            var visibility = value switch
            {
                // bool
                bool b when b == true => Visibility.Visible,
                bool => Visibility.Collapsed,

                // null
                _ when value is null => Visibility.Collapsed,

                // string
                string s when !string.IsNullOrWhiteSpace(s) => Visibility.Visible,
                string => Visibility.Collapsed,

                // number
                int i when i != 0 => Visibility.Visible,
                int => Visibility.Collapsed,
                double d when d != 0 => Visibility.Visible,
                double => Visibility.Collapsed,
                decimal m when m != decimal.Zero => Visibility.Visible,
                decimal => Visibility.Collapsed,

                _ => Visibility.Visible,
            };

            if ((parameter?.ToString()?.ToUpper()) == NOT)
            {
                // Value 0 with parameter "not" gives Collapsed, which is then swapped to Visible.
                // Hidden is never produced above, so the fallback arm leaves the value as it is.
                visibility = visibility switch
                {
                    Visibility.Visible => Visibility.Collapsed,
                    Visibility.Collapsed => Visibility.Visible,
                    _ => visibility,
                };
            }

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
