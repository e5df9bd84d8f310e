using System.Windows;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for TrialLicenseRequestWindow
/// </summary>
public partial class TrialLicenseRequestWindow : Window
{
	/// <summary>
	/// Behaviour comes entirely from the XAML and its data context.
	/// </summary>
	public TrialLicenseRequestWindow()
	{
		InitializeComponent();
	}
}
