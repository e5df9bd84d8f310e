using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Controls;

/// <summary>
/// Defines a type that can be used to toggle a flyout panel
/// </summary>
public partial class FlyoutToggleButton
    : UserControl
{
    /// <summary>
    /// Identifies the <see cref="Glyph"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty GlyphProperty =
        DependencyProperty.Register(
            nameof(Glyph), typeof(string), typeof(FlyoutToggleButton),
            new PropertyMetadata(string.Empty));

    /// <summary>
    /// Identifies the <see cref="IconFont"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IconFontProperty =
        DependencyProperty.Register(
            nameof(IconFont), typeof(FontFamily), typeof(FlyoutToggleButton));

    /// <summary>
    /// Identifies the <see cref="Label"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register(
            nameof(Label), typeof(string), typeof(FlyoutToggleButton),
            new PropertyMetadata(string.Empty));

    /// <summary>
    /// Identifies the <see cref="FlyoutToolTip"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty FlyoutToolTipProperty =
        DependencyProperty.Register(
            nameof(FlyoutToolTip), typeof(string), typeof(FlyoutToggleButton));

    /// <summary>
    /// Identifies the <see cref="ButtonPadding"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ButtonPaddingProperty =
        DependencyProperty.Register(
            nameof(ButtonPadding), typeof(Thickness), typeof(FlyoutToggleButton),
            new PropertyMetadata(new Thickness(8, 4, 8, 4)));

    /// <summary>
    /// Identifies the <see cref="PopupContent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PopupContentProperty =
        DependencyProperty.Register(
            nameof(PopupContent), typeof(object), typeof(FlyoutToggleButton));

    /// <summary>
    /// Identifies the <see cref="PopupMinWidth"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PopupMinWidthProperty =
        DependencyProperty.Register(
            nameof(PopupMinWidth), typeof(double), typeof(FlyoutToggleButton),
            new PropertyMetadata(240d));

    /// <summary>
    /// Identifies the <see cref="PopupPadding"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PopupPaddingProperty =
        DependencyProperty.Register(
            nameof(PopupPadding), typeof(Thickness), typeof(FlyoutToggleButton),
            new PropertyMetadata(new Thickness(8, 6, 8, 6)));

    /// <summary>
    /// Initializes a new instance of the <see cref="FlyoutToggleButton"/> class.
    /// </summary>
    public FlyoutToggleButton() : base()
    {
        // The XAML binds its parts to the dependency properties below, so the defaults registered
        // here show until a caller sets them.
        InitializeComponent();
    }


    /// <summary>
    /// Gets or sets the flyout button glyph property.
    /// </summary>
    public string Glyph
    {
        // Defaults to an empty string rather than null, so the template binding always receives
        // text.
        get => (string)GetValue(GlyphProperty);
        set => SetValue(GlyphProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout button icon font property.
    /// </summary>
    public FontFamily IconFont
    {
        // No default is registered, so this is null until set and the glyph then uses the
        // inherited font.
        get => (FontFamily)GetValue(IconFontProperty);
        set => SetValue(IconFontProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout button label property.
    /// </summary>
    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout button tooltip property.
    /// </summary>
    public string FlyoutToolTip
    {
        // No default is registered, so this tooltip is null until set.
        get => (string)GetValue(FlyoutToolTipProperty);
        set => SetValue(FlyoutToolTipProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout button padding property.
    /// </summary>
    public Thickness ButtonPadding
    {
        // Default is 8 left and right, 4 top and bottom.
        get => (Thickness)GetValue(ButtonPaddingProperty);
        set => SetValue(ButtonPaddingProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout's content.
    /// </summary>
    public object PopupContent
    {
        // Any object is accepted and shown through the popup's content presenter.
        get => GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout's border's minimum width.
    /// </summary>
    public double PopupMinWidth
    {
        // Default minimum width is 240 device-independent units.
        get => (double)GetValue(PopupMinWidthProperty);
        set => SetValue(PopupMinWidthProperty, value);
    }

    /// <summary>
    /// Gets or sets the flyout's content padding.
    /// </summary>
    public Thickness PopupPadding
    {
        // Default is 8 left and right, 6 top and bottom.
        get => (Thickness)GetValue(PopupPaddingProperty);
        set => SetValue(PopupPaddingProperty, value);
    }
}
