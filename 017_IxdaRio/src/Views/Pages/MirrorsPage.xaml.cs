using System.Windows;
using System.Windows.Controls;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Mirror generation from the perspective of a workspace.
/// </summary>
public partial class MirrorsPage : Page
{
  public MirrorsPage()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Shows the stored mirrors of the app behind the hosting frame, each wrapped for editing;
  /// the list is read once per page.
  /// </summary>
  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
    if (DataContext is MirrorsViewModel || !SettingsPage.TryGetApp(this, out var app))
      return;
    var mirrors = new MirrorsViewModel(app) { window = Window.GetWindow(this) };
    foreach (var mirror in app.MirrorManager.Mirrors.Seq)
      mirrors.mirrors.Add(mirrors.Wrap(mirror));
    mirrors.mirrorsView.Refresh();
    DataContext = mirrors;
  }
}
