namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

/// <summary>
/// The "Largest Objects" card body: a Type flyout and a Design Area flyout over the ranked rows,
/// whose minimum height is held at the height of all rows so the card does not jump as the
/// selection changes.
/// </summary>
public partial class LargestObjectsCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Handlers are wired after InitializeComponent because Rows and TypeList exist only once the
  /// XAML has loaded.
  /// </summary>
  public LargestObjectsCard()
  {
    InitializeComponent();
    Rows.LayoutUpdated += OnRowsLayoutUpdated;
    TypeList.SelectionChanged += OnTypeChosen;
  }

  #endregion

  #region Private Events

  /// <summary>Closes the Type flyout once a row is chosen from it.</summary>
  private void OnTypeChosen(object sender, SelectionChangedEventArgs e)
  {
    // Only a real selection closes the flyout, so clearing the selection leaves it open.
    if (e.AddedItems.Count > 0 && TypeFlyoutToggle.IsChecked == true)
      TypeFlyoutToggle.SetCurrentValue(ToggleButton.IsCheckedProperty, false);
  }

  /// <summary>
  /// Runs on every layout pass, so it writes MinHeight only when the value changes; writing an
  /// unchanged value would trigger another layout pass.
  /// </summary>
  private void OnRowsLayoutUpdated(object? sender, System.EventArgs e)
  {
    if (DataContext is not SolutionPageViewModel page)
      return;

    // The first row's height stands for every row: a 24-pixel row with 10 rows in all gives 240.
    // With no rows realised the minimum falls back to 0.
    double minHeight = Rows.ItemContainerGenerator.ContainerFromIndex(0) is FrameworkElement firstRow
      ? firstRow.ActualHeight * page.LargestObjects.AllRowCount
      : 0;

    if (!minHeight.Equals(Rows.MinHeight))
      Rows.SetCurrentValue(FrameworkElement.MinHeightProperty, minHeight);
  }

  #endregion

}
