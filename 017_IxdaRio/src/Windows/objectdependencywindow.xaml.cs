/*
 * Loads the markup of an object dependency window, and does nothing more. All behavior comes from
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for ObjectDependencyWindow.xaml
    /// </summary>
    public partial class ObjectDependencyWindow : Window
    {
        public ObjectDependencyWindow()
        {
            this.InitializeComponent();
        }
    }
}
