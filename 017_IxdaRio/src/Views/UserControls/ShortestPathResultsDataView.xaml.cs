/*
 * Code-behind for ShortestPathResultsDataView; its constructor builds the XAML-declared content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class ShortestPathResultsDataView : UserControl
    {
        public ShortestPathResultsDataView()
        {
            InitializeComponent();
        }
    }
}
