// Stand-in for the outside WPF library AutomaticGraphLayout.WpfGraphControl (namespace Microsoft.Msagl.WpfGraphControl), which NuGet
// does not serve here: only the members this program calls. GraphViewer lays a drawing graph out with the MSAGL core (layered layout),
// draws boxes and edge curves on GraphCanvas (layout space has Y up, so the canvas transform flips Y), and reports mouse events and
// the object under the mouse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Layered;
using Microsoft.Msagl.Miscellaneous;
using GeometryEdge = Microsoft.Msagl.Core.Layout.Edge;
using GeometryGraph = Microsoft.Msagl.Core.Layout.GeometryGraph;
using GeometryNode = Microsoft.Msagl.Core.Layout.Node;
using MsaglPoint = Microsoft.Msagl.Core.Geometry.Point;

namespace Microsoft.Msagl.WpfGraphControl
{
    /// <summary>Shows one drawing graph on <see cref="GraphCanvas"/>.</summary>
    public class GraphViewer
    {
        private const double CharWidth = 7;
        private const double NodeHeight = 24;
        private const double NodePadding = 16;
        private const int CurveSamples = 24;

        private readonly List<IViewerObject> entities = new List<IViewerObject>();
        private readonly Dictionary<IViewerEdge, Path> edgePaths = new Dictionary<IViewerEdge, Path>();
        private readonly Dictionary<IViewerNode, Border> nodeBorders = new Dictionary<IViewerNode, Border>();
        private Microsoft.Msagl.Core.Geometry.Rectangle box;
        private double zoom = 1;
        private Vector offset;
        private LayoutEditor layoutEditor;

        /// <summary>Marks objects for dragging; a marked node or edge is drawn thicker and blue.</summary>
        public LayoutEditor LayoutEditor => layoutEditor ??= new LayoutEditor(ShowMark);

        /// <summary>The scale of the graph on the screen; 1 shows layout units as pixels.</summary>
        public double ZoomFactor => zoom;

        /// <summary>
        /// Scales the graph to <paramref name="factor"/> while the canvas point <paramref name="center"/>
        /// stays where it is on the screen.
        /// </summary>
        public void ZoomAbout(double factor, System.Windows.Point center)
        {
            if (factor <= 0 || double.IsNaN(factor) || double.IsInfinity(factor))
                return;
            var flipped = new Vector(center.X - box.Left, box.Top - center.Y);
            var onScreen = zoom * flipped + offset;
            offset = onScreen - factor * flipped;
            zoom = factor;
            ApplyTransform();
        }

        /// <summary>Fits the whole graph into the panel (scale 1 when the panel has no size yet) and centres it.</summary>
        public void SetInitialTransform()
        {
            double width = panel?.ActualWidth ?? 0, height = panel?.ActualHeight ?? 0;
            zoom = width > 0 && height > 0 && box.Width > 0 && box.Height > 0
                ? Math.Min(width / box.Width, height / box.Height)
                : 1;
            offset = new Vector(Math.Max(0, (width - zoom * box.Width) / 2), Math.Max(0, (height - zoom * box.Height) / 2));
            ApplyTransform();
        }

        private void ApplyTransform() =>
            // Layout space has Y up: flip it, move the box's top left corner to the origin, then zoom and shift.
            GraphCanvas.RenderTransform = new MatrixTransform(zoom, 0, 0, -zoom, offset.X - zoom * box.Left, offset.Y + zoom * box.Top);

        private void ShowMark(IViewerObject obj, bool marked)
        {
            if (obj is IViewerNode node && nodeBorders.TryGetValue(node, out Border border))
            {
                border.BorderBrush = marked ? Brushes.Blue : Brushes.Black;
                border.BorderThickness = new Thickness(marked ? 3 : 1);
            }
            else if (obj is IViewerEdge edge && edgePaths.TryGetValue(edge, out Path path))
            {
                path.Stroke = marked ? Brushes.Blue : Brushes.Black;
                path.StrokeThickness = marked ? 3 : 1;
            }
        }
        private Graph graph;
        private Panel panel;
        private IViewerObject objectUnderMouseCursor;

        public Canvas GraphCanvas { get; } = new Canvas();

        public bool RunLayoutAsync { get; set; }

        public IEnumerable<IViewerObject> Entities => entities;

        public IViewerObject ObjectUnderMouseCursor => objectUnderMouseCursor;

