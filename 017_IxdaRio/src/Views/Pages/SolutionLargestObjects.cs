/*
 * Ranks pre-measured rows by source length and exposes at most ten of them to a view, filtered by
 * one object type and by the set of included design areas. The constructor builds the type options
 * and one design-area option per area present in the rows, handing each area option
 * OnDesignAreasChanged as its callback. Changing the type or the areas rebuilds Items through
 * TopOf, and the Items setter raises the notifications for the properties derived from it.
 */
namespace IxdaRio.Views.Pages;

using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.ComponentModel;
using IxdaRio.Mvvm.ViewModels;
using Vallavan.Syntax;

/// <summary>The largest objects by source length, filtered by object type and design area.</summary>
public sealed class SolutionLargestObjects : ObservableObject
{
	public const int TopCount = 10;

	public static readonly SolutionLargestObjects Empty = new(Array.Empty<LargestObjectsRow>());

	/// <summary>Report layout blocks, which do not count towards an object's size.</summary>
	private static readonly Regex LayoutBlockRx = new(
		@"^[ \t]*(RDLDATA|WORDLAYOUT)\r?\n\s*\{(?:\s*\}|.*?END_OF_\1\r?\n\s*\})",
		RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

	private readonly IReadOnlyList<LargestObjectsRow> _measured;
	private LargestObjectsTypeOption _selectedType;
	private ReadOnlyObservableCollection<LargestObjectsRow> _items = ObservableList.Of(Array.Empty<LargestObjectsRow>());

	public SolutionLargestObjects(IReadOnlyList<LargestObjectsRow> measured)
	{
		_measured = measured;
		TypeOptions =
		[
			new LargestObjectsTypeOption("All types", null),
			.. measured.GroupBy(r => r.ObjectType).OrderBy(g => g.First().TypeSortOrder).Select(g => new LargestObjectsTypeOption(g.First().Type, g.Key)),
		];
		var areaOrder = DesignArea.All.ToList();
		DesignAreaOptions = ObservableList.Of(measured
			.GroupBy(r => r.DesignArea)
			.OrderBy(g => g.Key is null ? areaOrder.Count : areaOrder.IndexOf(g.Key))
			.Select(g => new LargestObjectsDesignAreaOption(g.First().Classification, g.Key, g.Count(), OnDesignAreasChanged)));
		_selectedType = TypeOptions[0];
		Items = TopOf(_selectedType);
	}

	public IReadOnlyList<LargestObjectsTypeOption> TypeOptions { get; }

	/// <summary>More than one object type besides «All types».</summary>
	public bool HasTypeChoice => TypeOptions.Count > 2;

	public ReadOnlyObservableCollection<LargestObjectsDesignAreaOption> DesignAreaOptions { get; }

	public bool HasDesignAreaChoice => DesignAreaOptions.Count > 1;

	public string DesignAreaLabel
	{
		get
		{
			var included = DesignAreaOptions.Where(o => o.IsIncluded).ToList();
			// With no options at all, zero equals zero, so an empty page still reads «All design
			// areas».
			if (included.Count == DesignAreaOptions.Count)
			{
				return "All design areas";
			}
			return included.Count switch
			{
				0 => "No design area",
				1 => included[0].Label,
				_ => $"{included.Count} design areas",
			};
		}
	}

	public bool ShowNoMatch => HasObjects && !HasItems;

	public string NoMatchText => DesignAreaOptions.Any(o => o.IsIncluded)
		? "None of the chosen design areas has an object of this type."
		: "No design area chosen.";

	private void OnDesignAreasChanged()
	{
		OnPropertyChanged(nameof(DesignAreaLabel));
		OnPropertyChanged(nameof(NoMatchText));
		Items = TopOf(_selectedType);
	}

	public LargestObjectsTypeOption SelectedType
	{
		get => _selectedType;
		set
		{
			// Ignoring null and the current value skips a needless rebuild and notification.
			if (value is null || value == _selectedType)
			{
				return;
			}
			_selectedType = value;
			OnPropertyChanged(nameof(SelectedType));
			Items = TopOf(value);
		}
	}

	/// <summary>
	/// Ignores both filters: 25 measured rows give 10, and 4 rows give 4.
	/// </summary>
	public int AllRowCount => Math.Min(TopCount, _measured.Count);

	public ReadOnlyObservableCollection<LargestObjectsRow> Items
	{
		get => _items;
		// HasItems and ShowNoMatch are derived from Items, so they are notified here together with
		// it.
		private set
		{
			_items = value;
			OnPropertyChanged(nameof(Items));
			OnPropertyChanged(nameof(HasItems));
			OnPropertyChanged(nameof(ShowNoMatch));
		}
	}

	public bool HasItems => Items.Count > 0;

	public bool HasObjects => _measured.Count > 0;

	/// <summary>The largest objects of the chosen type in the included design areas, each with its share of the largest one.</summary>
	private ReadOnlyObservableCollection<LargestObjectsRow> TopOf(LargestObjectsTypeOption type)
	{
		var areas = DesignAreaOptions.Where(o => o.IsIncluded).Select(o => o.Area).ToHashSet();
		var rows = _measured.Where(r => areas.Contains(r.DesignArea));
		if (type.Type is { } only)
		{
			rows = rows.Where(r => r.ObjectType == only);
		}
		// Ties in length fall back to TypeSortOrder and then Id, so equal-sized objects keep a
		// fixed order between rebuilds.
		var top = rows.OrderByDescending(r => r.SourceLength).ThenBy(r => r.TypeSortOrder).ThenBy(r => r.Id).Take(TopCount).ToList();
		var maxLen = top.Count == 0 ? 0 : top[0].SourceLength;
		// Shares are relative to the first row: lengths 800 and 400 give 1.0 and 0.5, and a zero
		// maximum gives 0 for every row rather than dividing by zero.
		return ObservableList.Of(top.Select(r => r.WithFraction(maxLen == 0 ? 0d : (double)r.SourceLength / maxLen)));
	}

	/// <summary>The source length without its report layout blocks.</summary>
	public static int MeasureWithoutLayouts(string source)
	{
		var length = source.Length;
		// Each match is a line opening with RDLDATA or WORDLAYOUT, followed by an empty brace
		// block or one that runs lazily to the first matching END_OF_ marker and its closing
		// brace, and its full length is subtracted.
		foreach (Match match in LayoutBlockRx.Matches(source))
		{
			length -= match.Length;
		}
		return length;
	}
}
