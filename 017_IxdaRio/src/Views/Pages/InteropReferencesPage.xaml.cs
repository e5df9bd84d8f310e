using System.Windows;
using System.Windows.Controls;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;
using IxdaRio.Views.Windows;

namespace IxdaRio.Views.Pages;

public partial class InteropReferencesPage : Page
{
    public InteropReferencesPage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // Keep a view model that was assigned beforehand; otherwise take the parent's.
        if (DataContext is not InteropReferencesViewModel)
        {
            this.AssignParentDataContext<InteropReferencesViewModel>();
        }

        if (DataContext is InteropReferencesViewModel viewModel)
        {
            // Lets the view model ask the host window to switch to the Objects page.
            if (Window.GetWindow(this) is WorkspaceWindow workspaceWindow)
            {
                viewModel.RegisterSwitchToObjectsPage(workspaceWindow.SwitchToObjectsPage);
            }

            // EnsureLoaded runs on every Loaded event, and it runs after the switch callback has
            // been registered.
            viewModel.EnsureLoaded();
        }
    }
}
