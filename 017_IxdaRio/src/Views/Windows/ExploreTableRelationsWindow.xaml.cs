/*
 * Adds animated zoom buttons and a fit-to-content button to the table-relations graph. Each zoom
 * click records the start factor, the target factor and a zoom point at the centre of the graph
 * control. It then attaches OnZoomFrame to CompositionTarget.Rendering, which interpolates toward
 * the target each frame and detaches itself when the duration has passed. A click during a running
 * animation restarts it from the current factor without adding a second handler. Closing the
 * window or fitting to content stops any running animation.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TimeSpan = System.TimeSpan;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using ColorConverter = System.Windows.Media.ColorConverter;
using CompositionTarget = System.Windows.Media.CompositionTarget;
using Point = System.Windows.Point;

namespace IxdaRio.Views.Windows;

/// <summary>
/// Interaction logic for ExploreTableRelationsWindow.xaml
/// </summary>
public partial class ExploreTableRelationsWindow
{
    /// <summary>
    /// Zoom-in multiplies the factor by 1.25 and zoom-out divides by it, so one step in and one
    /// step out return to the start.
    /// </summary>
    private const double ZoomStep = 1.25;
    private static readonly TimeSpan ZoomAnimationDuration = TimeSpan.FromMilliseconds(180);
    private EventHandler? _zoomTickHandler;
    private DateTime _zoomStartUtc;
    private double _zoomStartFactor;
    private double _zoomTargetFactor;
    private Point _zoomCenter;

    public ExploreTableRelationsWindow()
    {
        InitializeComponent();
        Closed += (_, _) => StopZoomAnimation();
        // The graph's context menu acts on the object under the cursor, so the view model picks
        // the selection before the menu opens.
        ContextMenuOpening += (_, _) => (DataContext as IxdaRio.ViewModel.ExploreTableRelationsViewModel)?.BeforeOpenContextMenu();
    }

    private void ZoomInButton_OnClick(object sender, RoutedEventArgs e)
    {
        AnimateZoomBy(ZoomStep);
    }

    private void ZoomOutButton_OnClick(object sender, RoutedEventArgs e)
    {
        AnimateZoomBy(1d / ZoomStep);
    }

    private void FitToContentButton_OnClick(object sender, RoutedEventArgs e)
    {
        StopZoomAnimation();
        GraphCtrl?.GraphViewer?.SetInitialTransform();
    }

    /// <summary>
    /// Maps the visible centre of the graph control to canvas coordinates. A missing viewer or
    /// canvas, or a failed TranslatePoint, returns false and cancels the zoom.
    /// </summary>
    private bool TryGetZoomCenter(out Microsoft.Msagl.WpfGraphControl.GraphViewer? viewer, out Point centerOnCanvas)
    {
        centerOnCanvas = default;
        viewer = GraphCtrl?.GraphViewer;
        var canvas = viewer?.GraphCanvas;
        if (viewer is null || canvas is null || GraphCtrl is null)
            return false;

        var centerInGraphCtrl = new Point(GraphCtrl.ActualWidth / 2d, GraphCtrl.ActualHeight / 2d);
        try
        {
            centerOnCanvas = GraphCtrl.TranslatePoint(centerInGraphCtrl, canvas);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private void AnimateZoomBy(double factor)
    {
        if (!TryGetZoomCenter(out var viewer, out var centerOnCanvas) || viewer is null)
            return;

        var startFactor = viewer.ZoomFactor;
        _zoomCenter = centerOnCanvas;
        _zoomStartFactor = startFactor;
        // The target is relative to the current factor, so clicking zoom-in again at 1.1
        // mid-animation sets the target to 1.375 and restarts the timer.
        _zoomTargetFactor = startFactor * factor;
        _zoomStartUtc = DateTime.UtcNow;

        if (_zoomTickHandler is null)
        {
            _zoomTickHandler = OnZoomFrame;
            CompositionTarget.Rendering += _zoomTickHandler;
        }
    }

    private void OnZoomFrame(object? sender, EventArgs e)
    {
        var viewer = GraphCtrl?.GraphViewer;
        if (viewer is null)
        {
            StopZoomAnimation();
            return;
        }

        var elapsed = DateTime.UtcNow - _zoomStartUtc;
        var t = Math.Min(1d, elapsed.TotalMilliseconds / ZoomAnimationDuration.TotalMilliseconds);
        // Ease-out cubic: fast start, gentle finish — feels like a camera settling
        // onto its target rather than snapping.
        var eased = 1d - Math.Pow(1d - t, 3d);
        // Interpolates geometrically. From 1.0 to 1.25 with eased 0.5, the result is 1.25^0.5 ≈
        // 1.118 rather than 1.125.
        var factor = _zoomStartFactor * Math.Pow(_zoomTargetFactor / _zoomStartFactor, eased);
        viewer.ZoomAbout(factor, _zoomCenter);

        if (t >= 1d)
            StopZoomAnimation();
    }

    private void StopZoomAnimation()
    {
        if (_zoomTickHandler is not null)
        {
            CompositionTarget.Rendering -= _zoomTickHandler;
            _zoomTickHandler = null;
        }
    }
}
