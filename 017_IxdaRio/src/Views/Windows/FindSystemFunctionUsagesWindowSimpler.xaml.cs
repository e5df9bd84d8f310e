
/*
 * Window code-behind that just runs InitializeComponent, so all of this window's content is
 * declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for FindSystemFunctionUsagesWindowSimpler.xaml
    /// </summary>
    public partial class FindSystemFunctionUsagesWindowSimpler : Window
    {
        public FindSystemFunctionUsagesWindowSimpler()
        {
            this.InitializeComponent();
        }


    }
}
