namespace IxdaRio.Controls;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for Module.xaml
/// </summary>
public partial class Module : UserControl {

	/// <summary>
	/// Builds the control from its XAML; it carries no code-behind logic.
	/// </summary>
	public Module(
	) {
		InitializeComponent();
	}

}
