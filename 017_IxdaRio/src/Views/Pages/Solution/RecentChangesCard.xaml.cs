namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Recent Changes" card body of the solution dashboard.
/// </summary>
public partial class RecentChangesCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the recent changes card's XAML; the card has no code behaviour.
  /// </summary>
  public RecentChangesCard() => InitializeComponent();

  #endregion

}
