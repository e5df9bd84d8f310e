/*
 * Replaces the routed curves of eligible edges in a layered (Sugiyama) drawing with S-shaped
 * Bezier curves. Request marks a graph in a weak table. Apply proceeds only for marked graphs,
 * passes the geometry edges and nodes to SmoothEdges, and then invalidates each edge that was
 * changed. SmoothEdges filters the edges, spreads the ports where several edges share one node
 * side, rechecks obstacles with the final ports and swaps the curves in place.
 */
using System.Runtime.CompilerServices;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Layered;
using Microsoft.Msagl.WpfGraphControl;
using Edge = Microsoft.Msagl.Core.Layout.Edge;
using Node = Microsoft.Msagl.Core.Layout.Node;
namespace IxdaRio.Mvvm;
public static partial class SmoothEdgeCurves
{
    private const double PortSpacing = 6;
    private const double MaxPortSpreadFraction = 0.5;
    private const double ObstaclePadding = 2;
    /// <summary>
    /// Weak keys let a requested graph be collected, and the stored value only marks membership.
    /// </summary>
    private static readonly ConditionalWeakTable<Graph, object> Requests = new();
    private static readonly object Requested = new();
    public static void Request(Graph graph) => Requests.AddOrUpdate(graph, Requested);
    internal static void Apply(GraphViewer viewer)
    {
        var graph = viewer.Graph;
        if (graph?.GeometryGraph is null || graph.LayoutAlgorithmSettings is not SugiyamaLayoutSettings || !Requests.TryGetValue(graph, out _))
        {
            return;
        }
        var viewerEdges = viewer.Entities.OfType<IViewerEdge>().Where(e => e.Edge.GeometryEdge is not null).ToDictionary(e => e.Edge.GeometryEdge);
        var nodes = viewer.Entities.OfType<IViewerNode>().Select(n => n.Node.GeometryNode).Where(n => n is not null).ToList();
        foreach (var edge in SmoothEdges(viewerEdges.Keys, nodes, graph.Attr.LayerDirection))
        {
            viewer.Invalidate(viewerEdges[edge]);
        }
    }
    public static IReadOnlyList<Edge> SmoothEdges(IEnumerable<Edge> edges, IReadOnlyCollection<Node> nodes, LayerDirection direction)
    {
        var axis = new Axis(direction is LayerDirection.LR or LayerDirection.RL);
        var candidates = new List<Candidate>();
        foreach (var edge in edges)
        {
            // Self-loops and labelled edges keep their existing route.
            if (edge.Source == edge.Target || edge.Label is not null)
            {
                continue;
            }
            var candidate = new Candidate(edge, axis);
            // This first check uses center ports, and candidates whose nodes overlap or touch
            // along the axis are dropped.
            if (candidate.Gap > 0 && !CrossesOtherNode(candidate.CreateBezier(axis), edge, nodes))
            {
                candidates.Add(candidate);
            }
        }
        AssignPorts(candidates, axis);
        var smoothed = new List<Edge>();
        foreach (var candidate in candidates)
        {
            var bezier = candidate.CreateBezier(axis);
            // Reassigned ports change the curve, so the obstacle test is repeated before the curve
            // is replaced.
            if (!CrossesOtherNode(bezier, candidate.Edge, nodes) && TryReplaceCurve(candidate, bezier, axis))
            {
                smoothed.Add(candidate.Edge);
            }
        }
        return smoothed;
    }
    private static void AssignPorts(List<Candidate> candidates, Axis axis)
    {
        // Each candidate contributes two endpoints. The target's sign is negated so that edges
        // entering a node from one side group with edges leaving it on that same side, and each
        // setter writes back into its candidate.
        var endpoints = candidates.SelectMany(c => new[] { (node: c.Edge.Source, sign: c.Sign, otherCross: axis.Cross(c.Edge.Target.Center), assign: new Action<double>(v => c.SourcePort = v)), (node: c.Edge.Target, sign: -c.Sign, otherCross: axis.Cross(c.Edge.Source.Center), assign: new Action<double>(v => c.TargetPort = v)) });
        foreach (var group in endpoints.GroupBy(e => (e.node, e.sign)))
        {
            // Sorting by the far end's cross coordinate keeps the ports in the same order as the
            // nodes they lead to.
            var sharedEdges = group.OrderBy(e => e.otherCross).ToList();
            var sourceNode = group.Key.node;
            var nodeCross = axis.Cross(sourceNode.Center);
            if (sharedEdges.Count == 1)
            {
                sharedEdges[0].assign(nodeCross);
                continue;
            }
            // The spread is capped at half the node's cross size. Three edges on a node 40 high
            // give min(12, 20) = 12 and offsets -6, 0 and 6. On a node 10 high they give min(12,
            // 5) = 5 and a spacing of 2.5.
            var spread = Math.Min(PortSpacing * (sharedEdges.Count - 1), axis.CrossLength(sourceNode.BoundingBox) * MaxPortSpreadFraction);
            var spacing = spread / (sharedEdges.Count - 1);
            for (var i = 0; i < sharedEdges.Count; ++i)
            {
                sharedEdges[i].assign(nodeCross - spread / 2 + i * spacing);
            }
        }
    }
    private static bool CrossesOtherNode(CubicBezierSegment bezier, Edge edge, IReadOnlyCollection<Node> nodes)
    {
        var bounds = bezier.BoundingBox;
        foreach (var node in nodes)
        {
            if (node == edge.Source || node == edge.Target)
            {
                continue;
            }
            var padded = node.BoundingBox;
            padded.Pad(ObstaclePadding);
            // The cheap bounding-box test comes before the exact test against the padded outline,
            // and the edge's own end nodes are skipped above.
            if (padded.Intersects(bounds) && Curve.CurvesIntersect(bezier, CurveFactory.CreateRectangle(padded)))
            {
                return true;
            }
        }
        return false;
    }
    private static bool TryReplaceCurve(Candidate candidate, CubicBezierSegment bezier, Axis axis)
    {
        var edge = candidate.Edge;
        var s = edge.EdgeGeometry;
        var currentCurve = edge.Curve;
        var source = s.SourceArrowhead;
        var target = s.TargetArrowhead;
        var sourceTip = source?.TipPosition;
        var targetTip = target?.TipPosition;
        var curve = new Curve();
        // The straight pieces run from each node center, at the port's cross position, to the
        // Bezier ends on the node sides.
        curve.AddSegment(new LineSegment(axis.Point(axis.Along(edge.Source.Center), candidate.SourcePort), bezier.Start));
        curve.AddSegment(bezier);
        curve.AddSegment(new LineSegment(bezier.End, axis.Point(axis.Along(edge.Target.Center), candidate.TargetPort)));
        if (Arrowheads.TrimSplineAndCalculateArrowheads(edge, curve, false, false))
        {
            return true;
        }
        // On failure the saved curve and arrowhead tips are restored, so the edge keeps its
        // original routing.
        edge.Curve = currentCurve;
        if (source is not null && sourceTip is { } sp) source.TipPosition = sp;
        if (target is not null && targetTip is { } tp) target.TipPosition = tp;
        return false;
    }
}
