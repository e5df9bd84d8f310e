
/*
 * Window code-behind limited to loading its XAML through InitializeComponent, with no other
 * members.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for FindTextConstantsWindow.xaml
    /// </summary>
    public partial class FindTextConstantsWindow : Window
    {
        public FindTextConstantsWindow()
        {
            this.InitializeComponent();
        }
    }
}
