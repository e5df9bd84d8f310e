namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// One topic row on the page. <see cref="RowContent"/> carries the label and value; the row's
/// toggle opens a popup showing <see cref="PopupContent"/>.
/// </summary>
public partial class DrillDownRow : UserControl
{

  #region Public Fields

  /// <summary>
  /// The row's visible label and value, shown inside the toggle button.
  /// </summary>
  public static readonly DependencyProperty RowContentProperty =
    DependencyProperty.Register(nameof(RowContent), typeof(object), typeof(DrillDownRow), new PropertyMetadata(null));

  /// <summary>
  /// Content of the popup that opens while the row's toggle is checked; the popup closes on an
  /// outside click because StaysOpen is false.
  /// </summary>
  public static readonly DependencyProperty PopupContentProperty =
    DependencyProperty.Register(nameof(PopupContent), typeof(object), typeof(DrillDownRow), new PropertyMetadata(null));

  #endregion

  #region Constructors

  /// <summary>
  /// Loads the XAML that binds the toggle to the popup.
  /// </summary>
  public DrillDownRow() => InitializeComponent();

  #endregion

  #region Public Properties

  /// <summary>The row's visible content.</summary>
  public object RowContent
  {
    get => GetValue(RowContentProperty);
    set => SetValue(RowContentProperty, value);
  }

  /// <summary>The drill-down content shown in the row's popup.</summary>
  public object PopupContent
  {
    get => GetValue(PopupContentProperty);
    set => SetValue(PopupContentProperty, value);
  }

  #endregion

}
