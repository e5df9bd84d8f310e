
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for FindSystemFunctionUsagesWindow.xaml
    /// </summary>
    public partial class FindSystemFunctionUsagesWindow : Window
    {
        public FindSystemFunctionUsagesWindow()
        {
            // Loads the XAML; both ListView fields are assigned here and are null before it.
            this.InitializeComponent();
        }

        /// The chosen list, the search button and the column span follow the catalogue's selection.
        private void SystemFunctions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is IxdaRio.ViewModel.SystemFunctionSearchViewModel vm) vm.UpdateSelectionDependencies();
        }


    }
}
