/*
 * Passes the bound value through only when the parameter is a Type it is an instance of;
 * otherwise, including for null, gives null.
 */
namespace IxdaRio.Mvvm;

using System;
using System.Globalization;
using System.Windows.Data;

[ValueConversion(typeof(object), typeof(object))]
public sealed class InstanceOrNullConverter : ConverterMarkupExtension<InstanceOrNullConverter>
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => parameter is Type type && type.IsInstanceOfType(value) ? value : null;

    public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
