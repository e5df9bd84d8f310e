using System.Windows;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for TransferFieldsWindow
/// </summary>
public partial class TransferFieldsWindow : Window
{
	/// <summary>
	/// Behaviour comes entirely from the XAML and its data context.
	/// </summary>
	public TransferFieldsWindow()
	{
		InitializeComponent();
	}
}
