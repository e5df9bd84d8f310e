using System;
using System.Windows.Data;

namespace Vallavan.Controls;

/// <summary>
/// Converts a value to a boolean indicating whether it is not equal to the supplied parameter.
/// </summary>
public sealed class NotEqualsConverter : IValueConverter
{
    /// <summary>
    /// Converts an object into a logical negation of its equality to a supplied parameter.
    /// </summary>
    /// <param name="value">The object to check for equality.</param>
    /// <param name="targetType">Ignored.</param>
    /// <param name="parameter">An object to check equality against.</param>
    /// <param name="culture">Ignored.</param>
    /// <returns>A boolean logical negation of equality evaluation.</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // value.Equals uses the value's own type, so a boxed int 1 and the string "1" from XAML
        // are not equal and give true; two nulls give false.
        return !((value is not null) ? value.Equals(parameter) : parameter is null);
    }

    /// <summary>
    /// Throws a NotSupportedException.
    /// </summary>
    /// <remarks>This method is part of the implementation of the IValueConverter interface.</remarks>
    /// <param name="value">Ignored.</param>
    /// <param name="targetType">Ignored.</param>
    /// <param name="parameter">Ignored.</param>
    /// <param name="culture">Ignored.</param>
    /// <returns>Throws NotSupportedException.</returns>
    /// <exception cref="NotSupportedException">Always thrown.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
