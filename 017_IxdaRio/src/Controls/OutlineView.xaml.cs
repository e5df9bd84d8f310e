namespace IxdaRio.Controls;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

/// <summary>
/// The outline view: a search filter popup, an incremental-search box that
/// appears on demand, and the tree itself.
/// </summary>
public partial class OutlineView : UserControl {

	public OutlineView() {
		InitializeComponent();
		// Moves the reveal subscription between view models, so a replaced model no longer drives
		// this view.
		DataContextChanged += OnDataContextChanged;
	}

	private ExploreOutlineViewModel? ViewModel =>
		DataContext as ExploreOutlineViewModel;

	// follow the current view model's reveal requests
	private void OnDataContextChanged(
		Object sender, DependencyPropertyChangedEventArgs e
	) {
		if (e.OldValue is ExploreOutlineViewModel old) {
			old.NodeRevealed -= OnNodeRevealed;
		}
		if (e.NewValue is ExploreOutlineViewModel vm) {
			vm.NodeRevealed += OnNodeRevealed;
		}
	}

	private void OnNodeRevealed(
		Object sender, ObservableTreeNode node
	) => Reveal(node);

	private void RevealInOutline(
		Object sender, RoutedEventArgs e
	) {
		if (ViewModel?.Forest.SelectedNode is { } node) {
			Reveal(node);
		}
	}

	// expand the ancestors, take the selection and pin the node's ancestor
	// rows at the top
	private void Reveal(
		ObservableTreeNode node
	) {
		// Every ancestor up to the root must be expanded, or the node has no row to select.
		for (var parent = node.Parent; parent is not null; parent = parent.Parent) {
			parent.IsExpanded = true;
		}
		// settle the rows the expansion produced before selecting
		FlatTree.GetRows(OutlineTreeView)?.Flush();
		// SetCurrentValue keeps any binding on SelectedItem in place.
		OutlineTreeView.SetCurrentValue(Selector.SelectedItemProperty, node);
		OutlineStickyRows.Reveal(node);
		// Set last, once the row exists and the tree has taken the selection.
		node.IsSelected = true;
	}

	private void FilterStatus_Click(
		Object sender, RoutedEventArgs e
	) {
		FilterPopup.SetCurrentValue(Popup.IsOpenProperty, true);
	}

	private void ToggleOutlineSearchTextBox_OnClick(
		Object sender, RoutedEventArgs e
	) {
		OutlineSearchTextBox.SetCurrentValue(
			VisibilityProperty,
			OutlineSearchTextBox.Visibility == Visibility.Visible
				? Visibility.Collapsed
				: Visibility.Visible);
	}

	// mirrors the tree's selection into the view model
	private void OutlineTreeView_OnSelectionChanged(
		Object sender, SelectionChangedEventArgs e
	) {
		// A null or non-node selection leaves the view model's node as it was.
		if (OutlineTreeView.SelectedItem is ObservableTreeNode node
			&& ViewModel is { } vm) {
			vm.Forest.SelectedNode = node;
		}
	}

	// left button only
	private void OutlineTreeView_OnMouseDoubleClick(
		Object sender, MouseButtonEventArgs e
	) {
		if (e is
			{
				ChangedButton: MouseButton.Left,
			}) {
			// Acts on the selected node, which the click has already set through the selection
			// handler.
			ViewModel?.NavigateToSelectedNode(immediate: true);
		}
	}

}
