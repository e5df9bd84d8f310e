using System.Windows;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for WorkspaceStartupWindow.xaml
/// </summary>
public partial class WorkspaceStartupWindow : Window
{
	/// <summary>
	/// Behaviour comes entirely from the XAML and its data context.
	/// </summary>
	public WorkspaceStartupWindow()
	{
		InitializeComponent();
	}
}
