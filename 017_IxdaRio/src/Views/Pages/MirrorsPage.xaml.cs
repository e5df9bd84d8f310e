using System.Windows;
using System.Windows.Controls;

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
  /// The handler is left empty; the markup wires it and needs it to exist.
  /// </summary>
  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
  }
}
