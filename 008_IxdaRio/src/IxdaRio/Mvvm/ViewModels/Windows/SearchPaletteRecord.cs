/*
 * Immutable records that carry search palette data: owners, recent items paired with an object
 * reference, bits of text, requests, pins and modes, all with value equality.
 */
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed record SearchPaletteOwner(string Kind, string Number, string Name);

public sealed record SearchPaletteRecent(object Item, ObjectReference Object);

public sealed record SearchPalettePrefix(string Text);

public sealed record SearchPaletteCodeSearch(string Text);

public sealed record SearchPaletteToken(string Text);

/// <summary>
/// More defaults to 0 and Pinned to false, so callers can pass only a query and grouping.
/// </summary>
public sealed record SearchPaletteRequest(string Query, SearchPaletteGroupBy GroupBy, int More = 0, bool Pinned = false);

public sealed record SearchPalettePin(string Query, IReadOnlyList<string> Tokens, SearchPaletteGroupBy GroupBy, int SelectedIndex);

public sealed record SearchPaletteMode(string Label, string Token)
{
	/// <summary>
	/// Returns only Label instead of the generated member listing, so anything that shows a mode as
	/// text shows its label.
	/// </summary>
	public override string ToString() => Label;
}
