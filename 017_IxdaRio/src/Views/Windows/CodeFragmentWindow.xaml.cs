namespace IxdaRio.Views.Windows;

/// <summary>
/// Interaction logic for CodeFragmentWindow.xaml
/// </summary>
public partial class CodeFragmentWindow
{
    /// <summary>
    /// Holds only the generated XAML setup.
    /// </summary>
    public CodeFragmentWindow()
    {
        InitializeComponent();
    }
}
