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
        /// Keeps a view model that is already set; a page loaded again after an unload gets a
        /// fresh instance.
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
        /// Disposes the view model on every unload and clears it from DataContext, so a later load
        /// creates a new instance.
        /// </summary>
        private void Page_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is EnvironmentPageViewModel vm)
            {
                vm.Dispose();
                ClearValue(DataContextProperty);
            }
        }
    }
}
