namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Source" card body of the solution dashboard.
/// </summary>
public partial class SourceCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the source card's XAML; the card has no code behaviour.
  /// </summary>
  public SourceCard() => InitializeComponent();

  #endregion

}
