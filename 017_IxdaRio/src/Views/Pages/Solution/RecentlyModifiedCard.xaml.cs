namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Recently Modified" card body of the solution dashboard.
/// </summary>
public partial class RecentlyModifiedCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the recently modified card's XAML; the card has no code behaviour.
  /// </summary>
  public RecentlyModifiedCard() => InitializeComponent();

  #endregion

}
