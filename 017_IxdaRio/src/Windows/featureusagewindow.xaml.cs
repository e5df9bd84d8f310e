using System.Windows;
using System.Windows.Controls;
using Win = System.Windows;

namespace IxdaRio.Windows;

/// <summary>
/// Interaction logic for FeatureUsageWindow.xaml
/// </summary>
public partial class FeatureUsageWindow : Win.Window
{
    /// <summary>
    /// Has no code-behind logic; content comes from the XAML and the data context.
    /// </summary>
    public FeatureUsageWindow()
    {
        InitializeComponent();
    }
}
