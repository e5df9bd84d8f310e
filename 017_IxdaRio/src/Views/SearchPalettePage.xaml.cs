/*
 * Code-behind for the page marked PrismPage SearchPalette; beyond loading its XAML it holds no
 * logic.
 */
using IxdaRio.Mvvm.ViewModels.Pages;
using System.Windows.Controls;

namespace IxdaRio.Views
{
    /// <summary>
    /// Interaction logic for SearchPalettePage.xaml
    /// </summary>
    [PrismPage(PrismPageKind.SearchPalette)]
    public partial class SearchPalettePage : Page
    {
        public SearchPalettePage()
        {
            InitializeComponent();
        }
    }
}
