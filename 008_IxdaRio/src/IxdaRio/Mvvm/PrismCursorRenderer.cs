/*
 * Draws a chevron-shaped arrow into a DrawingContext, sized from the requested height and a user
 * factor, and turned 90 degrees. The outline is filled and stroked with brushes fetched by key
 * from a static cache, with GetBrush supplying the fallback, and a white copy at 0.35 size is
 * drawn inside it. Transforms are pushed and popped in pairs, so the context is left as it was
 * received.
 */
using System.Numerics;
using System.Windows;
using System.Windows.Media;

namespace IxdaRio.Mvvm;

public static class PrismCursorRenderer
{
    private static readonly ResourceCache _resources = new();

    private static Brush GetBrush(byte red, byte green, byte blue)
    {
        var brush = new SolidColorBrush(Color.FromRgb(red, green, blue));
        // Freezing makes the brush immutable, so it can be shared and kept in the cache.
        brush.Freeze();

        return brush;
    }

    public static void Render(DrawingContext ctx, Size desiredSize, double userScaleFactor)
    {
        var scale = 0.6 * userScaleFactor;

        var area = new Rect(desiredSize);
        var scaled = new Rect(desiredSize);
        scaled.Scale(scale, scale);

        var resources = _resources;

        var fill = resources.GetOrDefault<Brush>("Prismatic0", () => GetBrush(0xf2, 0x55, 0x97));
        var shape = Geometry.Parse(@"m31.4 22-20 0-11.4-16-11.4 16-20 0 31.4-44 31.4 44z");

        var frameHeight = shape.Bounds.Height;
        // The path spans -22 to 22 vertically, so its height is 44. A desired height of 88 with
        // user factor 1 gives a ratio of 2, which becomes 1.2 after the 0.6 scale.
        var ratio = area.Height / frameHeight;

        ratio = scale * ratio;

        // rotate 90degree, because this is a special arrow for mouse operation :)
        var group = new TransformGroup();

        group.Children.Add(new ScaleTransform(ratio, ratio, .5, .5));
        group.Children.Add(new RotateTransform(90, .5, .5));
        group.Children.Add(new TranslateTransform(0, area.Height / 2));

        // The pen is drawn under the pushed transform, so its thickness of 2 grows with the ratio.
        System.Windows.Media.Pen pen = new()
        {
            Brush = resources.GetOrDefault<Brush>("Prismatic2", () => GetBrush(0xf2, 0x55, 0x97)),
            Thickness = 2
        };

        ctx.PushTransform(group);
        ctx.DrawGeometry(fill, pen, shape);


        // cursor
        ctx.PushTransform(new ScaleTransform(.35, .35));
        ctx.DrawGeometry(Brushes.White, null, shape);
        ctx.Pop();

        ctx.Pop();
    }

    private static PathGeometry ToPathGeometry(Geometry geometry)
    {

        var path = new PathGeometry();
        path.AddGeometry(geometry);
        return path;
    }

    private static PathGeometry Transform(Geometry geometry, Transform transform)
    {
        ToPathGeometry(geometry).Transform = transform;
        var path = new PathGeometry();
        path.AddGeometry(geometry);
        return path;
    }
}
