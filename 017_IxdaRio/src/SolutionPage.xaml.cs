/*
 * Solution page with two frames, each driven by a list of PageNavigationItemViewModel: on load
 * both frames navigate to the selected pages, and later selection changes navigate again.
 * Navigation in the module frame writes IsSelected back onto the module page list, so the list
 * follows whatever page the frame shows. Module grid selection changes are forwarded to the hosted
 * page when it implements ISolutionPage, and Ctrl+C copies the selected row's clipboard text.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.FSharp.Core;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio;

[PrismPage(PrismPageKind.SolutionPage, KeepAlive = true)]
public partial class SolutionPage {
    public SolutionPage() {
        InitializeComponent();
    }

    public WorkspaceViewModel ViewModel {
        get {
            return DataContext as WorkspaceViewModel;
        }
    }

    void Page_OnLoaded(object sender, RoutedEventArgs e) {
        this.AssignParentDataContext<WorkspaceViewModel>();

        SolutionContentFrame.NavigateToSelectedPage(ViewModel.SolutionPages);
        SolutionModuleContentFrame.NavigateToSelectedPage(ViewModel.SolutionModulePages);
    }

    void SolutionPagesListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        // Selection changes raised before the page is loaded are ignored, because Page_OnLoaded
        // performs the first navigation.
        if (IsLoaded) {
            if (e.AddedItems is { Count: 1 } && e.AddedItems[0] is PageNavigationItemViewModel pageVm) {
                SolutionContentFrame.NavigateToPage(pageVm);
            }
        }
    }

    void SelectedModuleChanged() {
        if (SolutionModuleContentFrame.Content is ISolutionPage solutionPage) {
            solutionPage.SelectedModuleChanged();
        }
    }

    void ModuleSummaryDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        SelectedModuleChanged();
    }

    void SolutionModulePagesListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        if (IsLoaded) {
            // Exactly one added item navigates; zero or several added items only refresh the
            // current content.
            if (e.AddedItems.Count == 1) {
                if (e.AddedItems[0] is PageNavigationItemViewModel pageVm) {
                    SolutionModuleContentFrame.NavigateToPage(pageVm);
                }
            } else {
                SolutionModuleContentFrame.Refresh();
            }
        }
    }

    void SolutionModuleContentFrame_OnNavigated(object sender, NavigationEventArgs e) {
        if (e.Content is Page page) {
            var pageKind = PrismPages.tryKind(page);
            // tryKind returns an option, so pages without a kind leave the list selection
            // untouched.
            if (FSharpOption<PrismPageKind>.get_IsSome(pageKind)) {
                SelectSolutionModulePageKind(pageKind.Value);
            }
        }
    }

    void SelectSolutionModulePageKind(PrismPageKind pageKind) {
        // A null ViewModel falls back to an empty collection, so the loop does nothing. If the
        // frame shows a page of kind K, only the item whose PageKind is K ends up selected and
        // every other item is cleared.
        foreach (var solutionModulePageVm in ViewModel?.SolutionModulePages ?? new ObservableCollection<PageNavigationItemViewModel>()) {
            solutionModulePageVm.IsSelected = solutionModulePageVm.PageKind == pageKind;
        }
    }

    void ButtonBase_OnClick(object sender, RoutedEventArgs e) {
        // The reveal task is not awaited here; it is passed to UiTask.Forget.
        UiTask.Forget(ModuleSummaryDataGrid.RevealSelectedItemAsync());
    }

    void ModuleSummaryDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e) {
        // Modifiers must equal Control exactly, so Ctrl+Shift+C is not intercepted.
        if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control) {
            if ((sender as DataGrid)?.SelectedItem is IClipboardTextFormattable clipboardTextFormattable) {
                // The key is marked handled only when the selected item can format clipboard text;
                // otherwise the grid's own copy runs.
                e.Handled = true;

                Clipboard.SetText(clipboardTextFormattable.GetClipboardText());
            }
        }
    }
}
