/*
 * Maps Visibility to a boolean for two-way bindings. Visible reads as true, and Hidden or
 * Collapsed as false. Writing back turns true into Visible and false into Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Vallavan.Controls
{
    public sealed class VisibilityToNullableBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,  System.Globalization.CultureInfo culture) =>
            value is Visibility visibility
                ? (object)(visibility == Visibility.Visible)
                : Binding.DoNothing;

        /// <summary>
        /// A null or non-bool value returns Binding.DoNothing, which leaves the source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,  System.Globalization.CultureInfo culture) =>
            value is bool
                ? (object)((bool?)value == true ? Visibility.Visible : Visibility.Collapsed)
                : Binding.DoNothing;
    }
}
