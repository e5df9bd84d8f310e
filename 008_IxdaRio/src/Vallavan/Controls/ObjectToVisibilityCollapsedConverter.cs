/*
 * Converts a bound value to Visible or Collapsed by truthiness. Null, false, a blank string and a
 * zero int, double or decimal collapse, and everything else is visible. A parameter reading "NOT"
 * in any letter case inverts the result.
 */
using System;
using System.Windows;

namespace Vallavan.Controls
{
    public sealed class ObjectToVisibilityCollapsedConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = value switch {
                        null                                 => Visibility.Collapsed,
                        bool   b when b == false             => Visibility.Collapsed,
                        string s when string.IsNullOrWhiteSpace(s) => Visibility.Collapsed,
                        int    i when i == 0                 => Visibility.Collapsed,
                        double d when d == 0d                => Visibility.Collapsed,
                        decimal m when m == decimal.Zero     => Visibility.Collapsed,
                        _ => Visibility.Visible
                    };

            // For example, value 0 with parameter "not" gives Visible. A null parameter or any
            // other text leaves the result alone.
            if (parameter?.ToString()?.ToUpper() == "NOT")
                switch (visibility)
                {
                    case Visibility.Visible:
                        visibility = Visibility.Collapsed;
                        break;

                    case Visibility.Collapsed:
                        visibility = Visibility.Visible;
                        break;
                }

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => null;
    }
}
