namespace IxdaRio.Views.Pages;

using System.Globalization;
using Vallavan.Syntax;

/// <summary>Describes the object-ID ranges of a design area.</summary>
public static class DesignAreaRanges
{
	/// <summary>
	/// Space as the group separator whatever the current culture, e.g. 50000 shows as "50 000".
	/// </summary>
	private static readonly NumberFormatInfo Digits = new() { NumberGroupSeparator = " ", NumberGroupSizes = [3] };

	private static string Id(int id) => id.ToString("#,0", Digits);

	private static string Range(Tuple<int, int> range) => Id(range.Item1) + "–" + Id(range.Item2);

	/// <summary>The first range, and how many blocks follow it.</summary>
	public static string Text(DesignArea? area)
	{
		if (area is null)
		{
			return "";
		}
		var ranges = area.Ranges.ToList();
		if (ranges.Count == 1)
		{
			return Range(ranges[0]);
		}
		// Assumes at least one range; with three ranges this reads "A–B and 2 blocks from C up",
		// where C is where the second range starts.
		return $"{Range(ranges[0])} and {ranges.Count - 1} blocks from {Id(ranges[1].Item1)} up";
	}

	/// <summary>The base application's ranges, listed one per line.</summary>
	public static string? ToolTip(DesignArea? area)
	{
		if (area is null)
		{
			return null;
		}
		var baseRanges = DesignArea.BaseApplication.Ranges.ToList();
		if (area.IsBaseApplication)
		{
			return "Object ID ranges:\n" + string.Join("\n", baseRanges.Select(Range));
		}
		if (area.IsPartner)
		{
			// A partner area is described by the base application's ranges after the first one.
			return "Except the base application's blocks:\n" + string.Join("\n", baseRanges.Skip(1).Select(Range));
		}
		return null;
	}
}
