/*
 * Page code-behind that takes its data context from the SelectedModule of a parent
 * WorkspaceViewModel. SelectedModuleChanged and the Page_Loaded handler both route through
 * UpdateDataContext and differ only in the forceAssign flag they pass.
 */
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views
{
    /// <summary>
    /// SolutionModuleTranslationPage.xaml の相互作用ロジック
    /// </summary>
    [PrismPage(PrismPageKind.SolutionModuleTranslationPage)]
    public partial class SolutionModuleTranslationPage : Page, ISolutionPage
    {
        public SolutionModuleTranslationPage()
        {
            InitializeComponent();
        }

        private void UpdateDataContext(bool forceAssign)
        {
            this.AssignParentDataContext<WorkspaceViewModel, WorkspaceModuleAgentViewModel>(x => x.SelectedModule, forceAssign);
        }

        public void SelectedModuleChanged()
        {
            // Passes true for forceAssign, unlike the load path, which passes false.
            UpdateDataContext(true);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDataContext(false);
        }
    }
}
