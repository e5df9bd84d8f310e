/*
 * Builds outline trees from nested calls: StartWriteOutline opens a node under the current one and
 * StopWriteOutline closes it. Every start therefore needs a matching stop, and level counts the
 * open nodes. On close, the behavior and the resolved OutlineWriteAction decide whether the node
 * is attached to its parent (or to root at depth one), replaced by its qualifying children, or
 * dropped. Node-type flags flow down through a stack pushed on start and popped on stop. They flow
 * up by OR-ing each closed node's flags into its new current node's BaseNodeTypes.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using IxdaRio.Mvvm.ViewModels.Tree;
  using System.Runtime.CompilerServices;
  using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using System.Collections.ObjectModel;
  using System.Linq;

  [Serializable]
  [global::Microsoft.FSharp.Core.SealedAttribute()]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public sealed partial class OutlineWriter
  {
    internal OutlineSharedStateViewModel sharedState;

    internal ObjectViewSettingsViewModel objectViewSettings;

    internal global::Serilog.ILogger logger;

    internal global::IxdaRio.ViewModel.OutlineWriterBehavior behavior;

    /// <summary>
    /// Top-level outlines kept on close. Each is prepended, so the newest comes first.
    /// </summary>
    internal global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> root;

    /// <summary>
    /// Every outline ever started, whether kept or dropped later, newest first.
    /// </summary>
    internal global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> flat;

    /// <summary>
    /// Number of open outlines. A node takes the value before the increment as its Level, so a node
    /// started with nothing open gets 0.
    /// </summary>
    internal int level;

    /// <summary>
    /// Innermost open outline. It is reset to null when a top-level outline closes.
    /// </summary>
    internal global::IxdaRio.ViewModel.OutlineViewModel current;

    /// <summary>
    /// Union of the flags of every outline started so far. It only grows.
    /// </summary>
    internal global::IxdaRio.ViewModel.OutlineNodeTypes allNodeTypes;

    /// <summary>
    /// One entry per open outline: that node's flags OR-ed with those of all its open ancestors.
    /// The head belongs to the innermost node.
    /// </summary>
    internal global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineNodeTypes> inheritedNodeTypesStack;

    /// <summary>
    /// Runs CheckOutline over every flat-list entry, then over each tree root again, along with
    /// CheckOutlines on that root's children.
    /// </summary>
    public void Check(global::IxdaRio.ViewModel.OutlineResult result)
    {
      for (FSharpList<OutlineViewModel> fSharpList = result.list; fSharpList.TailOrNull != null; fSharpList = fSharpList.TailOrNull)
      {
        OutlineViewModel headOrDefault = fSharpList.HeadOrDefault;
        this.CheckOutline(headOrDefault);
      }

      for (FSharpList<OutlineViewModel> fSharpList = result.tree; fSharpList.TailOrNull != null; fSharpList = fSharpList.TailOrNull)
      {
        OutlineViewModel headOrDefault = fSharpList.HeadOrDefault;
        this.CheckOutline(headOrDefault);
        ObservableCollection<OutlineViewModel> outlines = headOrDefault.Outlines;
        this.CheckOutlines(outlines);
      }
    }

    public void StartWriteOutline(ProjectionContextViewModel context, OutlineNodeTypes nodeType, object declaration)
    {
      // A node from an extension import gets the ExtensionImport flag added, unless it is already
      // marked Virtual.
      bool flag = context.IsExtensionImport && !nodeType.Contains(OutlineNodeTypes.Virtual);
      global::IxdaRio.ViewModel.OutlineNodeTypes outlineNodeTypes;
      global::IxdaRio.ViewModel.OutlineNodeTypes outlineNodeTypes2 = (outlineNodeTypes = nodeType);
      if (flag)
      {
        outlineNodeTypes = global::IxdaRio.ViewModel.OutlineNodeTypes.ExtensionImport;
        outlineNodeTypes2 |= outlineNodeTypes;
      }

      global::IxdaRio.ViewModel.OutlineNodeTypes outlineNodeTypes3 = outlineNodeTypes2;
      global::IxdaRio.ViewModel.OutlineWriter outlineWriter = this;
      outlineNodeTypes = this.allNodeTypes;
      outlineWriter.allNodeTypes = outlineNodeTypes | outlineNodeTypes3;
      global::Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineNodeTypes> fSharpList = this.inheritedNodeTypesStack;
      // Example: if the enclosing entry is A and this node's own flags are B, A|B is pushed. With
      // an empty stack, only B is pushed.
      global::IxdaRio.ViewModel.OutlineNodeTypes outlineNodeTypes4 = ((fSharpList.TailOrNull == null) ? outlineNodeTypes3 : (fSharpList.HeadOrDefault | outlineNodeTypes3));
      outlineNodeTypes = outlineNodeTypes4;
      inheritedNodeTypesStack = FSharpList<OutlineNodeTypes>.Cons(outlineNodeTypes, inheritedNodeTypesStack);
      DeclarationViewModel declarationViewModel = declaration as DeclarationViewModel;
      // Only Baseline clones the declaration. The clone is bound to a context carrying
      // objectViewSettings and inherits the original's Parent.
      if (declarationViewModel != null && behavior.Equals(global::IxdaRio.ViewModel.OutlineWriterBehavior.Baseline, LanguagePrimitives.GenericEqualityComparer))
      {
        DeclarationViewModel declarationViewModel2 = declarationViewModel;
        ProjectionContextViewModel context3 = context.WithObjectViewSettings(objectViewSettings);
        DeclarationViewModel declarationViewModel3 = declarationViewModel2.UIClone(FSharpOption<ProjectionContextViewModel>.Some(context3));
        declarationViewModel3.Parent = declarationViewModel2.Parent;
        current = new OutlineViewModel(context3, sharedState, current, objectViewSettings, outlineNodeTypes3, outlineNodeTypes4, declarationViewModel3);
      }
      else
      {
        current = new OutlineViewModel(context, sharedState, current, objectViewSettings, outlineNodeTypes3, outlineNodeTypes4, declaration);
      }

      object declaration2 = current.Declaration;
      TreeNodeViewModel treeNodeViewModel = declaration2 as TreeNodeViewModel;
      if (treeNodeViewModel != null)
      {
        TreeNodeViewModel treeNodeViewModel2 = treeNodeViewModel;
        treeNodeViewModel2.Level = this.level;
      }

      // Incremented after Level is set and before the node goes onto flat.
      level++;
      flat = FSharpList<OutlineViewModel>.Cons(current, flat);
    }

    public void StopWriteOutline()
    {
      // A stop without any open node would pop past the root, so it throws instead.
      if (level == 0)
      {
        throw new Exception("OutlineWriter: Cannot stop at root level.");
      }

      global::IxdaRio.ViewModel.OutlineWriter outlineWriter = this;
      FSharpList<OutlineNodeTypes> fSharpList = inheritedNodeTypesStack;
      // Pops this node's inherited entry. An empty stack stays empty.
      outlineWriter.inheritedNodeTypesStack = ((fSharpList.TailOrNull == null) ? FSharpList<OutlineNodeTypes>.Empty : fSharpList.TailOrNull);
      // Read before current moves to the parent, for the BaseNodeTypes update at the end.
      global::IxdaRio.ViewModel.OutlineNodeTypes nodeTypes = current.NodeTypes;
      global::IxdaRio.ViewModel.OutlineWriteAction outlineWriteAction = (behavior.Equals(global::IxdaRio.ViewModel.OutlineWriterBehavior.Baseline, LanguagePrimitives.GenericEqualityComparer) ? OutlineWriteAction.Write : objectViewSettings.ResolveOutlineWriteAction(current));
      if (level == 1)
      {
        if (outlineWriteAction.IsWrite)
        {
          root = FSharpList<OutlineViewModel>.Cons(current, root);
        }
        else if (outlineWriteAction.IsSkip)
        {
          // On Skip, qualifying children move up to root. ToList copies them first, so the loop
          // walks the children as they were when it began.
          foreach (OutlineViewModel outline in current.Outlines.ToList())
          {
            bool isVirtual = outline.IsVirtual;
            bool flag3 = outline.Outlines.Count > 0;
            // A child is kept unless it is virtual and childless. For example, a virtual child
            // with two outlines stays, a virtual child with none is dropped, and a non-virtual
            // child always stays.
            if ((isVirtual ? flag3 : true))
            {
              root = FSharpList<OutlineViewModel>.Cons(outline, root);
            }
          }
        }

        // A top-level node has no parent, so no BaseNodeTypes are passed up from here.
        current = null;
      }
      else
      {
        // SkipTree matches neither branch, so the node and its whole subtree are attached nowhere.
        if (outlineWriteAction.IsWrite)
        {
          current.Parent.Outlines.Add(current);
        }
        else if (outlineWriteAction.IsSkip)
        {
          foreach (OutlineViewModel outline2 in current.Outlines.ToList())
          {
            bool isVirtual2 = outline2.IsVirtual;
            bool flag6 = outline2.Outlines.Count > 0;
            if ((isVirtual2 ? flag6 : true))
            {
              current.Parent.Outlines.Add(outline2);
            }
          }
        }

        current = current.Parent;
      }

      if (current != null)
      {
        // Flags of every closed child, skipped ones included, accumulate in the enclosing node's
        // BaseNodeTypes.
        current.BaseNodeTypes |= nodeTypes;
      }

      level--;
    }
  }
}
