using System.Windows;
using System.Windows.Controls;

using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A retained page (<see cref="PrismKeepAliveHost"/>), bound through
/// <see cref="SolutionPageViewModel"/>.
/// </summary>
[PrismPage(PrismPageKind.Solution, KeepAlive = true)]
public partial class SolutionPage : Page
{
  public SolutionPage()
  {
    InitializeComponent();
  }

  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
    // Re-run on every activation: the parent workspace is a new scope.
    if (this.TryGetParentDataContext<AppWorkspaceViewModel>(out var workspace))
    {
      // A new view model is made on each activation, so page state does not carry over from the
      // previous workspace.
      DataContext = new SolutionPageViewModel(workspace);
    }
  }
}
