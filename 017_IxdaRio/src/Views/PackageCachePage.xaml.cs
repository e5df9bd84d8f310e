/*
 * Code-behind that loads its PackageCacheViewModel off the UI thread from the main window's view
 * model, and makes Ctrl+C in its data grid copy the selected item's own clipboard text.
 */
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace IxdaRio.Views
{
    /// <summary>
    /// Interaction logic for PackageCachePage.xaml
    /// </summary>
    [PrismPage(PrismPageKind.DeveloperPackages)]
    public partial class PackageCachePage : Page
    {
        public PackageCachePage()
        {
            InitializeComponent();


            // Without a main window, or with another kind of data context, no view model is loaded
            // and DataContext stays unset.
            if (Application.Current.MainWindow?.DataContext is MainWindowViewModel mainViewModel)
            {
                BusyCursor.Cycle();

                // GetPackageCacheViewModel runs on a thread-pool thread, and the result comes back
                // through Dispatcher.Invoke because a WPF element may only be changed on its own
                // thread.
                Task.Run(() =>
                {
                    PackageCacheViewModel packageCacheViewModel = mainViewModel.GetPackageCacheViewModel();
                    Dispatcher.Invoke(() => this.DataContext = packageCacheViewModel);
                });
            }
        }

        private void PackageCacheDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+C does not match.
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                // Items without IClipboardTextFormattable leave the event unhandled, so the grid's
                // own copy behaviour runs.
                if (sender is DataGrid { SelectedItem: IClipboardTextFormattable item })
                {
                    e.Handled = true;
                    Clipboard.SetText(item.GetClipboardText());
                }
            }
        }
    }
}
