/*
 * A checkable entry for one kind, with a word and a label, that runs a callback when its IsChecked
 * changes; kinds are grouped under a title in a read-only observable collection.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed partial class SearchPaletteKindViewModel : ObservableObject
{
	private readonly Action changed;

	public SearchPaletteKindViewModel(string word, string label, Action changed)
	{
		this.changed = changed;

		Word = word;
		Label = label;
	}

	public string Word { get; }

	public string Label { get; }

	/// <summary>
	/// While this is true, IsChecked changes do not run the callback.
	/// </summary>
	internal bool IsUpdating { get; set; }

	[ObservableProperty]
	public partial bool IsChecked { get; set; }

	/// <summary>
	/// Runs only when IsChecked actually changes value, because setting an equal value raises no
	/// change.
	/// </summary>
	partial void OnIsCheckedChanged(bool value)
	{
		if (!IsUpdating)
		{
			changed();
		}
	}
}

public sealed record SearchPaletteKindGroup(string Title, ReadOnlyObservableCollection<SearchPaletteKindViewModel> Kinds);
