/*
 * Code-behind for FeatureWindow; besides loading its XAML, it handles a ListView's Loaded event so
 * the list starts slightly scrolled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.Windows
{
    public partial class FeatureWindow : Window
	{
        private void ListView_Loaded(object sender, RoutedEventArgs e)
        {
            // Scrolling happens only when the list's first visual child is a Decorator that wraps
            // a ScrollViewer; otherwise the handler does nothing.
            var obj = VisualTreeHelper.GetChild((ListView)sender, 0);
            if (obj is Decorator && ((Decorator)obj).Child is ScrollViewer)
            {
                var delta = 15.0;
                ((ScrollViewer)((Decorator)obj).Child).ScrollToVerticalOffset(delta);
            }
        }
        public FeatureWindow()
        {
            InitializeComponent();
        }
    }
}
