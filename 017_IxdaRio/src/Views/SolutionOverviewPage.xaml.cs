/*
 * Code-behind registered as the PrismPageKind.SolutionOverview page; its constructor only loads
 * the XAML.
 */
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.SolutionOverview)]
public partial class SolutionOverviewPage
{
    public SolutionOverviewPage()
    {
        InitializeComponent();
    }
}
