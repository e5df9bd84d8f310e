/*
 * Loads the markup of a packages-in-use window, and does nothing more. All behavior comes from
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for PackagesInUseWindow.xaml
    /// </summary>
    public partial class PackagesInUseWindow : Window
    {
        public PackagesInUseWindow()
        {
            this.InitializeComponent();
        }
    }
}
