/*
 * Turns a RimdPlus value into an icon glyph string, chosen from the table for the current Font.
 * Two frozen tables map the same five operations to a character in each icon font. A value that is
 * not a RimdPlus, an operation with no entry, or an unknown font yields
 * DependencyProperty.UnsetValue, so the binding uses its fallback value or the target property's
 * default.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Vallavan.Graph;

namespace IxdaRio.Converters;

public sealed class RimdToGlyphConverter : IValueConverter
{
    /// <summary>
    /// The tables are frozen once at type initialization and are read-only afterwards. A key left
    /// out of one table makes that font show nothing for that operation.
    /// </summary>
    private static readonly FrozenDictionary<RimdPlus, string> fluentUiSystemIcons_Regular = new Dictionary<RimdPlus,string>
    {
        [RimdPlus.Read] = "\uE5F1",
        [RimdPlus.Insert] = "\uF108",
        [RimdPlus.Modify] = "\uF3DC",
        [RimdPlus.Delete] = "\uEBCF",
        [RimdPlus.Rename] = "\uF668",
    }.ToFrozenDictionary();
    
    
    private static readonly FrozenDictionary<RimdPlus, string> segoeFluentIcons = new Dictionary<RimdPlus,string>
    {
        [RimdPlus.Read] = "\uE7B3",
        [RimdPlus.Insert] = "\uE710",
        [RimdPlus.Modify] = "\uE70F",
        [RimdPlus.Delete] = "\uE738",
        [RimdPlus.Rename] = "\uE8AC",
    }.ToFrozenDictionary();
    
    /// <summary>
    /// Set per converter instance, typically in XAML; if left unset, FluentUiSystemIcons is used.
    /// </summary>
    public IconFont Font { get; set; } = IconFont.FluentUiSystemIcons;
    
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value is RimdPlus rimd
            ? Font switch
            {
                IconFont.SegoeFluentIcons => segoeFluentIcons.TryGetValue(rimd, out var found) ? found : DependencyProperty.UnsetValue,
                IconFont.FluentUiSystemIcons => fluentUiSystemIcons_Regular.TryGetValue(rimd, out var found) ? found : DependencyProperty.UnsetValue,
                _ => DependencyProperty.UnsetValue
            }
        : DependencyProperty.UnsetValue;
    }
    
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Returning UnsetValue tells WPF that no value is written back to the source.
        return DependencyProperty.UnsetValue;
    }
}
