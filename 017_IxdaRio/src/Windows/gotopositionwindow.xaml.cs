/*
 * Loads the markup of a go-to-position dialog, and nothing else. All behavior comes from that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for GoToPositionWindow.xaml
    /// </summary>
    public partial class GoToPositionWindow : Window
    {
        public GoToPositionWindow()
        {
            this.InitializeComponent();
        }
    }
}
