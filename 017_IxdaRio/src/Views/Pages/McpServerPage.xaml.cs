using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Pages;

/// <summary>
/// MCP server settings page, bound to the studio's MCP host view model.
/// </summary>
public partial class McpServerPage : Page
{
  public McpServerPage()
  {
    InitializeComponent();

    // Port availability is refreshed each time the page loads.
    Loaded += async (_, _) =>
    {
      // The data context may not be an MCP host yet when the page loads, so the refresh is skipped
      // instead of throwing.
      if (ViewModel is { } viewModel)
      {
        await viewModel.RefreshPortAvailabilityAsync();
      }
    };
  }

  /// <summary>The studio's MCP host, taken from the page's data context.</summary>
  public McpHostServiceViewModel? ViewModel => DataContext as McpHostServiceViewModel;
}
