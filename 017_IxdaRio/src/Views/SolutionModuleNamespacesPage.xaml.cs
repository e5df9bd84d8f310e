/*
 * Code-behind for the Namespaces page; like the other module pages, it draws its data context from
 * the SelectedModule of a parent WorkspaceViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Namespaces)]
public partial class SolutionModuleNamespacesPage : ISolutionPage
{
    public SolutionModuleNamespacesPage()
    {
        InitializeComponent();
    }
    private void UpdateDataContext( bool forceAssign )
    {
        this.AssignParentDataContext<WorkspaceViewModel, WorkspaceModuleViewModel>(
            x => x.SelectedModule,
            forceAssign);
    }

    /// <summary>
    /// Invoked through ISolutionPage on a module switch and requests a forced assignment, in
    /// contrast to the unforced request made when the page loads.
    /// </summary>
    public void SelectedModuleChanged()
    {
        UpdateDataContext(true);
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        UpdateDataContext(false);
    }
}
