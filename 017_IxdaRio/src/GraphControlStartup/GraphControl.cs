/*
 * Keeps the graph styling values in one place: MSAGL colors for drawing nodes and edges, WPF solid
 * brushes for the same roles, and one node and one edge instance. Every member is a static
 * readonly field. Each is created once, when the class is first used, and the same object is then
 * handed to every caller. GraphPalette and StyleTemplateObjects only forward to these fields, so a
 * change made here shows through them.
 */
using Microsoft.FSharp.Core;
using Microsoft.Msagl.Drawing;
using MBrushes = System.Windows.Media.Brushes;
using IxdaRio;
using IxdaRio.ViewModel.GraphControl;

namespace IxdaRio.GraphControlStartup;

/// <summary>
/// Every field carries DebuggerBrowsable Never, which keeps it out of debugger variable views; code
/// still reads it normally.
/// </summary>
internal static class GraphControl {
  /// <summary>
  /// A single Node with id "a" that every reader shares; its attributes can be changed, so a change
  /// reaches every user of StyleTemplateObjects.Node.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Node nodeTemplate = new Node("a");

  /// <summary>
  /// Edge from source id "a" to target id "b" with a null label, built without a Graph; it is also
  /// a single shared instance.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Edge edgeTemplate = new Edge("a", null, "b");

  /// <summary>
  /// Where a role has both a color and a brush, the two share a hue: default node is black in both
  /// and context node is green in both.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color defaultNodeColor = Microsoft.Msagl.Drawing.Color.Black;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color nodeUnderCursorColor = Microsoft.Msagl.Drawing.Color.Red;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color contextNodeColor = Microsoft.Msagl.Drawing.Color.Green;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color historicNodeFillColor = Microsoft.Msagl.Drawing.Color.Yellow;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color transparentNodeColor = Microsoft.Msagl.Drawing.Color.Transparent;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color defaultEdgeColor = Microsoft.Msagl.Drawing.Color.Black;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color edgeUnderCursorColor = Microsoft.Msagl.Drawing.Color.Red;

  /// <summary>
  /// Close edges and close nodes are both blue, so color alone does not tell the two apart.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color closeEdgeColor = Microsoft.Msagl.Drawing.Color.Blue;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly Microsoft.Msagl.Drawing.Color closeNodeColor = Microsoft.Msagl.Drawing.Color.Blue;

  /// <summary>
  /// These come from System.Windows.Media.Brushes, which hands out frozen shared instances, so
  /// setting Color on one of them throws instead of recoloring it.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush defaultNodeBrush = MBrushes.Black;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush defaultEdgeBrush = MBrushes.Black;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush edgeUnderCursorBrush = MBrushes.Red;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush contextNodeBrush = MBrushes.Green;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush historicNodeFillBrush = MBrushes.Yellow;

  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly System.Windows.Media.SolidColorBrush transparentNodeBrush = MBrushes.Transparent;
}
