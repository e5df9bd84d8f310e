namespace IxdaRio.Controls;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxdaRio.ViewModel;

/// <summary>
/// The trailing button cluster of the Index view's commands bar: the Filter
/// toggle with its scope popup and the Settings toggle with its
/// view-settings popup.
/// </summary>
[StyleTypedProperty (Property=nameof (FilterButtonStyle), StyleTargetType=typeof (Button))]
public partial class ObjectIndexPopupButtons : UserControl {

	public ObjectIndexPopupButtons() {
		InitializeComponent();
		// Both popups share one placement, so they open in the same spot under their buttons.
		PART_FilterPopup.CustomPopupPlacementCallback = PlaceBelowRightAlignedWithButton;
		PART_SettingsPopup.CustomPopupPlacementCallback = PlaceBelowRightAlignedWithButton;
	}

	/// <summary>
	/// Null until bound; every use goes through a null check, so the popups stay inert without an
	/// index.
	/// </summary>
	public static readonly DependencyProperty ObjectIndexProperty =
		DependencyProperty.Register(nameof (ObjectIndex), typeof (ObjectIndexViewModel), typeof (ObjectIndexPopupButtons), new PropertyMetadata (null));

	public ObjectIndexViewModel? ObjectIndex {
		get => (ObjectIndexViewModel?) GetValue (ObjectIndexProperty);
		set => SetValue (ObjectIndexProperty, value);
	}

	/// <summary>
	/// Lets the host restyle the filter button to match its commands bar.
	/// </summary>
	public static readonly DependencyProperty FilterButtonStyleProperty =
		DependencyProperty.Register(nameof (FilterButtonStyle), typeof (Style), typeof (ObjectIndexPopupButtons), new PropertyMetadata (null));

	public Style? FilterButtonStyle {
		get => (Style?) GetValue (FilterButtonStyleProperty);
		set => SetValue (FilterButtonStyleProperty, value);
	}

	/// <summary>
	/// Open the filter popup; SetCurrentValue leaves the popup's bindings in place.
	/// </summary>
	public void OpenFilterPopup() {
		PART_FilterPopup.SetCurrentValue (Popup.IsOpenProperty, true);
	}

	/// <summary>
	/// Raised when the filter popup opens/closes.
	/// </summary>
	public event EventHandler? FilterPopupOpened;
	public event EventHandler? FilterPopupClosed;

	/// <summary>
	/// The mark counts are refreshed before listeners hear of the opening, so they see current
	/// numbers.
	/// </summary>
	private void FilterPopup_Opened(Object sender, EventArgs e) {
		ObjectIndex?.UpdateMarkCounts();
		FilterPopupOpened?.Invoke (sender, e);
	}

	private void FilterPopup_Closed(Object sender, EventArgs e) {
		FilterPopupClosed?.Invoke (sender, e);
	}

	// apply the view settings once when the popup closes, not per setting change
	private void SettingsPopup_Closed(Object sender, EventArgs e) {
		// Runs on every close, even when nothing changed.
		ObjectIndex?.ApplyViewSettingsCommand.Execute (null);
	}

	// one row below its button, right-aligned with it
	private static CustomPopupPlacement[] PlaceBelowRightAlignedWithButton(Size popupSize, Size targetSize, Point offset) => [
		new(new Point(targetSize.Width - popupSize.Width - 4, targetSize.Height + 4), PopupPrimaryAxis.Vertical)
	];

}
