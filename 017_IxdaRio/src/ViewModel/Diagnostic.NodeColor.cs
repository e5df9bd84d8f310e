namespace IxdaRio.ViewModel {
  internal static partial class Diagnostic {
    /// <summary>Fills the node with the given colour (used to grey out levels that a resolution depth leaves out).</summary>
    internal static void SetNodeColor(Microsoft.Msagl.Drawing.Color color, Microsoft.Msagl.Drawing.Node node) {
      node.Attr.FillColor = color;
    }
  }
}
