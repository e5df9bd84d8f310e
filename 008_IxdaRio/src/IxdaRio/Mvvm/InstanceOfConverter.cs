/*
 * True only when the parameter is a Type and the bound value is an instance of it; a null value or
 * non-Type parameter gives false.
 */
namespace IxdaRio.Mvvm;

using System;
using System.Globalization;
using System.Windows.Data;

[ValueConversion(typeof(object), typeof(bool))]
public sealed class InstanceOfConverter : ConverterMarkupExtension<InstanceOfConverter>
{
    public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => parameter is Type type && type.IsInstanceOfType(value);

    public override object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
