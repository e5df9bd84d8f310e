/*
 * Async helpers that scroll a DataGrid to an item: layout is forced and the method yields for a
 * few milliseconds before ScrollIntoView runs, so scrolling works on the grid's updated layout.
 */
using System.Threading.Tasks;
using System.Windows.Controls;

namespace IxdaRio.Helpers
{
    public static class DataGridExtensions
    {
        /// <summary>
        /// Scrolls the grid so the given item is visible.
        /// </summary>
        public static async Task RevealItemAsync(this DataGrid dataGrid, object item)
        {
            dataGrid.UpdateLayout();
            await Task.Delay(5);
            dataGrid.ScrollIntoView(item);
        }

        public static async Task RevealSelectedItemAsync(this DataGrid dataGrid)
        {
            // Does nothing when the grid has no selected item.
            if (dataGrid.SelectedItem is { } item)
            {
                await dataGrid.RevealItemAsync(item);
            }
        }
    }
}
