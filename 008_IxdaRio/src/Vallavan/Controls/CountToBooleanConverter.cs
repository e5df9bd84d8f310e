using System;
using System.Windows.Data;

namespace Vallavan.Controls;

/// <summary>
/// Converts a value to a boolean based on whether it matches a specific count.
/// </summary>
/// <remarks>Use this converter to determine if a bound value is equal to one. It is particularly useful for
/// enabling or disabling controls based on the number of selected items.</remarks>
public sealed class CountToBooleanConverter : IValueConverter
{
    /// <summary>
    /// Converts a value to a boolean indicating whether it equals 1.
    /// </summary>
    /// <remarks>
    /// Returns <see langword="false"/> if the value is not an integer, is an integer less than 1, 
    /// or is an integer greater than 1.
    /// </remarks>
    /// <param name="value">The value to convert. Expected to be <see langword="int"/>.</param>
    /// <param name="targetType">The type of the binding target property (ignored).</param>
    /// <param name="parameter">Optional parameter (unused).</param>
    /// <param name="culture">Culture info (unused).</param>
    /// <returns>
    /// <see langword="true"/> if <paramref name="value"/> is an integer with value 1; 
    /// otherwise <see langword="false"/>.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Any value other than a boxed int, including long or null, gives false, so counts of
        // other types are never true.
        return value is int count && count == 1;
    }

    /// <summary>
    /// Not implemented. This converter does not support converting back from the target type to the source type.
    /// </summary>
    /// <remarks>This method always returns <see langword="null"/>. Use this converter only for one-way binding
    /// scenarios where conversion back is not required.</remarks>
    /// <param name="value">The value produced by the binding target. This parameter is ignored.</param>
    /// <param name="targetType">The type to convert to. This parameter is ignored.</param>
    /// <param name="parameter">An optional parameter to be used in the conversion. This parameter is ignored.</param>
    /// <param name="culture">The culture information to use in the conversion. This parameter is ignored.</param>
    /// <returns>Always returns <see langword="null"/>.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Not implemented, as this converter is only used for one-way binding
        return null;
    }
}
