/*
 * Formats DateOnly, DateTime and DateTimeOffset values as short date text through
 * Stripe.ShortInvoiceDateFormat, for one-way bindings only. Any other value falls back to its
 * ToString, and null gives null. The converter has no state, so the static Default instance can be
 * shared by every binding.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Vallavan.Basis;

namespace IxdaRio.Converters
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    [ValueConversion(typeof(DateOnly), typeof(string))]
    [ValueConversion(typeof(DateTimeOffset), typeof(string))]
    public sealed class DateFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value switch {
                DateOnly date => Stripe.ShortInvoiceDateFormat(date),
                DateTime date => Stripe.ShortInvoiceDateFormat(date),
                DateTimeOffset date => Stripe.ShortInvoiceDateFormat(date),
                _ => value?.ToString()
            };
        }
        
        /// <summary>
        /// Implemented explicitly, so ConvertBack is not on the class's public surface; a two-way
        /// binding makes it throw.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("DateFormatConverter can only be used in OneWay bindings");
        }
        
        /// <summary>
        /// One shared instance is enough because Convert reads no instance state.
        /// </summary>
        public static readonly DateFormatConverter Default = new();
    }
}
