/*
 * Answers whether a font has a glyph for a character. It loads the font's glyph typeface once at
 * construction and keeps that typeface's character-to-glyph map. Construction does not throw: any
 * failure, including a typeface without a glyph typeface, is logged and leaves the map null. After
 * that, every lookup reports false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Vallavan.Controls
{
    public sealed class GlyphChecker
    {
        /// <summary>
        /// Keyed by character code; stays null when either constructor failed.
        /// </summary>
        private readonly IDictionary<int, ushort> _map;

        public GlyphChecker(string fontFamilyName) : this(fontFamilyName, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal) {}

        public GlyphChecker(string fontFamilyName, FontStyle style, FontWeight weight, FontStretch stretch)
        {
            try
            {
                var fontFamily = new FontFamily(fontFamilyName);
                var typeface = new Typeface(fontFamily, style, weight, stretch);

                if (typeface.TryGetGlyphTypeface(out var glyph))
                    _map = glyph.CharacterToGlyphMap;
                else 
                    throw new Exception($"Could not find glyph typeface for font family {fontFamilyName}.");
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, $"Error constructing GlyphChecker: {ex.Message}");
            }
        }

        public GlyphChecker(Typeface typeface)
        {
            try
            {
                if (typeface.TryGetGlyphTypeface(out var glyph))
                    _map = glyph.CharacterToGlyphMap;
                else
                    throw new Exception($"Could not find glyph typeface for font family {typeface.FontFamily?.FamilyNames}.");
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, $"Error constructing GlyphChecker: {ex.Message}");
            }
        }

        /// <summary>
        /// The char widens to its UTF-16 code unit value for the lookup. A null map gives false
        /// instead of throwing.
        /// </summary>
        public bool ContainsCharacterGlyph(char character) => _map?.ContainsKey(character) ?? false;
    }
}
