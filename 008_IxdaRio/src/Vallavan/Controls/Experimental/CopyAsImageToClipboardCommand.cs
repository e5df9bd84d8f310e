/*
 * Implements a command that copies a framework element's current on-screen rendering to the
 * clipboard as a bitmap. CanExecute and Execute both accept only a FrameworkElement parameter, and
 * any other parameter is silently ignored. The element is painted into a DrawingVisual through a
 * VisualBrush, and that visual is then rendered into a bitmap sized from the element's actual
 * layout size.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Vallavan.Controls.Experimental
{
    public sealed class CopyAsImageToClipboardCommand : ICommand
    {
        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return parameter is FrameworkElement;
        }

        public void Execute(object? parameter)
        {
            if (parameter is FrameworkElement element)
            {
                CopyFrameworkElementToClipboard(element);
            }
        }

        static void CopyFrameworkElementToClipboard(FrameworkElement element)
        {
            double width = element.ActualWidth;
            double height = element.ActualHeight;

            // Sizes are rounded with Math.Round's default to-even mode, so a width of 100.5 gives
            // 100 pixels and 101.5 gives 102; 96 dpi makes one pixel equal one device-independent
            // unit.
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)Math.Round(width), (int)Math.Round(height), 96, 96, PixelFormats.Default);

            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Painting through a VisualBrush into a rectangle at the origin places the element
                // at the bitmap's top-left corner.
                VisualBrush visualBrush = new VisualBrush(element);
                drawingContext.DrawRectangle(visualBrush, null, new Rect(new Point(), new Size(width, height)));
            }
            renderTargetBitmap.Render(drawingVisual);

            Clipboard.SetImage(renderTargetBitmap);
        }
    }
}
