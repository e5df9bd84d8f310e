/*
 * Code-behind for a page that, once loaded, takes a ProceduralRimdWindowViewModel as its data
 * context by calling AssignParentDataContext with only that type argument and no selector.
 */
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views
{
    /// <summary>
    /// Interaction logic for ProceduralRimdPage.xaml
    /// </summary>
    [PrismPage(PrismPageKind.ProceduralRimd)]
    public partial class ProceduralRimdPage : Page
    {
        public ProceduralRimdPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssignParentDataContext<ProceduralRimdWindowViewModel>();
        }
    }
}
