using System;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public class ComparisonConverter : IMultiValueConverter
    {
        /// <summary>
        /// NaN and null become 0, and infinities are pinned to the finite extremes. For example,
        /// NaN EqualTo 0 gives true, and +infinity GreaterThan double.MaxValue gives false.
        /// </summary>
        private static double ToDouble(object x) => x switch {
                double d when double.IsNaN(d)           => 0d,
                double d when d is double.PositiveInfinity => double.MaxValue,
                double d when d is double.NegativeInfinity => double.MinValue,
                null                                        => 0d,
                _                                           => System.Convert.ToDouble(x)
            };

        /// <summary>
        /// Anything other than exactly two values with a NumericComparisonOperator parameter
        /// returns Binding.DoNothing, which leaves the target as it was. Operator values not listed
        /// give false.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            values.Length == 2 && parameter is NumericComparisonOperator @op
                ? @op switch {
                    NumericComparisonOperator.EqualTo              => ToDouble(values[0]) == ToDouble(values[1]),
                    NumericComparisonOperator.LessThanOrEqualTo    => ToDouble(values[0]) <= ToDouble(values[1]),
                    NumericComparisonOperator.GreaterThanOrEqualTo => ToDouble(values[0]) >= ToDouble(values[1]),
                    NumericComparisonOperator.GreaterThan          => ToDouble(values[0]) >  ToDouble(values[1]),
                    NumericComparisonOperator.LessThan             => ToDouble(values[0]) <  ToDouble(values[1]),
                    _ => false
                }
                : Binding.DoNothing;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
