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
            GraphCanvas.Children.Clear();
            SetObjectUnderMouseCursor(null);
        }

        private static GeometryGraph CreateGeometryGraph(Graph graph)
        {
            var geometry = new GeometryGraph();
            foreach (Node node in graph.Nodes)
            {
                double width = NodePadding + CharWidth * (node.LabelText ?? "").Length;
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
            var box = geometry.BoundingBox;
            // Layout space has Y up: flip it and move the box's top left corner to the canvas origin.
            GraphCanvas.RenderTransform = new MatrixTransform(1, 0, 0, -1, -box.Left, box.Top);
            GraphCanvas.Width = box.Width;
            GraphCanvas.Height = box.Height;
            foreach (Edge edge in shown.Edges)
            {
                var viewerEdge = new ViewerEdge(edge);
                var path = new Path { Stroke = Brushes.Black, StrokeThickness = 1, Data = CurveGeometry(edge.GeometryEdge.Curve), Tag = viewerEdge };
                edgePaths.Add(viewerEdge, path);
                entities.Add(viewerEdge);
                GraphCanvas.Children.Add(path);
            }
            foreach (Node node in shown.Nodes)
            {
                var viewerNode = new ViewerNode(node);
                var nodeBox = node.GeometryNode.BoundingBox;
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
        }

        private sealed class ViewerEdge : IViewerEdge
        {
            public ViewerEdge(Edge edge) => Edge = edge;
            public Edge Edge { get; }
            public DrawingObject DrawingObject => Edge;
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
