/*
 * Walks and edits trace trees built from parent-linked nodes of two kinds: linked nodes that keep
 * a list of children, and topology nodes that keep a single child link. The read helpers climb
 * parent links to a root or descend to a last leaf. Other helpers collect either chain into an F#
 * list that starts at the given node. The two insert routines take a step with its own key and its
 * parent's key, then climb from the tracer's cursor node until a node with one of those keys turns
 * up, updating the cursor, the tree list or the topology builder. AppendTree renders a linked tree
 * as indented text, one line per node in depth-first order.
 */
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Helpers;
static class TreeTraceHelpers
{
/// <summary>
/// Follows parent links until a node has none, so a node that is already a root comes back as is.
/// </summary>
internal static Vallavan.Basis.TreeTrace.LinkedTraceNode<T> GetRootNode<T>(Vallavan.Basis.TreeTrace.LinkedTraceNode<T> node) {
  while (true) {
    var matchValue = node.parent;
    if (matchValue != null) {
      var parentNode = matchValue;
      var node_ = parentNode.Value;
      node = node_;
      continue;
    }

    else {
      return node;
    }
  }
}

/// <summary>
/// Descends through the last child at each level; a node with no children is its own result.
/// </summary>
internal static Vallavan.Basis.TreeTrace.LinkedTraceNode<T> GetLastLeaf<T>(Vallavan.Basis.TreeTrace.LinkedTraceNode<T> node) {
  while (true) {
    if (node.children.Count == 0) {
      return node;
    }

    else {
      var node_ = Enumerable.Last(node.children);
      node = node_;
      continue;
    }
  }
}

/// <summary>
/// Builds the list node, its last child, that child's last child, and so on down to a leaf; the
/// recursion uses one stack frame per level.
/// </summary>
internal static FSharpList<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> CollectLastChain<T>(Vallavan.Basis.TreeTrace.LinkedTraceNode<T> node) {
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> listCollector = default(Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>>);
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> listCollector_ = listCollector;
  listCollector_.Add(node);
  if (node.children.Count == 0) {
  }

  else {
    var lastChild = Enumerable.Last(node.children);
    listCollector_.AddMany(CollectLastChain(lastChild));
  }

  return listCollector_.Close();
}

/// <summary>
/// Returns the node first and the root last, e.g. for C under B under A the list is [C; B; A].
/// </summary>
internal static FSharpList<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> CollectAncestors<T>(Vallavan.Basis.TreeTrace.LinkedTraceNode<T> node) {
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> listCollector = default(Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>>);
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.LinkedTraceNode<T>> listCollector_ = listCollector;
  listCollector_.Add(node);
  var matchValue = node.parent;
  if (matchValue != null) {
    var parentNode = matchValue;
    var parentNode_ = parentNode.Value;
    listCollector_.AddMany(CollectAncestors(parentNode_));
  }

  return listCollector_.Close();
}

internal static void AppendIndent(System.Text.StringBuilder sb, int level) {
  var indentationFactor = level * 8;
  // The bound is inclusive, so level*8 + 1 spaces are written: level 0 gives 1 space, level 2
  // gives 17.
  for (int _ = 0, _e = indentationFactor; _ <= _e; _ += 1)
  {
    var _1 = sb.Append(' ');
  }
}

/// <summary>
/// Writes the node's tag through fmt on one line, then each child at level + 1 in list order,
/// giving a pre-order listing of the whole subtree.
/// </summary>
internal static void AppendTree<T>(System.Text.StringBuilder sb, FSharpFunc<T, string> fmt, int level, Vallavan.Basis.TreeTrace.LinkedTraceNode<T> node) {
  AppendIndent(sb, level);
  var _ = sb.Append(fmt.Invoke(node.tag));
  _ = sb.AppendLine();
  var xs = node.children;
  foreach (var child in xs)
  {
    AppendTree(sb, fmt, level + 1, child);
  }
}

/// <summary>
/// Starts at cursorNode and climbs toward the root, testing each node's key first against stepId
/// and then against parentId.
/// </summary>
internal static void InsertStepNode<V, K>(Vallavan.Basis.TreeTrace.LinkedTreeTracer<V, K> a, V step, K stepId, K parentId, Vallavan.Basis.TreeTrace.LinkedTraceNode<V> cursorNode) {
  while (true) {
    var nodeId_ = a.getKey.Invoke(cursorNode.tag);
    // A node that already carries this step's key becomes the cursor and nothing is inserted, so
    // repeating a step does not duplicate it.
    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(stepId, nodeId_)) {
      a.cursor = Microsoft.FSharp.Core.FSharpOption<Vallavan.Basis.TreeTrace.LinkedTraceNode<V>>.Some(cursorNode);
      return;
    }

    else if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(nodeId_, parentId)) {
      // The step is attached as the last child of its parent node; the cursor is left where it
      // was.
      cursorNode.Add(new Vallavan.Basis.TreeTrace.LinkedTraceNode<V>(step));
      return;
    }

