/*
 * Code-behind for a window that keeps each service tier view model's IsSelected flag in step with
 * the grid's selection, clearing removed rows before marking added ones.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using IxdaRio.ViewModel;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for SelectServiceTierWindow
/// </summary>
public partial class SelectServiceTierWindow : Window
{
	public SelectServiceTierWindow()
	{
		InitializeComponent();
	}

	/// <summary>
	/// OfType skips any changed item that is not a ServiceTierViewModel, so other row types are
	/// left untouched.
	/// </summary>
	private void ServiceTiersGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		foreach (ServiceTierViewModel vm in e.RemovedItems.OfType<ServiceTierViewModel>())
			vm.IsSelected = false;

		foreach (ServiceTierViewModel vm in e.AddedItems.OfType<ServiceTierViewModel>())
			vm.IsSelected = true;
	}
}
