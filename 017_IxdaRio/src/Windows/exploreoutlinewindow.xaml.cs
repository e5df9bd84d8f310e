using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows;

/// <summary>
/// Interaction logic for ExploreOutlineWindow.xaml
/// </summary>
public partial class ExploreOutlineWindow : Window
{
    /// <summary>
    /// Has no code-behind logic; all content and behaviour come from the XAML and the data context.
    /// </summary>
    public ExploreOutlineWindow()
    {
        InitializeComponent();
    }
}
