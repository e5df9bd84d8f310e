/*
 * Scales a bound number by a factor and clamps it, taking the parameter as factor;min;max and
 * returning an invariant-culture string. Missing or unparsable parts become null and are skipped,
 * so "2" only doubles the value. With value 200 and "0.5;50;80", 200 times 0.5 gives 100, which is
 * clamped to 80 and returned as "80". As a markup extension, every use gets one shared instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxdaRio.Mvvm;

[ValueConversion(typeof(string), typeof(string))]
public sealed class RatioConverter : MarkupExtension, IValueConverter
{
    // singleton
    private static RatioConverter? _instance;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var expressions = System.Convert.ToString(parameter)?.Split(';');
        if (expressions is null)
            return default;     // binding error

        double?
            a = default,
            b = default,
            c = default;

        var ic = CultureInfo.InvariantCulture;

        if (expressions.Length >= 1)
            a = formula(expressions[0]);

        if (expressions.Length >= 2)
            b = formula(expressions[1]);
        if (expressions.Length >= 3)
            c = formula(expressions[2]);

        // With no factor the value is multiplied by 1.
        double d = (System.Convert.ToDouble(value)) * (a ?? 1);

        // A comparison with a null bound is false, so a missing minimum or maximum leaves d
        // unchanged.
        if (d < b)
            d = (double)b;

        if (d > c)
            d = (double)c;

        return d.ToString("G0", CultureInfo.InvariantCulture);

        double? formula(string? s)                  // local function
        {
            if (s is null)
                return null;
            // NumberStyles.Any with the invariant culture accepts dot decimals, thousands
            // separators and signs.
            if (double.TryParse(s, System.Globalization.NumberStyles.Any, ic, out double d))
                return d;
            return default;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// get singleton instance
    /// </summary>
    /// <param name="serviceProvider"></param>
    /// <returns>
    /// <see langword="this"/> single instance
    /// </returns>
    public override object ProvideValue(IServiceProvider serviceProvider) =>
        _instance ??= new RatioConverter();
}
