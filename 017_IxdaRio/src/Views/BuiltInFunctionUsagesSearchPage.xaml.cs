/*
 * Code-behind for the page registered as PrismPageKind.BuiltInFunctionUsagesSearch; when loaded,
 * it calls AssignParentDataContext with the BuiltInFunctionSearchViewModel type.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.BuiltInFunctionUsagesSearch)]
public partial class BuiltInFunctionUsagesSearchPage : Page
{
    public BuiltInFunctionUsagesSearchPage()
    {
        InitializeComponent();
    }
    
    private void Page_OnLoaded(object sender, RoutedEventArgs e) 
        => this.AssignParentDataContext<ViewModel.BuiltInFunctionSearchViewModel>();
}
