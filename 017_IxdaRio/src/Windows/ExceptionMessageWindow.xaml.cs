
/*
 * Window with no logic beyond loading its XAML-defined component.
 */
namespace IxdaRio.Windows;

public partial class ExceptionMessageWindow {
    public ExceptionMessageWindow() {
        InitializeComponent();
    }
}
