/*
 * Code-behind for the Discovery page, whose data context comes from SelectedModule on an enclosing
 * WorkspaceViewModel, fetched through AssignParentDataContext.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Discovery)]
public partial class SolutionModuleDiscoveryPage : ISolutionPage
{
    public SolutionModuleDiscoveryPage()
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
    /// Reached via ISolutionPage after the selected module changes; it passes forceAssign as true,
    /// whereas Page_Loaded passes false.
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
