/*
 * Computes the vertical scroll offset that puts an item's top edge at a fraction, anchor, of the
 * viewport height, in pixels or in item units.
 */
using System;
using System.Windows.Controls;

namespace IxdaRio.Helpers
{
    public static class ScrollOffset
    {
        public static double PlaceAt(
            ScrollUnit unit,
            double verticalOffset,
            double viewportHeight,
            double viewportPixelHeight,
            double itemTop,
            double anchor)
        {
            // Example: itemTop 300, viewportPixelHeight 400, anchor 0.25 gives delta 200; in item
            // units with viewportHeight 10 that is round(200 * 10 / 400) = 5 added.
            double delta = itemTop - (viewportPixelHeight * anchor);
            if (unit == ScrollUnit.Pixel)
            {
                return verticalOffset + delta;
            }
            return viewportPixelHeight <= 0.0
                ? verticalOffset
                : verticalOffset + Math.Round(delta * viewportHeight / viewportPixelHeight);
        }
    }
}
