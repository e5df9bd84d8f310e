/*
 * An Expander subclass that adds a title, a description and an icon given as a font family plus a
 * glyph string. These four values are plain dependency properties with null defaults and no change
 * callbacks, so nothing in this class reacts to them; they only hold values for bindings to read.
 * Child content written in XAML goes into Content because of the ContentProperty attribute.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Controls;

[ContentProperty(nameof(Content))]
public partial class SettingExpander : Expander
{
    public SettingExpander()
    {
        // Loads the markup compiled into this partial class; without this call the control's own
        // visual content is not built.
        this.InitializeComponent();
    }

    /// <summary>
    /// Category groups these properties under Setting in a designer's property grid and has no
    /// effect at run time.
    /// </summary>
    [Category("Setting")]
    public string? Title
    {
        get
        {
            return (string?)this.GetValue(TitleProperty);
        }

        set
        {
            this.SetValue(TitleProperty, value);
        }
    }

    [Category("Setting")]
    public string? Description
    {
        get
        {
            return (string?)this.GetValue(DescriptionProperty);
        }

        set
        {
            this.SetValue(DescriptionProperty, value);
        }
    }

    [Category("Setting")]
    public FontFamily? IconFontFamily
    {
        get { return (FontFamily?)this.GetValue(IconFontFamilyProperty); }
        set { this.SetValue(IconFontFamilyProperty, value); }
    }

    [Category("Setting")]
    public string? IconGlyph
    {
        get { return (string?)this.GetValue(IconGlyphProperty); }
        set { this.SetValue(IconGlyphProperty, value); }
    }

    /// <summary>
    /// Each wrapper above only calls GetValue or SetValue. XAML, styles and bindings set the
    /// dependency property directly, so their values behave the same as values set through the
    /// wrapper.
    /// </summary>
    public static DependencyProperty IconFontFamilyProperty { get; } =
        DependencyProperty.Register(
            nameof(IconFontFamily),
            typeof(FontFamily),
            typeof(SettingExpander),
            new PropertyMetadata(null));

    public static DependencyProperty IconGlyphProperty { get; } =
        DependencyProperty.Register(
            nameof(IconGlyph),
            typeof(string),
            typeof(SettingExpander),
            new PropertyMetadata(null));

    public static DependencyProperty TitleProperty { get; } =
       DependencyProperty.Register(
           nameof(Title),
           typeof(string),
           typeof(SettingExpander),
           new PropertyMetadata(null));

    public static DependencyProperty DescriptionProperty { get; } =
      DependencyProperty.Register(
          nameof(Description),
          typeof(string),
          typeof(SettingExpander),
          new PropertyMetadata(null));

}
