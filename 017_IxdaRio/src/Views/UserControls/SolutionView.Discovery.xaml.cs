/*
 * Code-behind for SolutionViewDiscovery; its constructor builds the XAML-declared content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class SolutionViewDiscovery : UserControl
    {
        public SolutionViewDiscovery()
        {
            InitializeComponent();
        }
    }
}
