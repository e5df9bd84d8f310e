/*
 * Code-behind that only loads this control's XAML markup in its constructor.
 */
namespace IxdaRio.Views.Pages.Solution;

using System.Windows;
using System.Windows.Controls;

public partial class HealthCard : UserControl
{

  #region Constructors

  public HealthCard() => InitializeComponent();

  #endregion

}
