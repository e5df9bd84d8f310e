/*
 * Code-behind for the home page; on load it only connects the page to the application's
 * AppViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

public partial class HomePage : Page
{
    public HomePage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<AppViewModel>();
    }
}
