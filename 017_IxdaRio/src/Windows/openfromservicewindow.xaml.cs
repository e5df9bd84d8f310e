/*
 * Focuses the connection string box once the dialog appears. Asks the view model in DataContext to
 * refresh the port list when the wired event fires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdaRio.Helpers;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for OpenFromServiceWindow.xaml
    /// </summary>
    public partial class OpenFromServiceWindow : Window
    {
        public OpenFromServiceWindow()
        {
            this.InitializeComponent();

            // Focus is set on Loaded because the text box is not yet in a shown window during
            // construction.
            this.Loaded += (s, e) =>
            {
                FocusManager.SetFocusedElement(this, ConnectionStringTextBox);
            };
        }

        private void UpdatePorts(object sender, RoutedEventArgs e)
        {
            ((OpenFromServiceWindowViewModel)DataContext).UpdatePorts();
        }
    }
}
