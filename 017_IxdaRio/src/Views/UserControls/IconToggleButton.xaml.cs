/*
 * Toggle button variant of the icon button that registers a font plus separate unchecked and
 * checked glyph strings, none with a default value. As in the icon button, a ToolTip changed to a
 * non-empty string becomes the UI Automation name only while that name is still empty.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

/// <summary>
///     Interaction logic for IconToggleButton.xaml
/// </summary>
public partial class IconToggleButton : ToggleButton
{
    /// <summary>
    /// Readonly, so these can be assigned only in the static constructor below.
    /// </summary>
    public static readonly DependencyProperty IconFontProperty;
    public static readonly DependencyProperty UncheckedGlyphProperty;
    public static readonly DependencyProperty CheckedGlyphProperty;

    static IconToggleButton()
    {
        // No default, so IconFont stays null until set, unlike the icon button's default font.
        IconFontProperty = DependencyProperty.Register("IconFont", typeof(FontFamily), typeof(IconToggleButton),
                new PropertyMetadata());
        UncheckedGlyphProperty = DependencyProperty.Register("UncheckedGlyph", typeof(string), typeof(IconToggleButton),
                new PropertyMetadata());
        CheckedGlyphProperty = DependencyProperty.Register("CheckedGlyph", typeof(string), typeof(IconToggleButton),
                new PropertyMetadata());
        // Merges the callback into FrameworkElement's ToolTip metadata for this type only, keeping
        // the base callbacks in place.
        ToolTipProperty.OverrideMetadata(typeof(IconToggleButton),
                new FrameworkPropertyMetadata(OnToolTipChanged)); // needs unsealed base prop
    }

    static void OnToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Checks that the name is empty before the tooltip text, so an existing name is never
        // overwritten. For example, ToolTip "Pin" sets the name to Pin; later changing it to
        // "Unpin", or clearing it to null or empty, leaves Pin in place.
        if (d is IconToggleButton self && string.IsNullOrEmpty(AutomationProperties.GetName(self))
            && e.NewValue is string text && !string.IsNullOrEmpty(text))
        {
            AutomationProperties.SetName(self, text);
        }
    }

    public IconToggleButton()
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
    public string UncheckedGlyph
    {
        get => (string)GetValue(UncheckedGlyphProperty);
        set => SetValue(UncheckedGlyphProperty, value);
    }

    [Category("Icon")]
    public string CheckedGlyph
    {
        get => (string)GetValue(CheckedGlyphProperty);
        set => SetValue(CheckedGlyphProperty, value);
    }
}
