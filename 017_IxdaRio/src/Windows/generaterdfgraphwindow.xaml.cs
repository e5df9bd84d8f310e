using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows;

/// <summary>
/// Interaction logic for GenerateRdfGraphWindow.xaml
/// </summary>
public partial class GenerateRdfGraphWindow : Window
{
    /// <summary>
    /// Has no code-behind logic; content comes from the XAML and the data context.
    /// </summary>
    public GenerateRdfGraphWindow()
    {
        InitializeComponent();
    }
}
