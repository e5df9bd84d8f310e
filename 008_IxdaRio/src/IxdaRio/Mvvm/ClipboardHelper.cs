using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace IxdaRio.Mvvm;

public static class ClipboardHelper
{
    /// <summary>
    /// The clipboard's image encoded as PNG, or null when the clipboard holds no image.
    /// </summary>
    public static byte[]? GetClipboardPng()
    {
        BitmapSource? image = Clipboard.GetImage();
        if (image is null)
        {
            return null;
        }
        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(image));
        using var stream = new MemoryStream();
        encoder.Save(stream);
        return stream.ToArray();
    }
}
