using System.Windows;
using System.Windows.Controls;

using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Reports page. It takes its workspace from the parent data context each
/// time it loads.
/// </summary>
public partial class ReportsPage : Page
{
  public ReportsPage()
  {
    InitializeComponent();
  }

  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
    // This runs on every load so that each activation picks up the current workspace.
    this.AssignParentDataContext<AppWorkspaceViewModel>();
  }
}
