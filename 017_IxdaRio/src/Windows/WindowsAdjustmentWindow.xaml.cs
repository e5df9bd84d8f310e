/*
 * Code-behind whose only work is building the window from its XAML markup when constructed.
 */
using System.Windows;
using System.Windows.Controls;
namespace IxdaRio.Windows;

public partial class WindowsAdjustmentWindow
{
    public WindowsAdjustmentWindow()
    {
        this.InitializeComponent();
    }
}
