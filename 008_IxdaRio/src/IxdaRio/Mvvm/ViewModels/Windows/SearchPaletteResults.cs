
// One palette search, ready to draw: every non-empty provider, in order.

namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>The groups of one palette search.</summary>
/// <param name="Groups">Non-empty groups, in provider order.</param>
/// <param name="Notice">Shown when no group matched.</param>
public sealed record SearchPaletteResults(
	IReadOnlyList<SearchPaletteGroup> Groups,
	string Notice);

/// <summary>One provider's pass, headed and projected for the palette.</summary>
/// <param name="Keyed">Whether the pass was keyed at a subgraph.</param>
/// <param name="Total">How many hits the pass found before clipping.</param>
/// <param name="Hits">The hits kept.</param>
/// <param name="Title">The heading.</param>
public sealed record SearchPaletteGroup(
	string Title,
	IReadOnlyList<SearchPaletteHit> Hits,
	bool Keyed = false,
	int Total = 0)
{
	/// <summary>How many shown hits, the synthesized show-more excluded.</summary>
	public int Shown =>
		Hits.Count(hit => hit.Target is not SearchPaletteShowMore);

	/// <summary>Found this often, or shown/found when clipped.</summary>
	public string Count =>
		Total <= Shown ? $"{Shown:N0}" : $"{Shown:N0} of {Total:N0}";

	/// <summary>Heading with its count.</summary>
	public string Header => Title + " · " + Count;
}

/// <summary>Shown in place of a group's remaining hits.</summary>
public sealed record SearchPaletteShowMore;
