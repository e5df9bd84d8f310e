/*
 * Code-behind for a page bound to a NamespaceUsageDetailsCollectionViewModel. Its button starts
 * revealing the selected item in the summary grid.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio;

///////////////////////////////////////////////////////////////////////////////////////////////////
[PrismPage(PrismPageKind.NamespaceUsageDetailsPage)]
public partial class NamespaceUsageDetailsPage : Page
{
    public NamespaceUsageDetailsPage() => this.InitializeComponent();

    public NamespaceUsageDetailsCollectionViewModel? ViewModel => this.DataContext as NamespaceUsageDetailsCollectionViewModel;

    private void Page_OnLoaded(object sender, RoutedEventArgs e) { }

    /// <summary>
    /// The returned task is passed to Forget rather than awaited, so the click handler does not
    /// wait for the reveal to finish.
    /// </summary>
    private void RevealSelectedItemButton_OnClick(object sender, RoutedEventArgs e) =>
        this.NamespaceDetailsSummaryDataGrid.RevealSelectedItemAsync().Forget();
}
