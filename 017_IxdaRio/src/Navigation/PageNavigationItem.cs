using System.Windows.Media;

using CommunityToolkit.Mvvm.ComponentModel;

using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Navigation;

/// <summary>
/// Represents a single navigation entry in the sidebar's grouped navigation list. Items are ordered by
/// their position in <see cref="PrismPages"/>, so each
/// kind appears once and in a predictable order.
/// </summary>
public sealed partial class PageNavigationItem : ObservableObject
{
    /// <summary>
    /// Generated observable property, so the sidebar template can restyle the entry and swap to the
    /// selected glyph when selection moves.
    /// </summary>
    [ObservableProperty]
    public partial bool IsSelected { get; set; }

    /// <summary>
    /// Gets the kind of page this entry navigates to.
    /// </summary>
    public required PrismPageKind PageKind { get; init; }

    /// <summary>
    /// Gets the original title of the page, which is also adjusted for the current Working Mode.
    /// </summary>
    public required string Title { get; init; }

    /// <summary>
    /// Starts visible; toggling it hides the entry without removing it, keeping each kind's
    /// position in the list stable.
    /// </summary>
    [ObservableProperty]
    public partial bool IsVisible { get; set; } = true;

    /// <summary>
    /// Gets the optional description shown alongside the title in grouped (VS Code style) navigation.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets the optional Segoe MDL2 glyph displayed next to the title.
    /// </summary>
    public string? IconGlyph { get; init; }

    /// <summary>
    /// Gets the optional font used for <see cref="IconGlyph"/>.
    /// </summary>
    public FontFamily? IconFontFamily { get; init; }

    /// <summary>
    /// Gets the optional Segoe MDL2 glyph displayed next to the title when the page is selected.
    /// </summary>
    public string? SelectedIconGlyph { get; init; }

    /// <summary>
    /// Gets the optional font used for <see cref="SelectedIconGlyph"/>.
    /// </summary>
    public FontFamily? SelectedIconFontFamily { get; init; }

    /// <summary>
    /// Gets the optional tooltip shown when hovering over the navigation entry instead of the full
    /// <see cref="Title"/>.
    /// </summary>
    public string? ToolTip { get; init; }
}
