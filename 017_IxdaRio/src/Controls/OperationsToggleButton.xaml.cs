/*
 * Holds three dependency properties that callers can set or bind: a command, a sequence of
 * operation view models and a processing count. The code-behind only initializes the component and
 * stores these values.
 */
namespace IxdaRio.Controls;

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxdaRio.Mvvm.ViewModels.Operation;

/// <summary>
/// Interaction logic for OperationsToggleButton.xaml
/// </summary>
public partial class OperationsToggleButton : UserControl {

	public OperationsToggleButton() {
		InitializeComponent();
	}

	public static readonly DependencyProperty CommandProperty =
		DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(OperationsToggleButton), new PropertyMetadata(null));

	/// <summary>
	/// The Category attribute groups these three properties under Operations in a designer's
	/// property grid.
	/// </summary>
	[Category("Operations")]
	public ICommand Command {
		get => (ICommand) GetValue (CommandProperty);
		set => SetValue (CommandProperty, value);
	}

	/// <summary>
	/// Defaults to an empty sequence rather than null, so the getter returns an empty enumerable
	/// when nothing is bound.
	/// </summary>
	public static readonly DependencyProperty ItemsSourceProperty =
		DependencyProperty.Register(nameof(ItemsSource), typeof(System.Collections.Generic.IEnumerable<OperationViewModel>), typeof(OperationsToggleButton), new PropertyMetadata(Enumerable.Empty<OperationViewModel>()));

	[Category("Operations")]
	public System.Collections.Generic.IEnumerable<OperationViewModel> ItemsSource {
		get => (System.Collections.Generic.IEnumerable<OperationViewModel>) GetValue (ItemsSourceProperty);
		set => SetValue (ItemsSourceProperty, value);
	}

	/// <summary>
	/// Defaults to zero, and the value is stored as given, with no range check.
	/// </summary>
	public static readonly DependencyProperty ProcessingCountProperty =
		DependencyProperty.Register(nameof(ProcessingCount), typeof(Int32), typeof(OperationsToggleButton), new PropertyMetadata(0));

	[Category("Operations")]
	public Int32 ProcessingCount {
		get => (Int32) GetValue (ProcessingCountProperty);
		set => SetValue (ProcessingCountProperty, value);
	}


}
