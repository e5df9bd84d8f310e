namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Version Tags" card body of the solution dashboard.
/// </summary>
public partial class VersionTagsCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the version tags card's XAML; the card has no code behaviour.
  /// </summary>
  public VersionTagsCard() => InitializeComponent();

  #endregion

}
