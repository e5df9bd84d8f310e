/*
 * Code-behind for the ModuleConfiguration page, which takes its data context from the
 * SelectedModule of an ancestor WorkspaceViewModel through AssignParentDataContext.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.ModuleConfiguration)]
public partial class SolutionModuleConfigurationPage : ISolutionPage
{
    public SolutionModuleConfigurationPage()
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
    /// Called through ISolutionPage when the workspace selection moves; it asks for a forced
    /// assignment, while loading asks for an unforced one.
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
