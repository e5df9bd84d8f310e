// Stand-in for the outside library AutomaticGraphLayout.Drawing (namespace Microsoft.Msagl.Drawing), which NuGet does not serve here:
// only the members this program calls. A drawing graph holds drawing nodes and edges; the viewer lays it out into a GeometryGraph
// of the MSAGL core (the served AutomaticGraphLayout package) and ties each drawing object to its geometry object.
using System;
using System.Collections.Generic;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Layout.Layered;

namespace Microsoft.Msagl.Drawing
{
    /// <summary>The direction in which the layers of a layered layout follow each other.</summary>
    public enum LayerDirection
    {
        TB,
        LR,
        BT,
        RL,
        None
    }

    /// <summary>Drawing attributes of a whole graph.</summary>
    public class GraphAttr
    {
        public LayerDirection LayerDirection { get; set; } = LayerDirection.TB;
    }

    /// <summary>Base of the drawing objects (graph, node, edge).</summary>
    public abstract class DrawingObject
    {
    }

    /// <summary>A node of a drawing graph; <see cref="GeometryNode"/> is set by layout.</summary>
    public class Node : DrawingObject
    {
        public Node(string id)
        {
            Id = id;
            LabelText = id;
        }

        public string Id { get; }

        public string LabelText { get; set; }

        public Microsoft.Msagl.Core.Layout.Node GeometryNode { get; set; }
    }

    /// <summary>An edge of a drawing graph; <see cref="GeometryEdge"/> is set by layout.</summary>
    public class Edge : DrawingObject
    {
        public Edge(Node sourceNode, Node targetNode)
        {
            SourceNode = sourceNode;
            TargetNode = targetNode;
        }

        public Node SourceNode { get; }

        public Node TargetNode { get; }

        public Microsoft.Msagl.Core.Layout.Edge GeometryEdge { get; set; }
    }

    /// <summary>A drawing graph: nodes by id and the edges between them.</summary>
    public class Graph : DrawingObject
    {
        private readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>();
        private readonly List<Edge> edges = new List<Edge>();

        public GraphAttr Attr { get; } = new GraphAttr();

        /// <summary>The laid-out geometry; null until a viewer or a caller lays the graph out.</summary>
        public GeometryGraph GeometryGraph { get; set; }

        public LayoutAlgorithmSettings LayoutAlgorithmSettings { get; set; } = new SugiyamaLayoutSettings();

        public IEnumerable<Node> Nodes => nodes.Values;

        public IEnumerable<Edge> Edges => edges;

        public int NodeCount => nodes.Count;

        public int EdgeCount => edges.Count;

        public Node AddNode(string id)
        {
            if (!nodes.TryGetValue(id, out Node node))
            {
                node = new Node(id);
                nodes.Add(id, node);
            }
            return node;
        }

        public Edge AddEdge(string source, string target)
        {
            var edge = new Edge(AddNode(source), AddNode(target));
            edges.Add(edge);
            return edge;
        }
    }

    /// <summary>An object shown by a viewer.</summary>
    public interface IViewerObject
    {
        DrawingObject DrawingObject { get; }
    }

    public interface IViewerNode : IViewerObject
    {
        Node Node { get; }
    }

    public interface IViewerEdge : IViewerObject
    {
        Edge Edge { get; }
    }

    /// <summary>The object under the mouse changed from <see cref="OldObject"/> to <see cref="NewObject"/> (either may be null).</summary>
    public class ObjectUnderMouseCursorChangedEventArgs : EventArgs
    {
        public ObjectUnderMouseCursorChangedEventArgs(IViewerObject oldObject, IViewerObject newObject)
        {
            OldObject = oldObject;
            NewObject = newObject;
        }

        public IViewerObject OldObject { get; }

        public IViewerObject NewObject { get; }
    }

    /// <summary>A mouse event of a viewer, in viewer pixels.</summary>
    public abstract class MsaglMouseEventArgs : EventArgs
    {
        public abstract bool RightButtonIsPressed { get; }

        public abstract int X { get; }

        public abstract int Y { get; }
    }
}
