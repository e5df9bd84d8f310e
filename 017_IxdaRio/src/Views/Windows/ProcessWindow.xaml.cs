using System.Windows;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for ProcessWindow.xaml
    /// </summary>
    public partial class ProcessWindow : Window
    {
        public ProcessWindow()
        {
            // Loads the XAML, which also registers this window itself under the name Win.
            this.InitializeComponent();
        }
    }
}
