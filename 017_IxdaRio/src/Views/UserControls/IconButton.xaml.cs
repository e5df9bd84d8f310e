/*
 * Icon button whose font, glyph and scale dependency properties are registered in a static
 * constructor. A change of ToolTip to a non-empty string is copied into the UI Automation name,
 * but only while that name is empty, so automation clients get a name without replacing one set
 * elsewhere.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

/// <summary>
///     Interaction logic for IconButton.xaml
/// </summary>
public partial class IconButton : Button
{
    /// <summary>
    /// Readonly, so these can be assigned only in the static constructor below.
    /// </summary>
    public static readonly DependencyProperty IconFontProperty;
    public static readonly DependencyProperty GlyphProperty;
    public static readonly DependencyProperty ScaleProperty;

    static IconButton()
    {
        // The default FontFamily is one instance shared by every IconButton that sets no font.
        IconFontProperty = DependencyProperty.Register("IconFont", typeof(FontFamily), typeof(IconButton),
                new PropertyMetadata(new FontFamily("FluentSystemIcons-Regular")));
        GlyphProperty = DependencyProperty.Register("Glyph", typeof(string), typeof(IconButton),
                new PropertyMetadata());
        // The default must be a double literal, because registration rejects a default whose type
        // differs from the property type.
        ScaleProperty = DependencyProperty.Register("Scale", typeof(double), typeof(IconButton),
                new PropertyMetadata(defaultValue: 1d));
        // The callback is merged into FrameworkElement's ToolTip metadata for IconButton only;
        // other elements are unaffected.
        ToolTipProperty.OverrideMetadata(typeof(IconButton),
                new FrameworkPropertyMetadata(OnToolTipChanged)); // needs unsealed base prop
    }

    static void OnToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Only string tooltips count; ToolTip objects or other content are ignored. For example,
        // ToolTip "Save" sets the name to Save, and a later "Save all" leaves it at Save because
        // the name is no longer empty.
        if (d is IconButton self && string.IsNullOrEmpty(AutomationProperties.GetName(self))
            && e.NewValue is string text && !string.IsNullOrEmpty(text))
        {
            AutomationProperties.SetName(self, text);
        }
    }

    public IconButton()
    {
        InitializeComponent();
    }

    [Category("Icon")]
    public FontFamily IconFont
    {
        get => (FontFamily)GetValue(IconFontProperty);
        set => SetValue(IconFontProperty, value);
    }

    [Category("Icon")]
    public string Glyph
    {
        get => (string)GetValue(GlyphProperty);
        set => SetValue(GlyphProperty, value);
    }

    [Category("Icon")]
    public double Scale
    {
        get => (double)GetValue(ScaleProperty);
        set => SetValue(ScaleProperty, value);
    }
}
