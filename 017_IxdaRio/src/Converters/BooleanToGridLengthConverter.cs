/*
 * Maps a boolean to a grid row or column size. False or non-boolean values collapse to zero. True
 * uses the size text in the converter parameter, or Auto when there is no string parameter.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Vallavan.Basis;

namespace IxdaRio.Converters
{
    public class BooleanToGridLengthConverter : IValueConverter
    {
        readonly GridLengthConverter gridLengthConverter = new GridLengthConverter();
        
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is not bool boolValue || !boolValue)
                return new GridLength(0);

            // GridLengthConverter parses the text: "2*" yields a star length of 2, "120" yields
            // 120 pixels and "Auto" yields Auto.
            if (parameter is string paramText 
                && gridLengthConverter.ConvertFromString(paramText) is GridLength length)
            {
                return length;
            }

            return new GridLength(1, GridUnitType.Auto);
        }
        
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged in a two-way binding.
            return Binding.DoNothing;
        }
    }
}
