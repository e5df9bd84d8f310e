/*
 * Draws a fixed five-card dependency graph whose cards and arrows light up as far as a chosen
 * depth. Setting Stop moves a private Level value, animated once the control is loaded, and Level
 * alone drives rendering. Each card and edge is tied to a stop number, and Inclusion turns Level
 * into that item's highlight opacity, so the fractional Level values during an animation fade
 * items in. OnRender scales the 252×108 design layout to the actual size and draws every edge
 * before the cards. It reads theme colours into a Palette, with fixed fallback colours.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace IxdaRio.Controls;

public sealed class PackageResolutionDepthDiagram : FrameworkElement
{
    private const double DesignWidth = 252, DesignHeight = 108, CardWidth = 48, CardHeight = 24, CardRadius = 6;
    /// <summary>
    /// Card centres in design units. PropagatedA and PropagatedB share x=164 and are stacked above
    /// and below the row of the first two cards.
    /// </summary>
    private static readonly Point Workspace = new(28, 54), Direct = new(96, 54), PropagatedA = new(164, 18), PropagatedB = new(164, 90), Transitive = new(226, 18);
    /// <summary>
    /// Stop is the public selection and defaults to 2. Changes go through OnStopChanged, which
    /// updates Level rather than redrawing directly.
    /// </summary>
    public static readonly DependencyProperty StopProperty = DependencyProperty.Register(nameof(Stop), typeof(int), typeof(PackageResolutionDepthDiagram), new(2, OnStopChanged));
    /// <summary>
    /// Level is a double so an animation can pass through fractional depths. AffectsRender makes
    /// every change to it redraw the control.
    /// </summary>
    private static readonly DependencyProperty LevelProperty = DependencyProperty.Register(nameof(Level), typeof(double), typeof(PackageResolutionDepthDiagram), new FrameworkPropertyMetadata(2d, FrameworkPropertyMetadataOptions.AffectsRender));
    public int Stop { get => (int)GetValue(StopProperty); set => SetValue(StopProperty, value); }
    private double Level => (double)GetValue(LevelProperty);
    private static void OnStopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var c = (PackageResolutionDepthDiagram)d; var level = (int)e.NewValue;
        // Before loading, the value is set without animation, so the first render already shows
        // the final state.
        if (!c.IsLoaded) { c.SetValue(LevelProperty, (double)level); return; }
        // Eases from the current Level to the new stop over 260 ms. The default hold-end fill
        // keeps Level at the target after the animation finishes.
        DoubleAnimation a = new(level, TimeSpan.FromMilliseconds(260)) { EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut } }; c.BeginAnimation(LevelProperty, a);
    }
    /// <summary>
    /// Only width drives the size: scale is capped at 1, so the control never asks for more than
    /// 252×108 and keeps its aspect ratio. For example, a width of 126 gives 126×54, and an
    /// infinite width gives the full design size.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize) { var scale = Math.Min(1, availableSize.Width / DesignWidth); return new(DesignWidth * scale, DesignHeight * scale); }
    protected override void OnRender(DrawingContext dc)
    {
        // The tighter axis sets the uniform scale, so the whole diagram fits. A zero size returns
        // before the push, which keeps pushes and pops balanced.
        var scale = Math.Min(ActualWidth / DesignWidth, ActualHeight / DesignHeight); if (scale <= 0) return; dc.PushTransform(new ScaleTransform(scale, scale));
        Palette palette = new(Color("AccentFillColorDefaultBrush", Colors.DodgerBlue), Color("AccentFillColorSecondaryBrush", Colors.LightSkyBlue), Color("TextFillColorTertiaryBrush", Colors.Gray), Color("SolidBackgroundFillColorSecondaryBrush", Colors.Black));
        // Edges are drawn first so the opaque cards cover their ends.
        DrawEdge(dc, Workspace, Direct, 1, palette); DrawEdge(dc, Direct, PropagatedA, 2, palette); DrawEdge(dc, Direct, PropagatedB, 2, palette); DrawEdge(dc, PropagatedA, Transitive, 3, palette);
        // These dashed shortcut edges from the workspace are bent by ±30, so they curve away from
        // Direct.
        DrawEdge(dc, Workspace, PropagatedA, 2, palette, true, -30); DrawEdge(dc, Workspace, PropagatedB, 2, palette, true, 30);
        DrawCard(dc, Workspace, 0, palette, true); DrawCard(dc, Direct, 1, palette); DrawCard(dc, PropagatedA, 2, palette); DrawCard(dc, PropagatedB, 2, palette); DrawCard(dc, Transitive, 3, palette); dc.Pop();
    }
    /// <summary>
    /// Gives full opacity once Level reaches the stop and none at stop − 1 or below. With Level
    /// 2.4, stop 2 gives 1 and stop 3 gives 0.4; with Level 2, stop 3 gives 0.
    /// </summary>
    private double Inclusion(int stop) => Math.Clamp(Level - stop + 1, 0, 1);
    private void DrawCard(DrawingContext dc, Point centre, int stop, Palette palette, bool isWorkspace = false)
    {
        // The card starts CardHeight (24, half of CardWidth) left of the centre and 12 above it,
        // which centres the 48×24 rectangle on the point.
        var inclusion = Inclusion(stop); Rect card = new(centre.X - CardHeight, centre.Y - CardHeight / 2, CardWidth, CardHeight);
        SolidColorBrush faint = new(palette.Faint);
        dc.DrawRoundedRectangle(new SolidColorBrush(palette.Surface), new(new SolidColorBrush(WithAlpha(palette.Faint, 112)), 1), card, CardRadius, CardRadius);
        // The dim base is always drawn, so a partly included card fades its highlight in over the
        // base.
        DrawCardContent(dc, card, faint, 0.55, isWorkspace); if (inclusion <= 0) return;
        dc.PushOpacity(inclusion);
        // Two wide, faint accent strokes are centred on the border and spill outside the card as a
        // glow.
        foreach (var (width, alpha) in new (double, byte)[] { (7, 24), (4, 48) }) dc.DrawRoundedRectangle(null, new(new SolidColorBrush(WithAlpha(palette.Accent, alpha)), width), card, CardRadius, CardRadius);
        // The highlighted fill is the surface colour moved 14% toward the accent.
        dc.DrawRoundedRectangle(new SolidColorBrush(Blend(palette.Surface, palette.Accent, 0.14)), new(new SolidColorBrush(isWorkspace ? palette.AccentLight : palette.Accent), 1.4), card, CardRadius, CardRadius);
        DrawCardContent(dc, card, new SolidColorBrush(palette.AccentLight), 1, isWorkspace); dc.Pop();
    }
    private void DrawCardContent(DrawingContext dc, Rect card, Brush brush, double opacity, bool isWorkspace)
    {
        // The font family is the inherited TextElement value. PixelsPerDip sizes the text for the
        // monitor's DPI.
        FormattedText text = new(isWorkspace ? "app.json" : ".app", System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(TextElement.GetFontFamily(this), FontStyles.Normal, isWorkspace ? FontWeights.SemiBold : FontWeights.Normal, FontStretches.Normal), 9.5, brush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        dc.PushOpacity(opacity); dc.DrawText(text, new Point(card.Left + (card.Width - text.Width) / 2, card.Top + (card.Height - text.Height) / 2)); dc.Pop();
    }
    private void DrawEdge(DrawingContext dc, Point from, Point to, int stop, Palette palette, bool dashed = false, double bend = 0)
    {
        // The curve runs from the source card's right edge to 5 units short of the target card's
        // left edge. The arrowhead fills that gap.
        var inclusion = Inclusion(stop); Point start = new(from.X + CardHeight, from.Y), end = new(to.X - CardHeight - 5, to.Y);
        var controlOffset = (end.X - start.X) * 0.5; PathFigure figure = new() { StartPoint = start };
        // Both control points sit halfway across the horizontal span. The first is shifted by the
        // full bend and the second by a fifth of it, so a bent edge leaves steeply and arrives
        // almost level. For Workspace→PropagatedA: start (52,54), end (135,18), controls (93.5,24)
        // and (93.5,12).
        figure.Segments.Add(new BezierSegment(new(start.X + controlOffset, start.Y + bend), new(end.X - controlOffset, end.Y + bend * 0.2), end, true)); PathGeometry curve = new(new[] { figure }); curve.Freeze();
        // Dash lengths are multiples of the pen thickness.
        Geometry arrow = Arrow(end); DashStyle dash = dashed ? new([3, 2.5], 0) : DashStyles.Solid; SolidColorBrush faint = new(WithAlpha(palette.Faint, 96));
        dc.DrawGeometry(null, new(faint, 1) { DashStyle = dash }, curve); dc.DrawGeometry(faint, null, arrow);
        if (inclusion <= 0) return; LinearGradientBrush brush = new(palette.AccentLight, palette.Accent, new(0, 0), new(1, 0));
        // Only solid edges get the wide halo; dashed ones stay thin.
        dc.PushOpacity(inclusion); if (!dashed) dc.DrawGeometry(null, new(new SolidColorBrush(WithAlpha(palette.Accent, 48)), 5) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round }, curve);
        dc.DrawGeometry(null, new(brush, 1.6) { DashStyle = dash, StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round }, curve); dc.DrawGeometry(new SolidColorBrush(palette.Accent), null, arrow); dc.Pop();
    }
    private static Geometry Arrow(Point at)
    {
        // Builds a closed triangle whose tip is 5 units right of at. Its segments are unstroked,
        // so it shows only through a fill.
        PathFigure figure = new() { StartPoint = new(at.X + 5, at.Y), IsClosed = true };
        figure.Segments.Add(new LineSegment(new(at.X, at.Y - 3), false)); figure.Segments.Add(new LineSegment(new(at.X, at.Y + 3), false)); PathGeometry geometry = new(new[] { figure }); geometry.Freeze(); return geometry;
    }
    /// <summary>
    /// Only SolidColorBrush resources are used. A missing key or any other brush type falls back.
    /// </summary>
    private Color Color(string key, Color fallback) => TryFindResource(key) is SolidColorBrush brush ? brush.Color : fallback;
    private static Color WithAlpha(Color color, byte alpha) => System.Windows.Media.Color.FromArgb(alpha, color.R, color.G, color.B);
    /// <summary>
    /// Interpolates each channel linearly and truncates the result to a byte; the result is always
    /// opaque. For example, red 40 blended toward 240 at 0.14 gives 68.
    /// </summary>
    private static Color Blend(Color from, Color to, double amount) => System.Windows.Media.Color.FromRgb((byte)(from.R + (to.R - from.R) * amount), (byte)(from.G + (to.G - from.G) * amount), (byte)(from.B + (to.B - from.B) * amount));
    private sealed record Palette(Color Accent, Color AccentLight, Color Faint, Color Surface);
}
