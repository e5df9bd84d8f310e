/*
 * Builds a label by appending a position word to the bound text, with the word taken from a
 * Positioning passed as the parameter. For example, "Item" with a last position gives "Item Last".
 */
using System;
using System.Windows.Data;

using Vallavan.Syntax;

namespace Vallavan.Controls
{
    public sealed class PositioningConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var text = (value ?? "").ToString();
            var appendedText = "?";

            // Later checks overwrite earlier ones, so Last wins when several flags are set.
            // Without a Positioning the suffix stays "?".
            if (parameter is Positioning position)
            {
                if (position.IsBefore) appendedText = "Before";
                if (position.IsAfter ) appendedText = "After";
                if (position.IsFirst ) appendedText = "First";
                if (position.IsLast  ) appendedText = "Last";
            }

            return text + " " + appendedText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Binding.DoNothing;
    }
}
