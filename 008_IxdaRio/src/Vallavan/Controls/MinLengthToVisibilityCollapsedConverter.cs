using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Vallavan.Controls;

/// <summary>
/// Converts a value to a visibility state based on whether the value meets a specified minimum length, collapsing the
/// element if it does not.
/// </summary>
/// <remarks>Use this converter in data binding scenarios to automatically show or collapse UI elements based on a
/// bound numeric length (such as a width) compared to a threshold. The minimum length is specified via the converter
/// parameter; if the parameter is not provided or is invalid, the element will be collapsed.</remarks>
public sealed class MinLengthToVisibilityCollapsedConverter : IValueConverter
{
    /// <summary>
    /// Converts a length to a Visibility value based on whether it meets or exceeds a specified minimum.
    /// </summary>
    /// <param name="value">The input length, expected to be a <see langword="double"/>.</param>
    /// <param name="targetType">The type of the binding target property. This parameter is not used in the conversion.</param>
    /// <param name="parameter">The minimum length, expressed as a string. If parsing fails, the method returns <see
    /// cref="Visibility.Collapsed"/>.</param>
    /// <param name="culture">An object containing culture-specific formatting information. This parameter is not used in the conversion.</param>
    /// <returns>A <see cref="Visibility"/> value that is <see cref="Visibility.Visible"/> if the input length is
    /// greater than or equal to the specified minimum; otherwise, <see cref="Visibility.Collapsed"/>.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The parameter is parsed with the current culture, so "1.5" may parse as fifteen or fail
        // under a culture using a comma as the decimal separator. A boxed int or float value is
        // not a double and collapses the element.
        if (value is double length && double.TryParse(parameter?.ToString(), out var minLength))
        {
            // The threshold is inclusive: a length of 100 with parameter "100" stays visible.
            return length >= minLength ? Visibility.Visible : Visibility.Collapsed;
        }
        return Visibility.Collapsed;
    }

    /// <summary>
    /// Not supported. Throws a <see cref="NotSupportedException"/> when called.
    /// </summary>
    /// <param name="value">Ignored.</param>
    /// <param name="targetType">Ignored.</param>
    /// <param name="parameter">Ignored.</param>
    /// <param name="culture">Ignored.</param>
    /// <returns>This method does not return a value.</returns>
    /// <exception cref="NotSupportedException">Always thrown.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
