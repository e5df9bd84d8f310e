/*
 * Code-behind for a page whose McpHostServiceViewModel comes from its DataContext. Each time the
 * page loads, it asks that view model to refresh port availability.
 */
using IxdaRio.Views.Pages;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio;

///////////////////////////////////////////////////////////////////////////////////////////////////
[PrismPage(PrismPageKind.McpServerPage)]
public partial class McpServerPage : Page
{
    public McpServerPage()
    {
        this.InitializeComponent();

        this.Loaded += async (_, _) =>
        {
            // If DataContext is null or of another type, the refresh is skipped.
            if (this.ViewModel is { } viewModel)
            {
                await viewModel.RefreshPortAvailabilityAsync();
            }
        };
    }

    public McpHostServiceViewModel? ViewModel => this.DataContext as McpHostServiceViewModel;
}
