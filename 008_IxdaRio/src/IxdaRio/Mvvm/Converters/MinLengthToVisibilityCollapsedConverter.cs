namespace IxdaRio.Mvvm.Converters;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

/// <summary>
/// Represents an <see cref="IValueConverter"/> that converts an <see cref="double"/> value with a minimum length to a <see cref="Visibility.Visible"/> value.
/// </summary>
public sealed class MinLengthToVisibilityCollapsedConverter : IValueConverter
{
    /// <summary>
    /// The minimum comes from the converter parameter as text; a missing or unparsable parameter
    /// always collapses. With parameter "3", a value of 3.0 is Visible and 2.9 is Collapsed.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only a boxed double matches, so an int bound here collapses even when it is large
        // enough.
        return value is double count
            && double.TryParse(parameter?.ToString(), out var minLength)
            && count >= minLength ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
