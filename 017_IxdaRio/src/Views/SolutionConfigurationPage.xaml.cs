/*
 * Code-behind registered under PrismPageKind.SolutionOptions; the constructor only loads the XAML.
 */
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.SolutionOptions)]
public partial class SolutionConfigurationPage : Page
{
    public SolutionConfigurationPage()
    {
        InitializeComponent();
    }
}
