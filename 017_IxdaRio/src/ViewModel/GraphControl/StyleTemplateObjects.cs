/*
 * Exposes the one shared MSAGL Node and Edge from GraphControl; every read returns the same
 * changeable instance.
 */
using Microsoft.FSharp.Core;
using Microsoft.Msagl.Drawing;
using MBrushes = System.Windows.Media.Brushes;

namespace IxdaRio.ViewModel.GraphControl;

public static class StyleTemplateObjects {
  public static Microsoft.Msagl.Drawing.Node Node =>
      IxdaRio.GraphControlStartup.GraphControl.nodeTemplate;

  public static Microsoft.Msagl.Drawing.Edge Edge =>
      IxdaRio.GraphControlStartup.GraphControl.edgeTemplate;
}
