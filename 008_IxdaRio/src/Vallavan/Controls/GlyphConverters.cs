/*
 * Picks the first character from a candidate list that a given font can draw, so a binding can
 * fall back across glyphs. The Segoe MDL2 Assets subclass supplies a checker for that font.
 */
using System;
using System.Windows.Data;

using Serilog;

namespace Vallavan.Controls
{
    public abstract class GlyphSelectorConverter : IValueConverter
    {
        private readonly GlyphChecker _checker;

        public GlyphSelectorConverter(GlyphChecker checker)
        {
            if (checker == null)
                Serilog.Log.Error($"GlyphSelectorConverter constructed with null instead of a GlyphChecker instance.");

            _checker = checker;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Candidates come from the parameter string, in order. If the first is missing from
            // the font, the second is tried. No match, a non-string parameter or a null checker
            // yields null.
            if (parameter is string glyphs)
                foreach (var c in glyphs)
                    if (_checker?.ContainsCharacterGlyph(c) ?? false)
                        return c;

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => null;
    }

    public sealed class SegoeMDL2AssetsGlyphSelectorConverter : GlyphSelectorConverter
    {
        public SegoeMDL2AssetsGlyphSelectorConverter() : base(new GlyphChecker("Segoe MDL2 Assets")) {}
    }
}
