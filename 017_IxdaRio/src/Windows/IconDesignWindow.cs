/*
 * Shows every character an icon font maps beyond the control range, each with its code point in
 * hexadecimal, using the font's first typeface. A font without a glyph table shows a single
 * message instead.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Windows;

/// <summary>
/// The glyphs of an icon font, each with its code point (hexadecimal, as the XAML glyph
/// references write it); a glyph's tooltip is its code point too.
/// </summary>
public sealed class IconDesignWindow : Window
{
    public IconDesignWindow(FontFamily font)
    {
        Title = $"Icons of {font.Source}";
        Width = 1000;
        Height = 750;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        var glyphs = new WrapPanel { Margin = new Thickness(8) };
        // Only the first typeface is read, and a font with none gets the message.
        var typeface = font.GetTypefaces().FirstOrDefault();
        if (typeface != null && typeface.TryGetGlyphTypeface(out var glyphTypeface))
        {
            // Code points up to 0x20 (space and control characters) are skipped, and the rest are
            // sorted ascending.
            foreach (var codePoint in glyphTypeface.CharacterToGlyphMap.Keys.Where(c => c > 0x20).OrderBy(c => c))
            {
                // X4 pads the code to at least four hex digits: 65 gives 0041, and 0x1F600 keeps
                // its five digits.
                var code = $"{codePoint:X4}";
                var cell = new StackPanel { Width = 72, Margin = new Thickness(4), ToolTip = code };
                cell.Children.Add(new TextBlock { Text = char.ConvertFromUtf32(codePoint), FontFamily = font, FontSize = 24, HorizontalAlignment = HorizontalAlignment.Center });
                cell.Children.Add(new TextBlock { Text = code, FontSize = 10, HorizontalAlignment = HorizontalAlignment.Center });
                glyphs.Children.Add(cell);
            }
        }
        else
        {
            glyphs.Children.Add(new TextBlock { Text = $"The font {font.Source} has no glyph table on this system." });
        }
        Content = new ScrollViewer { Content = glyphs };
    }
}
