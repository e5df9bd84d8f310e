/*
 * Maps a bool binding source to one of two configured values of any type, and maps back by testing
 * equality with the true value. A "NOT" converter parameter swaps the two values. The sealed
 * subclasses have parameterless constructors that fix the pair for Visibility and double targets.
 */
namespace IxdaRio.Mvvm;


using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

public class BooleanConverter<T> : IValueConverter
{
    public BooleanConverter(T trueValue, T falseValue)
    {
        True = trueValue;
        False = falseValue;
    }

    public T False { get; set; }

    public T True { get; set; }

    /// <summary>
    /// Anything that is not a boxed true, including null, counts as false. For example,
    /// BooleanToVisibilityConverter gives Visible for true and Hidden for false, and with "NOT" it
    /// gives Hidden for true.
    /// </summary>
    public object? Convert( object? value, Type targetType, object? parameter, CultureInfo culture )
    {
        if ( (parameter as string ?? "") == "NOT" )
            return value is bool n && n ? False : True;

        return value is bool b && b ? True : False;
    }

    /// <summary>
    /// Only a value equal to True under the type's default comparer gives true; False, null or a
    /// value of another type all give false.
    /// </summary>
    public object? ConvertBack( object? value, Type targetType, object? parameter, CultureInfo culture )
        => value is T b && EqualityComparer<T>.Default.Equals( b, True );
}

[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BooleanToVisibilityConverter : BooleanConverter<Visibility>
{
    public BooleanToVisibilityConverter() : base( Visibility.Visible, Visibility.Hidden )
    {
    }
}

[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BooleanToVisibilityCollapsedConverter : BooleanConverter<Visibility>
{
    public BooleanToVisibilityCollapsedConverter() : base( Visibility.Visible, Visibility.Collapsed )
    {
    }
}

[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BooleanToVisibilityCollapsedOrHiddenConverter : BooleanConverter<Visibility>
{
    /// <summary>
    /// Neither result shows the element: true gives Hidden, which keeps its layout space, and false
    /// gives Collapsed, which gives it up.
    /// </summary>
    public BooleanToVisibilityCollapsedOrHiddenConverter() : base( Visibility.Hidden, Visibility.Collapsed )
    {
    }
}

[ValueConversion(typeof(bool), typeof(double))]
public class BooleanToDoubleConverter : BooleanConverter<double>
{
    public BooleanToDoubleConverter() : base( 0, 0 )
    {
    }
}
