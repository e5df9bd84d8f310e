/*
 * Wraps a bound string in double quotes when it is longer than one character and contains a space,
 * adding only the quote missing at either end. Other strings pass through unchanged, and null
 * stays null.
 */
using System;
using System.Windows.Data;

namespace IxdaRio.Mvvm
{
    public sealed class StringToQuotedStringConverter : IValueConverter
    {
        const char Quote = '"';

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is null)
                return null;

            var str = value?.ToString();
            if (str is null)
                return null;

            if (str.Length > 1)               // len > 1
            {
                // Only the space character counts, so a string separated by tabs is not quoted.
                if (str.Contains(" "))        // contains blank(s)
                {
                    bool isQuoteHead = str[0] == Quote;
                    bool isQuoteTail = str[^1] == Quote;

                    // A string quoted at both ends is kept as it is. For a b, both quotes are
                    // added. For "a b, only a closing quote is added. For a b", only an opening
                    // quote is added. Quotes inside the string are left alone.
                    if (!isQuoteHead || !isQuoteTail)
                    {
                        if (!isQuoteHead && !isQuoteTail)
                        {
                            str = Quote + str + Quote;
                        }
                        else if (!isQuoteHead)
                        {
                            str = Quote + str;
                        }
                        else
                        {
                            str = str + Quote;
                        }
                    }
                }
            }

            return str;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
