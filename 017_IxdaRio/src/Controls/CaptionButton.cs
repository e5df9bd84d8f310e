using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// A button which represents the minimize, maximize, and close buttons that appear
/// in the title bar in a desktop environment.
/// </summary>
public class CaptionButton : Button
{
    public Thickness IconMargin
    {
        // The margin around the caption glyph; it defaults to zero on every side.
        get => (Thickness)GetValue(IconMarginProperty);
        set => SetValue(IconMarginProperty, value);
    }

    public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register(
        "IconMargin",
        typeof(Thickness),
        typeof(CaptionButton),
        new PropertyMetadata(new Thickness()));
}
