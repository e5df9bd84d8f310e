/*
 * Window code-behind that only loads its XAML-defined content on construction.
 */
using System.Windows;

namespace IxdaRio.Windows;

public partial class TelemetryConsentWindow : Window
{
    public TelemetryConsentWindow()
    {
        this.InitializeComponent();
    }
}
