namespace IxdaRio.Controls;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for ObjectTypeCountGrid.xaml
/// </summary>
public partial class ObjectTypeCountGrid : UserControl {

	/// <summary>
	/// Builds the grid from its XAML; it carries no code-behind logic.
	/// </summary>
	public ObjectTypeCountGrid(
	) {
		InitializeComponent();
	}

}
