using System.Linq;
using System.Windows;

using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

using Microsoft.FSharp.Core;

using Vallavan.Workspace;

namespace IxdaRio.Views.Windows;

/// <summary>The view models of the workspace window's search pages (usages, system functions, search palette).</summary>
public partial class WorkspaceWindow
{
	private FindUsagesViewModel? findUsagesViewModel;
	private SystemFunctionSearchViewModel? systemFunctionSearchViewModel;
	private SearchPaletteViewModel? searchPaletteViewModel;
	// The object shown when the usages and system-function view models were made.
	private FSharpOption<QualifiedObjectReference>? objectOfSearches;

	/// <summary>
	/// The Usages and Find system function usages pages are about the object the workspace shows:
	/// their view models are made anew when it changes; null while no object is shown or while the
	/// object's command of that search may not run (the licence).
	/// </summary>
	private object? ObjectSearchViewModel(PrismPageKind kind)
	{
		var shown = Vm.Context.CurrentObjectReference;
		if (!Equals(shown, objectOfSearches))
		{
			findUsagesViewModel = null;
			systemFunctionSearchViewModel = null;
			objectOfSearches = shown;
		}
		if (kind == PrismPageKind.Usages)
			return findUsagesViewModel ??= FindUsagesViewModel.OfShownObject(Vm.Context);
		var target = shown != null ? Vm.FindObjectReference(shown.Value) : null;
		return systemFunctionSearchViewModel ??= target != null && target.Value.FindSystemFunctionUsagesCommand.CanExecute()
			? new SystemFunctionSearchViewModel(target.Value, Vm.Context) : null;
	}

	/// <summary>The Search page's palette: the pinned one of the transient palette, or a new one.</summary>
	private SearchPaletteViewModel PinnedSearchPalette() =>
		searchPaletteViewModel ??= ((AppWorkspace)Vm.Context).SearchPalette.ViewModel(null);

	/// <summary>Shows a pinned search palette on the Search page.</summary>
	public void ShowSearchPalette(SearchPaletteViewModel palette)
	{
		searchPaletteViewModel = palette;
		var pageItemViewModel = Vm.Pages.First(p => p.PageKind == PrismPageKind.SearchPalette);
		pageItemViewModel.IsSelected = true;
		RootContentFrame.NavigateToPage(pageItemViewModel, palette);
	}

	/// <summary>Searches the text on the Find code lines page.</summary>
	public void ShowCodeLineSearch(string text)
	{
		var pageItemViewModel = Vm.Pages.First(p => p.PageKind == PrismPageKind.FindCodeLines);
		pageItemViewModel.IsSelected = true;
		RootContentFrame.NavigateToPage(pageItemViewModel, findCodeLinesViewModel ??= new(Vm.Context));
		findCodeLinesViewModel.SearchText = text;
		if (findCodeLinesViewModel.CanSubmitSearch)
			findCodeLinesViewModel.Search();
	}

	private void TitleSearchButton_Click(object sender, RoutedEventArgs e) => ((AppWorkspace)Vm.Context).SearchPaletteDialog();
}
