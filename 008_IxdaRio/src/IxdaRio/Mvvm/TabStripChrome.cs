namespace IxdaRio.Mvvm;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

/// <summary>
/// Paints GTK's notebook treatment around a WPF TabControl: one outlined panel whose fillet eats into
/// the bottom corners of the selected tab, separators between unmarked tabs, and a selection that
/// slides from the previous tab's extent to the new one.
/// </summary>
/// <remarks>
/// Geometry is measured once the template is complete and refreshed on <see cref="FrameworkElement.LayoutUpdated"/>.
/// </remarks>
public sealed class TabStripChrome : FrameworkElement
{
    /// <summary>GTK's frame corners, in pixels.</summary>
    private const double PanelRadius = 4, FilletRadius = 10, TabRadius = 10;

    /// <summary>
    /// Read once per layout pass to find the strip's parent panel, whose top edge becomes the
    /// content panel's bottom; while it is null nothing is drawn.
    /// </summary>
    public static readonly DependencyProperty HeaderPanelProperty = DependencyProperty.Register(
        nameof( HeaderPanel ), typeof( FrameworkElement ), typeof( TabStripChrome ),
        new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

    public static readonly DependencyProperty PanelBrushProperty   = Brush( nameof( PanelBrush ) );
    public static readonly DependencyProperty OutlineBrushProperty = Brush( nameof( OutlineBrush ) );
    public static readonly DependencyProperty SeparatorBrushProperty = Brush( nameof( SeparatorBrush ) );

    /// <summary>
    /// Short enough that a second click soon after the first still finds the slide running and
    /// carries on from where it is.
    /// </summary>
    private static readonly TimeSpan SlideDuration = TimeSpan.FromMilliseconds( 200 );

    private TabControl? tabControl;
    private FrameworkElement? hoverSource;
    private Rect content, selection;
    /// <summary>
    /// -1 means no tab is under the pointer, which leaves every separator free to draw.
    /// </summary>
    private int hovered = -1;

    // The selection's shown extent, animated from one tab to the next. All coordinates are in this
    // chrome's own space.
    private double shownLeft, shownRight;
    private double fromLeft, fromRight;
    private TimeSpan slideStart;
    /// <summary>
    /// Set by a selection change and consumed by the next layout pass that finds new geometry,
    /// because the new tab's bounds are only known after layout.
    /// </summary>
    private bool slidePending;
    private bool sliding;

    public TabStripChrome()
    {
        // Purely decorative; it must not take clicks or focus from the tabs painted beneath it.
        IsHitTestVisible = false;
        Focusable        = false;

        // Handlers are hooked on load and unhooked on unload, so a chrome removed from the tree
        // does not stay reachable from the tab control, the header or the rendering clock.
        Loaded   += ( _, _ ) => Attach();
        Unloaded += ( _, _ ) => Detach();
    }

    /// <summary>The header panel, bound from the template.</summary>
    public FrameworkElement? HeaderPanel
    {
        get => (FrameworkElement?) GetValue( HeaderPanelProperty );
        set => SetValue( HeaderPanelProperty, value );
    }

    public Brush? PanelBrush
    {
        get => (Brush?) GetValue( PanelBrushProperty );
        set => SetValue( PanelBrushProperty, value );
    }

    public Brush? OutlineBrush
    {
        get => (Brush?) GetValue( OutlineBrushProperty );
        set => SetValue( OutlineBrushProperty, value );
    }

    public Brush? SeparatorBrush
    {
        get => (Brush?) GetValue( SeparatorBrushProperty );
        set => SetValue( SeparatorBrushProperty, value );
    }

    private static DependencyProperty Brush( string name )
        => DependencyProperty.Register( name, typeof( Brush ), typeof( TabStripChrome ),
                                        new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

    private void Attach()
    {
        // Only a chrome placed inside a TabControl's template has a tab control; elsewhere the
        // selection is never found and nothing is drawn.
        tabControl = TemplatedParent as TabControl;

        if ( tabControl != null )
            tabControl.SelectionChanged += OnSelectionChanged;

        // The header is captured here so Detach unhooks the same element even if HeaderPanel is
        // rebound after load.
        hoverSource = HeaderPanel;

        if ( hoverSource != null )
        {
            hoverSource.MouseMove  += OnStripMouse;
            hoverSource.MouseLeave += OnStripMouse;
        }

        LayoutUpdated += OnLayoutUpdated;
    }

    private void Detach()
    {
        if ( tabControl != null )
            tabControl.SelectionChanged -= OnSelectionChanged;

        tabControl = null;

        if ( hoverSource != null )
        {
            hoverSource.MouseMove  -= OnStripMouse;
            hoverSource.MouseLeave -= OnStripMouse;
        }

        hoverSource = null;

        LayoutUpdated -= OnLayoutUpdated;
        StopSliding();
    }

    private void OnSelectionChanged( object sender, SelectionChangedEventArgs e )
    {
        // Bubbling events arrive from nested selectors too; only this tab control's own selection is ours to animate.
        if ( e.OriginalSource == tabControl )
            slidePending = true;
    }

    private void OnStripMouse( object sender, System.Windows.Input.MouseEventArgs e )
    {
        int index = -1;

        // Hit testing each container rather than the event source, because a MouseLeave from the
        // strip must give -1 when no tab is under the pointer.
        for ( int i = 0; tabControl != null && i < tabControl.Items.Count; i++ )
        {
            if ( tabControl.ItemContainerGenerator.ContainerFromIndex( i ) is UIElement container && container.IsMouseOver )
            {
                index = i;
                break;
            }
        }

        // Only a change of hovered tab repaints, so moving within one tab costs nothing.
        if ( index == hovered )
            return;

        hovered = index;
        InvalidateVisual();
    }

    private void OnLayoutUpdated( object? sender, EventArgs e )
    {
        if ( !Locate() )
            return;

        // An empty extent means nothing has been shown yet; the first selection snaps into place
        // rather than sliding in from zero width.
        bool wasShown = shownRight > shownLeft;

        // With client area animation turned off in the system settings the selection jumps
        // straight to the new tab.
        if ( slidePending && wasShown && SystemParameters.ClientAreaAnimation )
            StartSliding();
        else if ( !sliding )
            (shownLeft, shownRight) = (selection.Left, selection.Right);

        slidePending = false;
        InvalidateVisual();
    }

    /// <summary>
    /// Measures the visible content extent and the selection extent, returning <see langword="false"/> (and
    /// doing nothing) until the template is complete or when nothing has changed.
    /// </summary>
    private bool Locate()
    {
        FrameworkElement? header = HeaderPanel;
        FrameworkElement? panel;

        // Before the template is applied the header is null, and a header without a parent panel
        // cannot be measured.

        if ( header != null && header.IsVisible
          && VisualTreeHelper.GetParent( header ) is FrameworkElement parsed)
        {
            panel = parsed;
        }
        else
            return false;

        // SelectedIndex is -1 when nothing is selected; that index yields no container, so nothing
        // is drawn.
        FrameworkElement? item = tabControl?.ItemContainerGenerator.ContainerFromIndex( tabControl.SelectedIndex ) as FrameworkElement;

        if ( item == null || !item.IsVisible )
            return false;

        // The content rectangle runs across the full width, from the top down to where the header
        // panel begins.
        Rect newContent   = new( 0, 0, ActualWidth, Bounds( panel ).Top );
        Rect newSelection = Bounds( item );

        // Unchanged geometry returns false so LayoutUpdated, which fires for any layout in the
        // window, does not repaint on every pass.
        if ( newContent == content && newSelection == selection )
            return false;

        content   = newContent;
        selection = newSelection;
        return true;
    }

    private Rect Bounds( FrameworkElement element )
        => element.TransformToVisual( this ).TransformBounds( new Rect( element.RenderSize ) );

    private void StartSliding()
    {
        // Started from whatever is currently shown, so a click landing mid-slide carries on, rather
        // than snapping back to the old tab and catching up again.
        (fromLeft, fromRight) = (shownLeft, shownRight);
        // A sentinel; the first rendering frame records its own time as the start, so the slide is
        // timed by the render clock.
        slideStart = TimeSpan.MinValue;

        // Restarting mid-slide keeps the single subscription instead of adding a second handler.
        if ( !sliding )
            CompositionTarget.Rendering += OnRendering;

        sliding = true;
    }

    private void StopSliding()
    {
        if ( sliding )
            CompositionTarget.Rendering -= OnRendering;

        sliding = false;
    }

    private void OnRendering( object? sender, EventArgs e )
    {
        // RenderingTime is used rather than the wall clock so progress follows the frames actually
        // presented.
        TimeSpan now = ((RenderingEventArgs) e ).RenderingTime;

        if ( slideStart == TimeSpan.MinValue )
            slideStart = now;

        // Eased out: the selection arrives quickly and rests, rather than crossing at constant speed.
        double t    = Math.Min( 1, (now - slideStart ) / SlideDuration );
        // Cubic ease-out: at t = 0.5 the selection has covered 1 - 0.125 = 87.5 % of the way.
        double ease = 1 - Math.Pow( 1 - t, 3 );

        // The target is read every frame, so if layout moves the selected tab mid-slide the slide
        // ends on the new position.
        shownLeft  = fromLeft  + ( selection.Left  - fromLeft  ) * ease;
        shownRight = fromRight + ( selection.Right - fromRight ) * ease;

        if ( t >= 1 )
            StopSliding();

        InvalidateVisual();
    }

    protected override void OnRender( DrawingContext dc )
    {
        // Nothing is drawn until a selection has been located and the content panel has height.
        if ( shownRight <= shownLeft || content.Height <= 0 )
            return;

        // Without an OutlineBrush the panel is filled but not stroked.
        Pen? pen = OutlineBrush is Brush brush ? new Pen( brush, 1 ) : null;

        // Every edge goes through Half so one pixel strokes land on pixel centres and stay crisp.
        StreamGeometry shape = Shape( Inset( content ),
                                      Half( shownLeft ), Half( shownRight ),
                                      Half( selection.Bottom ) );

        dc.DrawGeometry( PanelBrush, pen, shape );
        DrawSeparators( dc );
    }

    /// <summary>
    /// A rule between adjacent visible tabs each of which is unmarked. 30 % inset from each end, and
    /// hidden when either side is selected or hovered so the rule never meets a filleted corner or
    /// crosses a highlighted tab.
    /// </summary>
    private void DrawSeparators( DrawingContext dc )
    {
        Brush? brush = SeparatorBrush;

        if ( brush == null || tabControl == null )
            return;

        Pen pen = new( brush, 1 );
        int selected = tabControl.SelectedIndex;
        int previous = -1;

        for ( int i = 0; i < tabControl.Items.Count; i++ )
        {
            if ( tabControl.ItemContainerGenerator.ContainerFromIndex( i ) is not FrameworkElement tab || !tab.IsVisible )
                continue;

            // A rule is drawn on the left edge of the current tab, between it and the previous
            // visible tab.
            if ( previous >= 0 && !IsMarked( previous, selected ) && !IsMarked( i, selected ) )
            {
                Rect bounds   = Bounds( tab );
                double x      = Half( bounds.Left );
                // For a 30 pixel tab the rule is inset 9 pixels at each end, leaving 12 pixels
                // drawn.
                double inset  = Math.Round( bounds.Height * 0.3 );

                dc.DrawLine( pen,
                             new Point( x, bounds.Top    + inset ),
                             new Point( x, bounds.Bottom - inset ) );
            }

            // Hidden tabs are skipped and do not become previous, so a rule still appears across a
            // gap they leave.
            previous = i;
        }
    }

    private bool IsMarked( int index, int selected ) => index == selected || index == hovered;

    /// <summary>
    /// One closed filleted path around the panel and the selected tab, and it must be one path: a spur
    /// drawn as a rectangle over the panel repaints <see cref="PanelBrush"/> over part of the outline,
    /// leaving a doubled or broken line where it lands.
    /// </summary>
    /// <remarks>
    /// Near the panel's left edge the fillet and the panel's bottom-left corner are scaled down by the
    /// same factor, over their first <see cref="PanelRadius"/> + <see cref="FilletRadius"/> of travel,
    /// so the two cannot cross.
    /// </remarks>
    private static StreamGeometry Shape( Rect panel, double a, double b, double bottom )
    {
        double right = panel.Right, base_ = panel.Bottom, left = panel.Left, top = panel.Top;
        double u = PanelRadius, m = FilletRadius, t = TabRadius;
        // Both factors grow from 0 to 1 as a moves u + m = 14 pixels from the left edge; at a -
        // left = 7 they are 0.5, giving q = 2 and r = 5.
        double q = Math.Clamp( ( a - left ) / ( u + m ), 0, 1 ) * u, r = Math.Clamp( ( a - left ) / ( u + m ), 0, 1 ) * m;

        StreamGeometry geometry = new();

        using ( StreamGeometryContext g = geometry.Open() )
        {
            // The figure runs clockwise from the top-left corner, so only the fillets where the
            // tab leaves the panel bend counterclockwise.
            g.BeginFigure( new Point( left,          top    + u ), isFilled: true, isClosed: true );
            Arc( g, left      + u, top,       u, clockwise: true  );
            g.LineTo( new Point( right - u, top        ), isStroked: true, isSmoothJoin: false );
            Arc( g, right,       top    + u, u, clockwise: true  );
            g.LineTo( new Point( right,     base_ - u  ), isStroked: true, isSmoothJoin: false );
            Arc( g, right - u,   base_, u, clockwise: true  );
            // The panel's bottom edge stops m short of b so the fillet can turn down into the
            // tab's right side.
            g.LineTo( new Point( b + m,     base_      ), isStroked: true, isSmoothJoin: false );
            Arc( g, b,           base_ + m, m, clockwise: false );
            g.LineTo( new Point( b,         bottom - t ), isStroked: true, isSmoothJoin: false );
            // The tab's bottom corners use TabRadius; the selected tab is reached through the
            // panel's bottom edge.
            Arc( g, b                      - t, bottom, t, clockwise: true  );
            g.LineTo( new Point( a + t,     bottom     ), isStroked: true, isSmoothJoin: false );
            Arc( g, a,           bottom - t, t, clockwise: true  );
            g.LineTo( new Point( a,         base_ + r  ), isStroked: true, isSmoothJoin: false );
            Arc( g, a              - r, base_, r, clockwise: false );
            g.LineTo( new Point( left  + q, base_      ), isStroked: true, isSmoothJoin: false );
            Arc( g, left,        base_ - q, q, clockwise: true  );
        }

        // Frozen so the geometry can be drawn without change tracking; a new one is built on every
        // render.
        geometry.Freeze();
        return geometry;
    }

    private static void Arc( StreamGeometryContext g, double x, double y, double radius, bool clockwise )
        => g.ArcTo( new Point( x, y ), new Size( radius, radius ), 0,
                    isLargeArc: false,
                    sweepDirection: clockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise,
                    isStroked: true, isSmoothJoin: false );

    /// <summary>Edges on <c>n</c> + 0.5 with the size rounded to whole pixels, less one.</summary>
    private static Rect Inset( Rect rect )
        => new( Half( rect.Left ), Half( rect.Top ),
                Math.Max( 0, Math.Round( rect.Width ) - 1 ), Math.Max( 0, Math.Round( rect.Height ) - 1 ) );

    /// <summary>Centre of a one pixel line, which sits astride a whole number of pixels.</summary>
    private static double Half( double value ) => Math.Round( value ) + 0.5;
}
