using System;
using System.Windows.Data;

namespace Vallavan.Controls;

/// <summary>
/// Converts enumeration values to their corresponding integer indexes and performs the reverse conversion for use in
/// data binding scenarios.
/// </summary>
/// <remarks>This converter is typically used in WPF data binding to map enum properties to integer-based index
/// properties, such as those used in ItemsSource bindings or selection controls. It assumes that the enum values are
/// contiguous and zero-based, which aligns with the behavior of IndexOf in WPF. This converter is not suitable for enums
/// with explicitly assigned values that do not start at zero or are not contiguous. Bidirectional binding is
/// supported.</remarks>
public class EnumToIndexConverter : IValueConverter
{
    /// <summary>
    /// Converts a nullable enum value to its underlying integer representation.
    /// </summary>
    /// <remarks>This converter is typically used in data binding scenarios to handle cases where the source property 
    /// may be <see langword="null"/>. If the input is <see langword="null"/>, the converter returns -1, which can  be
    /// used as a sentinel value indicating no selection or an invalid state.</remarks>
    /// <param name="value">The value to convert, expected to be of the type specified in <paramref name="targetType"/>.</param>
    /// <param name="targetType">The target type of the conversion, typically a nullable enum type.</param>
    /// <param name="parameter">An optional parameter to be used in the conversion, not used in this implementation.</param>
    /// <param name="culture">The culture information to use in the conversion, not used in this implementation.</param>
    /// <returns>An integer representation of the enum value if <paramref name="value"/> is not <see langword="null"/>;
    /// otherwise, -1.</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // This is because WPF calls IndexOf on the value
        // So we can tell it to convert it to an index instead (assuming a zero-based index value). IndexOf should match this assumption
        // This means this converter is not intended for enums with values other than these assumptions
        if (value is null)
            return -1;

        // The cast unboxes an enum whose underlying type is int to its numeric value, for example
        // the third member of a default enum gives 2; an enum of another underlying type or a
        // value of another type throws InvalidCastException.
        return (int)value;
    }

    /// <summary>
    /// Converts a value back to its corresponding enum type.
    /// </summary>
    /// <remarks>Returns <see langword="Binding.DoNothing"/> if <paramref name="value"/> is <see langword="null"/>.
    /// Ensure that <paramref name="targetType"/> is a valid enum type and that <paramref name="value"/> is a valid enum
    /// value for this method to succeed.</remarks>
    /// <param name="value">The value to be converted.</param>
    /// <param name="targetType">The target enum type to which the value should be converted.</param>
    /// <param name="parameter">An optional parameter for the conversion. Currently unused.</param>
    /// <param name="culture">The culture information to use for the conversion. Currently unused.</param>
    /// <returns>An enum value of the specified target type if <paramref name="value"/> is not <see langword="null"/>;
    /// otherwise, <see cref="Binding.DoNothing"/> to indicate no conversion.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The ComboBox returns an Index (int)
        // So convert it back to the enum type
        if (value is null)
            return Binding.DoNothing;
            
        // Enum.ToObject accepts any integer, so an index with no named member still produces an
        // enum value instead of failing; the -1 from Convert would come back as -1.
        return Enum.ToObject(targetType, value);
    }
}
