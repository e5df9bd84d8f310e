/*
 * Draws a filled, outlined path turned a quarter turn, with a smaller white copy over it, scaled
 * to the target height. Fill and outline brushes come from application resources when present,
 * else from frozen fallback brushes.
 */
using System.Windows;
using System.Windows.Media;

namespace Vallavan.Controls;

public static class PrismCursorRenderer
{
    private static readonly ResourceCache Resources = new ResourceCache();

    private static Brush GetBrush(byte red, byte green, byte blue)
    {
        var brush = new SolidColorBrush(Color.FromRgb(red, green, blue));
        brush.Freeze();
        return brush;
    }

    public static void Render(DrawingContext ctx, Size desiredSize, double userScaleFactor)
    {
        const double baseScaleFactor = 0.6;
        var scaleFactor = baseScaleFactor * userScaleFactor;

        var maxSize = new Rect(desiredSize);
        var scaledSize = new Rect(desiredSize);
        scaledSize.Scale(scaleFactor, scaleFactor);

        // When the resource is missing the lambda runs, building a new fallback brush on that
        // call.
        var centerBrush = Resources.GetOrDefault<Brush>("Prismatic0", () => GetBrush(242, 85, 151));

        var geometry = Geometry.Parse("m31.4 22-20 0-11.4-16-11.4 16-20 0 31.4-44 31.4 44z");
        var geometryHeight = geometry.Bounds.Height;
        var targetHeight = maxSize.Height;
        // Fits the path's bounding height to the target, then shrinks by scaleFactor; e.g. height
        // 40 and userScaleFactor 1 give 0.6 × 40 over the bounds height.
        var geometryScale = targetHeight / geometryHeight;
        geometryScale = scaleFactor * geometryScale;

        //control size draw
        var transform = new TransformGroup();
        // TransformGroup applies children in order: scale, then a 90° turn, then a shift down by
        // half the target height.
        transform.Children.Add(new ScaleTransform(geometryScale, geometryScale, 0.5, 0.5));
        transform.Children.Add(new RotateTransform(90, 0.5, 0.5));
        transform.Children.Add(new TranslateTransform(0, maxSize.Height / 2));

        var resizer = new Pen();
        resizer.Brush = Resources.GetOrDefault<Brush>("Prismatic2", () => GetBrush(242, 85, 151));
        resizer.Thickness = 2;

        ctx.PushTransform(transform);

        //draw border
        ctx.DrawGeometry(centerBrush, resizer, geometry);

        //draw arrow
        //small sale as 0.5 is too big to enlarge
        ctx.PushTransform(new ScaleTransform(0.35, 0.35));
        ctx.DrawGeometry(Brushes.White, null, geometry);
        // Pops run in reverse push order, so the context is left as it arrived.
        ctx.Pop();

        //restore
        ctx.Pop();
    }

    private static PathGeometry ToPathGeometry(Geometry geometry)
    {
        var pathGeometry = new PathGeometry();
        pathGeometry.AddGeometry(geometry);
        return pathGeometry;
    }

    private static PathGeometry Transform(Geometry geometry, Transform transform)
    {
        var pathGeometry = ToPathGeometry(geometry);
        pathGeometry.Transform = transform;
        var pg = new PathGeometry();
        pg.AddGeometry(geometry);
        return pg;
    }
}
