using System.Windows.Controls;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Command Palette: store-wide search across every studio kind.
/// </summary>
public partial class SearchPalettePage : Page
{
  public SearchPalettePage()
  {
    // The page has no code-behind logic; everything is in the markup.
    InitializeComponent();
  }
}
