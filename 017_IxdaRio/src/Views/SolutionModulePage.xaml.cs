/*
 * Code-behind for the module page: it binds to the SelectedModule of the parent WorkspaceViewModel
 * like the other module pages, and exposes IsExpandedCommand, which opens or closes every Expander
 * that TreeHelper finds below the page at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Module)]
public partial class SolutionModulePage : ISolutionPage, IExpanderController
{
    private readonly IRelayCommand isExpandedCommand;

    public SolutionModulePage()
    {
        InitializeComponent();
        isExpandedCommand = new RelayCommand<object>(SetAllExpanded);
    }

    /// <summary>
    /// Null until a WorkspaceModuleViewModel has been assigned as the data context.
    /// </summary>
    public WorkspaceModuleViewModel? ViewModel => DataContext as WorkspaceModuleViewModel;

    public ICommand IsExpandedCommand => isExpandedCommand;

    private void SetAllExpanded( object? argument )
    {
        // Only a boxed bool acts; null or any other argument, such as the string "True", leaves
        // the expanders unchanged.
        if ( argument is bool isExpanded )
        {
            foreach ( var expander in TreeHelper.VisualDescendants<Expander>(this) )
            {
                expander.IsExpanded = isExpanded;
            }
        }
    }

    private void UpdateDataContext( bool forceAssign )
    {
        this.AssignParentDataContext<WorkspaceViewModel, WorkspaceModuleViewModel>(
            x => x.SelectedModule,
            forceAssign);
    }

    public void SelectedModuleChanged()
    {
        UpdateDataContext(true);
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        UpdateDataContext(false);
    }
}
