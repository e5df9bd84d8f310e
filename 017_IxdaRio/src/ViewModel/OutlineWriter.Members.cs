namespace IxdaRio.ViewModel
{
  using System.Collections.ObjectModel;
  using System.Linq;
  using Microsoft.FSharp.Collections;

  public sealed partial class OutlineWriter
  {
    public OutlineWriter(ObjectViewSettingsViewModel objectViewSettings, OutlineSharedStateViewModel sharedState, OutlineWriterBehavior behavior, global::Serilog.ILogger logger)
    {
      this.objectViewSettings = objectViewSettings;
      this.sharedState = sharedState;
      this.behavior = behavior;
      this.logger = logger;
      this.root = FSharpList<OutlineViewModel>.Empty;
      this.flat = FSharpList<OutlineViewModel>.Empty;
      this.level = 0;
      this.current = null;
      this.allNodeTypes = OutlineNodeTypes.None;
      this.inheritedNodeTypesStack = FSharpList<OutlineNodeTypes>.Empty;
    }

    /// <summary>
    /// What was written so far: the top-level tree, every started node, and the union of all node
    /// flags.
    /// </summary>
    public OutlineResult Output => new OutlineResult(root, flat, allNodeTypes);

    /// <summary>
    /// Writes an outline of an earlier result again, with its own flags and declaration, and its
    /// children below it.
    /// </summary>
    public void WriteOutline(OutlineViewModel outline)
    {
      StartWriteOutline(outline.Context, outline.IntrinsicNodeType, outline.Declaration);
      foreach (var child in outline.Outlines.ToList())
      {
        WriteOutline(child);
      }
      StopWriteOutline();
    }

    /// <summary>
    /// An outline must carry a declaration; one without is logged, not thrown.
    /// </summary>
    internal void CheckOutline(OutlineViewModel outline)
    {
      if (outline.Declaration == null)
      {
        logger?.Warning("OutlineWriter: outline of {NodeTypes} has no declaration.", outline.NodeTypes);
      }
    }

    internal void CheckOutlines(ObservableCollection<OutlineViewModel> outlines)
    {
      foreach (var outline in outlines)
      {
        CheckOutline(outline);
        CheckOutlines(outline.Outlines);
      }
    }
  }
}
