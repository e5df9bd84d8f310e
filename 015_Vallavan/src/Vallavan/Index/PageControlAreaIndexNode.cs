/*
 * Maintains the ordered, editable child list of a control area in the page index and keeps each
 * child's parent link in step with it. AddControl places a node first, last, before or after an
 * anchor, then points the node's parentControl at this area wrapped with
 * PageControlIndexNode.NewArea. RemoveControl drops the node and clears that link. Every member
 * first checks initLevel, which the constructors set as their final step.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Index {
  [Serializable]
  [Sealed]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class PageControlAreaIndexNode<c> : AbstractPageControlIndexNode<c>, IPageControlContainer<c> {
    /// <summary>
    /// The F# list is copied into a new List so children can be inserted and removed in place
    /// without touching the caller's list; initLevel is assigned last.
    /// </summary>
    internal PageControlAreaIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties, FSharpList<PageControlIndexNode<c>> controls) : base(name, context) {
      this.properties = properties;
      this.extendedControls = new List<PageControlIndexNode<c>>(controls);
      this.initLevel = 1;
    }

      internal PageControlAreaIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
      {
        this.initLevel = 1;
      }
    internal List<PageControlIndexNode<c>> extendedControls;
    /// <summary>
    /// Stays 0 until a constructor finishes and then becomes 1; while it is below 1, each checked
    /// member calls FailInit, which throws.
    /// </summary>
    internal int initLevel;
    public FSharpList<PageControlIndexNode<c>> Controls {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Builds a new F# list from the current children, so the caller gets a snapshot that later
        // AddControl or RemoveControl calls do not alter.
        return SeqModule.ToList(extendedControls);
      }
    }
    public override FSharpOption<ObjectReference> TryGetContentObject {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // null is how an F# option represents None, so an area reports no content object.
        return null;
      }
    }
    public override void RemoveControl(PageControlIndexNode<c> control) {
      if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
      bool removed = extendedControls.Remove(control);
      FSharpValueOption<PageControlIndexNode<c>> noParent = FSharpValueOption<PageControlIndexNode<c>>.ValueNone;
      // TryCastAs yields ValueNone for a node that is not an AbstractPageControlIndexNode, and
      // reading Value then throws, so the control must be one.
      FSharpValueOption<AbstractPageControlIndexNode<c>> abstractNode = control.TryCastAs<AbstractPageControlIndexNode<c>>();
      abstractNode.Value.parentControl = noParent;
    }
    public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> positioning) {
      if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
      // Tag 1 is Last, 2 Before and 3 After; any other tag falls through to the First branch
      // below, where the cast throws if the value is not First.
      switch (positioning.Tag) {
        case 1:
          ConcretePositioning<PageControlIndexNode<c>>.Last last = (ConcretePositioning<PageControlIndexNode<c>>.Last)positioning;
          PageControlIndexNode<c> node = last._node;
          extendedControls.Add(node);
          FSharpValueOption<PageControlIndexNode<c>> parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewArea(this));
          FSharpValueOption<AbstractPageControlIndexNode<c>> lastNode = node.TryCastAs<AbstractPageControlIndexNode<c>>();
          lastNode.Value.parentControl = parent;
          return true;
        case 2:
          ConcretePositioning<PageControlIndexNode<c>>.Before before = (ConcretePositioning<PageControlIndexNode<c>>.Before)positioning;
          PageControlIndexNode<c> anchor = before._anchor;
          node = before._node;
          // InsertBefore reports through a value option whether it placed the node; only then is
          // the parent set and true returned, otherwise false with the parent left as it was.
          FSharpValueOption<int> insertedBefore = ListPositioningExtensions.InsertBefore<PageControlIndexNode<c>>(extendedControls, node, anchor);
          if (insertedBefore.IsSome) {
            parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewArea(this));
            FSharpValueOption<AbstractPageControlIndexNode<c>> beforeNode = node.TryCastAs<AbstractPageControlIndexNode<c>>();
            beforeNode.Value.parentControl = parent;
            return true;
          }
          return false;
        case 3:
          ConcretePositioning<PageControlIndexNode<c>>.After after = (ConcretePositioning<PageControlIndexNode<c>>.After)positioning;
          anchor = after._anchor;
          node = after._node;
          FSharpValueOption<int> insertedAfter = ListPositioningExtensions.InsertAfter<PageControlIndexNode<c>>(extendedControls, node, anchor);
          if (insertedAfter.IsSome) {
            parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewArea(this));
            FSharpValueOption<AbstractPageControlIndexNode<c>> afterNode = node.TryCastAs<AbstractPageControlIndexNode<c>>();
            afterNode.Value.parentControl = parent;
            return true;
          }
          return false;
      }
      ConcretePositioning<PageControlIndexNode<c>>.First first = (ConcretePositioning<PageControlIndexNode<c>>.First)positioning;
      PageControlIndexNode<c> firstNode = first._node;
      extendedControls.Insert(0, firstNode);
      FSharpValueOption<PageControlIndexNode<c>> firstParent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewArea(this));
      FSharpValueOption<AbstractPageControlIndexNode<c>> abstractFirst = firstNode.TryCastAs<AbstractPageControlIndexNode<c>>();
      abstractFirst.Value.parentControl = firstParent;
      return true;
    }
    IEnumerable<PageControlIndexNode<c>> IPageControlContainer<c>.Items {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Hands out the live List rather than a copy, so iterating callers see later additions and
        // removals.
        return extendedControls;
      }
    }
  }
}
