
/*
 * Window code-behind whose only work is loading the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for FindDeclarationsWindow.xaml
    /// </summary>
    public partial class FindDeclarationsWindow : Window
    {

        public FindDeclarationsWindow()
        {
            this.InitializeComponent();
        }

    }
}
