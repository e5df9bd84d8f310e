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

        public Color BackgroundColor { get; set; } = Color.White;
    }

    /// <summary>An ARGB colour of a drawing object.</summary>
    public struct Color : IEquatable<Color>
    {
        public Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public Color(byte r, byte g, byte b) : this(255, r, g, b)
        {
        }

        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color Black => new Color(0, 0, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color DeepPink => new Color(255, 20, 147);
        public static Color Fuchsia => new Color(255, 0, 255);
        public static Color Gray => new Color(128, 128, 128);
        public static Color Green => new Color(0, 128, 0);
        public static Color LightGray => new Color(211, 211, 211);
        public static Color Red => new Color(255, 0, 0);
        public static Color RoyalBlue => new Color(65, 105, 225);
        public static Color SkyBlue => new Color(135, 206, 235);
        public static Color Transparent => new Color(0, 255, 255, 255);
        public static Color White => new Color(255, 255, 255);
        public static Color Yellow => new Color(255, 255, 0);

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;

        public static bool operator ==(Color x, Color y) => x.Equals(y);

        public static bool operator !=(Color x, Color y) => !x.Equals(y);

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    /// <summary>A line style of a node border or an edge.</summary>
    public enum Style
    {
        None,
        Dashed,
        Solid,
        Invis,
        Bold,
        Dotted,
        Diagonals,
        Filled,
        Rounded
    }

    /// <summary>The shape of a node's border.</summary>
    public enum Shape
    {
        Box,
        Ellipse,
        Circle,
        Diamond,
        Plaintext
    }

    /// <summary>How an edge end is drawn.</summary>
    public enum ArrowStyle
    {
        NonSpecified,
        None,
        Normal,
        Tee,
        Diamond,
        ODiamond,
        Generalization
    }

    public enum FontStyle
    {
        Regular,
        Bold,
        Italic,
        Underline,
        Strikeout
    }

    /// <summary>The text of a node or an edge and how it is drawn.</summary>
    public class Label
    {
        public string Text { get; set; }

        public Color FontColor { get; set; } = Color.Black;

        public double FontSize { get; set; } = 12;

        public FontStyle FontStyle { get; set; }
    }

    /// <summary>Drawing attributes shared by nodes and edges: colour, line width and line styles.</summary>
    public abstract class AttributeBase
    {
        private readonly List<Style> styles = new List<Style>();

        public Color Color { get; set; } = Color.Black;

        public double LineWidth { get; set; } = 1;

        public IEnumerable<Style> Styles => styles;

        public void AddStyle(Style style)
        {
            if (!styles.Contains(style))
            {
                styles.Add(style);
            }
        }

        public void RemoveStyle(Style style) => styles.Remove(style);

        protected void CopyTo(AttributeBase target)
        {
            target.Color = Color;
            target.LineWidth = LineWidth;
            target.styles.Clear();
            target.styles.AddRange(styles);
        }
    }

    public class NodeAttr : AttributeBase
    {
        public Color FillColor { get; set; } = Color.Transparent;

        public Shape Shape { get; set; } = Shape.Box;

        public double LabelMargin { get; set; } = 1;

        public double ClusterLabelMargin { get; set; }

        public double LabelWidthToHeightRatio { get; set; } = 1;

        public double Padding { get; set; } = 2;

        public double XRadius { get; set; }

        public double YRadius { get; set; }

        public NodeAttr Clone()
        {
            var clone = (NodeAttr)MemberwiseClone();
            CopyTo(clone);
            return clone;
        }
    }

    public class EdgeAttr : AttributeBase
    {
        public ArrowStyle ArrowheadAtSource { get; set; } = ArrowStyle.NonSpecified;

        public ArrowStyle ArrowheadAtTarget { get; set; } = ArrowStyle.NonSpecified;

        public double ArrowheadLength { get; set; } = 10;

        public int Length { get; set; } = 1;

        public int Separation { get; set; } = 1;

        public EdgeAttr Clone()
        {
            var clone = (EdgeAttr)MemberwiseClone();
            CopyTo(clone);
            return clone;
        }
    }

    /// <summary>Base of the drawing objects (graph, node, edge).</summary>
    public abstract class DrawingObject
    {
        /// <summary>Whatever the program ties to this object.</summary>
        public object UserData { get; set; }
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

        public NodeAttr Attr { get; set; } = new NodeAttr();

        public Label Label { get; } = new Label();

        public string LabelText
        {
            get => Label.Text;
            set => Label.Text = value;
        }

        public Microsoft.Msagl.Core.Layout.Node GeometryNode { get; set; }
    }

    /// <summary>An edge of a drawing graph; <see cref="GeometryEdge"/> is set by layout.</summary>
    public class Edge : DrawingObject
    {
        public Edge(Node sourceNode, Node targetNode)
        {
            SourceNode = sourceNode;
            TargetNode = targetNode;
            Source = sourceNode?.Id;
            Target = targetNode?.Id;
        }

        /// <summary>An edge between the nodes of these ids, not yet in a graph; a label text of null means no label.</summary>
        public Edge(string source, string labelText, string target)
        {
            Source = source;
            Target = target;
            if (labelText != null)
            {
                Label = new Label { Text = labelText };
            }
        }

        public string Source { get; }

        public string Target { get; }

        public Node SourceNode { get; }

        public Node TargetNode { get; }

        public EdgeAttr Attr { get; set; } = new EdgeAttr();

        /// <summary>The edge's label; null when the edge has none.</summary>
        public Label Label { get; set; }

        public string LabelText
        {
            get => Label?.Text;
            set => (Label ??= new Label()).Text = value;
        }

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

        /// <summary>Whether the layout editor has the object in its drag group.</summary>
        bool MarkedForDragging { get; set; }
    }

    /// <summary>
    /// Keeps the objects a viewer has marked for dragging and tells the viewer (through the callback
    /// it was made with) whenever an object becomes marked or unmarked, so it can show the mark.
    /// </summary>
    public class LayoutEditor
    {
        private readonly HashSet<IViewerObject> dragGroup = new HashSet<IViewerObject>();
        private readonly Action<IViewerObject, bool> markChanged;

        public LayoutEditor(Action<IViewerObject, bool> markChanged) => this.markChanged = markChanged;

        public IEnumerable<IViewerObject> DragGroup => dragGroup;

        public void SelectObjectForDragging(IViewerObject obj)
        {
            if (obj != null && dragGroup.Add(obj))
            {
                obj.MarkedForDragging = true;
                markChanged?.Invoke(obj, true);
            }
        }

        public void UnselectObjectForDragging(IViewerObject obj)
        {
            if (obj != null && dragGroup.Remove(obj))
            {
                obj.MarkedForDragging = false;
                markChanged?.Invoke(obj, false);
            }
        }

        public void UnselectEverything()
        {
            var marked = new List<IViewerObject>(dragGroup);
            dragGroup.Clear();
            foreach (var obj in marked)
            {
                obj.MarkedForDragging = false;
                markChanged?.Invoke(obj, false);
            }
        }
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
