/*
 * Code-behind for the page registered as PrismPageKind.Discovery; when loaded, it calls
 * AssignParentDataContext with the WorkspaceViewModel type.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Discovery)]
public partial class DiscoveryPage : Page
{
    public DiscoveryPage()
    {
        InitializeComponent();
    }
    
    private void Page_Loaded(object sender, RoutedEventArgs e) 
        => this.AssignParentDataContext<ViewModel.WorkspaceViewModel>();
}
