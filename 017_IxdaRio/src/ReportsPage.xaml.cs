/*
 * Reports page whose load handler passes AssignParentDataContext a selector that picks Reporting
 * from a WorkspaceViewModel.
 */
using System.Windows;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio;

[PrismPage(PrismPageKind.ReportsPage)]
public partial class ReportsPage {
    public ReportsPage() {
        InitializeComponent();
    }

    void Page_OnLoaded(object sender, RoutedEventArgs e) {
        this.AssignParentDataContext<WorkspaceViewModel, ReportsViewModel>(x => x.Reporting);
    }
}
