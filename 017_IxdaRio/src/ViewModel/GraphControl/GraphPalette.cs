/*
 * Gives the rest of the program public, read-only access to the graph styling values, split into
 * WPF brushes and MSAGL colors. Each property is an expression body that reads the matching
 * internal field of GraphControl on every access. It therefore returns the same shared instance
 * each time and stores nothing itself.
 */
using Microsoft.FSharp.Core;
using Microsoft.Msagl.Drawing;
using MBrushes = System.Windows.Media.Brushes;

namespace IxdaRio.ViewModel.GraphControl;

public static class GraphPalette {
  /// <summary>
  /// Six brushes for WPF drawing; node-under-cursor and the two close roles have no brush here and
  /// exist only as MSAGL colors.
  /// </summary>
  public static class Brushes {
    public static System.Windows.Media.SolidColorBrush DefaultNode =>
        IxdaRio.GraphControlStartup.GraphControl.defaultNodeBrush;

    public static System.Windows.Media.SolidColorBrush DefaultEdge =>
        IxdaRio.GraphControlStartup.GraphControl.defaultEdgeBrush;

    public static System.Windows.Media.SolidColorBrush EdgeUnderCursor =>
        IxdaRio.GraphControlStartup.GraphControl.edgeUnderCursorBrush;

    public static System.Windows.Media.SolidColorBrush ContextNode =>
        IxdaRio.GraphControlStartup.GraphControl.contextNodeBrush;

    public static System.Windows.Media.SolidColorBrush HistoricNodeFill =>
        IxdaRio.GraphControlStartup.GraphControl.historicNodeFillBrush;

    public static System.Windows.Media.SolidColorBrush TransparentNode =>
        IxdaRio.GraphControlStartup.GraphControl.transparentNodeBrush;
  }

  /// <summary>
  /// Nine MSAGL colors; CloseEdge and CloseNode both give blue, and DefaultNode and DefaultEdge
  /// both give black.
  /// </summary>
  public static class Colors {
    public static Microsoft.Msagl.Drawing.Color DefaultNode =>
        IxdaRio.GraphControlStartup.GraphControl.defaultNodeColor;

    public static Microsoft.Msagl.Drawing.Color NodeUnderCursor =>
        IxdaRio.GraphControlStartup.GraphControl.nodeUnderCursorColor;

    public static Microsoft.Msagl.Drawing.Color ContextNode =>
        IxdaRio.GraphControlStartup.GraphControl.contextNodeColor;

    public static Microsoft.Msagl.Drawing.Color HistoricNodeFill =>
        IxdaRio.GraphControlStartup.GraphControl.historicNodeFillColor;

    public static Microsoft.Msagl.Drawing.Color TransparentNode =>
        IxdaRio.GraphControlStartup.GraphControl.transparentNodeColor;

    public static Microsoft.Msagl.Drawing.Color DefaultEdge =>
        IxdaRio.GraphControlStartup.GraphControl.defaultEdgeColor;

    public static Microsoft.Msagl.Drawing.Color EdgeUnderCursor =>
        IxdaRio.GraphControlStartup.GraphControl.edgeUnderCursorColor;

    public static Microsoft.Msagl.Drawing.Color CloseEdge =>
        IxdaRio.GraphControlStartup.GraphControl.closeEdgeColor;

    public static Microsoft.Msagl.Drawing.Color CloseNode =>
        IxdaRio.GraphControlStartup.GraphControl.closeNodeColor;
    }
}
