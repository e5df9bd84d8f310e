/*
 * Scales a bound number by a ratio and clamps it, reading the parameter as "ratio;min;max" in
 * invariant culture. The result is returned as an invariant-culture string. As a markup extension
 * it can be used inline in XAML, where it hands out one shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Vallavan.Controls
{
    [ValueConversion(typeof(string), typeof(string))]
    public sealed class RatioConverter : MarkupExtension, IValueConverter
    {
        private static RatioConverter _instance;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var numbers = (System.Convert.ToString(parameter)).Split(';');
            double? ratio  = null;
            double? minVal = null;
            double? maxVal = null;
            CultureInfo invariantCulture = CultureInfo.InvariantCulture;

            double? Parse(string s) =>
                string.IsNullOrWhiteSpace(s)
                    ? null
                    : double.TryParse
                        (
                            s,
                            NumberStyles.Any,
                            invariantCulture,
                            out double result
                        )
                            ? result
                            : null;

            // Missing or unparseable parts stay null. No ratio means 1, and a null bound skips its
            // clamp because lifted comparisons with null are false.
            if (numbers.Length >= 1) ratio  = Parse(numbers[0]);
            if (numbers.Length >= 2) minVal = Parse(numbers[1]);
            if (numbers.Length >= 3) maxVal = Parse(numbers[2]);

            // For example, value 300 with "0.5;10;100" gives 150, which is clamped to "100". Value
            // 4 with "2" gives "8".
            double v = System.Convert.ToDouble(value) * (ratio ?? 1d);
            if (v < minVal) v = minVal.Value;
            if (v > maxVal) v = maxVal.Value;

            return v.ToString("G0", CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        public override object ProvideValue(IServiceProvider serviceProvider) =>
            _instance ??= new RatioConverter();
    }
}
