/*
 * Bool-to-double converter built on the generic base converter, passing 0 for both base
 * constructor arguments.
 */
using System;

namespace Vallavan.Controls;

[System.Windows.Data.ValueConversion( typeof ( bool ), typeof ( double ) )]
public class BooleanToDoubleConverter : BooleanConverter<Double>
{
    public BooleanToDoubleConverter() : base( 0, 0 )
    {
    }
}
