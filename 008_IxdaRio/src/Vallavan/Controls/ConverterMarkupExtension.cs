/*
 * Lets a value converter be used directly as a XAML markup extension; subclasses supply Convert
 * and ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Vallavan.Controls;

public abstract class ConverterMarkupExtension<T> : MarkupExtension, IValueConverter
    where T : class, new()
{
    private static T? _converter;

    public abstract object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

    public abstract object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture);

    public override object? ProvideValue(IServiceProvider serviceProvider)
    {
        // The static field exists once per closed T, so the first markup use creates the instance
        // and all later uses share it.
        return _converter ??= new();
    }
}
