/*
 * Renders an element at its current laid-out size into a PNG. The PNG goes to a stream or to a
 * file, which is created or overwritten.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxdaRio.Mvvm.Helpers;

public static class FrameworkElementExportExtensions
{
    public static void SaveElementToPngStream(
        this FrameworkElement element,
        Stream outputStream,
        DpiScale dpiScale = DpiScale.X1
    )
    {
        const int dpi = 96;
        // The scale multiplies both pixel size and DPI, so the physical size stays the same. With
        // a scale value of 2, a 200×100 element gives a 400×200 bitmap at 192 DPI.
        var quality = (int)dpiScale;
        var image = new RenderTargetBitmap(
            (int)(element.ActualWidth * quality),
            (int)(element.ActualHeight * quality),
            quality * dpi,
            quality * dpi,
            PixelFormats.Pbgra32
        );

        image.Render(element);

        var encoder = new PngBitmapEncoder();

        encoder.Frames.Add(BitmapFrame.Create(image));

        encoder.Save(outputStream);
    }

    public static void SaveElementToPngFile(
        this FrameworkElement element,
        string fileName,
        DpiScale dpiScale = DpiScale.X1
    )
    {
        using var fileStream = new FileStream(fileName, FileMode.Create);

        SaveElementToPngStream(element, fileStream, dpiScale);
    }
}
