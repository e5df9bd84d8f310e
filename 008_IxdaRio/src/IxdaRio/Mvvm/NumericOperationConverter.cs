using System;
using System.Windows;
using System.Windows.Data;

namespace IxdaRio.Mvvm;

public class NumericOperationConverter : IMultiValueConverter
{
    /// <summary>
    /// NaN=>0, +Infinity=>Max, -Infinity=>Min, null=>0, then Convert.ToDouble
    /// </summary>
    /// <remarks>
    ///   local function is not compile constant and nested closures will prevent inlining expansion
    /// </remarks>
    private static double ToDouble(object? x)
    {
        double a = 0;
        try
        {
            double b;
            if (x is null) b = 0;
            else if (x is double c)
            {
                // NaN counts as 0. The infinities are clamped to the finite extremes, so a later
                // sum such as +Infinity + -Infinity gives 0 instead of NaN.
                if (double.IsNaN(c)) b = 0;                                   // NaN 
                else if (c == double.PositiveInfinity) b = double.MaxValue;  // +Infinity = Max
                else if (c == double.NegativeInfinity) b = double.MinValue;  // -Infinity = Min
                else b = System.Convert.ToDouble(x);
            }
            else b = System.Convert.ToDouble(x);
            a = b;
        }
        catch
        {
        }
        return a;
    }

    /// <summary>
    /// IMultiValueConverter interface implements
    /// </summary>
    public object Convert(object?[] values, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Exactly two values and a NumericOperator parameter are required. Anything else returns
        // Binding.DoNothing, so the target keeps its current value.
        if (values.Length == 2 && parameter is NumericOperator @operator)
        {
            // Null, NaN and unconvertible inputs have already become 0 here. For example, null - 5
            // gives -5.
            double left = ToDouble(values[0]);
            double right = ToDouble(values[1]);

            // calc
            double answer = @operator switch
            {
                NumericOperator.Addition => left + right,          // pluse
                NumericOperator.Subtraction => left - right,       // minus
                NumericOperator.Multiplication => left * right,    // multiply
                NumericOperator.Division =>
                    (right == 0) ? double.NaN                   // divide by 0
                                 : left / right,                // divide
                _ => 0,
            };

            return answer;
        }

        return System.Windows.Data.Binding.DoNothing;
    }

    /// <summary>
    /// IMultiValueConverter interface implements
    /// </summary>
    public object?[] ConvertBack(object? value, Type[] targetTypes, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
