/*
 * User control for a search palette: a query box above a results list, beside a preview card whose
 * width the user sets with a splitter. On first load the width is restored from PrismSettings. It
 * is then clamped whenever the grid resizes so the list keeps at least MinListWidth, and it is
 * saved when a drag ends. Keyboard handlers forward token removal and action opening to
 * SearchPaletteViewModel.
 */
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace IxdaRio.Views
{
    public partial class SearchPaletteView : UserControl
    {
        public SearchPaletteView()
        {
            InitializeComponent();
            // Pastes into the query box reach QueryTextBox_Pasting before any text is inserted.
            DataObject.AddPastingHandler(QueryTextBox, QueryTextBox_Pasting);
        }

        public double ResultsHeight
        {
            get => ResultsGrid.Height;
            set => ResultsGrid.Height = value;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(QueryTextBox);

            // Zero marks the first load, so a later Loaded event neither recaptures the XAML width
            // nor rereads settings. A saved width of 150 becomes Max(240, 150) = 240, while a
            // saved 0 means none and falls back to the default.
            if (defaultPreviewWidth == 0d)
            {
                defaultPreviewWidth = PreviewCard.Width;
                double saved = PrismSettings.Instance.SearchPalettePreviewWidth;
                wantedPreviewWidth = saved > 0d ? System.Math.Max(MinPreviewWidth, saved) : defaultPreviewWidth;
                ShowPreviewWidth();
            }
        }

        #region Split detail columns

        private const double MinPreviewWidth = 240d;
        private const double MinListWidth = 280d;

        /// <summary>
        /// Zero until the first load; ResultsGrid_SizeChanged uses it to skip resizes that come
        /// before then.
        /// </summary>
        private double defaultPreviewWidth;
        /// <summary>
        /// The width the user asked for. ShowPreviewWidth never overwrites it, so after a narrow
        /// window is widened again the card returns to this width.
        /// </summary>
        private double wantedPreviewWidth;

        /// <summary>the overview may never yield space the search results need</summary>
        private double MaxPreviewWidth =>
            System.Math.Max(MinPreviewWidth, ResultsGrid.ActualWidth - PreviewSplitter.Width - PreviewCard.Margin.Right - MinListWidth);

        private void ShowPreviewWidth()
        {
            // Before layout ActualWidth is 0, so the wanted width is applied as is. Afterwards,
            // with ActualWidth 1000, splitter 5 and right margin 10, the maximum is 1000 - 5 - 10
            // - 280 = 705, and a wanted 800 shows as 705. MaxPreviewWidth is never below
            // MinPreviewWidth, so Clamp always gets min ≤ max.
            PreviewCard.Width = ResultsGrid.ActualWidth > 0d ? System.Math.Clamp(wantedPreviewWidth, MinPreviewWidth, MaxPreviewWidth) : wantedPreviewWidth;
        }

        private void ResultsGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged && defaultPreviewWidth > 0d)
                ShowPreviewWidth();
        }

        private void PreviewSplitter_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // A negative HorizontalChange widens the card: a width of 400 with a change of -50
            // gives 450 before clamping.
            wantedPreviewWidth = System.Math.Clamp(PreviewCard.Width - e.HorizontalChange, MinPreviewWidth, MaxPreviewWidth);
            ShowPreviewWidth();
        }

        private void PreviewSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Settings are written once per drag, not on every delta.
            PrismSettings.Instance.SearchPalettePreviewWidth = wantedPreviewWidth;
            PrismSettings.Instance.Save();
        }

        private void PreviewSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            wantedPreviewWidth = defaultPreviewWidth;
            ShowPreviewWidth();

            // Storing 0 makes the next first load fall back to the XAML width.
            PrismSettings.Instance.SearchPalettePreviewWidth = 0d;
            PrismSettings.Instance.Save();
        }

        #endregion

        #region Keyboard handling

        private void QueryTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tokens being null gives null > 0, which is false, so the Backspace is processed
            // normally.
            if (e.Key == Key.Back && QueryTextBox.Text.Length == 0
                && DataContext is SearchPaletteViewModel vm && vm.Tokens?.Count > 0)
            {
                vm.RemoveLastToken();
                e.Handled = true;
            }
        }

        private void QueryTextBox_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            // the query may have been rewritten, e.g. on removing a token.
            QueryTextBox.CaretIndex = QueryTextBox.Text.Length;
        }

        private void QueryTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // a pasted token text replaces a lone prefix whole.
            if (e.DataObject.GetData(DataFormats.UnicodeText) is string pasted
                && pasted.Trim().StartsWith("prism:", System.StringComparison.OrdinalIgnoreCase)
                && QueryTextBox.Text.Trim().Equals("prism:", System.StringComparison.OrdinalIgnoreCase))
            {
                // Cancels the default insertion, which would otherwise add the pasted text as
                // well.
                e.CancelCommand();
                QueryTextBox.Text = pasted.Trim();
                QueryTextBox.CaretIndex = QueryTextBox.Text.Length;
            }
        }

        private void QueryTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // ">" opens the actions of the keyboard selection, if there are any.
            if (e.Text == ">" && DataContext is SearchPaletteViewModel vm && vm.ShowActionsOfKeyboardSelection())
                e.Handled = true;
        }

        private void ResultsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Scrolls only when the item is not fully visible, so moving among rows already shown
            // does not shift the list.
            if (ResultsList.SelectedItem is { } selectedItem && !IsInView(selectedItem))
                ResultsList.ScrollIntoView(selectedItem);
        }

        private bool IsInView(object item)
        {
            // An item with no realized container, or a hidden one, counts as out of view.
            if (ResultsList.ItemContainerGenerator.ContainerFromItem(item) is not FrameworkElement { IsVisible: true } container)
                return false;

            System.Windows.Rect itemBounds = container.TransformToAncestor(ResultsList).TransformBounds(new System.Windows.Rect(container.RenderSize));
            // A row that is partly clipped at the top or bottom also counts as out of view.
            return itemBounds.Top >= 0d && itemBounds.Bottom <= ResultsList.ActualHeight;
        }

        #endregion
    }
}
