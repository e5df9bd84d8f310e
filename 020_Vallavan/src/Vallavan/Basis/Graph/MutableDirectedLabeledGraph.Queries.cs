/*
 * Holds a labeled directed graph as two mirrored nested indexes and answers queries over them:
 * source to property to targets, and target to property to sources. Edges enter only through link,
 * which writes each edge into both indexes via AddEdge so the two stay in step. Contains,
 * IsConnected and the counts look up the index directly. The search methods instead flatten a
 * whole index into tuples with SequentialTuples and then filter them. TopologicalSort and
 * TransitiveClosure follow outward edges through Successors, which merges the targets of every
 * property.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

[Serializable]
public sealed partial class MutableDirectedLabeledGraph<Node, Prop>
{
  internal IEqualityComparer<Prop> propEq;
  internal IEqualityComparer<Node> nodeEq;
  internal IEqualityComparer<Triple<Node, Prop>> tripleEq;

  /// <summary>
  /// Keyed by source node, then property, giving the set of target nodes; an edge (a, p, b) is
  /// stored here as a → p → {b}.
  /// </summary>
  internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> Outgoing;
  /// <summary>
  /// Mirror of Outgoing keyed by target first: the same edge is stored as b → p → {a}, so inbound
  /// lookups need no scan.
  /// </summary>
  internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> Incoming;

  public MutableDirectedLabeledGraph(
    IEqualityComparer<Prop> propEq,
    IEqualityComparer<Node> nodeEq,
    IEqualityComparer<Triple<Node, Prop>> tripleEq,
    Dictionary<Node, Dictionary<Prop, HashSet<Node>>> outgoing,
    Dictionary<Node, Dictionary<Prop, HashSet<Node>>> incoming)
  {
    this.propEq = propEq;
    this.nodeEq = nodeEq;
    this.tripleEq = tripleEq;
    Outgoing = outgoing;
    Incoming = incoming;
  }

  public bool Contains(Node source, Prop property, Node target)
  {
    // A missing source and a missing property both mean the edge is absent, so each case falls
    // through to false.
    if (Outgoing.TryGetValue(source, out var index))
    {
      if (index.TryGetValue(property, out var targets))
        return targets.Contains(target);
      return false;
    }
    return false;
  }

  public bool IsConnected(Node source, Node target)
  {
    // True if target sits under any property of source; which property links them is ignored.
    if (Outgoing.TryGetValue(source, out var index))
      return index.Values.Any(targets => targets.Contains(target));
    return false;
  }

  /// <summary>
  /// Walks every edge in the graph and keeps those whose source matches, so the cost grows with the
  /// total edge count rather than with the source's own edges.
  /// </summary>
  public IEnumerable<Triple<Node, Prop>> SequentialSearchFrom(Node source) =>
    SequentialTuples(Outgoing)
      .Where(a => nodeEq.Equals(a.Item1, source))
      .Select(a => new Triple<Node, Prop>(a.Item1, a.Item2, a.Item3));

  public IEnumerable<result> SequentialSearchFrom<result>(Node source, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
  {
    IEnumerable<result> selection =
      SequentialTuples(Outgoing)
        .Where(a => nodeEq.Equals(a.Item1, source) && filter.Invoke(a))
        .Select(map.Invoke);
    // A null option is F#'s None, so leaving order out keeps the enumeration order; OrderBy is
    // stable, so ties keep that order too.
    if (order != null)
    {
      var comparer = order.Value;
      selection = selection.OrderBy(r => r, comparer);
    }
    return selection;
  }

  /// <summary>
  /// Tuples from Incoming put the matched target first and the source last, so each result has the
  /// target as subject and the source as object.
  /// </summary>
  public IEnumerable<Triple<Node, Prop>> SequentialSearchTo(Node target) =>
    SequentialTuples(Incoming)
      .Where(a => nodeEq.Equals(a.Item1, target))
      .Select(a => new Triple<Node, Prop>(a.Item1, a.Item2, a.Item3));

  public IEnumerable<result> SequentialSearchTo<result>(Node target, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
  {
    IEnumerable<result> selection =
      SequentialTuples(Incoming)
        .Where(a => nodeEq.Equals(a.Item1, target) && filter.Invoke(a))
        .Select(map.Invoke);
    if (order != null)
    {
      var comparer = order.Value;
      selection = selection.OrderBy(r => r, comparer);
    }
    return selection;
  }

  /// <summary>
  /// Lazily yields one tuple per stored edge; the dictionaries must not change while this is being
  /// enumerated.
  /// </summary>
  public IEnumerable<Tuple<Node, Prop, Node>> SequentialTuples(Dictionary<Node, Dictionary<Prop, HashSet<Node>>> g)
  {
    foreach (var (source, properties) in g)
      foreach (var kv in properties)
        foreach (var target in kv.Value)
          yield return Tuple.Create(source, kv.Key, target);
  }

  public IEnumerable<Triple<Node, Prop>> SequentialTriples() =>
    SequentialTuples(Outgoing)
      .Select(a => new Triple<Node, Prop>(a.Item1, a.Item2, a.Item3));

  public int InboundCount(Node node) =>
    InboundCount(node, FuncConvert.FromFunc<Prop, bool>(_ => true));

  public int OutboundCount(Node node) =>
    OutboundCount(node, FuncConvert.FromFunc<Prop, bool>(_ => true));

  /// <summary>
  /// Adds the size of each property's node set when filter accepts that property; e.g. p → {x, y}
  /// and q → {z} with a filter accepting only p gives 2.
  /// </summary>
  public int InboundCount(Node node, FSharpFunc<Prop, bool> filter)
  {
    if (Incoming.TryGetValue(node, out var edge))
      return edge.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0);
    return 0;
  }

  public int OutboundCount(Node node, FSharpFunc<Prop, bool> filter)
  {
    if (Outgoing.TryGetValue(node, out var edge))
      return edge.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0);
    return 0;
  }

  /// <summary>
  /// Null nodes or properties print as empty strings; the three-argument function is curried to fit
  /// the formatting overload.
  /// </summary>
  public override string ToString() =>
    ToString(
      FuncConvert.FromFunc<Node, string>(n => n?.ToString() ?? ""),
      FuncConvert.FromFunc<Prop, string>(p => p?.ToString() ?? ""),
      FuncConvert.FromFunc<string, string, string, string>((a, p, b) => $"{a}; {p}; {b}"));

  /// <summary>
  /// Depth-first post-order: a node is appended only after all its successors, so in the result
  /// successors come before the nodes that reach them. Ordering roots and successors by comparer
  /// makes the output repeatable for the same input. A node already entered is skipped, which also
  /// stops recursion around a cycle. Nodes reached along the way but not in nodesToSort are dropped
  /// at the end.
  /// </summary>
  public ImmutableArray<Node> TopologicalSort(IEnumerable<Node> nodesToSort, IComparer<Node> comparer)
  {
    var sorted = new List<Node>();
    var inProgress = new HashSet<Node>(nodeEq);

    void Visit(Node node)
    {
      if (inProgress.Add(node))
      {
        foreach (var n in Successors(node).OrderBy(x => x, comparer))
          Visit(n);
        sorted.Add(node);
      }
    }

    var nodes = nodesToSort.OrderBy(x => x, comparer).ToList();
    foreach (var node in nodes)
      Visit(node);

    var nodesToSortSet = new HashSet<Node>(nodes, nodeEq);
    return ImmutableArray.CreateRange(sorted.Where(nodesToSortSet.Contains));
  }

  public IReadOnlySet<Node> TransitiveClosure(Node initial) =>
    TransitiveClosure(initial, FuncConvert.FromFunc<Node, IEnumerable<Node>>(Successors));

  /// <summary>
  /// Breadth-wise expansion whose result includes initial itself. With a → b and b → a: frontier
  /// {a} puts a in the closure and yields {b}. Then b is added and yields {a}, which is removed as
  /// already closed. That leaves an empty frontier and the closure {a, b}.
  /// </summary>
  public IReadOnlySet<Node> TransitiveClosure(Node initial, FSharpFunc<Node, IEnumerable<Node>> transitions)
  {
    var closure = new HashSet<Node>(nodeEq);
    var frontier = new HashSet<Node>(nodeEq);
    var nextFrontier = new HashSet<Node>(nodeEq);

    frontier.Add(initial);

    while (frontier.Count > 0)
    {
      foreach (var node in frontier)
      {
        if (closure.Add(node))
        {
          foreach (var next in transitions.Invoke(node))
            nextFrontier.Add(next);
        }
      }
      // Dropping already closed nodes keeps each node expanded at most once and lets the loop end.
      foreach (var node in closure)
        nextFrontier.Remove(node);
      frontier.Clear();
      frontier.UnionWith(nextFrontier);
      nextFrontier.Clear();
    }

    // The working set itself is returned, typed as read-only.
    return closure;
  }

  /// <summary>
  /// Targets from all properties are concatenated, so a node linked by two properties appears
  /// twice.
  /// </summary>
  private IEnumerable<Node> Successors(Node node) =>
    Outgoing.TryGetValue(node, out var index)
      ? index.Values.SelectMany(targets => targets)
      : Enumerable.Empty<Node>();

  /// <summary>
  /// The reversed entry written to Incoming keeps it the exact mirror of Outgoing.
  /// </summary>
  internal void link(Node a, Prop p, Node b)
  {
    AddEdge(Outgoing, a, p, b);
    AddEdge(Incoming, b, p, a);
  }

  /// <summary>
  /// Creates any missing inner level using propEq and nodeEq; adding an edge already present leaves
  /// the set unchanged.
  /// </summary>
  private void AddEdge(Dictionary<Node, Dictionary<Prop, HashSet<Node>>> apb, Node a, Prop p, Node b)
  {
    if (!apb.TryGetValue(a, out var index))
    {
      var newIndex = new Dictionary<Prop, HashSet<Node>>(propEq);
      var newTargetSet = new HashSet<Node>(nodeEq);
      newTargetSet.Add(b);
      newIndex[p] = newTargetSet;
      apb[a] = newIndex;
    }
    else if (!index.TryGetValue(p, out var targetSet))
    {
      var newTargetSet = new HashSet<Node>(nodeEq);
      newTargetSet.Add(b);
      index[p] = newTargetSet;
    }
    else
    {
      targetSet.Add(b);
    }
  }
}
