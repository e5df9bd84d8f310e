namespace IxdaRio.ViewModel
{
  using System.Linq;

  public sealed partial class OutlineViewModel
  {
    /// <summary>
    /// The outermost ancestor of this node (the node itself at the top).
    /// </summary>
    public OutlineViewModel Top
    {
      get
      {
        var node = this;
        while (node.parent != null)
        {
          node = node.parent;
        }
        return node;
      }
    }

    /// <summary>
    /// Used by filters: only accepted outlines pass.
    /// </summary>
    internal static bool IsAcceptedItem(object x) => x is OutlineViewModel outline && outline.IsAccepted;

    /// <summary>
    /// Tests this node and its descendants against the filter of the view settings: without a
    /// filter every node is accepted, else a declaration must match it. A node notes whether any
    /// descendant was accepted.
    /// </summary>
    public void ApplyOptions()
    {
      var settings = viewSettings;
      var filtered = settings != null && settings.HasFilterExpression;
      IsAccepted = !filtered || (declaration is DeclarationViewModel d && d.Matches(settings.SearchExpression));
      var acceptedBelow = false;
      foreach (var child in outlines.ToList())
      {
        child.ApplyOptions();
        acceptedBelow = acceptedBelow || child.IsAccepted || child.HasAcceptedDescendant;
      }
      HasAcceptedDescendant = acceptedBelow;
    }

    /// <summary>
    /// Sets the depth of this node and below, and marks the nodes under a collapsed node.
    /// </summary>
    public void ApplyDepthCalculations(int depth)
    {
      Depth = depth;
      foreach (var child in outlines.ToList())
      {
        child.HasCollapsedAncestor = HasCollapsedAncestor || !IsExpanded;
        child.ApplyDepthCalculations(depth + 1);
      }
    }
  }
}
