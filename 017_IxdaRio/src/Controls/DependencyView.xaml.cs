/*
 * User control with no logic beyond loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls
{
    public partial class DependencyView : UserControl
    {
        public DependencyView()
        {
            InitializeComponent();
        }
    }
}
