/*
 * Turns a bound collection into a sequence with a separator object between neighbouring items. A
 * value that is not a collection passes through unchanged.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public sealed class CommaSeparatedConverter : IValueConverter
    {
        public static IEnumerable CommaSeparated(IEnumerable items, Func<object> separator)
        {
            var first = true;

            foreach (var item in items)
            {
                // Separators go only between items, never before the first or after the last. For
                // example, [a, b, c] yields a, sep, b, sep, c, and an empty collection yields
                // nothing.
                if (!first) yield return separator();
                first = false;
                yield return item;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is IEnumerable items
                ? CommaSeparated(items, () => parameter ?? new CommaViewModel())
                : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
