/*
 * Code-behind for FlowResultsDataView; its constructor builds the XAML-declared content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class FlowResultsDataView : UserControl
    {
        public FlowResultsDataView()
        {
            InitializeComponent();
        }
    }
}
