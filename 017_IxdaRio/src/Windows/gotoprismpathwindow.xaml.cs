/*
 * Loads the markup of a go-to-path dialog, and nothing else. All behavior comes from that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for GoToPrismPathWindow.xaml
    /// </summary>
    public partial class GoToPrismPathWindow : Window
    {
        public GoToPrismPathWindow()
        {
            this.InitializeComponent();
        }
    }
}
