/*
 * Code-behind for FlowsWindow; its constructor loads the XAML-declared window through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    public partial class FlowsWindow : Window
    {
        public FlowsWindow()
        {
            InitializeComponent();
        }
    }
}
