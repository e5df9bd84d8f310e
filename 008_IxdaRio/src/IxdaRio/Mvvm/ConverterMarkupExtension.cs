/*
 * XAML markup extension base that returns one lazily created T, shared by every use, while
 * subclasses supply Convert and ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxdaRio.Mvvm
{
    public abstract class ConverterMarkupExtension<T> : MarkupExtension, IValueConverter where T : class, new()
    {
        /// <summary>
        /// Static in a generic class, so each closed type such as ConverterMarkupExtension&lt;X&gt;
        /// keeps its own cached instance.
        /// </summary>
        private static T? _converter;

        public abstract object? Convert(object? value, Type targetType, object parameter, CultureInfo culture);

        public abstract object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new T());
        }
    }
}
