/*
 * Provides one shared, observable set of code font settings through Current, so bound views update
 * when a property changes. It also defines a component resource key for the code font family.
 */
using System.Windows;
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.Resources;

public sealed partial class CodeFont : ObservableObject
{
    /// <summary>
    /// The private constructor leaves the static Current as the only instance.
    /// </summary>
    private CodeFont()
    {
    }

    [ObservableProperty]
    public partial FontFamily Family { get; set; } = new("Consolas,Courier,Courier New");

    [ObservableProperty]
    public partial FontFamily ItalicFamily { get; set; } = new("Consolas,Courier,Courier New");

    [ObservableProperty]
    public partial double Size { get; set; } = 12.0;

    [ObservableProperty]
    public partial double LineHeight { get; set; } = 19.0;

    public static CodeFont Current { get; } = new();
}

public static class ResourceKeys
{
    /// <summary>
    /// The key is tied to the ResourceKeys type, so resource dictionaries and lookups match it by
    /// type and name.
    /// </summary>
    public static readonly ComponentResourceKey CodeFontFamily = new(typeof(ResourceKeys), "CodeFontFamily");
}
