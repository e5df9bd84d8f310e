using System.Windows;
using System.Windows.Controls;

namespace Vallavan.Controls.Experimental;

/// <summary>
/// A faster implementation of VirtualizingStackPanel
/// </summary>
public sealed class FastVirtualizingStackPanel : VirtualizingStackPanel
{
    /// <summary>
    /// Always returns 500 x 18 clipped to the constraint, whatever the item count; for example, 300
    /// x infinity gives 300 x 18.
    /// </summary>
    protected override Size MeasureOverride(Size constraint)
    {
        // Let the base panel generate and measure the item containers, but
        // don't report actual item sizes because of performance;
        // use fixed item size instead
        base.MeasureOverride(constraint);
        Size s = new Size(500, 18);
        if (constraint.Width < s.Width)
            s.Width = constraint.Width;
        if (constraint.Height < s.Height)
            s.Height = constraint.Height;
        return s;
    }
}
