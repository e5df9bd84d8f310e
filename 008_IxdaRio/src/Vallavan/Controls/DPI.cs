/*
 * Reads the horizontal and vertical scale factors from the device transform of the presentation
 * source hosting a visual. It falls back to (1, 1) when either factor is not positive; for
 * example, at 150% scaling it returns (1.5, 1.5).
 */
using System.Windows;
using System.Windows.Media;

namespace Vallavan.Controls
{
    public static class DPI
    {
        public static (double x, double y) GetDpiFactor(this Visual visual)
        {
            Matrix m = PresentationSource.FromVisual(visual).CompositionTarget.TransformToDevice;
            var dpiFactorX = m.M11;
            var dpiFactorY = m.M22;

            return dpiFactorX > 0 && dpiFactorY > 0
                    ? (dpiFactorX, dpiFactorY)
                    : (1, 1);
        }
    }
}
