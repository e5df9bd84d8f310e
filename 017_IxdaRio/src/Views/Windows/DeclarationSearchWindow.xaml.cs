/*
 * Code-behind for DeclarationSearchWindow; its constructor builds the XAML-declared window through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    public partial class DeclarationSearchWindow : Window
    {
        public DeclarationSearchWindow()
        {
            InitializeComponent();
        }
    }
}
