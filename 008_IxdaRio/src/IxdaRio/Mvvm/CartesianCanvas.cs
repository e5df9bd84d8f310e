/*
 * Places children in a coordinate system whose origin is the panel's centre and whose Y axis
 * points up. The constructor mirrors the whole panel vertically, which also mirrors each child's
 * own content, and ArrangeOverride offsets each child's Left and Top from the midpoint.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Mvvm;

public sealed class CartesianCanvas : Canvas
{
    public CartesianCanvas()
    {
        LayoutTransform = new ScaleTransform
        {
            ScaleX = 1,
            ScaleY = -1
        };
    }

    protected override Size ArrangeOverride(Size arrangeSize)
    {
        Point midPoint = new(arrangeSize.Width / 2, arrangeSize.Height / 2);

        foreach (UIElement child in InternalChildren)
        {
            if (child != null)
            {
                double x = 0;
                double y = 0;
                double left = GetLeft(child);

                if (!double.IsNaN(left))
                {
                    x = left;
                }

                double top = GetTop(child);

                if (!double.IsNaN(top))
                {
                    y = top;
                }

                // Example: in a 200×100 panel, Left 10 and Top 20 put the child's corner at (110,
                // 70) before the flip. A Left or Top left unset (NaN) counts as 0.
                child.Arrange(new Rect(new Point(midPoint.X + x, midPoint.Y + y), child.DesiredSize));
            }
        }

        return arrangeSize;
    }
}
