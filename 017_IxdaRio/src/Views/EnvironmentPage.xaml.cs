using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views
{
    [PrismPage(PrismPageKind.Environment)]
    public partial class EnvironmentPage : Page, IComponentConnector
    {
        public EnvironmentPage()
        {
            InitializeComponent();
            Unloaded += Page_OnUnloaded;
        }

        /// <summary>
        /// Keeps a view model that is already set, so a page loaded again does not replace its
        /// state with a fresh instance.
        /// </summary>
        private void Page_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is EnvironmentPageViewModel)
            {
                return;
            }

            DataContext = new EnvironmentPageViewModel();
        }

        /// <summary>
        /// Disposes the view model on every unload; a later load still finds the disposed instance
        /// in DataContext and keeps it.
        /// </summary>
        private void Page_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is EnvironmentPageViewModel vm)
            {
                vm.Dispose();
            }
        }
    }
}
