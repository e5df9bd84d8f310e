namespace IxdaRio.Controls;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for OutlineFilterPanel.xaml
/// </summary>
public partial class OutlineFilterPanel : UserControl {

	/// <summary>
	/// Builds the panel from its XAML; it carries no code-behind logic.
	/// </summary>
	public OutlineFilterPanel(
	) {
		InitializeComponent();
	}

}
