namespace IxdaRio.Views.Windows;

/// <summary>
/// Interaction logic for ExceptionMessageWindow.xaml
/// </summary>
public partial class ExceptionMessageWindow
{
    /// <summary>
    /// Holds only the generated XAML setup.
    /// </summary>
    public ExceptionMessageWindow()
    {
        InitializeComponent();
    }
}
