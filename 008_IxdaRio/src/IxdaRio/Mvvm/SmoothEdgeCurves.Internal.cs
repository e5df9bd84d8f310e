/*
 * Expresses edge geometry in layer-direction terms. Axis maps "along" and "cross" coordinates to
 * X/Y for horizontal layouts and to Y/X otherwise. Candidate uses it to model one edge as a cubic
 * Bezier joining the facing sides of its two nodes, with ports defaulting to the node centers.
 */
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
namespace IxdaRio.Mvvm;
public static partial class SmoothEdgeCurves
{
    private readonly record struct Axis(bool Horizontal)
    {
        public double Along(Point p) => Horizontal ? p.X : p.Y;
        public double Cross(Point p) => Horizontal ? p.Y : p.X;
        public Point Point(double along, double cross) => Horizontal ? new Point(along, cross) : new Point(cross, along);
        public double AlongMin(Rectangle r) => Horizontal ? r.Left : r.Bottom;
        public double AlongMax(Rectangle r) => Horizontal ? r.Right : r.Top;
        public double CrossLength(Rectangle r) => Horizontal ? r.Height : r.Width;
    }
     
    private sealed class Candidate
    {
        public Candidate(Edge edge, Axis axis)
        {
            Edge = edge;
            Sign = axis.Along(edge.Target.Center) >= axis.Along(edge.Source.Center) ? 1 : -1;
            SourcePort = axis.Cross(edge.Source.Center);
            TargetPort = axis.Cross(edge.Target.Center);
            // Gap is positive only when the facing sides are apart. For example, a source right
            // side at 10 and a target left side at 30 give a Gap of 20.
            Gap = (TargetSide(axis) - SourceSide(axis)) * Sign;
        }
        public Edge Edge { get; }
        public int Sign { get; }
        public double Gap { get; }
        public double SourcePort { get; set; }
        public double TargetPort { get; set; }
        private double SourceSide(Axis axis) => Sign > 0 ? axis.AlongMax(Edge.Source.BoundingBox) : axis.AlongMin(Edge.Source.BoundingBox);
        private double TargetSide(Axis axis) => Sign > 0 ? axis.AlongMin(Edge.Target.BoundingBox) : axis.AlongMax(Edge.Target.BoundingBox);
        public CubicBezierSegment CreateBezier(Axis axis)
        {
            var sourceSide = SourceSide(axis);
            var targetSide = TargetSide(axis);
            // Sign*Gap equals targetSide-sourceSide, so in either direction both inner control
            // points sit at the midpoint of the gap, which is 20 in the example above.
            var halfGap = Sign * Gap / 2;
            return new(axis.Point(sourceSide, SourcePort), axis.Point(sourceSide + halfGap, SourcePort), axis.Point(targetSide - halfGap, TargetPort), axis.Point(targetSide, TargetPort));
        }
    }
}
