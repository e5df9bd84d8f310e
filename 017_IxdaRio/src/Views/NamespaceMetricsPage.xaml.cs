/*
 * Shows metrics for the namespace selected in the parent NamespacesPageViewModel and uses that
 * namespace as this page's DataContext. Loading assigns it without forcing, while
 * SelectedModuleChanged forces a reassignment. The expand-all command is built for this page with
 * ExpandAllCommand's default options.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views
{
    [PrismPage(PrismPageKind.NamespaceMetrics)]
    public partial class NamespaceMetricsPage : Page, ISolutionPage, IExpanderController, IComponentConnector
    {
        public ICommand IsExpandedCommand { get; }

        public NamespaceMetricsPage()
        {
            this.InitializeComponent();
            IsExpandedCommand = ExpandAllCommand.Create((Page)(object)this);
        }

        private void UpdateDataContext(bool forceAssign)
        {
            // Gives null when the selected item is not a NamespaceViewModel.
            PageExtensions.AssignParentDataContext<NamespacesPageViewModel, NamespaceViewModel>(this, (NamespacesPageViewModel
                x) => x.Namespaces.SelectedItem as NamespaceViewModel, forceAssign);
        }

        public void SelectedModuleChanged()
        {
            UpdateDataContext(forceAssign: true);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDataContext(forceAssign: false);
        }
    }
}
