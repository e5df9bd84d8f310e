/*
 * Rasterizes a WPF Drawing into an encoded image and writes it to a stream, to a file, or to a
 * System.Drawing bitmap read back from memory. The encoder is PNG unless one is passed, and both
 * convenience methods go through SaveDrawingToStream.
 */
using System.IO;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxdaRio.Mvvm
{
    public static class DrawingExtensions
    {
        public static void SaveDrawingToStream(this Drawing drawing, DpiScale dpi, double scale, Stream outputStream, BitmapEncoder? encoder = default)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.PushTransform(new ScaleTransform(scale, scale, .5, .5));
                dc.DrawDrawing(drawing);
            }

            // Create the BitmapSource
            double dpiX = dpi.PixelsPerInchX;
            double dpiY = dpi.PixelsPerInchY;

            // Pixel size is bounds times scale times the DPI factor, truncated to int: a 100x50
            // drawing at scale 2 with DpiScale 1.5 becomes 300x150.
            var w = drawing.Bounds.Width * scale * dpi.DpiScaleX;
            var h = drawing.Bounds.Height * scale * dpi.DpiScaleY;

            // Giving the bitmap the same PixelsPerInch makes rendering enlarge the visual by the
            // DPI factor, so the content fills the enlarged pixel size.
            var bitmap = new RenderTargetBitmap(

                (int)w, (int)h,
                dpiX, dpiY,
                PixelFormats.Pbgra32);

            bitmap.Render(visual);

            encoder ??= new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(outputStream);
        }

        [SupportedOSPlatform("windows")]
        public static System.Drawing.Bitmap RenderToBitmap(this Drawing drawing, DpiScale dpi, double scale = 1.0)
        {
            var memory = new MemoryStream();
            SaveDrawingToStream(drawing, dpi, scale, memory);
            // Rewinds the stream so the Bitmap constructor reads the encoded image from its start.
            memory.Position = 0;
            return new System.Drawing.Bitmap(memory);
        }

        public static void SaveToFile(this Drawing drawing, DpiScale dpi, string fileName, double scale = 1.0)
        {
            // FileMode.Create overwrites an existing file.
            using var stream = new FileStream(fileName, FileMode.Create);
            SaveDrawingToStream(drawing, dpi, scale, stream);
        }
    }
}
