/*
 * Re-runs the object index search filter whenever the search-kind selector changes.
 */
namespace IxdaRio.Controls;

using System;
using System.Windows.Controls;
using IxdaRio.ViewModel;

/// <summary>
/// Interaction logic for ObjectIndexFilterPanel.xaml
/// </summary>
public partial class ObjectIndexFilterPanel : UserControl {

	public ObjectIndexFilterPanel(
	) {
		InitializeComponent();
	}

	private void ObjectIndexTextSearchKindSelector_OnSelectionChanged(
		Object sender, SelectionChangedEventArgs e
	) {
		// Does nothing unless the panel's DataContext is an AppWorkspaceViewModel.
		if (DataContext is AppWorkspaceViewModel vm) {
			vm.ObjectIndex.Filter.UpdateSearchFilter();
		}
	}

}
