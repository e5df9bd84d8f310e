using System;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public class NumericOperationConverter : IMultiValueConverter
    {
        /// <summary>
        /// Anything System.Convert cannot turn into a double, such as a non-numeric string, becomes
        /// 0 through the empty catch. NaN and null also become 0, and infinities are clamped to the
        /// finite extremes.
        /// </summary>
        private static double ToDouble(object x)
        {
            var result = 0d;
            try {
                result = x switch {
                    double d when double.IsNaN(d)              => 0d,
                    double d when d == double.PositiveInfinity => double.MaxValue,
                    double d when d == double.NegativeInfinity => double.MinValue,
                    null                                       => 0d,
                    _ => System.Convert.ToDouble(x)
                };
            }
            catch {}
            return result;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            values.Length == 2 && parameter is NumericOperator @op
                ? @op switch {
                        NumericOperator.Addition          => ToDouble(values[0]) + ToDouble(values[1]),
                        NumericOperator.Subtraction       => ToDouble(values[0]) - ToDouble(values[1]),
                        NumericOperator.Multiplication    => ToDouble(values[0]) * ToDouble(values[1]),
                        NumericOperator.Division          => ToDouble(values[1]) is var y && y != 0 
                                                                ? ToDouble(values[0]) / y
                                                                : double.NaN,
                        _ /* shouldn't reach this place */ => 0d 
                    }
                : Binding.DoNothing;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
