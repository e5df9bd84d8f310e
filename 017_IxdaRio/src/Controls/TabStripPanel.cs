using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPanel = System.Windows.Controls.Panel;

namespace IxdaRio.Controls;

/// <summary>
/// Horizontal panel that follows the native Windows tab convention: when the
/// icon-with-highlighted-title layout no longer fits, every tab collapses to icon-only
/// rather than letting the titles shrink or wrap.
/// </summary>
public sealed class TabStripPanel : WPanel
{
    /// <summary>
    /// Desired width of the row with titles shown, from the last titled measure; null until
    /// measured, or after the children change.
    /// </summary>
    private double? _titledWidth;

    /// <summary>
    /// Identifies the <see cref="ShowTitlesProperty"/> attached dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowTitlesProperty =
        DependencyProperty.RegisterAttached(
            "ShowTitles",
            typeof(bool),
            typeof(TabStripPanel),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Gets a value indicating whether tabs should render their highlighted title,
    /// alongside their icon, in the current layout. Read by the tab control's template.
    /// </summary>
    /// <param name="element">The element to read the value from.</param>
    /// <returns>A value indicating whether tabs should render their highlighted title.</returns>
    public static bool GetShowTitles(DependencyObject element) => (bool)element.GetValue(ShowTitlesProperty);

    /// <summary>
    /// Sets a value indicating whether tabs should render their highlighted title.
    /// </summary>
    /// <param name="element">The element to write the value to.</param>
    /// <param name="value">A value indicating whether tabs should render their highlighted title.</param>
    public static void SetShowTitles(DependencyObject element, bool value) =>
        element.SetValue(ShowTitlesProperty, value);

    /// <inheritdoc/>
    protected override Size MeasureOverride(Size availableSize)
    {
        // Retries the titled layout only when its last width fits again. For example, if titles
        // needed 400 and only 300 is available, the titled measure is skipped until at least 400
        // is offered.
        if (_titledWidth is null || _titledWidth.Value <= availableSize.Width)
        {
            ApplyShowTitles(true);
            var titled = MeasureRow();
            // Recorded before the fit check, so a failed try still tells later passes how much
            // width titles need.
            _titledWidth = titled.Width;
            if (titled.Width <= availableSize.Width)
            {
                return titled;
            }
        }

        // Too narrow: every tab drops its title together instead of shrinking or wrapping.
        ApplyShowTitles(false);
        return MeasureRow();
    }

    /// <inheritdoc/>
    protected override Size ArrangeOverride(Size finalSize)
    {
        double x = 0;
        foreach (UIElement child in InternalChildren)
        {
            // Each child gets its own desired width and the full panel height, placed left to
            // right with no spacing.
            child.Arrange(new Rect(x, 0, child.DesiredSize.Width, finalSize.Height));
            x += child.DesiredSize.Width;
        }

        return finalSize;
    }

    /// <inheritdoc/>
    protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
    {
        base.OnVisualChildrenChanged(visualAdded, visualRemoved);
        // A tab was added or removed, so the recorded titled width is stale and the next measure
        // tries titles again.
        _titledWidth = null;
    }

    /// <remarks>
    /// <see cref="ShowTitlesProperty"/> inherits, but changing it does not invalidate the measure of
    /// the descendants whose size depends on it, so the layout of every element below each child is
    /// invalidated; a plain <see cref="UIElement.InvalidateMeasure"/> on this panel would not reach them.
    /// </remarks>
    private void ApplyShowTitles(bool showTitles)
    {
        // Setting only on change avoids invalidating the whole subtree on every measure pass.
        if (GetShowTitles(this) != showTitles)
        {
            // SetCurrentValue keeps any binding or local value on ShowTitles in place.
            SetCurrentValue(ShowTitlesProperty, showTitles);
            foreach (object child in InternalChildren)
            {
                InvalidateMeasureDeep((UIElement)child);
            }
        }
    }

    private static void InvalidateMeasureDeep(DependencyObject element)
    {
        if (element is UIElement uiElement)
        {
            uiElement.InvalidateMeasure();
        }

        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
        {
            InvalidateMeasureDeep(VisualTreeHelper.GetChild(element, i));
        }
    }

    private Size MeasureRow()
    {
        // Children are measured with unlimited space, so the row reports its natural width and the
        // panel makes the fit decision itself.
        var unlimited = new Size(double.PositiveInfinity, double.PositiveInfinity);
        double width = 0, height = 0;
        foreach (UIElement child in InternalChildren)
        {
            child.Measure(unlimited);
            width += child.DesiredSize.Width;
            height = Math.Max(height, child.DesiredSize.Height);
        }

        return new Size(width, height);
    }
}
