/*
 * Code-behind for BuiltInFunctionUsageSearchWindow; its constructor builds the XAML-declared
 * window through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    public partial class BuiltInFunctionUsageSearchWindow : Window
    {
        public BuiltInFunctionUsageSearchWindow()
        {
            InitializeComponent();
        }
    }
}
