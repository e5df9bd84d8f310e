using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm.Experimental;

public sealed class FastVirtualizingStackPanel : VirtualizingStackPanel
{
    /// <summary>
    /// Under an infinite constraint the full 500 by 18 is returned; a smaller constraint shrinks
    /// either side, e.g. width 300 gives 300 by 18.
    /// </summary>
    protected override Size MeasureOverride(Size constraint)
    {
        // Always reports 500 by 18 capped by the constraint, regardless of how many items it holds
        // or how large they are; the base panel still generates and measures the item containers.
        base.MeasureOverride(constraint);
        Size size = new(500, 18);

        if (constraint.Width < size.Width)
            size.Width = constraint.Width;
        if (constraint.Height < size.Height)
            size.Height = constraint.Height;

        return size;
    }
}
