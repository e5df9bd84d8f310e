namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The "Object Types" card body of the solution dashboard.
/// </summary>
public partial class ObjectTypesCard : UserControl
{

  #region Constructors

  /// <summary>
  /// Loads the object types card's XAML; the card has no code behaviour.
  /// </summary>
  public ObjectTypesCard() => InitializeComponent();

  #endregion

}
