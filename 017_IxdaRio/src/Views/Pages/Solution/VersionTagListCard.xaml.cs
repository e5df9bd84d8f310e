namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// A version-tag list used by the solution dashboard.
/// </summary>
public partial class VersionTagListCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the version tag list's XAML; the list has no code behaviour.
  /// </summary>
  public VersionTagListCard() => InitializeComponent();

  #endregion

}