        public event EventHandler LayoutStarted;
        public event EventHandler LayoutComplete;
        public event EventHandler<ObjectUnderMouseCursorChangedEventArgs> ObjectUnderMouseCursorChanged;
        public event EventHandler<MsaglMouseEventArgs> MouseDown;
        public event EventHandler<MsaglMouseEventArgs> MouseUp;
        public event EventHandler<MsaglMouseEventArgs> MouseMove;

        public Graph Graph
        {
            get => graph;
            set
            {
                graph = value;
                Clear();
                if (graph == null)
                    return;
                LayoutStarted?.Invoke(this, EventArgs.Empty);
                GeometryGraph geometry = CreateGeometryGraph(graph);
                if (RunLayoutAsync)
                {
                    Graph laidOut = graph;
                    Task.Run(() => LayoutHelpers.CalculateLayout(geometry, laidOut.LayoutAlgorithmSettings, null))
                        .ContinueWith(_ => GraphCanvas.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (graph == laidOut)
                                Show(laidOut, geometry);
                        })));
                }
                else
                {
                    LayoutHelpers.CalculateLayout(geometry, graph.LayoutAlgorithmSettings, null);
                    Show(graph, geometry);
                }
            }
        }

        /// <summary>Puts the canvas into the panel and starts reporting its mouse events.</summary>
        public void BindToPanel(Panel panel)
        {
            this.panel = panel;
            panel.Children.Add(GraphCanvas);
            GraphCanvas.HorizontalAlignment = HorizontalAlignment.Left;
            GraphCanvas.VerticalAlignment = VerticalAlignment.Top;
            panel.ClipToBounds = true;
            panel.Background ??= Brushes.Transparent;
            panel.MouseDown += (_, e) => MouseDown?.Invoke(this, new ViewerMouseEventArgs(e, panel));
            panel.MouseUp += (_, e) => MouseUp?.Invoke(this, new ViewerMouseEventArgs(e, panel));
            panel.MouseMove += (_, e) =>
            {
                SetObjectUnderMouseCursor(FindViewerObject(e.OriginalSource as DependencyObject));
                MouseMove?.Invoke(this, new ViewerMouseEventArgs(e, panel));
            };
            panel.MouseLeave += (_, _) => SetObjectUnderMouseCursor(null);
        }

        /// <summary>Redraws an object after its geometry changed (an edge gets its curve again).</summary>
        public void Invalidate(IViewerObject objectToInvalidate)
        {
            if (objectToInvalidate is IViewerEdge viewerEdge && edgePaths.TryGetValue(viewerEdge, out Path path))
                path.Data = CurveGeometry(viewerEdge.Edge.GeometryEdge?.Curve);
        }

        private void Clear()
        {
            entities.Clear();
            edgePaths.Clear();
            nodeBorders.Clear();
            layoutEditor?.UnselectEverything();
            GraphCanvas.Children.Clear();
            SetObjectUnderMouseCursor(null);
        }

        private static GeometryGraph CreateGeometryGraph(Graph graph)
        {
            var geometry = new GeometryGraph();
            foreach (Node node in graph.Nodes)
            {
                double width = NodePadding + CharWidth * (node.LabelText ?? "").Length;
                // The node's size is estimated from its label's character count (width 16 plus 7
                // per character, height 24) and every node gets a rectangle. The library viewer
                // instead measures the label in its font and takes the boundary from the node's
                // Attr shape.
                node.GeometryNode = new GeometryNode(CurveFactory.CreateRectangle(width, NodeHeight, new MsaglPoint()), node);
                geometry.Nodes.Add(node.GeometryNode);
            }
            foreach (Edge edge in graph.Edges)
            {
                edge.GeometryEdge = new GeometryEdge(edge.SourceNode.GeometryNode, edge.TargetNode.GeometryNode);
                geometry.Edges.Add(edge.GeometryEdge);
            }
            // Layers run top to bottom by default; the other directions rotate the layered layout.
            if (graph.LayoutAlgorithmSettings is SugiyamaLayoutSettings sugiyama)
            {
                sugiyama.Transformation = graph.Attr.LayerDirection switch
                {
                    LayerDirection.LR => PlaneTransformation.Rotation(Math.PI / 2),
                    LayerDirection.BT => PlaneTransformation.Rotation(Math.PI),
                    LayerDirection.RL => PlaneTransformation.Rotation(-Math.PI / 2),
                    _ => PlaneTransformation.UnitTransformation
                };
            }
            graph.GeometryGraph = geometry;
            return geometry;
        }

        private void Show(Graph shown, GeometryGraph geometry)
        {
            Clear();
            box = geometry.BoundingBox;
            zoom = 1;
            offset = new Vector();
            ApplyTransform();
            GraphCanvas.Width = box.Width;
            GraphCanvas.Height = box.Height;
            foreach (Edge edge in shown.Edges)
            {
                var viewerEdge = new ViewerEdge(edge);
                // Each edge becomes a black polyline sampled from its curve, with no arrowheads,
                // no label, and no use of the edge's Attr colour, width or styles. The library
                // viewer draws all of these.
                var path = new Path { Stroke = Brushes.Black, StrokeThickness = 1, Data = CurveGeometry(edge.GeometryEdge.Curve), Tag = viewerEdge };
                edgePaths.Add(viewerEdge, path);
                entities.Add(viewerEdge);
                GraphCanvas.Children.Add(path);
            }
            foreach (Node node in shown.Nodes)
            {
                var viewerNode = new ViewerNode(node);
                var nodeBox = node.GeometryNode.BoundingBox;
                // Every node is drawn as a white box with a thin black border and plain label
                // text, whatever its Attr fill, colour, shape or label font say. The library
                // viewer draws those attributes.
                var border = new Border
                {
                    Width = nodeBox.Width,
                    Height = nodeBox.Height,
                    Background = Brushes.White,
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    Child = new TextBlock { Text = node.LabelText, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center },
                    // The canvas is flipped; the box flips back so its text reads upright.
                    RenderTransform = new ScaleTransform(1, -1, 0, nodeBox.Height / 2),
                    Tag = viewerNode
                };
                Canvas.SetLeft(border, nodeBox.Left);
                Canvas.SetTop(border, nodeBox.Bottom);
                entities.Add(viewerNode);
                nodeBorders.Add(viewerNode, border);
                GraphCanvas.Children.Add(border);
            }
            LayoutComplete?.Invoke(this, EventArgs.Empty);
        }

        private static Geometry CurveGeometry(ICurve curve)
        {
            if (curve == null)
                return Geometry.Empty;
            var figure = new PathFigure { StartPoint = ToPoint(curve.Start) };
            var segment = new PolyLineSegment();
            for (int i = 1; i <= CurveSamples; i++)
                segment.Points.Add(ToPoint(curve[curve.ParStart + (curve.ParEnd - curve.ParStart) * i / CurveSamples]));
            figure.Segments.Add(segment);
            return new PathGeometry(new[] { figure });
        }

        private static System.Windows.Point ToPoint(MsaglPoint p) => new System.Windows.Point(p.X, p.Y);

        private static IViewerObject FindViewerObject(DependencyObject element)
        {
            while (element != null)
            {
                if (element is FrameworkElement { Tag: IViewerObject viewerObject })
                    return viewerObject;
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return null;
        }

        private void SetObjectUnderMouseCursor(IViewerObject viewerObject)
        {
            if (viewerObject == objectUnderMouseCursor)
                return;
            var old = objectUnderMouseCursor;
            objectUnderMouseCursor = viewerObject;
            ObjectUnderMouseCursorChanged?.Invoke(this, new ObjectUnderMouseCursorChangedEventArgs(old, viewerObject));
        }

        private sealed class ViewerNode : IViewerNode
        {
            public ViewerNode(Node node) => Node = node;
            public Node Node { get; }
            public DrawingObject DrawingObject => Node;
            public bool MarkedForDragging { get; set; }
        }

        private sealed class ViewerEdge : IViewerEdge
        {
            public ViewerEdge(Edge edge) => Edge = edge;
            public Edge Edge { get; }
            public DrawingObject DrawingObject => Edge;
            public bool MarkedForDragging { get; set; }
        }

        private sealed class ViewerMouseEventArgs : MsaglMouseEventArgs
        {
            private readonly System.Windows.Point position;
            private readonly bool rightButtonIsPressed;

            public ViewerMouseEventArgs(MouseEventArgs e, IInputElement relativeTo)
            {
                position = e.GetPosition(relativeTo);
                rightButtonIsPressed = e.RightButton == MouseButtonState.Pressed;
            }

            public override bool RightButtonIsPressed => rightButtonIsPressed;
            public override int X => (int)position.X;
            public override int Y => (int)position.Y;
        }
    }
}
