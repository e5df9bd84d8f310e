/*
 * Zooms in, zooms out and fits to content on a graph control declared in the window's markup, one
 * toolbar button per action.
 */
using IxdaRio.Mvvm;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxdaRio.Windows;

/// <summary>
/// Window hosting the Explore Table Relations PrismGraph.
/// </summary>
public partial class ExploreTableRelationsWindow : Window
{
    public ExploreTableRelationsWindow()
    {
        InitializeComponent();
    }

    private void ZoomInButton_OnClick(object sender, RoutedEventArgs e)
        => GraphCtrl?.AnimateZoomBy(1.25);

    /// <summary>
    /// Uses 1/1.25 = 0.8, the reciprocal of the zoom-in factor, so the two buttons step by inverse
    /// amounts.
    /// </summary>
    private void ZoomOutButton_OnClick(object sender, RoutedEventArgs e)
        => GraphCtrl?.AnimateZoomBy(1.0 / 1.25);

    private void FitToContentButton_OnClick(object sender, RoutedEventArgs e)
        => GraphCtrl?.FitToContent();
}
