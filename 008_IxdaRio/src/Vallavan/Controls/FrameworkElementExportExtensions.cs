/*
 * Renders a laid-out element into a PNG, scaling pixel size and dpi together by an integer
 * multiplier taken from DpiScale. The file variant creates or overwrites the file and disposes it
 * after the stream export.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Vallavan.Controls
{
    public static class FrameworkElementExportExtensions
    {
        public static void SaveElementToPngStream(this FrameworkElement element, Stream outputStream, DpiScale dpiScale = DpiScale.X1)
        {
            int ppi = 96;
            int scale = (int)dpiScale;
            // For example, a multiplier of 2 turns a 100x50 element into a 200x100 bitmap tagged
            // 192 dpi. Fractional sizes are truncated by the int casts.
            int dpi = scale * ppi;

            var bitmap = new RenderTargetBitmap((int)(element.ActualWidth * scale), (int)(element.ActualHeight * scale), dpi, dpi, PixelFormats.Pbgra32);
            bitmap.Render(element);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(outputStream);
        }

        public static void SaveElementToPngFile(this FrameworkElement element, string fileName, DpiScale dpiScale = DpiScale.X1)
        {
            using var ms = new FileStream(fileName, FileMode.Create);
            element.SaveElementToPngStream(ms, dpiScale);
        }
    }
}
