namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Translation Coverage" card body of the solution dashboard.
/// </summary>
public partial class TranslationCoverageCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the translation coverage card's XAML; the card has no code behaviour.
  /// </summary>
  public TranslationCoverageCard() => InitializeComponent();

  #endregion

}
