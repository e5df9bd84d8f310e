/*
 * Window code-behind that only loads its XAML layout, adding no members or handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for FindCodeLinesWindow.xaml
    /// </summary>
    public partial class FindCodeLinesWindow : Window
    {
        public FindCodeLinesWindow()
        {
            this.InitializeComponent();
        }
    }
}
