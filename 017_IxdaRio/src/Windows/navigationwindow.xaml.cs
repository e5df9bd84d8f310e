using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Windows;

/// <summary>
/// Interaction logic for NavigationWindow.xaml
/// </summary>
public partial class NavigationWindow : Window
{
    public NavigationWindowViewModel ViewModel
    {
        get => DataContext as NavigationWindowViewModel;
    }

    /// <summary>
    /// Kept so the DataContextChanged handler can be detached from the previous page and pages are
    /// not held by the window.
    /// </summary>
    private Page currentPage;

    public NavigationWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Order matters: swap the DataContextChanged subscription before refreshing the filter bar, so
    /// it follows the new page.
    /// </summary>
    private void RootContentFrame_OnNavigated(object sender, NavigationEventArgs e)
    {
        if (currentPage != null)
            currentPage.DataContextChanged -= CurrentPage_OnDataContextChanged;

        currentPage = e.Content as Page;

        if (currentPage != null)
            currentPage.DataContextChanged += CurrentPage_OnDataContextChanged;

        // Runs for non-page content as well, so the filter bar is refreshed when the frame leaves
        // a page.
        UpdateFilterBarDataContext();

        if (e.Content is Page page)
        {
            // Merge the page's input bindings into the window so the keys
            // are intercepted before a focused child control handles them.
            this.UseInputBindingsFromPageDataContext(page);

            // Update the sidebar selection based on the active page type.
            var kind = IxdaRio.ViewModel.PrismPages.tryKind(page);
            // Pages with no known kind leave the sidebar selection unchanged.
            if (kind != null)
                SelectPageKind(kind.Value);
        }
    }

    /// <summary>
    /// A page may get its view model after navigation, so the filter bar is refreshed again when
    /// that happens.
    /// </summary>
    private void CurrentPage_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        UpdateFilterBarDataContext();
    }

    /// <summary>
    /// Exactly one entry ends up selected; if no entry has the kind, all are cleared.
    /// </summary>
    private void SelectPageKind(PrismPageKind pageKind)
    {
        if (ViewModel?.Pages is not { } pages) return;
        foreach (var item in pages)
            item.IsSelected = item.PageKind == pageKind;
    }

    /// <summary>
    /// Assumes the DataContext is already a NavigationWindowViewModel when the window loads.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModel.SelectInitialPage();
    }
}
