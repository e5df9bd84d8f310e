/*
 * Defines a settings row control whose title, description, icon, experimental flag and corner
 * radius are dependency properties, so XAML can set or bind them and the control's template can
 * read them. Because SettingContent is marked as the content property, content written between the
 * card's XAML tags becomes SettingContent. Each CLR property only wraps GetValue and SetValue on
 * its static DependencyProperty, and no property has a change callback. Each default comes from
 * its PropertyMetadata: null for the reference types, false for IsExperimental, and zero on every
 * corner for CornerRadius.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

[ContentProperty(nameof(SettingContent))]
public partial class SettingsCard : UserControl
{
    public SettingsCard()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The Setting category groups these properties together in a designer's property grid.
    /// </summary>
    [Category("Setting")]
    public CornerRadius CornerRadius
    {
        get => (CornerRadius) GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }
    /// <summary>
    /// Static registrations run once per type, before any card is built; registering the same name
    /// twice on this owner would throw, so each name appears once.
    /// </summary>
    public static DependencyProperty CornerRadiusProperty { get; } = DependencyProperty.Register(
        nameof(CornerRadius), typeof(CornerRadius), typeof(SettingsCard), new PropertyMetadata(default(CornerRadius)));


    [Category("Setting")]
    public string Title
    {
        get => (string) GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    /// <summary>
    /// Null until set, so the template decides which font the glyph uses when none is given.
    /// </summary>
    public static DependencyProperty IconFontFamilyProperty { get; } = DependencyProperty.Register(
        nameof(IconFontFamily), typeof(FontFamily), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public FontFamily IconFontFamily
    {
        get => (FontFamily) GetValue(IconFontFamilyProperty);
        set => SetValue(IconFontFamilyProperty, value);
    }
    public static DependencyProperty IconGlyphProperty { get; } = DependencyProperty.Register(
        nameof(IconGlyph), typeof(string), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public string IconGlyph
    {
        get => (string) GetValue(IconGlyphProperty);
        set => SetValue(IconGlyphProperty, value);
    }
    /// <summary>
    /// Registered apart from its wrapper property, which is allowed because static initializers
    /// finish before an instance can call GetValue.
    /// </summary>
    public static DependencyProperty TitleProperty { get; } = DependencyProperty.Register(
        nameof(Title), typeof(string), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public bool IsExperimental
    {
        get => (bool) GetValue(IsExperimentalProperty);
        set => SetValue(IsExperimentalProperty, value);
    }
    /// <summary>
    /// A false default shows no experimental marking unless a page opts in.
    /// </summary>
    public static DependencyProperty IsExperimentalProperty { get; } = DependencyProperty.Register(
        nameof(IsExperimental), typeof(bool), typeof(SettingsCard), new PropertyMetadata(false));


    [Category("Setting")]
    public string Description
    {
        get => (string) GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }
    public static DependencyProperty DescriptionProperty { get; } = DependencyProperty.Register(
        nameof(Description), typeof(string), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public Brush DescriptionForeground
    {
        get => (Brush) GetValue(DescriptionForegroundProperty);
        set => SetValue(DescriptionForegroundProperty, value);
    }
    /// <summary>
    /// Null until set, so the description takes whatever foreground the template supplies by
    /// default.
    /// </summary>
    public static DependencyProperty DescriptionForegroundProperty { get; } = DependencyProperty.Register(
        nameof(DescriptionForeground), typeof(Brush), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public object? SettingContent
    {
        get => GetValue(SettingContentProperty);
        set => SetValue(SettingContentProperty, value);
    }
    /// <summary>
    /// Typed as object so a card can host any control or value, such as a toggle or combo box, as
    /// its setting.
    /// </summary>
    public static DependencyProperty SettingContentProperty { get; } = DependencyProperty.Register(
        nameof(SettingContent), typeof(object), typeof(SettingsCard), new PropertyMetadata((object?)null));


    [Category("Setting")]
    public object? DescriptionContent
    {
        get => GetValue(DescriptionContentProperty);
        set => SetValue(DescriptionContentProperty, value);
    }
    /// <summary>
    /// A second content slot, separate from SettingContent, so the description area can hold richer
    /// content than plain Description text.
    /// </summary>
    public static DependencyProperty DescriptionContentProperty { get; } = DependencyProperty.Register(
        nameof(DescriptionContent), typeof(object), typeof(SettingsCard), new PropertyMetadata((object?)null));
}
