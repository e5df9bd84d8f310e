/*
 * Answers queries over an object dependency graph kept as two frozen maps. One is keyed by an int
 * symbol id, the other by an ObjectGraphNode, and each holds its sets grouped by dependency type.
 * Every sequence class runs its LINQ query only when enumerated, and a key missing from the map
 * gives an empty sequence rather than an error. Several classes only build a simpler sequence and
 * return its enumerator. The unit-yielding sequences produce one element per matching edge, so
 * only their count carries information. Step and Iteration walk the graph to build an ordering and
 * a closure.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace GraphTraversal;

/// <summary>The queries of ObjectDependencyGraph over its usings (source to targets) and usages (target to sources) maps.</summary>
internal static partial class GraphSequences
{
    /// <summary>
    /// A null option accepts every type; a present option accepts only its own value. For example,
    /// with a filter of type X, an edge of type Y is dropped.
    /// </summary>
    static bool TypeMatches(FSharpOption<ObjectDependencyType> type, ObjectDependencyType t) => type == null || type.Value == t;

    /// <summary>The targets the source uses, optionally of one dependency type.</summary>
    internal sealed class DependencyNodeSequence(ObjectDependencyGraph graph, int source, FSharpOption<ObjectDependencyType> dependencyType,
        FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> usings, ObjectDependencyType p1, ObjectDependencyType p2,
        object e1, object e2, object e3, int pc, ObjectGraphNode current) : IEnumerable<ObjectGraphNode>
    {
        /// <summary>
        /// The node sets are stored per type and concatenated without removing duplicates, so a
        /// target reached through two matching types appears twice.
        /// </summary>
        public IEnumerator<ObjectGraphNode> GetEnumerator() =>
            (usings.TryGetValue(source, out var byType)
                ? byType.Where(kv => TypeMatches(dependencyType, kv.Key)).SelectMany(kv => kv.Value)
                : Enumerable.Empty<ObjectGraphNode>()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Each enumeration builds a fresh DependencyNodeSequence from the same graph, source, filter
    /// and map, so the results are the same.
    /// </summary>
    internal sealed class DependencyNodeEnumerable(ObjectDependencyGraph graph, int source, FSharpOption<ObjectDependencyType> dependencyType,
        FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> usings, ObjectDependencyType p1, ObjectDependencyType p2,
        object e1, object e2, object e3, int pc, ObjectGraphNode current) : IEnumerable<ObjectGraphNode>
    {
        public IEnumerator<ObjectGraphNode> GetEnumerator() =>
            new DependencyNodeSequence(graph, source, dependencyType, usings, p1, p2, null, null, null, 0, null).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Who uses the target, and how.</summary>
    internal sealed class TargetUsageSequence(ObjectDependencyGraph graph, ObjectGraphNode target,
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> usages, ObjectDependencyType p, object e1, object e2, int pc, ObjectGraphUsage current) : IEnumerable<ObjectGraphUsage>
    {
        /// <summary>
        /// Each source id under each type becomes one usage paired with that type, so a symbol that
        /// uses the target in two ways yields two usages.
        /// </summary>
        public IEnumerator<ObjectGraphUsage> GetEnumerator() =>
            (usages.TryGetValue(target, out var byType)
                ? byType.SelectMany(kv => kv.Value.Select(s => new ObjectGraphUsage(s, kv.Key)))
                : Enumerable.Empty<ObjectGraphUsage>()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class TargetUsageSequenceAlt(ObjectDependencyGraph graph, ObjectGraphNode target,
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> usages, ObjectDependencyType p, object e1, object e2, int pc, ObjectGraphUsage current) : IEnumerable<ObjectGraphUsage>
    {
        /// <summary>
        /// Builds a new TargetUsageSequence on each enumeration and returns its enumerator, so the
        /// results are identical.
        /// </summary>
        public IEnumerator<ObjectGraphUsage> GetEnumerator() => new TargetUsageSequence(graph, target, usages, p, null, null, 0, default).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The symbols that use the target, optionally through one dependency type.</summary>
    internal sealed class DependentSourceSequence(ObjectDependencyGraph graph, ObjectGraphNode target, FSharpOption<ObjectDependencyType> dependencyType,
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> usages, ObjectDependencyType p1, ObjectDependencyType p2,
        object e1, object e2, object e3, int pc, int current) : IEnumerable<int>
    {
        /// <summary>
        /// Ids are not deduplicated across types: when the filter is absent, a symbol using the
        /// target through two types appears twice.
        /// </summary>
        public IEnumerator<int> GetEnumerator() =>
            (usages.TryGetValue(target, out var byType)
                ? byType.Where(kv => TypeMatches(dependencyType, kv.Key)).SelectMany(kv => kv.Value)
                : Enumerable.Empty<int>()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One unit per incoming edge of the node whose dependency type passes the filter.</summary>
    internal sealed class NodeFilterSequence(ObjectGraphNode node, FSharpFunc<ObjectDependencyType, bool> filter,
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> usages, ObjectDependencyType p, object e1, object e2, int pc, Unit current) : IEnumerable<Unit>
    {
        /// <summary>
        /// One null unit per source id in each accepted type group. For example, type A holding {1,
        /// 2} and type B holding {3}, with a filter that accepts only A, gives two units.
        /// </summary>
        public IEnumerator<Unit> GetEnumerator() =>
            (usages.TryGetValue(node, out var byType)
                ? byType.Where(kv => filter.Invoke(kv.Key)).SelectMany(kv => kv.Value.Select(_ => (Unit)null))
                : Enumerable.Empty<Unit>()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One unit per outgoing edge of the symbol whose dependency type passes the filter.</summary>
    internal sealed class DependencyTypeFilterSequence(FSharpFunc<ObjectDependencyType, bool> filter, int symbol,
        FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> usings, ObjectDependencyType p, object e1, object e2, int pc, Unit current) : IEnumerable<Unit>
    {
        /// <summary>
        /// Counts outgoing edges in the same way: one unit per target node in each accepted type
        /// group of the symbol.
        /// </summary>
        public IEnumerator<Unit> GetEnumerator() =>
            (usings.TryGetValue(symbol, out var byType)
                ? byType.Where(kv => filter.Invoke(kv.Key)).SelectMany(kv => kv.Value.Select(_ => (Unit)null))
                : Enumerable.Empty<Unit>()).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class NodeDependencySequence(ObjectDependencyGraph graph, ObjectGraphNode node, ObjectDependencyType dependencyType,
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> usages, object e, int pc, Unit current) : IEnumerable<Unit>
    {
        /// <summary>
        /// The converter accepts exactly dependencyType, so the count covers only the node's
        /// incoming edges of that one type.
        /// </summary>
        public IEnumerator<Unit> GetEnumerator() =>
            new NodeFilterSequence(node, FSharpFunc<ObjectDependencyType, bool>.FromConverter(t => t == dependencyType), usages, default, null, null, 0, null).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class SourceDependencySequence(ObjectDependencyGraph graph, ObjectDependencyType dependencyType, int symbol,
        FrozenDictionary<int, FrozenDictionary<ObjectDependencyType, FrozenSet<ObjectGraphNode>>> usings, object e, int pc, Unit current) : IEnumerable<Unit>
    {
        /// <summary>
        /// The same single-type filter applied to the symbol's outgoing edges.
        /// </summary>
        public IEnumerator<Unit> GetEnumerator() =>
            new DependencyTypeFilterSequence(FSharpFunc<ObjectDependencyType, bool>.FromConverter(t => t == dependencyType), symbol, usings, default, null, null, 0, null).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A filter that passes every dependency type, for the filtered unit sequences; one shared
    /// instance serves all callers.
    /// </summary>
    internal sealed class AcceptAllDependencyTypes : FSharpFunc<ObjectDependencyType, bool>
    {
        internal static readonly AcceptAllDependencyTypes Instance = new AcceptAllDependencyTypes();
        public override bool Invoke(ObjectDependencyType t) => true;
    }

    internal sealed class ComparerFuncAdapter(IComparer<ObjectGraphNode> comparer) : OptimizedClosures.FSharpFunc<ObjectGraphNode, ObjectGraphNode, int>
    {
        /// <summary>
        /// Returns the comparer's result unchanged, so its sign convention carries over to the F#
        /// side.
        /// </summary>
        public override int Invoke(ObjectGraphNode x, ObjectGraphNode y) => comparer.Compare(x, y);
    }

    internal sealed class NodeSetMembershipFilter(HashSet<ObjectGraphNode> set) : FSharpFunc<ObjectGraphNode, bool>
    {
        /// <summary>
        /// Tests membership in the set given to the constructor.
        /// </summary>
        public override bool Invoke(ObjectGraphNode node) => set.Contains(node);
    }

    /// <summary>Appends each node after the nodes it uses (depth first, in comparer order); a node already added is skipped, which also breaks cycles.</summary>
    internal static void Step(ObjectDependencyGraph graph, IComparer<ObjectGraphNode> comparer, IEnumerable<ObjectGraphNode> nodes, HashSet<ObjectGraphNode> added, List<ObjectGraphNode> result)
    {
        // Depth-first post-order: a node is added only after everything it reaches has been added,
        // so in an acyclic graph every node comes after the nodes it uses.
        foreach (var node in nodes)
        {
            // The node is marked before its neighbours are visited, and that is what ends cycles.
            // When the walk returns to a node on the current path, Add fails and the node is
            // skipped, so within a cycle one node lands before a node it uses.
            if (!added.Add(node))
                continue;
            // Only symbolic nodes are expanded; any other node is appended as a leaf. Neighbours
            // are sorted by the comparer and listed before recursing, so the same graph always
            // gives the same order.
            if (node is ObjectGraphNode.Symbolic s)
                Step(graph, comparer, graph.UsingsAsNodes(s.item, null).OrderBy(n => n, comparer).ToList(), added, result);
            result.Add(node);
        }
    }

    /// <summary>One round of the closure: the frontier joins the result, and the new successors of its symbolic nodes become the next frontier.</summary>
    internal static void Iteration(FSharpFunc<int, IEnumerable<ObjectGraphNode>> transitions, HashSet<ObjectGraphNode> result,
        HashSet<ObjectGraphNode> frontier, HashSet<ObjectGraphNode> next, Unit unitVar)
    {
        // Example with symbols a using b and b using c, starting from the frontier {a}: round one
        // adds a and leaves {b}, round two adds b and leaves {c}, round three adds c and leaves
        // the frontier empty.
        foreach (var node in frontier)
        {
            // A node already in the result is not expanded again, which keeps cycles from looping.
            // A non-symbolic node joins the result but has no successors to follow.
            if (!result.Add(node) || node is not ObjectGraphNode.Symbolic s)
                continue;
            // Successors already in the result are left out; a successor reached from two frontier
            // nodes enters next only once, because next is a set.
            foreach (var successor in transitions.Invoke(s.item))
                if (!result.Contains(successor))
                    next.Add(successor);
        }
        // The next set is moved into the frontier and then emptied, so the same two sets are
        // reused across rounds; anything in next on entry is carried into the frontier too.
        frontier.Clear();
        frontier.UnionWith(next);
        next.Clear();
    }

    internal sealed partial class SuccessorLookupFunc
    {
        public ObjectDependencyGraph @this;
        internal SuccessorLookupFunc(ObjectDependencyGraph @this) { this.@this = @this; }
    }

    internal sealed class ComparerFunc<T>(IComparer<T> comparer) : OptimizedClosures.FSharpFunc<T, T, int>
    {
        /// <summary>
        /// Generic form of the comparer adapter: it passes both arguments to the comparer and
        /// returns its result.
        /// </summary>
        public override int Invoke(T x, T y) => comparer.Compare(x, y);
    }

    /// <summary>The incoming edges of the node as (source, type, node), optionally of one type.</summary>
    static IEnumerable<Tuple<int, ObjectDependencyType, ObjectGraphNode>> IncomingEdges(
        FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode node, FSharpOption<ObjectDependencyType> type) =>
        graph.TryGetValue(node, out var byType)
            ? byType.Where(kv => TypeMatches(type, kv.Key)).SelectMany(kv => kv.Value.Select(s => Tuple.Create(s, kv.Key, node)))
            : Enumerable.Empty<Tuple<int, ObjectDependencyType, ObjectGraphNode>>();

    internal sealed class NodeEdgeChooserSequence<TResult>(FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode source,
        FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, FSharpValueOption<TResult>> chooser, FSharpOption<ObjectDependencyType> dependencyType,
        ObjectDependencyType p1, ObjectDependencyType p2, object e1, object e2, object e3, int pc, TResult current) : IEnumerable<TResult>
    {
        /// <summary>
        /// Each incoming edge of source, as a (source id, type, node) tuple, goes through the
        /// chooser; only ValueSome results are kept, unwrapped.
        /// </summary>
        public IEnumerator<TResult> GetEnumerator() =>
            IncomingEdges(graph, source, dependencyType).Select(chooser.Invoke).Where(r => r.IsSome).Select(r => r.Item).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class NodeEdgeFilterMapSequence<TResult>(FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode source,
        FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, bool> filter, FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, TResult> map,
        FSharpOption<ObjectDependencyType> dependencyType, ObjectDependencyType p1, ObjectDependencyType p2, object e1, object e2, object e3, int pc, TResult current) : IEnumerable<TResult>
    {
        /// <summary>
        /// The filter runs before the map, so the map only ever sees accepted edges.
        /// </summary>
        public IEnumerator<TResult> GetEnumerator() =>
            IncomingEdges(graph, source, dependencyType).Where(filter.Invoke).Select(map.Invoke).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
