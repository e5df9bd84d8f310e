/*
 * Ties the declaration search window's navigation bar to its RootContentFrame through the
 * DeclarationSearchViewModel's Pages. The frame opens the selected page on load, and every
 * navigation marks the matching bar item, so the bar follows whatever page the frame shows.
 */
using IxdaRio.Mvvm.ViewModels.Pages;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using IxdaRio.Helpers;
using IxdaRio.ViewModel;


namespace IxdaRio.Windows;

public partial class DeclarationSearchWindow
{
    public DeclarationSearchWindow()
    {
        InitializeComponent();
    }


    public DeclarationSearchViewModel? ViewModel => DataContext as DeclarationSearchViewModel;

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        RootContentFrame.NavigateToSelectedPage(ViewModel!.Pages);
    }

    private void RootContentFrame_OnNavigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
    {
        if (e.Content is Page page)
        {
            FSharpOption<PrismPageKind>? pageKind = PrismPages.TryKind(page);
            // Pages that PrismPages.TryKind cannot classify leave the bar's selection as it was.
            if (FSharpOption<PrismPageKind>.get_IsSome(pageKind))
            {
                PrismPageKind pageKind2 = pageKind.Value;
                SelectPageKind(pageKind2);
            }
        }
    }

    private void SelectPageKind(PrismPageKind pageKind)
    {
        foreach (PageNavigationItemViewModel page in ViewModel?.Pages ?? new PageCollection())
            page.IsSelected = page.PageKind == pageKind;
    }

    private void NavigationBar_SelectedChanged(object sender, SelectionChangedEventArgs e)
    {
        // Selection changes before Loaded are ignored, leaving the first navigation to
        // Window_Loaded.
        if (IsLoaded)
        {
            // Only a single newly selected item navigates; any other change, such as a cleared
            // selection, refreshes the current page.
            if (e.AddedItems.Count == 1)
            {
                if (e.AddedItems[0] is PageNavigationItemViewModel page)
                    RootContentFrame.NavigateToPage(page);
            }
            else
            {
                RootContentFrame.Refresh();
            }
        }
    }
}
