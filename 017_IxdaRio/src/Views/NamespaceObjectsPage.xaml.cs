/*
 * Shows the object collection of the namespace selected in the parent NamespacesPageViewModel as
 * this page's DataContext. It is assigned without forcing on load and forced on
 * SelectedModuleChanged. The expand-all command is created with includeParent set to false.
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
    [PrismPage(PrismPageKind.NamespaceObjects)]
    public partial class NamespaceObjectsPage : Page, ISolutionPage, IExpanderController, IComponentConnector
    {
        public ICommand IsExpandedCommand { get; }

        public NamespaceObjectsPage()
        {
            this.InitializeComponent();
            IsExpandedCommand = ExpandAllCommand.Create((Page)(object)this, includeParent: false);
        }

        private void UpdateDataContext(bool forceAssign)
        {
            // The null-conditional yields null for Objects when no NamespaceViewModel is selected,
            // instead of throwing.
            PageExtensions.AssignParentDataContext<NamespacesPageViewModel, NamespaceObjectCollectionViewModel>(this, (NamespacesPageViewModel x) => (x.Namespaces.SelectedItem as NamespaceViewModel)?.Objects, forceAssign);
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
