using System.Windows;
using System.Windows.Controls;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Settings shell.
/// </summary>
public partial class SettingsPage : Page
{
  public SettingsPage()
  {
    InitializeComponent();
  }

  /// <summary>
  /// The page edits the application's settings: its view model is made over the app of the
  /// hosting frame (the main window's or a workspace window's), once per page.
  /// </summary>
  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
    if (DataContext is not SettingsViewModel && TryGetApp(this, out var app))
      DataContext = new SettingsViewModel(app, Window.GetWindow(this));
    (DataContext as SettingsViewModel)?.DataAndPrivacy.Refresh();
  }

  /// <summary>The app behind the frame that hosts the page: main window or workspace window.</summary>
  internal static bool TryGetApp(Page page, out IApp app)
  {
    if (page.TryGetParentDataContext<AppViewModel>(out var appViewModel))
      app = appViewModel.Application;
    else if (page.TryGetParentDataContext<AppWorkspaceViewModel>(out var workspace))
      app = workspace.Context.Application;
    else
      app = null;
    return app != null;
  }
}
