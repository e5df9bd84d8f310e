/*
 * Code-behind for a kept-alive namespaces page whose frame shows one of several namespace
 * sub-pages. The sub-page list and the frame stay in step both ways: selecting an item navigates
 * the frame, and each navigation marks the item matching the page's kind as selected. A change in
 * the namespace grid selection is passed on to the current sub-page if it implements
 * ISolutionPage.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm;
using IxdaRio.ViewModel;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Pages;
using Microsoft.FSharp.Core;

namespace IxdaRio;

///////////////////////////////////////////////////////////////////////////////////////////////////
[PrismPage(PrismPageKind.NamespacesPage, KeepAlive = true)]
public partial class NamespacesPage : Page
{
    public NamespacesPage() => this.InitializeComponent();

    public NamespacesPageViewModel? ViewModel => this.DataContext as NamespacesPageViewModel;

    private void Page_OnLoaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<NamespacesPageViewModel>();
        // Navigation comes after the data context is assigned because it reads NamespacePages from
        // the view model.
        this.NamespaceContentFrame.NavigateToSelectedPage(this.ViewModel!.NamespacePages);
    }

    private void SelectedNamespaceChanged() =>
        (this.NamespaceContentFrame.Content as ISolutionPage)?.SelectedModuleChanged();

    private void NamespaceDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) =>
        this.SelectedNamespaceChanged();

    private void NamespacePagesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (this.IsLoaded)
        {
            if (e.AddedItems.Count == 1)
            {
                PageNavigationItemViewModel? navigationItem = e.AddedItems[0] as PageNavigationItemViewModel;
                if (navigationItem is not null)
                {
                    this.NamespaceContentFrame.NavigateToPage(navigationItem);
                }
            }
            else
            {
                // When the number of added items is anything other than one, for example a cleared
                // selection, the current frame content is refreshed instead of navigating.
                this.NamespaceContentFrame.Refresh();
            }
        }
    }

    private void NamespaceContentFrame_OnNavigated(object sender, NavigationEventArgs e)
    {
        if (e.Content is Page page)
        {
            // tryKind returns an F# option, and a page with no known kind leaves the list
            // selection unchanged.
            FSharpOption<PrismPageKind> pageKind = PrismPages.tryKind(page);
            if (FSharpOption<PrismPageKind>.get_IsSome(pageKind))
            {
                this.SelectNamespacePageKind(pageKind.Value);
            }
        }
    }

    private void SelectNamespacePageKind(PrismPageKind pageKind)
    {
        // An empty collection stands in when there is no view model, so the loop does nothing in
        // that case.
        foreach (var navigationPage in this.ViewModel?.NamespacePages ?? new ObservableCollection<PageNavigationItemViewModel>())
        {
            navigationPage.IsSelected = navigationPage.PageKind == pageKind;
        }
    }

    private void ButtonBase_OnClick(object sender, RoutedEventArgs e) =>
        this.NamespaceSummaryDataGrid.RevealSelectedItemAsync().Forget();
}