    else {
      var matchValue = cursorNode.parent;
      // No node on the path matched, so the step starts a new tree, appended to the tracer's
      // trees, and becomes the cursor. Example: cursor C under B under A, step X with parent key
      // Q: C, B and A all miss, so X becomes a new root.
      if (matchValue == null) {
        var newNode = new Vallavan.Basis.TreeTrace.LinkedTraceNode<V>(step);
        a.trees.Add(newNode);
        a.cursor = Microsoft.FSharp.Core.FSharpOption<Vallavan.Basis.TreeTrace.LinkedTraceNode<V>>.Some(newNode);
        return;
      }

      else {
        // Only cursorNode changes here; the other reassignments carry the arguments unchanged into
        // the next pass.
        var parentNode = matchValue;
        var a_ = a;
        var step_ = step;
        var stepId_1 = stepId;
        var parentId_ = parentId;
        var parentNode_ = parentNode.Value;
        cursorNode = parentNode_;
        parentId = parentId_;
        stepId = stepId_1;
        step = step_;
        a = a_;
      }
    }
  }
}

/// <summary>
/// Same upward climb as GetRootNode, over topology nodes.
/// </summary>
internal static Vallavan.Basis.TreeTrace.TopologyTraceNode<T> GetTopologyRoot<T>(Vallavan.Basis.TreeTrace.TopologyTraceNode<T> node) {
  while (true) {
    var matchValue = node.parent;
    if (matchValue != null) {
      var parentNode = matchValue;
      var node_ = parentNode.Value;
      node = node_;
      continue;
    }

    else {
      return node;
    }
  }
}

/// <summary>
/// Follows the single child link until a node has none.
/// </summary>
internal static Vallavan.Basis.TreeTrace.TopologyTraceNode<T> GetTopologyLeaf<T>(Vallavan.Basis.TreeTrace.TopologyTraceNode<T> node) {
  while (true) {
    var matchValue = node.child;
    if (matchValue != null) {
      var childNode = matchValue;
      var node_ = childNode.Value;
      node = node_;
      continue;
    }

    else {
      return node;
    }
  }
}

/// <summary>
/// Returns the node followed by each successive child, ending at the leaf.
/// </summary>
internal static FSharpList<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> CollectChildChain<T>(Vallavan.Basis.TreeTrace.TopologyTraceNode<T> node) {
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> listCollector = default(Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>>);
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> listCollector_ = listCollector;
  listCollector_.Add(node);
  var matchValue = node.child;
  if (matchValue != null) {
    var childNode = matchValue;
    var childNode_ = childNode.Value;
    listCollector_.AddMany(CollectChildChain(childNode_));
  }

  return listCollector_.Close();
}

/// <summary>
/// Returns the node first and the topmost ancestor last.
/// </summary>
internal static FSharpList<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> CollectParentChain<T>(Vallavan.Basis.TreeTrace.TopologyTraceNode<T> node) {
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> listCollector = default(Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>>);
  Microsoft.FSharp.Core.CompilerServices.ListCollector<Vallavan.Basis.TreeTrace.TopologyTraceNode<T>> listCollector_ = listCollector;
  listCollector_.Add(node);
  var matchValue = node.parent;
  if (matchValue != null) {
    var parentNode = matchValue;
    var parentNode_ = parentNode.Value;
    listCollector_.AddMany(CollectParentChain(parentNode_));
  }

  return listCollector_.Close();
}

