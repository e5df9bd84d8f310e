/*
 * Window code-behind that only calls InitializeComponent, leaving the window's layout and behavior
 * to its XAML.
 */
using IxdaRio.Views.UserControls;

using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for MirrorManagerWindow.xaml
    /// </summary>
    public partial class MirrorManagerWindow : Window
    {
        public MirrorManagerWindow()
        {
            this.InitializeComponent();
        }
    }
}
