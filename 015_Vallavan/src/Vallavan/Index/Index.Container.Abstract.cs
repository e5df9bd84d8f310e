// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantUsingDirective
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable RedundantTypeDeclarationBody
// ReSharper disable UnusedTypeParameter
#pragma warning disable 1182
using global::Vallavan.Index;

namespace Vallavan.Index
{
  using global::Microsoft.FSharp.Collections;
  using global::Microsoft.FSharp.Core;
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Linq;
  using global::System.Runtime.CompilerServices;
  using global::System.Threading.Tasks;

  /// <summary>
  /// Keeps the ordered child page-action nodes of a container node and keeps each child's
  /// parentAction in step with membership. Insert places a node first, last, or before or after an
  /// anchor. On success it points the child's parentAction at this container, wrapped by casted()
  /// as an Area or Group case. Remove drops the node and clears its parentAction, and Actions hands
  /// out a copy of the children as an F# list. Actions, Insert and Remove first check
  /// initializationState and fail if it is below 1.
  /// </summary>
  [Serializable]
  [AbstractClass]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public abstract class AbstractPageActionContainerIndexNode<c> : AbstractPageActionIndexNode<c>
  {
      /// <summary>
      /// Takes the self reference, child list and state from the caller instead of building them,
      /// while the base always gets an empty identifier, no parent and a null context. Actions,
      /// Insert and Remove fail unless the given state is 1 or more.
      /// </summary>
      internal AbstractPageActionContainerIndexNode(global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Index.AbstractPageActionContainerIndexNode<c>> self, List<global::Vallavan.Index.PageActionIndexNode<c>> extendedActions, int initializationState)
          : base(global::Vallavan.Syntax.Identifier.empty, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.PageActionIndexNode<c>>.ValueNone, null)
      {
          this.self = self; this.extendedActions = extendedActions; this.initializationState = initializationState;
      }

      /// <summary>A container named <paramref name="id"/> under <paramref name="p"/> (none at top level), with no actions yet.</summary>
      internal AbstractPageActionContainerIndexNode(global::Vallavan.Syntax.Identifier id, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.PageActionIndexNode<c>> p, global::Microsoft.FSharp.Core.FSharpOption<c> context)
          : base(id, p, context)
      {
          // Points self at this instance so casted() can test the concrete type through the
          // reference; casted rejects a null contents via CheckThis.
          this.self = new global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Index.AbstractPageActionContainerIndexNode<c>>(this);
          this.extendedActions = new List<global::Vallavan.Index.PageActionIndexNode<c>>();
          // A state of 1 marks the node as ready for Actions, Insert and Remove.
          this.initializationState = 1;
      }

    /// <summary>
    /// Reference to this container, read by casted() to choose the Area or Group wrapper.
    /// </summary>
    internal global::Microsoft.FSharp.Core.FSharpRef<global::Vallavan.Index.AbstractPageActionContainerIndexNode<c>> self;
    /// <summary>
    /// Children in display order; Insert and Remove edit it in place, and Actions copies it out.
    /// </summary>
    internal List<global::Vallavan.Index.PageActionIndexNode<c>> extendedActions;
    /// <summary>
    /// A value below 1 means not ready: Actions, Insert and Remove fail before touching
    /// extendedActions.
    /// </summary>
    internal int initializationState;

    public FSharpList<global::Vallavan.Index.PageActionIndexNode<c>> Actions
    {
      get
      {
        if (this.initializationState < 1)
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Seq.toList copies the current children, so the returned list does not change when later
        // Insert or Remove calls edit extendedActions.
        return Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.Index.PageActionIndexNode<c>>(this.extendedActions);
      }
    }

    /// <summary>
    /// Detaches a child by removing it from the list and setting its parentAction to ValueNone.
    /// </summary>
    public override void Remove(global::Vallavan.Index.PageActionIndexNode<c> action)
    {
      if (this.initializationState < 1)
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      // List.Remove drops only the first matching entry, and its false result for a node that is
      // not a child is ignored, so the parent below is cleared either way.
      this.extendedActions.Remove(action);
      FSharpValueOption<global::Vallavan.Index.PageActionIndexNode<c>> none = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.PageActionIndexNode<c>>.ValueNone;
      // Value is read without checking the option, so the action must be an
      // AbstractPageActionIndexNode.
      global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.AbstractPageActionIndexNode<c>> fsharpValueOption1 = action.TryCastAs<global::Vallavan.Index.AbstractPageActionIndexNode<c>>();
      fsharpValueOption1.Value.parentAction = none;
    }

    /// <summary>
    /// Returns true once the node is placed and its parentAction points at this container; only
    /// Before and After can return false. No duplicate check is made, so inserting a node that is
    /// already present lists it twice.
    /// </summary>
    public override bool Insert(global::Vallavan.Index.ConcretePositioning<global::Vallavan.Index.PageActionIndexNode<c>> positioning)
    {
      AbstractPageActionContainerIndexNode<c> pageActionContainerIndexNode = this;
      if (pageActionContainerIndexNode.initializationState < 1)
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      // Tag 0 is First (the default branch), 1 is Last, 2 is Before and 3 is After.
      switch (positioning.Tag)
      {
        // Appends: with children [A, B], Last X gives [A, B, X].
        case 1:
          ConcretePositioning<PageActionIndexNode<c>>.Last last = (ConcretePositioning<PageActionIndexNode<c>>.Last)positioning;
          global::Vallavan.Index.PageActionIndexNode<c> node2 = last.node;
          pageActionContainerIndexNode.extendedActions.Add(node2);
          FSharpValueOption<PageActionIndexNode<c>> fsharpValueOption3 = pageActionContainerIndexNode.casted();
          FSharpValueOption<AbstractPageActionIndexNode<c>> fsharpValueOption4 = node2.TryCastAs<AbstractPageActionIndexNode<c>>();
          fsharpValueOption4.Value.parentAction = fsharpValueOption3;
          return true;
        case 2:
          ConcretePositioning<PageActionIndexNode<c>>.Before before = (ConcretePositioning<PageActionIndexNode<c>>.Before)positioning;
          global::Vallavan.Index.PageActionIndexNode<c> anchor1 = before.anchor;
          global::Vallavan.Index.PageActionIndexNode<c> node3 = before.node;
          // The parent is set only when InsertBefore reports Some; on None the method returns
          // false and leaves the node's parentAction as it was. After follows the same rule with
          // InsertAfter.
          if (global::Vallavan.Index.ListPositioningExtensions.InsertBefore<global::Vallavan.Index.PageActionIndexNode<c>>(pageActionContainerIndexNode.extendedActions, node3, anchor1).IsSome)
          {
            FSharpValueOption<PageActionIndexNode<c>> fsharpValueOption5 = pageActionContainerIndexNode.casted();
            FSharpValueOption<AbstractPageActionIndexNode<c>> fsharpValueOption6 = node3.TryCastAs<AbstractPageActionIndexNode<c>>();
            fsharpValueOption6.Value.parentAction = fsharpValueOption5;
            return true;
          }
          return false;
        case 3:
          ConcretePositioning<PageActionIndexNode<c>>.After after = (ConcretePositioning<PageActionIndexNode<c>>.After)positioning;
          global::Vallavan.Index.PageActionIndexNode<c> anchor2 = after.anchor;
          global::Vallavan.Index.PageActionIndexNode<c> node4 = after.node;
          if (global::Vallavan.Index.ListPositioningExtensions.InsertAfter<global::Vallavan.Index.PageActionIndexNode<c>>(pageActionContainerIndexNode.extendedActions, node4, anchor2).IsSome)
          {
            FSharpValueOption<PageActionIndexNode<c>> fsharpValueOption7 = pageActionContainerIndexNode.casted();
            FSharpValueOption<AbstractPageActionIndexNode<c>> fsharpValueOption8 = node4.TryCastAs<AbstractPageActionIndexNode<c>>();
            fsharpValueOption8.Value.parentAction = fsharpValueOption7;
            return true;
          }
          return false;
        default:
          ConcretePositioning<PageActionIndexNode<c>>.First first = (ConcretePositioning<PageActionIndexNode<c>>.First)positioning;
          global::Vallavan.Index.PageActionIndexNode<c> node1 = first.node;
          // Index 0 puts the node ahead of every child: with children [A, B], First X gives [X, A,
          // B].
          pageActionContainerIndexNode.extendedActions.Insert(0, node1);
          FSharpValueOption<PageActionIndexNode<c>> fsharpValueOption1 = pageActionContainerIndexNode.casted();
          FSharpValueOption<AbstractPageActionIndexNode<c>> fsharpValueOption2 = node1.TryCastAs<AbstractPageActionIndexNode<c>>();
          fsharpValueOption2.Value.parentAction = fsharpValueOption1;
          return true;
      }
    }

    /// <summary>
    /// Wraps this container as the matching PageActionIndexNode case, for use as a child's
    /// parentAction. A container that is neither an area nor a group yields ValueNone, so its
    /// children end up with no parent.
    /// </summary>
    internal FSharpValueOption<global::Vallavan.Index.PageActionIndexNode<c>> casted()
    {
      AbstractPageActionContainerIndexNode<c> self = global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis<global::Vallavan.Index.AbstractPageActionContainerIndexNode<c>>(this.self.contents);
      if (self is PageActionAreaIndexNode<c> area)
        return FSharpValueOption<PageActionIndexNode<c>>.NewValueSome(PageActionIndexNode<c>.NewArea(area));
      if (self is PageActionGroupIndexNode<c> group)
        return FSharpValueOption<PageActionIndexNode<c>>.NewValueSome(PageActionIndexNode<c>.NewGroup(group));
      return FSharpValueOption<PageActionIndexNode<c>>.ValueNone;
    }
  }
}