/// <summary>
/// Same climb as InsertStepNode, but new nodes come from the tracer's createNode, and new
/// parent-child edges are also passed to the topology builder.
/// </summary>
internal static void InsertTopologyStep<V, K>(Vallavan.Basis.TreeTrace.TopologyTreeTracer<V, K> a, V step, K stepId, K parentId, Vallavan.Basis.TreeTrace.TopologyTraceNode<V> cursorNode) {
  while (true) {
    var nodeId_ = a.getKey.Invoke(cursorNode.tag);
    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(stepId, nodeId_)) {
      a.cursor = Microsoft.FSharp.Core.FSharpOption<Vallavan.Basis.TreeTrace.TopologyTraceNode<V>>.Some(cursorNode);
      a.TODO_AddNode();
      return;
    }

    else if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(nodeId_, parentId)) {
      // Links parent and child by their sequenceId values and, unlike the linked variant, moves
      // the cursor to the new node.
      var newNode = a.createNode(step);
      cursorNode.Add(newNode);
      var _ = a.topologyBuilder.Link(cursorNode.sequenceId, newNode.sequenceId, null);
      a.cursor = Microsoft.FSharp.Core.FSharpOption<Vallavan.Basis.TreeTrace.TopologyTraceNode<V>>.Some(newNode);
      return;
    }

    else {
      var matchValue = cursorNode.parent;
      // When no node on the path matches, a fresh node with no parent becomes the cursor.
      if (matchValue == null) {
        var newNode = a.createNode(step);
        a.cursor = Microsoft.FSharp.Core.FSharpOption<Vallavan.Basis.TreeTrace.TopologyTraceNode<V>>.Some(newNode);
        a.TODO_AddNode();
        return;
      }

      else {
        var parentNode = matchValue;
        var a_ = a;
        var step_ = step;
        var stepId_ = stepId;
        var parentId_ = parentId;
        var parentNode_ = parentNode.Value;
        cursorNode = parentNode_;
        parentId = parentId_;
        stepId = stepId_;
        step = step_;
        a = a_;
      }
    }
  }
}

/// <summary>
/// Predicate that is true for a linked node whose key, read through the tracer's getKey, equals
/// stepId.
/// </summary>
[System.Serializable]
internal sealed class LinkedStepMatcher<V, K> : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.TreeTrace.LinkedTraceNode<V>, bool> {
  public Vallavan.Basis.TreeTrace.LinkedTreeTracer<V, K> Tracer;
  public K stepId;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal LinkedStepMatcher(Vallavan.Basis.TreeTrace.LinkedTreeTracer<V, K> tracer, K stepId) {
    this.Tracer = tracer;
    this.stepId = stepId;
  }

  public override bool Invoke(Vallavan.Basis.TreeTrace.LinkedTraceNode<V> cursorNode) {
    var nodeId_ = Tracer.getKey.Invoke(cursorNode.tag);
    return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(stepId, nodeId_);
  }
}

/// <summary>
/// Index picker that returns ValueNone for any input; callers share the single Instance.
/// </summary>
[System.Serializable]
internal sealed class EmptyIndexPicker<V> : Microsoft.FSharp.Core.FSharpFunc<V, FSharpValueOption<Vallavan.Basis.TreeTrace.SequentialTopologyIndex>> {
  internal static readonly TreeTraceHelpers.EmptyIndexPicker<V> Instance = new TreeTraceHelpers.EmptyIndexPicker<V>();
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal EmptyIndexPicker() {
  }

  public override FSharpValueOption<Vallavan.Basis.TreeTrace.SequentialTopologyIndex> Invoke(V _node) {
    return FSharpValueOption<Vallavan.Basis.TreeTrace.SequentialTopologyIndex>.ValueNone;
  }
}

/// <summary>
/// Topology-node counterpart of LinkedStepMatcher: true when the node's key equals stepId.
/// </summary>
[System.Serializable]
internal sealed class TopologyStepMatcher<V, K> : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.TreeTrace.TopologyTraceNode<V>, bool> {
  public Vallavan.Basis.TreeTrace.TopologyTreeTracer<V, K> Tracer;
  public K stepId;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal TopologyStepMatcher(Vallavan.Basis.TreeTrace.TopologyTreeTracer<V, K> tracer, K stepId) {
    this.Tracer = tracer;
    this.stepId = stepId;
  }

  public override bool Invoke(Vallavan.Basis.TreeTrace.TopologyTraceNode<V> cursorNode) {
    var nodeId_ = Tracer.getKey.Invoke(cursorNode.tag);
    return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(stepId, nodeId_);
  }
}
}
