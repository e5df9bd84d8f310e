/*
 * Code-behind for the go-to-position window; it only loads the content defined in XAML.
 */
using Point = System.Windows.Point;
using Window = System.Windows.Window;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace IxdaRio.Views.Windows;

public partial class GoToPositionWindow
{
    public GoToPositionWindow()
    {
        InitializeComponent();
    }
}
