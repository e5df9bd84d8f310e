/*
 * Scrolls a DataGrid fully left by reaching into its template's first Border and that border's
 * ScrollViewer.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Mvvm
{
    public static class DataGridExtensions
    {
       public static void ScrollToLeft(this DataGrid dataGrid)
        {
            // If the template differs, the null-conditional chain quietly does nothing.
            if (dataGrid != null && dataGrid.Children().Any())
            {
                ((VisualTreeHelper.GetChild(dataGrid, 0) as Border)?.Child as ScrollViewer)?.ScrollToLeftEnd();
            }
        }
    }
}
