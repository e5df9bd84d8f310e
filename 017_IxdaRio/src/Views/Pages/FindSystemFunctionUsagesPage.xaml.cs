/*
 * Code-behind for the system-function usage search page; on load it only connects the page to
 * SystemFunctionSearchViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

public partial class FindSystemFunctionUsagesPage : Page
{
    public FindSystemFunctionUsagesPage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<SystemFunctionSearchViewModel>();
    }
}
