/*
 * Walks forests depth first and prints them as indented text. VisitTopology does the walk over
 * keys, using the topology's root list and its children-by-parent map, and can sort each sibling
 * group by a key selector. VisitForest wraps a node visitor in adapters that look each key up in
 * the forest's nodeMap, so node handlers receive nodes rather than keys. PrintForest builds a
 * visitor whose start handler writes one indented line per node into a shared StringBuilder and
 * whose stop handler does nothing, then returns the collected text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Basis;
[AutoOpen()]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ForestEx
{
/// <summary>
/// Reuses the key walk of VisitTopology, so node handlers get the same levels and visiting order as
/// key handlers would.
/// </summary>
[CompilationArgumentCounts(new int[] { 1, 2 })]
public static void VisitForest<TKey, TNode, O>(Forest<TKey, TNode> @this, ForestEx.ForestVisitor<TNode> visitor, [OptionalArgument()] FSharpOption<FSharpFunc<TKey, O>> keyOrder) {
  ForestEx.ForestVisitor<TKey> v = new ForestEx.ForestVisitor<TKey>(new ForestEx.VisitStartAdapter<TKey, TNode>(@this, visitor), new ForestEx.VisitStopAdapter<TKey, TNode>(@this, visitor));
    VisitTopology(@this.topologyStore, v, keyOrder);
}

/// <summary>
/// Visits every tree of the topology depth first: StartNode before a key's children, StopNode
/// after them, each with the key's depth (roots are at 0).
/// </summary>
[CompilationArgumentCounts(new int[] { 1, 2 })]
public static void VisitTopology<TKey, O>(ForestTopology<TKey> @this, ForestEx.ForestVisitor<TKey> visitor, [OptionalArgument()] FSharpOption<FSharpFunc<TKey, O>> keyOrder) {
  // Without keyOrder, roots and siblings are visited in stored order; with it, each sibling group
  // is sorted separately, not the forest as a whole.
  FSharpFunc<IEnumerable<TKey>, IEnumerable<TKey>> order = keyOrder == null
    ? ForestEx.IdentityKeySelector<TKey>.Instance
    : new ForestEx.SortByPicker<TKey, O>(keyOrder.Value);
  // Recursive, so the call depth grows with tree depth.
  void Visit(int level, TKey key) {
    FSharpFunc<int, TKey>.InvokeFast<Unit>(visitor.StartNode, level, key);
    System.Collections.Immutable.ImmutableArray<TKey> children;
    // A key with no entry in childrenByParent is treated as a leaf, so its StopNode call follows
    // its StartNode call directly.
    if (@this.childrenByParent.TryGetValue(key, out children)) {
      foreach (var child in order.Invoke(children))
        Visit(level + 1, child);
    }
    FSharpFunc<int, TKey>.InvokeFast<Unit>(visitor.StopNode, level, key);
  }
  foreach (var root in order.Invoke(@this.treeRoots))
    Visit(0, root);
}

/// <summary>
/// Passes the node of each visited key to the start handler of a node visitor.
/// </summary>
[Serializable()]
internal sealed class VisitStartAdapter<TKey, TNode> : OptimizedClosures.FSharpFunc<int, TKey, Unit> {
  public Forest<TKey, TNode> forest;
  public ForestEx.ForestVisitor<TNode> visitor;
  internal VisitStartAdapter(Forest<TKey, TNode> forest, ForestEx.ForestVisitor<TNode> visitor) {
    this.forest = forest;
    this.visitor = visitor;
  }

  /// <summary>
  /// Looks the key up in nodeMap and hands the node, with the same level, to the visitor's
  /// StartNode.
  /// </summary>
  public override Unit Invoke(int level, TKey key) {
    return FSharpFunc<int, TNode>.InvokeFast<Unit>(visitor.StartNode, level, forest.nodeMap[key]);
  }
}

/// <summary>
/// Stop-side twin of VisitStartAdapter, handing the node to StopNode once all of the key's children
/// are done.
/// </summary>
[Serializable()]
internal sealed class VisitStopAdapter<TKey, TNode> : OptimizedClosures.FSharpFunc<int, TKey, Unit> {
  public Forest<TKey, TNode> forest;
  public ForestEx.ForestVisitor<TNode> visitor;
  internal VisitStopAdapter(Forest<TKey, TNode> forest, ForestEx.ForestVisitor<TNode> visitor) {
    this.forest = forest;
    this.visitor = visitor;
  }

  public override Unit Invoke(int level, TKey key) {
    return FSharpFunc<int, TNode>.InvokeFast<Unit>(visitor.StopNode, level, forest.nodeMap[key]);
  }
}

internal static void AppendIndentation(StringBuilder sb, int indentationFactor, int level) {
  int indentationFactor_ = level * indentationFactor;
  // Inclusive bound: level*indentationFactor + 1 spaces, e.g. level 1 with factor 4 gives 5
  // spaces, level 0 gives 1.
  for (int _ = 0, _e = indentationFactor_; _ <= _e; _ += 1)
  {
    var _1 = sb.Append(' ');
  }
}

/// <summary>
/// Start handler used by PrintForest: indents by level, lets fmt append the node's text to sb, then
/// ends the line.
/// </summary>
[Serializable()]
internal sealed class NodeFormatter<TNode> : OptimizedClosures.FSharpFunc<int, TNode, Unit> {
  public FSharpFunc<TNode, FSharpFunc<StringBuilder, Unit>> fmt;
  public StringBuilder sb;
  public int indentationFactor;
  [DebuggerNonUserCode()]
  internal NodeFormatter(FSharpFunc<TNode, FSharpFunc<StringBuilder, Unit>> fmt, StringBuilder sb, int indentationFactor) {
    this.fmt = fmt;
    this.sb = sb;
    this.indentationFactor = indentationFactor;
  }

  public override Unit Invoke(int level, TNode node) {
    ForestEx.AppendIndentation(sb, indentationFactor, level);
    FSharpFunc<TNode, StringBuilder>.InvokeFast<Unit>(fmt, node, sb);
    var _ = sb.AppendLine();
    return (Unit)null;
  }
}

/// <summary>
/// Ignores its arguments; PrintForest uses it for StopNode because nothing is written when a
/// subtree ends.
/// </summary>
[Serializable()]
internal sealed class NoopNodeHandler<TNode> : OptimizedClosures.FSharpFunc<int, TNode, Unit> {
  internal static readonly ForestEx.NoopNodeHandler<TNode> Instance = new ForestEx.NoopNodeHandler<TNode>();
  [DebuggerNonUserCode()]
  internal NoopNodeHandler() {
  }

  public override Unit Invoke(int _level, TNode _node) {
    return (Unit)null;
  }
}

[CompilationArgumentCounts(new int[] { 1, 3 })]
public static string PrintForest<TKey, TNode, U>(Forest<TKey, TNode> @this, FSharpFunc<TNode, FSharpFunc<StringBuilder, Unit>> fmt, [OptionalArgument()] FSharpOption<FSharpFunc<TKey, U>> keyOrder, [OptionalArgument()] FSharpOption<int> indentationFactor) {
  StringBuilder sb = new StringBuilder();
  // A missing indentationFactor (None, which is null here) falls back to 8 spaces per level.
  var visitor = new ForestEx.ForestVisitor<TNode>(new ForestEx.NodeFormatter<TNode>(fmt, sb, (((object)indentationFactor) != null) ? indentationFactor.Value : 8), ForestEx.NoopNodeHandler<TNode>.Instance);
  VisitForest(@this, visitor, keyOrder);
  return sb.ToString();
}

/// <summary>
/// Pair of curried handlers taking the depth level and an item; StartNode fires before a node's
/// children and StopNode after them.
/// </summary>
[Serializable()]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ForestVisitor<T> {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<int, FSharpFunc<T, Unit>> startNodeHandler;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal FSharpFunc<int, FSharpFunc<T, Unit>> stopNodeHandler;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public FSharpFunc<int, FSharpFunc<T, Unit>> StartNode {
    [DebuggerNonUserCode()]
    get {
      return startNodeHandler;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public FSharpFunc<int, FSharpFunc<T, Unit>> StopNode {
    [DebuggerNonUserCode()]
    get {
      return stopNodeHandler;
    }
  }

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ForestEx.ForestVisitor<>))]
  public ForestVisitor(FSharpFunc<int, FSharpFunc<T, Unit>> startNode, FSharpFunc<int, FSharpFunc<T, Unit>> stopNode) {
    this.startNodeHandler = startNode;
    this.stopNodeHandler = stopNode;
  }

  /// <summary>
  /// Formats with %+A, which prints the record's fields.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ForestEx.ForestVisitor<T>, string>>(new PrintfFormat<FSharpFunc<ForestEx.ForestVisitor<T>, string>, Unit, string, string, ForestEx.ForestVisitor<T>>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Returns a fresh visitor on each get, with both handlers doing nothing.
  /// </summary>
  public static ForestEx.ForestVisitor<T> Noop {
    get {
      return new ForestEx.ForestVisitor<T>(ForestEx.NoopStartHandler<T>.Instance, ForestEx.NoopStopHandler<T>.Instance);
    }
  }

  /// <summary>
  /// Builds a visitor that runs handle on entry and nothing on exit; the temporary noop visitor
  /// only supplies the stop handler.
  /// </summary>
  public static ForestEx.ForestVisitor<T> New(FSharpFunc<int, FSharpFunc<T, Unit>> handle) {
    ForestEx.ForestVisitor<T> noop = new ForestEx.ForestVisitor<T>(ForestEx.EmptyStartHandler<T>.Instance, ForestEx.EmptyStopHandler<T>.Instance);
    return new ForestEx.ForestVisitor<T>(handle, noop.StopNode);
  }
}

/// <summary>
/// Do-nothing start handler behind Noop, with one shared Instance.
/// </summary>
[Serializable()]
internal sealed class NoopStartHandler<T> : OptimizedClosures.FSharpFunc<int, T, Unit> {
  internal static readonly ForestEx.NoopStartHandler<T> Instance = new ForestEx.NoopStartHandler<T>();
  [DebuggerNonUserCode()]
  internal NoopStartHandler() {
  }

  public override Unit Invoke(int _arg2, T _arg1) {
    return (Unit)null;
  }
}

[Serializable()]
internal sealed class NoopStopHandler<T> : OptimizedClosures.FSharpFunc<int, T, Unit> {
  internal static readonly ForestEx.NoopStopHandler<T> Instance = new ForestEx.NoopStopHandler<T>();
  [DebuggerNonUserCode()]
  internal NoopStopHandler() {
  }

  public override Unit Invoke(int _arg4, T _arg3) {
    return (Unit)null;
  }
}

/// <summary>
/// Do-nothing handlers used by New; they behave as NoopStartHandler and NoopStopHandler do.
/// </summary>
[Serializable()]
internal sealed class EmptyStartHandler<T> : OptimizedClosures.FSharpFunc<int, T, Unit> {
  internal static readonly ForestEx.EmptyStartHandler<T> Instance = new ForestEx.EmptyStartHandler<T>();
  [DebuggerNonUserCode()]
  internal EmptyStartHandler() {
  }

  public override Unit Invoke(int _arg2, T _arg1) {
    return (Unit)null;
  }
}

[Serializable()]
internal sealed class EmptyStopHandler<T> : OptimizedClosures.FSharpFunc<int, T, Unit> {
  internal static readonly ForestEx.EmptyStopHandler<T> Instance = new ForestEx.EmptyStopHandler<T>();
  [DebuggerNonUserCode()]
  internal EmptyStopHandler() {
  }

  public override Unit Invoke(int _arg4, T _arg3) {
    return (Unit)null;
  }
}

/// <summary>
/// Returns the sequence unchanged, keeping keys in stored order.
/// </summary>
[Serializable()]
internal sealed class IdentityKeySelector<TKey> : FSharpFunc<IEnumerable<TKey>, IEnumerable<TKey>> {
  internal static readonly ForestEx.IdentityKeySelector<TKey> Instance = new ForestEx.IdentityKeySelector<TKey>();
  [DebuggerNonUserCode()]
  internal IdentityKeySelector() {
  }

  public override IEnumerable<TKey> Invoke(IEnumerable<TKey> x) {
    return x;
  }
}

/// <summary>
/// Sorts keys by picker with Seq.sortBy, which is stable, so keys with equal sort values keep their
/// stored order.
/// </summary>
[Serializable()]
internal sealed class SortByPicker<TKey, O> : FSharpFunc<IEnumerable<TKey>, IEnumerable<TKey>> {
  public FSharpFunc<TKey, O> picker;
  [DebuggerNonUserCode()]
  internal SortByPicker(FSharpFunc<TKey, O> picker) {
    this.picker = picker;
  }

  public override IEnumerable<TKey> Invoke(IEnumerable<TKey> xs) {
    return SeqModule.SortBy<TKey, O>(picker, xs);
  }
}
}
