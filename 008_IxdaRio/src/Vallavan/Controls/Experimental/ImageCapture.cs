/*
 * Saves an element's rendering as an encoded image, either to a file or to a caller-supplied
 * stream. For files, the encoder is picked from the extension, and PNG is used when the extension
 * is unknown or missing. The file is created first, and then the stream path does the rendering
 * and encoding. The bitmap is sized from the element's DesiredSize scaled by its DPI.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Vallavan.Controls.Experimental
{
    public static class ImageCapture
    {
        private static bool TryGetBitmapEncoderFromExtension(string? extension, out BitmapEncoder? encoder)
        {
            // Matching is case-insensitive through ToLower, so ".PNG" works; both JPEG spellings
            // use quality 90.
            encoder = extension?.ToLower() switch
            {
                ".png" => new PngBitmapEncoder(),
                ".bmp" => new BmpBitmapEncoder(),
                ".gif" => new GifBitmapEncoder(),
                ".tiff" => new TiffBitmapEncoder(),
                ".wmp" => new WmpBitmapEncoder(),
                ".jpg" => new JpegBitmapEncoder { QualityLevel = 90 },
                ".jpeg" => new JpegBitmapEncoder { QualityLevel = 90},
                _ => null
            };
            return encoder is not null;
        }

        private static BitmapEncoder GetBitmapEncoder(FileInfo outputFile)
        {
            // GetExtension keeps the leading dot, so "shot.JPG" gives ".jpg"; a name without an
            // extension gives an empty string, which falls through to the PNG default.
            string? extension = Path.GetExtension(outputFile.Name)?.ToLower();

            if (TryGetBitmapEncoderFromExtension(extension, out BitmapEncoder? encoder))
            {
                return encoder!;
            }
            else
            {
                // use Png as default
                return new PngBitmapEncoder();
            }
        }

        public static void CaptureToImageFile(UIElement element, FileInfo outputFile)
        {
            // Create overwrites any existing file, and the using block closes it after encoding.
            using (FileStream outputStream = outputFile.Create())
            {
                BitmapEncoder bitmapEncoder = GetBitmapEncoder(outputFile);
                CaptureToImageStream(element, outputStream, bitmapEncoder);
            }
        }

        /// <summary>
        /// The size comes from DesiredSize, so the element must already be measured, and it is
        /// scaled to device pixels and truncated, so 100.9 pixels become 100.
        /// </summary>
        public static void CaptureToImageStream(UIElement element, Stream outputStream, BitmapEncoder encoder)
        {
            // The element's DPI scale, for example 1.5 at 144 pixels per inch, turns
            // device-independent sizes into pixel counts.
            System.Windows.DpiScale dpiScale = VisualTreeHelper.GetDpi(element);
            Size renderSize = element.DesiredSize;

            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(
                pixelWidth: (int)(renderSize.Width * dpiScale.DpiScaleX),
                pixelHeight: (int)(renderSize.Height * dpiScale.DpiScaleY),
                dpiX: dpiScale.PixelsPerInchX,
                dpiY: dpiScale.PixelsPerInchY,
                pixelFormat: PixelFormats.Default);

            renderTargetBitmap.Render(element);

            // Frames are added to the caller's encoder, so a fresh encoder per capture keeps one
            // frame per image.
            encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
            encoder.Save(outputStream);
        }
    }
}
