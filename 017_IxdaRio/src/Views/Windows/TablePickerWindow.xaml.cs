using System.Windows;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for TablePickerWindow.xaml
/// </summary>
public partial class TablePickerWindow : Window
{
	/// <summary>
	/// Behaviour comes entirely from the XAML and its data context.
	/// </summary>
	public TablePickerWindow()
	{
		InitializeComponent();
	}
}
