/*
 * Wraps text that contains a space in double quotes for display, adding only the missing side when
 * the text is already half quoted. Null stays null, and other values pass through as their
 * ToString text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public sealed class StringToQuotedStringConverter : IValueConverter
    {
        private const char Quote = '\"';

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            var str = value.ToString();
            // For example, a b becomes "a b", and "a b gains a closing quote. Single characters
            // and text without spaces are unchanged.
            if (str.Length > 1 && str.Contains(" "))
            {
                var leftQuoted = str[0] == Quote;
                var rightQuoted = str[str.Length - 1] == Quote;

                if (!leftQuoted || !rightQuoted)
                {
                    if (!leftQuoted && !rightQuoted) str = Quote + str + Quote;
                    else if (!leftQuoted) str = Quote + str;
                    else str += Quote;
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
