/*
 * Shows usages for the namespace selected in the parent NamespacesPageViewModel, which becomes
 * this page's DataContext. It is assigned without forcing on load and forced when
 * SelectedModuleChanged is called. The expand-all command is created with includeParent set to
 * false.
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
    [PrismPage(PrismPageKind.NamespaceUsages)]
    public partial class NamespaceUsagesPage : Page, ISolutionPage, IExpanderController, IComponentConnector
    {
        public ICommand IsExpandedCommand { get; }

        public NamespaceUsagesPage()
        {
            this.InitializeComponent();
            IsExpandedCommand = ExpandAllCommand.Create((Page)(object)this, includeParent: false);
        }

        private void UpdateDataContext(bool forceAssign)
        {
            // A selected item of any other type gives null rather than a cast exception.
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
