/*
 * Multiplies the two doubles of a multi-binding and negates the result when the parameter is
 * "negative". It expects at least two values, and returns 0.0 when either value is unusable.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxdaRio.Converters;

class AnimationFactorToValueConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType,
        object parameter, CultureInfo culture)
    {
        if (values[0] is double d1)
        {
            double d2;
            // A second value that is not a double, or is NaN, gives 0.0; for example, values 2.0
            // and NaN yield 0.0, not NaN.
            if(values[1] is double d && !double.IsNaN(d))
                d2 = d;
            else
                return 0.0;
               
            if (parameter as string == "negative")
                d2 = -d2;
            
            return d2*d1;
        }
        
        return 0.0;
    }

    public object[] ConvertBack(object value, Type[] targetTypes,
        object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
