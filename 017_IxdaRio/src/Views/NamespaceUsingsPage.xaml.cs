/*
 * Code-behind for a page whose data context comes from the parent NamespacesPageViewModel, namely
 * the NamespaceViewModel selected in its Namespaces list. The assignment runs on Page_Loaded with
 * forceAssign false and again from SelectedModuleChanged with forceAssign true. The constructor
 * also builds IsExpandedCommand through ExpandAllCommand.Create.
 */
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Views
{
    /// <summary>
    /// Interaction logic for NamespaceUsingsPage.xaml
    /// </summary>
    [PrismPage(PrismPageKind.ModuleNamespaceUsings)]
    public partial class NamespaceUsingsPage : Page, ISolutionPage, IExpanderController
    {
        public NamespaceUsingsPage()
        {
            InitializeComponent();

            IsExpandedCommand = ExpandAllCommand.Create(this, false);
        }

        public ICommand IsExpandedCommand { get; }

        private void UpdateDataContext(bool forceAssign)
        {
            // The as cast yields null when nothing is selected or the selection is not a
            // NamespaceViewModel.
            this.AssignParentDataContext<NamespacesPageViewModel, NamespaceViewModel>(dc => dc.Namespaces.SelectedItem as NamespaceViewModel, forceAssign: forceAssign);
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
