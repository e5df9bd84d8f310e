namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Design Areas" card body of the solution dashboard.
/// </summary>
public partial class DesignAreasCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the card's XAML; the card has no other behaviour of its own.
  /// </summary>
  public DesignAreasCard() => InitializeComponent();

  #endregion

}
