/*
 * Draws a circular progress ring with a fixed 60-unit diameter and a percentage label. Coercion
 * clamps Percentage to 0–100, and every change to it or to RingThickness reruns UpdateArc.
 * UpdateArc rewrites the start point, end point, radius and large-arc flag on the ArcFigure and
 * ArcSegment path elements, copies the same geometry onto GlowFigure and GlowSegment when they are
 * present, and refreshes the label. The constructor calls UpdateArc after InitializeComponent,
 * once the named elements exist, so the 0% state is drawn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Controls;

/// <summary>
/// A radial loading component. Specify your purpose within Tag.
/// </summary>
public partial class CompletionRing : UserControl
{
    public static readonly DependencyProperty PercentageProperty =
        DependencyProperty.Register(nameof(Percentage), typeof(double), typeof(CompletionRing),
            new PropertyMetadata(0.0, OnPercentageChanged, CoercePercentage));

    public static readonly DependencyProperty RingThicknessProperty =
        DependencyProperty.Register(nameof(RingThickness), typeof(double), typeof(CompletionRing),
            new PropertyMetadata(5d, OnRingThicknessChanged));

    public static readonly DependencyProperty TrackBrushProperty =
        DependencyProperty.Register(nameof(TrackBrush), typeof(Brush), typeof(CompletionRing),
            new PropertyMetadata(new SolidColorBrush(Color.FromArgb(30, 255, 255, 255))));

    public static readonly DependencyProperty IndicatorBrushProperty =
        DependencyProperty.Register(nameof(IndicatorBrush), typeof(Brush), typeof(CompletionRing),
            new PropertyMetadata(Brushes.DodgerBlue));

    public CompletionRing()
    {
        InitializeComponent();
        UpdateArc();
    }

    public double Percentage
    {
        get => (double)GetValue(PercentageProperty);
        set => SetValue(PercentageProperty, value);
    }

    public double RingThickness
    {
        get => (double)GetValue(RingThicknessProperty);
        set => SetValue(RingThicknessProperty, value);
    }

    public Brush TrackBrush
    {
        get => (Brush)GetValue(TrackBrushProperty);
        set => SetValue(TrackBrushProperty, value);
    }

    public Brush IndicatorBrush
    {
        get => (Brush)GetValue(IndicatorBrushProperty);
        set => SetValue(IndicatorBrushProperty, value);
    }

    public double Diameter => 60;

    /// <summary>
    /// The "0" format rounds to a whole number, so 42.6 shows as "43%".
    /// </summary>
    public string FormattedText => $"{Percentage:0}%";

    private static object CoercePercentage(DependencyObject d, object baseValue)
    {
        var val = (double)baseValue;
        return Math.Clamp(val, 0, 100);
    }

    private static void OnPercentageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var ring = (CompletionRing)d;
        ring.UpdateArc();
        ring.OnPropertyChanged(new DependencyPropertyChangedEventArgs(FrameworkElement.DataContextProperty, null, null));
    }

    private static void OnRingThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((CompletionRing)d).UpdateArc();
    }

    private void UpdateArc()
    {
        if (ArcFigure is null || ArcSegment is null)
        {
            return;
        }

        // Subtracting the thickness keeps the stroke, which is centred on the path, inside the
        // 60-unit box: with the default thickness of 5 the radius is 27.5 around the centre (30,
        // 30).
        var radius = (Diameter - RingThickness) / 2;
        var cx = Diameter / 2;
        var cy = Diameter / 2;

        // Angle in degrees (0 = top, clockwise)
        double endAngle = (Percentage * 360.0 / 100.0);

        // The arc always starts at the top of the circle, at (30, 2.5) with the default thickness;
        // as an example, 25% gives an endAngle of 90.
        var startPoint = new Point(cx, cy - radius);
        ArcFigure.SetCurrentValue(PathFigure.StartPointProperty, startPoint);

        // An arc whose end equals its start draws nothing, so a full ring ends at 359.99 degrees,
        // just short of the top, with the large-arc flag set.
        if (Percentage >= 100)
        {
            // Full circle: draw arc that starts and ends near top
            var endPoint = PolarToCartesian(359.99, radius, cx, cy);
            ArcSegment.SetCurrentValue(ArcSegment.PointProperty, endPoint);
            ArcSegment.SetCurrentValue(ArcSegment.SizeProperty, new Size(radius, radius));
            ArcSegment.SetCurrentValue(ArcSegment.IsLargeArcProperty, true);
        }
        else if (Percentage <= 0)
        {
            // Empty: arc with start == end (degenerate, shows only start cap)
            ArcSegment.SetCurrentValue(ArcSegment.PointProperty, startPoint);
            ArcSegment.SetCurrentValue(ArcSegment.SizeProperty, new Size(radius, radius));
            ArcSegment.SetCurrentValue(ArcSegment.IsLargeArcProperty, false);
        }
        else
        {
            // Worked case with thickness 5: 25% gives 90 degrees, end point (57.5, 30) and a small
            // arc; 75% gives 270 degrees, end point (2.5, 30) and IsLargeArc true, because the arc
            // covers more than half the circle.
            var endPoint = PolarToCartesian(endAngle, radius, cx, cy);
            ArcSegment.SetCurrentValue(ArcSegment.PointProperty, endPoint);
            ArcSegment.SetCurrentValue(ArcSegment.SizeProperty, new Size(radius, radius));
            ArcSegment.SetCurrentValue(ArcSegment.IsLargeArcProperty, endAngle > 180);
        }

        // The glow path is optional and mirrors the main arc exactly, so it is updated only after
        // the main arc's values are final.
        if (GlowFigure is not null && GlowSegment is not null)
        {
            GlowFigure.SetCurrentValue(PathFigure.StartPointProperty, ArcFigure.StartPoint);
            GlowSegment.SetCurrentValue(ArcSegment.PointProperty, ArcSegment.Point);
            GlowSegment.SetCurrentValue(ArcSegment.SizeProperty, ArcSegment.Size);
            GlowSegment.SetCurrentValue(ArcSegment.IsLargeArcProperty, ArcSegment.IsLargeArc);
        }

        LabelText.SetCurrentValue(TextBlock.TextProperty, FormattedText);
    }

    /// <summary>
    /// Degrees run from the top: 0 maps to (cx, cy - radius) and, because screen y grows downward,
    /// 90 maps to the right edge, so increasing angles move clockwise.
    /// </summary>
    private static Point PolarToCartesian(double angleDeg, double radius, double cx, double cy)
    {
        // Subtract 90 so 0 degrees is at the top
        var angleRad = (angleDeg - 90) * Math.PI / 180.0;
        return new Point(
            cx + radius * Math.Cos(angleRad),
            cy + radius * Math.Sin(angleRad));
    }
}
