/*
 * Returns a visual's device scale factors from its presentation source's device transform, for
 * example 1.5 on each axis at 144 DPI, and falls back to 1 when a factor is not positive.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace IxdaRio.Mvvm
{
    public static class DPI
    {
        public static (double dpiFactorX, double dpiFactorY) GetDpiFactor(this Visual visual)
        {
            // The visual must already be in a presentation source, such as a shown window.
            var info = PresentationSource.FromVisual(visual);

            Matrix m = info.CompositionTarget.TransformToDevice;

            double dpiFactorX, dpiFactorY;

            if (m.M11 > 0 && m.M22 > 0)
            {
                dpiFactorX = m.M11;
                dpiFactorY = m.M22;
            }
            else
            {
                dpiFactorX = 1;
                dpiFactorY = 1;
            }

            return (dpiFactorX, dpiFactorY);
        }
    }
}
