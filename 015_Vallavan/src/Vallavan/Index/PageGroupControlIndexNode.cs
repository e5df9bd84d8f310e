/*
 * Holds a page group of a given kind with fixed properties, triggers and actions, and an editable,
 * ordered list of child controls. Children are added at the start, end or beside an anchor, and
 * removed, through the same positioning scheme as PageControlAreaIndexNode. Each successful add
 * sets the child's parentControl to this group wrapped with PageControlIndexNode.NewGroup, and
 * each removal resets it to ValueNone. Members throw through FailInit until a constructor has set
 * initLevel to 1.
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
  public sealed class PageGroupControlIndexNode<c> : AbstractPageControlIndexNode<c>, IPageControlContainer<c> {
    /// <summary>
    /// Only controls is copied into a mutable List; kind, properties, triggers and actions keep the
    /// values passed in and are not edited by this class.
    /// </summary>
    internal PageGroupControlIndexNode(FSharpOption<c> context, PageGroupKind kind, Identifier name, FSharpList<PropertyIndexNode<c>> properties,
        FSharpList<TriggerIndexNode<c>> triggers, FSharpList<PageControlIndexNode<c>> controls, FSharpList<PageActionIndexNode<c>> actions) : base(name, context) {
      this.kind = kind;
      this.properties = properties;
      this.triggers = triggers;
      this.extendedControls = new List<PageControlIndexNode<c>>(controls);
      this.actions = actions;
      this.initLevel = 1;
    }

      internal PageGroupControlIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
      {
        this.initLevel = 1;
      }
    internal List<PageControlIndexNode<c>> extendedControls;
    internal FSharpList<PageActionIndexNode<c>> actions;
    internal PageGroupKind kind;
    /// <summary>
    /// 0 until a constructor's last assignment makes it 1; every getter and edit method checks it
    /// first.
    /// </summary>
    internal int initLevel;
    public override FSharpOption<ObjectReference> TryGetContentObject {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Returns null, the F# representation of None, so a group has no content object.
        return null;
      }
    }
    public PageGroupKind Kind {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        return kind;
      }
    }
    public FSharpList<PageControlIndexNode<c>> Controls {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // A fresh F# list on each call: a snapshot taken now does not change when children are
        // later added or removed.
        return SeqModule.ToList(extendedControls);
      }
    }
    public FSharpList<PageActionIndexNode<c>> Actions {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Unlike Controls, this returns the stored F# list itself, which is immutable, so no copy
        // is needed.
        return actions;
      }
    }
    public override void RemoveControl(PageControlIndexNode<c> control) {
      if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
      // The parent link is reset below whether or not the control was present in this group.
      bool removed = extendedControls.Remove(control);
      FSharpValueOption<PageControlIndexNode<c>> noParent = FSharpValueOption<PageControlIndexNode<c>>.ValueNone;
      // Reading Value assumes the control is an AbstractPageControlIndexNode; for any other node
      // TryCastAs gives ValueNone and Value throws.
      FSharpValueOption<AbstractPageControlIndexNode<c>> abstractNode = control.TryCastAs<AbstractPageControlIndexNode<c>>();
      abstractNode.Value.parentControl = noParent;
    }
    public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> positioning) {
      if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
      // Tags 1, 2 and 3 select Last, Before and After; every other tag reaches the First case
      // after the switch.
      switch (positioning.Tag) {
        case 1:
          ConcretePositioning<PageControlIndexNode<c>>.Last last = (ConcretePositioning<PageControlIndexNode<c>>.Last)positioning;
          PageControlIndexNode<c> node = last._node;
          extendedControls.Add(node);
          // The child's parent is this group wrapped in the NewGroup case, which lets the child
          // find its container through the union.
          FSharpValueOption<PageControlIndexNode<c>> parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewGroup(this));
          FSharpValueOption<AbstractPageControlIndexNode<c>> lastNode = node.TryCastAs<AbstractPageControlIndexNode<c>>();
          lastNode.Value.parentControl = parent;
          return true;
        case 2:
          ConcretePositioning<PageControlIndexNode<c>>.Before before = (ConcretePositioning<PageControlIndexNode<c>>.Before)positioning;
          PageControlIndexNode<c> anchor = before._anchor;
          node = before._node;
          // When InsertBefore returns ValueNone the method returns false and does not set the
          // node's parent.
          FSharpValueOption<int> insertedBefore = ListPositioningExtensions.InsertBefore<PageControlIndexNode<c>>(extendedControls, node, anchor);
          if (insertedBefore.IsSome) {
            parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewGroup(this));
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
            parent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewGroup(this));
            FSharpValueOption<AbstractPageControlIndexNode<c>> afterNode = node.TryCastAs<AbstractPageControlIndexNode<c>>();
            afterNode.Value.parentControl = parent;
            return true;
          }
          return false;
      }
      ConcretePositioning<PageControlIndexNode<c>>.First first = (ConcretePositioning<PageControlIndexNode<c>>.First)positioning;
      PageControlIndexNode<c> firstNode = first._node;
      // Index 0 puts the node ahead of all existing children; with [A, B], adding C first gives
      // [C, A, B].
      extendedControls.Insert(0, firstNode);
      FSharpValueOption<PageControlIndexNode<c>> firstParent = FSharpValueOption<PageControlIndexNode<c>>.NewValueSome(PageControlIndexNode<c>.NewGroup(this));
      FSharpValueOption<AbstractPageControlIndexNode<c>> abstractFirst = firstNode.TryCastAs<AbstractPageControlIndexNode<c>>();
      abstractFirst.Value.parentControl = firstParent;
      return true;
    }
    IEnumerable<PageControlIndexNode<c>> IPageControlContainer<c>.Items {
      get {
        if (initLevel < 1) LanguagePrimitives.IntrinsicFunctions.FailInit();
        // The live List itself, not a snapshot, so changes made through AddControl or
        // RemoveControl show up here.
        return extendedControls;
      }
    }
  }
}
