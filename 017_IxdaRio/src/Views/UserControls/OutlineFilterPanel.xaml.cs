/*
 * Code-behind for the outline filter panel; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// 輪郭フィルタパネル。
/// </summary>
public partial class OutlineFilterPanel : UserControl
{
  public OutlineFilterPanel()
  {
    InitializeComponent();
  }
}
