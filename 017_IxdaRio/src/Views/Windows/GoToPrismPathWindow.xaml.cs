/*
 * Code-behind for the go-to-path window; it only loads the content defined in XAML.
 */
using Point = System.Windows.Point;
using Window = System.Windows.Window;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace IxdaRio.Views.Windows;

public partial class GoToPrismPathWindow
{
    public GoToPrismPathWindow()
    {
        InitializeComponent();
    }
}
