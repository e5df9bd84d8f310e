using System.Collections.Generic;
using System.Linq;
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
      // The breakdown cards are measured over the workspace's objects as they stand now.
      var objects = workspace.ObjectReferences.ToList();
      var byType = objects.GroupBy(o => o.Type ?? "").ToDictionary(g => g.Key, g => (IReadOnlyList<ObjectReferenceViewModel>)g.ToList());
      ObjectTypes.DataContext = SolutionPageViewModel.BuildStats(byType.Select(kv => (kv.Key, kv.Value.Count)), objects.Count, byType, "Design area",
        o => o.Classification ?? "");
      var byArea = objects.GroupBy(o => string.IsNullOrWhiteSpace(o.Classification) ? "(unclassified)" : o.Classification)
        .ToDictionary(g => g.Key, g => (IReadOnlyList<ObjectReferenceViewModel>)g.ToList());
      DesignAreas.DataContext = SolutionDesignAreas.Build(objects, byArea);
    }
  }
}
