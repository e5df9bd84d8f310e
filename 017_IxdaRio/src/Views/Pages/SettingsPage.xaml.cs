using System.Windows;
using System.Windows.Controls;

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
  /// This handler is empty but must stay because the markup refers to it.
  /// </summary>
  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
  }
}
