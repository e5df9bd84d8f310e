/*
 * Lays children side by side, giving each a share of the width in proportion to its Weight and
 * clamping children that fall below MinChildWidth. Weight changes are copied into the private
 * ShownWeight property, eased there over 400 ms when client-area animation is on and the element
 * is loaded. Arrangement reads only ShownWeight, so widths glide to new proportions. Measurement
 * asks for the summed minimum widths and the tallest child's height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxdaRio.Mvvm;

public sealed class ProportionalPanel : System.Windows.Controls.Panel
{
    public static readonly DependencyProperty WeightProperty =
        DependencyProperty.RegisterAttached(
            "Weight",
            typeof(double),
            typeof(ProportionalPanel),
            new PropertyMetadata(1.0, OnWeightChanged));

    /// <summary>
    /// Registered with AffectsParentArrange, so every animated step reruns the panel's arrange
    /// pass.
    /// </summary>
    private static readonly DependencyProperty ShownWeightProperty =
        DependencyProperty.RegisterAttached(
            "ShownWeight",
            typeof(double),
            typeof(ProportionalPanel),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

    public static readonly DependencyProperty MinChildWidthProperty =
        DependencyProperty.Register(
            nameof(MinChildWidth),
            typeof(double),
            typeof(ProportionalPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

    private static readonly Duration EaseDuration = new(TimeSpan.FromMilliseconds(400));

    private static readonly IEasingFunction Ease = new CubicEase { EasingMode = EasingMode.EaseOut };

    public static double GetWeight(UIElement element) =>
        (double)element.GetValue(WeightProperty);

    public static void SetWeight(UIElement element, double value) =>
        element.SetValue(WeightProperty, value);

    public double MinChildWidth
    {
        get => (double)GetValue(MinChildWidthProperty);
        set => SetValue(MinChildWidthProperty, value);
    }

    private static void OnWeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not UIElement target)
            return;

        // Negative weights are shown as 0.
        var to = Math.Max(0.0, (double)e.NewValue);
        // GetValue returns the running animated value if there is one, so a new animation starts
        // from the weight currently on screen.
        var from = (double)target.GetValue(ShownWeightProperty);
        // The base value is set first so it holds the final weight once the animation ends or is
        // removed.
        target.SetValue(ShownWeightProperty, to);

        if (SystemParameters.ClientAreaAnimation && target is FrameworkElement { IsLoaded: true })
        {
            target.BeginAnimation(
                ShownWeightProperty,
                new DoubleAnimation(from, to, EaseDuration) { EasingFunction = Ease });
        }
        else
        {
            // Passing null removes any running animation so the new base value shows at once.
            target.BeginAnimation(ShownWeightProperty, null);
        }
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var height = 0.0;
        var groupMinWidth = 0.0;

        foreach (UIElement child in InternalChildren)
        {
            // Width is unlimited here because ArrangeOverride decides widths from weights; only
            // height is taken from the children.
            child.Measure(new Size(double.PositiveInfinity, availableSize.Height));
            height = Math.Max(height, child.DesiredSize.Height);
            groupMinWidth += MinChildWidth;
        }

        // Example: three children, MinChildWidth 50 and available width 120 give 150; with
        // infinite width the panel asks for exactly 150.
        var width = double.IsInfinity(availableSize.Width)
            ? groupMinWidth
            : Math.Max(groupMinWidth, availableSize.Width);

        return new Size(width, height);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var count = InternalChildren.Count;
        if (count == 0)
            return finalSize;

        var widths = new double[count];
        var clamped = new bool[count];

        // Pass one splits the width by weight and marks children below the minimum; pass two fixes
        // those at MinChildWidth and splits the rest among the others. Example: width 300, weights
        // 1, 1, 4, minimum 60: pass one gives 50, 50, 200 and clamps the first two; pass two gives
        // 60, 60, 180. Only two passes run.
        for (var pass = 0; pass < 2; pass++)
        {
            var freeWidth = finalSize.Width;
            var freeWeight = 0.0;

            for (var i = 0; i < count; i++)
            {
                if (clamped[i])
                    freeWidth -= MinChildWidth;
                else
                    freeWeight += Math.Max(0.0, (double)InternalChildren[i].GetValue(ShownWeightProperty));
            }

            for (var i = 0; i < count; i++)
            {
                if (clamped[i])
                {
                    widths[i] = MinChildWidth;
                    continue;
                }

                var weight = Math.Max(0.0, (double)InternalChildren[i].GetValue(ShownWeightProperty));
                // If clamped minimums exceed the width, free width counts as 0, so the row can be
                // wider than finalSize; with no positive free weight, free width is divided by the
                // total child count, clamped children included.
                widths[i] = freeWeight > 0.0
                    ? Math.Max(0.0, freeWidth) * weight / freeWeight
                    : Math.Max(0.0, freeWidth) / count;

                if (widths[i] < MinChildWidth)
                    clamped[i] = true;
            }
        }

        var x = 0.0;
        for (var i = 0; i < count; i++)
        {
            // Children are placed left to right at the panel's full height.
            InternalChildren[i].Arrange(new Rect(x, 0, widths[i], finalSize.Height));
            x += widths[i];
        }

        return finalSize;
    }
}
