/*
 * Copies the mirrors grid's selection onto each MirrorViewModel's IsSelected flag, so the view
 * models track which mirrors are picked in the grid.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Navigation;
using IxdaRio.Theming;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows;

public partial class OpenMirrorWindow : Window
{
    public OpenMirrorWindow()
    {
        InitializeComponent();
    }

    private void MirrorsViewGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Removed items are cleared before added ones are marked, so an item present in both lists
        // ends up selected. OfType skips items of other types.
        foreach (MirrorViewModel vm in e.RemovedItems.OfType<MirrorViewModel>())
        {
            vm.IsSelected = false;
        }

        foreach (MirrorViewModel vm in e.AddedItems.OfType<MirrorViewModel>())
        {
            vm.IsSelected = true;
        }
    }
}
