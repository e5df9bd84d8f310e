using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Analysis;
using Vallavan.Basis.Versioning;
using Vallavan.CodeGraph;
using IxdaRio.Helpers;
using IxdaRio.Mvc.Models.Code_Graph;
using IxdaRio.Mvc.ViewModels;
using IxdaRio.Mvc.ViewModels.Code_Graph;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Discovery)]
public partial class DiscoveryPage : Page
{
    public DiscoveryPage()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Shares the parent's WorkspaceViewModel, which is only reachable on Loaded.
    /// </summary>
    private void Page_Loaded(object sender, RoutedEventArgs e) 
        => this.AssignParentDataContext<ViewModel.WorkspaceViewModel>();
}
