/*
 * A Button subclass that loads its XAML and exposes an icon font, a glyph string and a scale as
 * dependency properties. The defaults are the "FluentSystemIcons-Regular" family, a null glyph and
 * a scale of 1.0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace IxdaRio;

public partial class IconButton : Button {
    public IconButton() {
        InitializeComponent();
    }

    /// <summary>
    /// The default FontFamily is created once at registration and shared by every IconButton that
    /// leaves IconFont unset.
    /// </summary>
    public static readonly DependencyProperty IconFontProperty =
        DependencyProperty.Register(
            "IconFont",
            typeof(FontFamily),
            typeof(IconButton),
            new PropertyMetadata(new FontFamily("FluentSystemIcons-Regular"))
        );

    [System.ComponentModel.Category("Icon")]
    public FontFamily IconFont {
        get => (FontFamily)GetValue(IconFontProperty);
        set => SetValue(IconFontProperty, value);
    }

    public static readonly DependencyProperty GlyphProperty =
        DependencyProperty.Register(
            "Glyph",
            typeof(string),
            typeof(IconButton),
            new PropertyMetadata(null)
        );

    [System.ComponentModel.Category("Icon")]
    public string? Glyph {
        get => (string?)GetValue(GlyphProperty);
        set => SetValue(GlyphProperty, value);
    }

    /// <summary>
    /// The default must be a double literal because the property type is double; an int default
    /// would make registration throw.
    /// </summary>
    public static readonly DependencyProperty ScaleProperty =
        DependencyProperty.Register(
            "Scale",
            typeof(double),
            typeof(IconButton),
            new PropertyMetadata(1.0)
        );

    [System.ComponentModel.Category("Icon")]
    public double Scale {
        get => (double)GetValue(ScaleProperty);
        set => SetValue(ScaleProperty, value);
    }
}
