/*
 * Code-behind for the Translations page, getting its data context from SelectedModule of the
 * ancestor WorkspaceViewModel through AssignParentDataContext.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Translations)]
public partial class SolutionModuleTranslationsPage : ISolutionPage
{
    public SolutionModuleTranslationsPage()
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
    /// ISolutionPage hook for a changed selection; it forces the assignment, while the load handler
    /// leaves forceAssign false.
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
