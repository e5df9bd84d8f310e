namespace IxdaRio.Controls;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for LaunchSettingsExpander.xaml
/// </summary>
public partial class LaunchSettingsExpander : Expander {

	/// <summary>
	/// Builds the expander from its XAML; it carries no code-behind logic.
	/// </summary>
	public LaunchSettingsExpander(
	) {
		InitializeComponent();
	}

}
