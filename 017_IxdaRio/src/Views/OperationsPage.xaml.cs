/*
 * Code-behind for a page that, once loaded, passes the parent WorkspaceViewModel's
 * DeveloperOperations to AssignParentDataContext as its data context, with the second argument
 * false.
 */
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views
{
    /// <summary>
    /// Interaction logic for OperationsPage.xaml
    /// </summary>
    [PrismPage(PrismPageKind.DeveloperOperations)]
    public partial class OperationsPage : Page
    {
        public OperationsPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssignParentDataContext<WorkspaceViewModel, DeveloperOperationsViewModel>(dc => dc.DeveloperOperations, false);
        }
    }
}
