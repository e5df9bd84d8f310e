/*
 * Picks, from candidate characters passed as the converter parameter, the first one a given font
 * has a glyph for. GlyphChecker resolves a font family or typeface to its glyph typeface and keeps
 * that font's character-to-glyph map. The abstract converter asks it about each character in
 * order, and the sealed subclass binds it to Segoe MDL2 Assets. A font that cannot be resolved is
 * logged instead of thrown, and then no character matches.
 */
namespace IxdaRio.Mvvm;


using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

public sealed class GlyphChecker
{
    #region Constructors

    public GlyphChecker( string fontFamilyName ) : this( fontFamilyName, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal )
    {
    }

    /// <summary>
    /// The exception thrown inside the try is caught by its own handler, so a missing family or
    /// glyph typeface only logs and leaves _map null.
    /// </summary>
    public GlyphChecker( string fontFamilyName, FontStyle style, FontWeight weight, FontStretch stretch )
    {
        try
        {
            FontFamily family = new( fontFamilyName );
            _typeface = new Typeface( family, style, weight, stretch );

            if ( _typeface.TryGetGlyphTypeface( out glyphTypeface ) )
                _map = glyphTypeface.CharacterToGlyphMap;
            else
                throw new Exception( $"Could not find glyph typeface for font family {fontFamilyName}." );
        }
        catch ( Exception x ) { Serilog.Log.Error( x, $"Error constructing GlyphChecker: {x.Message}" ); }
    }

    public GlyphChecker( Typeface typeface )
    {
        _typeface = typeface;

        try
        {
            if ( _typeface.TryGetGlyphTypeface( out glyphTypeface ) )
                _map = glyphTypeface.CharacterToGlyphMap;
            else
                throw new Exception( $"Could not find glyph typeface for font family {typeface?.FontFamily?.FamilyNames}." );
        }
        catch ( Exception x ) { Serilog.Log.Error( x, $"Error constructing GlyphChecker: {x.Message}" ); }
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Each char is looked up by its UTF-16 code unit; with no map, every character reports false.
    /// </summary>
    public bool ContainsCharacterGlyph( char character ) => _map?.ContainsKey( character ) ?? false;

    #endregion Public Methods

    private readonly Typeface _typeface;
    private readonly GlyphTypeface glyphTypeface;
    private readonly IDictionary<int, ushort>? _map;
}

public abstract class GlyphSelectorConverter : IValueConverter
{

    public GlyphSelectorConverter( GlyphChecker checker )
    {
        if ( checker == null )
            Serilog.Log.Error( $"{nameof( GlyphSelectorConverter )} constructed with null instead of a {nameof( GlyphChecker )} instance." );

        _checker = checker!;
    }

    /// <summary>
    /// The bound value is ignored. It returns the first character of the parameter string that has
    /// a glyph, boxed as a char. It returns null when none matches, the parameter is not a string,
    /// or the checker is null.
    /// </summary>
    public object? Convert( object? value, Type targetType, object? parameter, CultureInfo culture )
    {
        if ( parameter is string s)
        {
            foreach ( char c in s )
            {
                if ( _checker?.ContainsCharacterGlyph( c ) ?? false )
                    return c;
            }
        }

        return null;
    }

    public object? ConvertBack( object? value, Type targetType, object? parameter, CultureInfo culture ) => null;

    private readonly GlyphChecker _checker;
}

public sealed class SegoeMDL2AssetsGlyphSelectorConverter : GlyphSelectorConverter
{
    #region Constructors

    public SegoeMDL2AssetsGlyphSelectorConverter() : base( new GlyphChecker( "Segoe MDL2 Assets" ) )
    {
    }

    #endregion Constructors
}
