/*
 * Compares two bound values numerically with the operator passed as the converter parameter,
 * producing a bool for a multi-binding. Both values are normalised first so that null, NaN and
 * infinities compare as ordinary numbers.
 */
namespace IxdaRio.Mvvm;


using System;
using System.Globalization;
using System.Windows.Data;

public class ComparisonConverter : IMultiValueConverter
{
    private static double ToDouble( object? x ) => x switch
                                                   {
                                                       null => 0,
                                                       double.NaN => 0,
                                                       double.PositiveInfinity => double.MaxValue,
                                                       double.NegativeInfinity => double.MinValue,
                                                       _ => System.Convert.ToDouble( x ),
                                                   };

    /// <summary>
    /// Without exactly two values and a NumericComparisonOperator parameter it returns
    /// Binding.DoNothing, leaving the target unchanged. An operator outside the five handled cases
    /// gives false.
    /// </summary>
    public object? Convert( object?[] values, Type targetType, object? parameter, CultureInfo culture )
        => values.Length == 2 && parameter is NumericComparisonOperator @operator
               ? @operator switch
                 {
                     NumericComparisonOperator.EqualTo              => ToDouble( values[ 0 ] ) == ToDouble( values[ 1 ] ),
                     NumericComparisonOperator.LessThanOrEqualTo    => ToDouble( values[ 0 ] ) <= ToDouble( values[ 1 ] ),
                     NumericComparisonOperator.GreaterThanOrEqualTo => ToDouble( values[ 0 ] ) >= ToDouble( values[ 1 ] ),
                     NumericComparisonOperator.GreaterThan          => ToDouble( values[ 0 ] ) > ToDouble( values[ 1 ] ),
                     NumericComparisonOperator.LessThan             => ToDouble( values[ 0 ] ) < ToDouble( values[ 1 ] ),
                     _                                              => false,
                 }
               : Binding.DoNothing;

    public object?[] ConvertBack( object? value, Type[] targetTypes, object? parameter, CultureInfo culture )
        => throw new NotSupportedException();
}
