namespace IxdaRio.Controls;

using IxdaRio.ViewModel;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

/// <summary>
/// The Index view's presentation settings: which levels the rows show, and in
/// what order.
/// </summary>
public partial class ObjectIndexViewSettingsPanel : UserControl {

	public ObjectIndexViewSettingsPanel(
	) {
		InitializeComponent();
	}

	private IndexViewSettingsViewModel? Settings =>
		DataContext as IndexViewSettingsViewModel;

	// press-and-move on the grip starts a reorder drag; the level rides along
	private void Grip_MouseMove(
		Object sender, MouseEventArgs e
	) {
		if (e.LeftButton != MouseButtonState.Pressed
			|| sender is not FrameworkElement element
			|| element.DataContext is not IndexLevelViewModel level
			|| level.IsObjectLevel) {
			return;
		}
		// Blocks until the drop ends; the level itself is the payload, keyed by its type.
		DragDrop.DoDragDrop (element,
			new DataObject (typeof (IndexLevelViewModel), level),
			DragDropEffects.Move);
	}

	// the dragged level, and whether hovering this row would move it
	private static IndexLevelViewModel? DraggedLevel(
		DragEventArgs e
	) => e.Data.GetData (typeof (IndexLevelViewModel))
		as IndexLevelViewModel;

	/// <summary>
	/// True only for a droppable row: a level row that is neither the object level nor the dragged
	/// level.
	/// </summary>
	private static Boolean IsDropTarget(
		Object sender, DragEventArgs e
	) {
		var dragged = DraggedLevel (e);
		return dragged is not null
			&& sender is FrameworkElement element
			&& element.DataContext is IndexLevelViewModel target
			&& !target.IsObjectLevel
			&& target != dragged;
	}

	/// <summary>
	/// The highlight is a resource reference, so it follows theme changes while shown.
	/// </summary>
	private void Row_DragEnter(Object sender, DragEventArgs e) {
		if (IsDropTarget (sender, e)
			&& sender is Border border) {
			border.SetResourceReference(
				Border.BackgroundProperty, "SubtleFillColorSecondaryBrush");
		}
	}

	/// <summary>
	/// Clears to transparent; Row_Drop calls this as well, so a drop never leaves a highlight
	/// behind.
	/// </summary>
	private void Row_DragLeave(Object sender, DragEventArgs e) {
		if (sender is Border border) {
			border.Background = Brushes.Transparent;
		}
	}

	/// <summary>
	/// Marked handled so this row's verdict stands and the cursor shows no-drop over rows that
	/// refuse.
	/// </summary>
	private void Row_DragOver(Object sender, DragEventArgs e) {
		e.Effects = IsDropTarget (sender, e)
			? DragDropEffects.Move
			: DragDropEffects.None;
		e.Handled = true;
	}

	private void Row_Drop(Object sender, DragEventArgs e) {
		// The highlight is cleared before the checks, so it also goes on a refused drop.
		Row_DragLeave (sender, e);
		if (IsDropTarget (sender, e)
			&& DraggedLevel (e) is { } dragged
			&& sender is FrameworkElement element
			&& element.DataContext is IndexLevelViewModel target
			&& Settings is { } settings) {
			// dropping onto a row lands the level there
			settings.MoveLevelTo (dragged, settings.Levels.IndexOf (target));
			e.Handled = true;
		}
	}

}
