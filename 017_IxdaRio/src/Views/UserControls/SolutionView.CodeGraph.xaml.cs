using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class SolutionViewCodeGraph : UserControl
    {
        public SolutionViewCodeGraph()
        {
            // Loads the XAML-defined content; the control has no other setup.
            InitializeComponent();
        }
    }
}
