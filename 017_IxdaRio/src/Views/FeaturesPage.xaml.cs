/*
 * Binds the feature dashboard list to the main window's dashboard view model when the list loads,
 * then scrolls it to a fixed offset. As the width of FeaturesView changes, the card width switches
 * between two page resources. The toolbar either opens a context menu or clears the dashboard's
 * selected item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using IxdaRio.Helpers;
using IxdaRio.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views
{
    [PrismPage(PrismPageKind.Features)]
    public partial class FeaturesPage : Page, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Null whenever DataContext is not a FeatureDashboardViewModel, and in that case the
        /// dashboard button handler below does nothing.
        /// </summary>
        public FeatureDashboardViewModel? ViewModel => DataContext as FeatureDashboardViewModel;

        public FeaturesPage()
        {
            InitializeComponent();
        }

        private void ListView_Loaded(
            object sender,
            RoutedEventArgs e)
        {
            PageExtensions.AssignParentDataContext<MainWindowViewModel, FeatureDashboardViewModel>(
                this,
                (MainWindowViewModel x) => x.FeatureDashboard);
            ListView? val = sender as ListView;
            // Reaches the ScrollViewer through the list's first visual child, which must be a
            // Decorator; with any other template the scroll step is skipped.
            if (val != null && VisualTreeHelper.GetChild(val, 0) is Decorator decorator
                && decorator.Child is ScrollViewer scrollViewer)
            {
                scrollViewer.ScrollToVerticalOffset(15.0);
            }
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (((SizeChangedEventArgs)e).WidthChanged)
            {
                double actualWidth = ((FrameworkElement)FeaturesView).ActualWidth;
                // The inclusive band is measured on FeaturesView, not on the page: a width of 700
                // gets the narrow card width, while 400 or 1200 both fall back to the full width.
                if (actualWidth <= 950.0 && actualWidth >= 480.0)
                {
                    base.Resources[(object)"FeatureCardWidth"] = base.Resources[(object)"FeatureCardNarrowWidth"];
                }
                else
                {
                    base.Resources[(object)"FeatureCardWidth"] = base.Resources[(object)"FeatureCardFullWidth"];
                }
            }
        }

        private void MoreButton_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu? val = ((FrameworkElement)MoreButton).ContextMenu;
            if (val != null)
            {
                val.PlacementTarget = (UIElement)(object)MoreButton;
                val.Placement = PlacementMode.Bottom;
                val.IsOpen = true;
            }
        }

        private void ShowDashboardButton_OnClick(object sender, RoutedEventArgs e)
        {
            FeatureDashboardViewModel? viewModel = ViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.SelectedItem = null;
        }
    }
}
