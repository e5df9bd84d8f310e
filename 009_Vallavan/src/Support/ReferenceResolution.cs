/*
 * Walks from a graph node up through its ancestors in the forest and fills caller-owned reference
 * cells with module id, object reference, label and local-key data. A cell is only written while
 * it is still empty, so the nearest node that supplies a value wins and values the caller preset
 * are kept.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Syntax;

namespace Support;

internal static class ReferenceResolution {
  /// Walks from a node up through its ancestors and fills in every piece of
  /// context that is still missing.
  internal static void FillAncestorKeys(
    Forest<long, GraphNode> source,
    FSharpRef<FSharpValueOption<Guid>> moduleId,
    FSharpRef<FSharpValueOption<ObjectReference>> oref,
    FSharpRef<FSharpValueOption<NodeLabel>> label,
    FSharpRef<FSharpValueOption<int>> localKey,
    FSharpRef<FSharpValueOption<long>> localKeyId,
    FSharpRef<FSharpValueOption<NodeLabel>> localKeyLabel,
    GraphNode x)
  {
    while (true) {
      if (moduleId.Value.IsNone) {
        var mid = x.ModuleId;
        if (mid.IsSome) {
          moduleId.Value = FSharpValueOption<Guid>.NewValueSome(mid.Item);
        }
      }

      // Type and name must both come from the same node. The name loses its surrounding double
      // quotes and gets a zero position, since it has no source location.
      if (oref.Value.IsNone) {
        var objectType = x.ObjectType;
        var objectName = x.ObjectName;
        if (objectType.IsSome && objectName.IsSome) {
          var name = new Identifier(objectName.Item.Trim('"'), new Position(0, 0, 0, 0));
          oref.Value =
            FSharpValueOption<ObjectReference>.NewValueSome(
              ObjectReferenceExtensions.ToObjectReference(
                objectType.Item,
                Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(name)))));
        }
      }

      if (label.Value.IsNone) {
        label.Value = FSharpValueOption<NodeLabel>.NewValueSome(x.Label);
      }

      // The key, its label and its id are written together from the node that carries the key.
      // Only the key cell guards them, so the label and id cells are overwritten even if preset.
      if (localKey.Value.IsNone) {
        if (x.LocalKey.IsSome) {
          localKey.Value = x.LocalKey;
          localKeyLabel.Value = FSharpValueOption<NodeLabel>.NewValueSome(x.Label);
          localKeyId.Value = FSharpValueOption<long>.NewValueSome(x.Id);
        }
      }

      // The loop ends at a root, where no parent is found.
      var parent = Forest.tryFindParent<GraphNode, long>(x, source);
      if (parent.IsNone) {
        return;
      }

      x = parent.Item;
    }
  }
}
