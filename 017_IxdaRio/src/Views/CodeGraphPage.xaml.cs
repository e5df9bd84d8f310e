/*
 * Code-behind for the page registered as PrismPageKind.CodeGraph; when loaded, it calls
 * AssignParentDataContext with the WorkspaceViewModel type.
 */
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;


[PrismPage(PrismPageKind.CodeGraph)]
public partial class CodeGraphPage : Page
{
    public CodeGraphPage()
    {
        InitializeComponent();
    }
    
    private void Page_Loaded(object sender, RoutedEventArgs e) 
        => this.AssignParentDataContext<ViewModel.WorkspaceViewModel>();
}
