/*
 * A directed graph whose edges are labelled with a property, such as source -depends on-> target.
 * Each edge is stored twice, in a forward index keyed by source and a reverse index keyed by
 * target, so lookups are cheap from either end. `link` writes both indexes; the edge listing,
 * `Map`, `Update` and the default `ToString` read only the forward index, while the `To` searches
 * and `InboundCount` read the reverse one. Queries are built on `EnumerateEdges`, which is lazy.
 * `TopologicalSort` and `TransitiveClosure` walk the forward edges from given start nodes.
 */
using Vallavan.Basis;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

[Serializable]
public sealed partial class MutableDependencyGraph<Node, Prop>
{
    internal IEqualityComparer<Prop> propEq;
    internal IEqualityComparer<Node> nodeEq;
    /// <summary>
    /// Compares triples part by part with the node and property comparers. A null part hashes to 0.
    /// It is the comparer for the sets built by the parameterless `SearchFrom` and `SearchTo`.
    /// </summary>
    internal IEqualityComparer<Triple<Node, Prop>> tripleEq;

    /// <summary>
    /// Maps source to property to the set of targets. Each edge added by `link` also appears here
    /// with its ends swapped, and only `Clear` and `Update` remove edges. An inner map or set is
    /// created only when an edge needs it.
    /// </summary>
    internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> ForwardEdges;
    /// <summary>
    /// Mirror of `ForwardEdges`, keyed by target, so an edge a -p-&gt; b is stored here as b -&gt;
    /// p -&gt; {a}.
    /// </summary>
    internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> ReverseEdges;

    public static MutableDependencyGraph<Node, Prop> Empty(
        IEqualityComparer<Node> nodeEq,
        IEqualityComparer<Prop> propEq)
    {
        // Gives the same result as calling the constructor directly.
        return new MutableDependencyGraph<Node, Prop>(nodeEq, propEq);
    }

    public MutableDependencyGraph(IEqualityComparer<Node> nodeEq, IEqualityComparer<Prop> propEq)
    {
        this.nodeEq = nodeEq;
        this.propEq = propEq;
        this.tripleEq = new LambdaEqualityComparer<Triple<Node, Prop>>
        {
            eq = FuncConvert.FromFunc<Triple<Node, Prop>, Triple<Node, Prop>, bool>((x, y) =>
                nodeEq.Equals(x.Subject, y.Subject) && propEq.Equals(x.Property, y.Property) && nodeEq.Equals(x.Object, y.Object)),
            hashCode = FuncConvert.FromFunc<Triple<Node, Prop>, int>(t =>
                HashCode.Combine(t.Subject is null ? 0 : nodeEq.GetHashCode(t.Subject), t.Property is null ? 0 : propEq.GetHashCode(t.Property), t.Object is null ? 0 : nodeEq.GetHashCode(t.Object))),
        };
        // Both indexes use the caller's node comparer, so two keys that the comparer calls equal
        // share one entry.
        this.ForwardEdges = new Dictionary<Node, Dictionary<Prop, HashSet<Node>>>(nodeEq);
        this.ReverseEdges = new Dictionary<Node, Dictionary<Prop, HashSet<Node>>>(nodeEq);
    }

    /// <summary>
    /// A new graph with the same comparers holding every edge of this one passed through selector.
    /// </summary>
    public MutableDependencyGraph<Node, Prop> Map(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
    {
        // The new graph shares this graph's comparers. Edges that `selector` maps to the same
        // triple collapse into one, because targets are held in a set.
        var result = this.NewEmpty;
        foreach (var triple in this.SequentialTriples())
        {
            var mapped = selector.Invoke(triple);
            result.link(mapped.Subject, mapped.Property, mapped.Object);
        }

        return result;
    }

    /// <summary>
    /// One line per edge, each made by format from the printed source, property and target.
    /// </summary>
    public string ToString(FSharpFunc<Node, string> nodeToString, FSharpFunc<Prop, string> propToString, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> format)
    {
        // Edges appear in forward-index enumeration order, and an empty graph gives an empty
        // string. `format` is curried and receives the printed subject, then the property, then
        // the object.
        return System.String.Join(Environment.NewLine, this.SequentialTriples().Select(t =>
            format.Invoke(nodeToString.Invoke(t.Subject)).Invoke(propToString.Invoke(t.Property)).Invoke(nodeToString.Invoke(t.Object))));
    }

    public void Clear()
    {
        ForwardEdges.Clear();
        ReverseEdges.Clear();
    }

    /// <summary>
    /// Each read builds a fresh graph with no edges that shares this graph's comparers.
    /// </summary>
    public MutableDependencyGraph<Node, Prop> NewEmpty => new MutableDependencyGraph<Node, Prop>(nodeEq, propEq);

    public void Connect(Node a, Prop p, Node b)
    {
        // Adding an edge that already exists changes nothing, since `HashSet.Add` ignores
        // duplicates.
        link(a, p, b);
    }

    public void Update(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
    {
        var _this = this;

        // The mapped triples are copied into an array before either index is cleared.
        // `SequentialTriples` reads `ForwardEdges` lazily, so clearing first would yield no edges.
        // Relinking while still enumerating would modify a dictionary in mid-enumeration, which
        // .NET rejects with an exception.
        var array = ArrayModule.OfSeq<Triple<Node, Prop>>(SeqModule.Map<Triple<Node, Prop>, Triple<Node, Prop>>(selector, _this.SequentialTriples()));
        ForwardEdges.Clear();
        ReverseEdges.Clear();

        var seq = array;
        for (var _i = 0; _i < seq.Length; _i++)
        {
            var triple = seq[_i];

            var source = triple.Subject;
            var prop = triple.Property;
            var target = triple.Object;

            // Relinking rebuilds both indexes. Mapped triples that coincide end up as a single
            // edge.
            _this.link(source, prop, target);
        }
    }

    public MutableDependencyGraph<Node, Prop> Inverse {
        get
        {
            var _this = this;
            // Swaps subject and object on every edge and keeps the property. For example, a -p-> b
            // becomes b -p-> a.
            return _this.Map(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>>.FromConverter(triple => new Triple<Node, Prop>(triple.Object, triple.Property, triple.Subject)));
        }
    }

    public bool Contains(Node source, Prop property, Node target)
    {
        // An F# `None` option is represented as null, so the `is null` tests below mean "no such
        // key".
        var matchValue = this.ForwardEdges.TryGetValue(source, out var value) ? Microsoft.FSharp.Core.FSharpOption<Dictionary<Prop, HashSet<Node>>>.Some(value) : null;

        if (matchValue is null)
        {
            return false;
        }
        else
        {
            var inner = matchValue;
            var value1 = inner.Value;
            var matchValue1 = value1.TryGetValue(property, out var value0) ? Microsoft.FSharp.Core.FSharpOption<HashSet<Node>>.Some(value0) : null;

            if (matchValue1 is null)
            {
                return false;
            }
            else
            {
                var inner1 = matchValue1;

                // The edge exists only if the source, the property and the target are all present,
                // checked in that order.
                return inner1.Value.Contains(target);
            }
        }
    }

    public bool IsConnected(Node source, Node target)
    {
        var matchValue = this.ForwardEdges.TryGetValue(source, out var value) ? Microsoft.FSharp.Core.FSharpOption<Dictionary<Prop, HashSet<Node>>>.Some(value) : null;

        if (matchValue is null)
        {
            return false;
        }
        else
        {
            var inner0 = matchValue;
            var value0 = inner0.Value;

            // True if the target is reached through any property. Returns false when the source
            // has no outgoing edges.
            return value0.Values.Any(nodes => nodes.Contains(target));
        }
    }

    public IEnumerable<Triple<Node, Prop>> SequentialSearchFrom(Node source)
    {
        // The filter accepts every edge, so this lists all edges leaving the source as triples.
        return EnumerateEdges<Triple<Node, Prop>>(
            source,
            FSharpFunc<Tuple<Node, Prop, Node>, Boolean>.FromConverter(tuple => true),
            FSharpFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>.FromConverter(line => new Triple<Node, Prop>(line.Item1, line.Item2, line.Item3)),
            this.ForwardEdges);
    }

    /// <summary>
    /// The result is lazy unless `order` is given. With `order`, `SortWith` sorts all matching
    /// results when the sequence is first enumerated.
    /// </summary>
    public IEnumerable<result> SequentialSearchFrom<result>(Node source, FSharpFunc<Tuple<Node, Prop, Node>, Boolean> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
    {
        IEnumerable<result> seqOut = EnumerateEdges<result>(source, filter, map, this.ForwardEdges);

        if (order is not null)
        {
            var y = order;
            var f = y.Value;

            return SeqModule.SortWith<result>(CompareWith(f), seqOut);
        }
        else
        {
            return seqOut;
        }
    }

    public IEnumerable<Triple<Node, Prop>> SequentialSearchTo(Node target)
    {
        // `EnumerateEdges` over `ReverseEdges` builds tuples as (target, property, source). The
        // map swaps Item3 and Item1 back, so the triples read source -> target.
        return EnumerateEdges<Triple<Node, Prop>>(
            target,
            FSharpFunc<Tuple<Node, Prop, Node>, Boolean>.FromConverter(tuple => true),
            FSharpFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>.FromConverter(line => new Triple<Node, Prop>(line.Item3, line.Item2, line.Item1)),
            this.ReverseEdges);
    }

    /// <summary>
    /// Custom `filter` and `map` functions receive the reverse tuple: Item1 is the target passed in
    /// and Item3 is the edge's source.
    /// </summary>
    public IEnumerable<result> SequentialSearchTo<result>(Node target, FSharpFunc<Tuple<Node, Prop, Node>, Boolean> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
    {
        IEnumerable<result> seqOut = EnumerateEdges<result>(target, filter, map, this.ReverseEdges);

        if (order is not null)
        {
            var y = order;
            var f = y.Value;

            return SeqModule.SortWith<result>(CompareWith(f), seqOut);
        }
        else
        {
            return seqOut;
        }
    }

    public IReadOnlySet<Triple<Node, Prop>> SearchFrom(Node source)
    {
        var _this = this;

        // Collects the edges into an immutable set using the triple comparer.
        return ImmutableHashSet.CreateRange<Triple<Node, Prop>>(_this.tripleEq, _this.SequentialSearchFrom(source));
    }

    public IReadOnlySet<Result> SearchFrom<Result>(Node source, FSharpFunc<Tuple<Node, Prop, Node>, Boolean> filter, FSharpFunc<Tuple<Node, Prop, Node>, Result> map, IEqualityComparer<Result> eq)
    {
        var _this = this;

        // Passing null means no ordering, because null is the F# `None` value. Order does not
        // matter here, since the results go into a set.
        var seqOut = _this.SequentialSearchFrom<Result>(source, filter, map, null);

        // Results that `eq` calls equal are kept once, so the set can hold fewer items than the
        // number of matching edges.
        return ImmutableHashSet.CreateRange<Result>(eq, seqOut);
    }

    public IReadOnlySet<Triple<Node, Prop>> SearchTo(Node target)
    {
        var _this = this;

        return ImmutableHashSet.CreateRange<Triple<Node, Prop>>(_this.tripleEq, _this.SequentialSearchTo(target));
    }

    public IReadOnlySet<result> SearchTo<result>(Node target, FSharpFunc<Tuple<Node, Prop, Node>, Boolean> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, IEqualityComparer<result> eq)
    {
        var _this = this;

        // As in the `SearchTo` overload above, the filter and map see tuples with the target
        // first.
        return ImmutableHashSet.CreateRange<result>(eq, _this.SequentialSearchTo<result>(target, filter, map, null));
    }

    /// <summary>
    /// Lists every edge of whichever index is given. Given `ReverseEdges`, each tuple has the
    /// target first.
    /// </summary>
    public IEnumerable<Tuple<Node, Prop, Node>> SequentialTuples(Dictionary<Node, Dictionary<Prop, HashSet<Node>>> g)
    {
        foreach (var byNode in g)
        {
            foreach (var byProp in byNode.Value)
            {
                foreach (var other in byProp.Value)
                {
                    yield return Tuple.Create(byNode.Key, byProp.Key, other);
                }
            }
        }
    }

    public IEnumerable<Tuple<Node, Prop, Node>> SequentialTuples()
    {
        var _this = this;

        return _this.SequentialTuples(_this.ForwardEdges);
    }

    public IEnumerable<Triple<Node, Prop>> SequentialTriples()
    {
        var _this = this;

        // Wraps each forward tuple as a `Triple`. The sequence stays lazy and reflects the graph
        // at the time it is enumerated.
        return SeqModule.Map<Tuple<Node, Prop, Node>, Triple<Node, Prop>>(FSharpFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>.FromConverter(tuple => new Triple<Node, Prop>(tuple.Item1, tuple.Item2, tuple.Item3)), _this.SequentialTuples(_this.ForwardEdges));
    }

    public Int32 InboundCount(Node node)
    {
        var _this = this;

        return _this.InboundCount(node, FSharpFunc<Prop, Boolean>.FromConverter(x => true));
    }

    public Int32 OutboundCount(Node node)
    {
        var _this = this;

        return _this.OutboundCount(node, FSharpFunc<Prop, Boolean>.FromConverter(x => true));
    }

    public Int32 InboundCount(Node node, Microsoft.FSharp.Core.FSharpFunc<Prop, Boolean> filter)
    {
        var matchValue = this.ReverseEdges.TryGetValue(node, out var value) ? Microsoft.FSharp.Core.FSharpOption<Dictionary<Prop, HashSet<Node>>>.Some(value) : null;

        if (matchValue is null)
        {
            return 0;
        }
        else
        {
            var inner = matchValue;

            // Counts edges into the node whose property passes the filter. For example, incoming
            // p1:{x, y} and p2:{z}, with a filter that accepts only p1, gives 2.
            return inner.Value.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0);
        }
    }

    public Int32 OutboundCount(Node node, Microsoft.FSharp.Core.FSharpFunc<Prop, Boolean> filter)
    {
        var matchValue = this.ForwardEdges.TryGetValue(node, out var value) ? Microsoft.FSharp.Core.FSharpOption<Dictionary<Prop, HashSet<Node>>>.Some(value) : null;

        if (matchValue is null)
        {
            return 0;
        }
        else
        {
            var inner = matchValue;

            // Counts outgoing edges per property in the same way, reading the forward index
            // instead.
            return inner.Value.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0);
        }
    }

    public override string ToString()
    {
        var _this = this;

        // A null node or property prints as an empty string rather than throwing.
        var nodeToString = FSharpFunc<Node, string>.FromConverter(x => x is null ? System.String.Empty : x.ToString());
        var propToString = FSharpFunc<Prop, string>.FromConverter(x => x is null ? System.String.Empty : x.ToString());
        // The F# printf format is applied to subject, property and object in turn, so an edge a
        // -p-> b prints as "a; p; b".
        var format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>(
            new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>, Unit, string, string>("%s; %s; %s"));

        return _this.ToString(nodeToString, propToString, format);
    }

    public ImmutableArray<Node> TopologicalSort(IEnumerable<Node> nodesToSort, IComparer<Node> comparer)
    {
        var _this = this;

        // Filled in post-order: a node is appended only after everything reachable from it has
        // been appended.
        var unvisitedOut = new List<Node>();
        var visited = new HashSet<Node>(_this.nodeEq);
        // The start nodes are sorted by the comparer and cached. The sorted sequence is then
        // enumerated twice, by the helper and by the set below, without being re-sorted.
        var sortedNodesToSort = SeqModule.Cache<Node>(SeqModule.SortWith<Node>(CompareWith(comparer), nodesToSort));
        // The walk also passes through nodes outside `nodesToSort`, so paths through them still
        // decide the order. For example, with a->b and b->c, sorting [a, c] visits a, b and c,
        // giving c, b, a.
        TopoSortHelper<Node, Prop>.topologicalSortHelper(this, comparer, sortedNodesToSort, visited, unvisitedOut);
        var sortedSet = new HashSet<Node>(sortedNodesToSort, _this.nodeEq);
        // Keeps only the requested nodes, in post-order, so for an edge a->b, b comes before a. In
        // the example above the result is [c, a].
        return ImmutableArray.CreateRange<Node>(SeqModule.Filter<Node>(FSharpFunc<Node, Boolean>.FromConverter(sortedSet.Contains), (IEnumerable<Node>)unvisitedOut));
    }

    public IReadOnlySet<Node> TransitiveClosure(Node initial)
    {
        var _this = this;

        // Successors are the targets of all outgoing edges, whatever their property.
        Microsoft.FSharp.Core.FSharpFunc<Node, IEnumerable<Node>> f = FSharpFunc<Node, IEnumerable<Node>>.FromConverter(
            x => _this.SequentialSearchFrom<Node>(
                x,
                FSharpFunc<Tuple<Node, Prop, Node>, Boolean>.FromConverter(tuple => true),
                FSharpFunc<Tuple<Node, Prop, Node>, Node>.FromConverter(tuple => tuple.Item3),
                null));

        return _this.TransitiveClosure(initial, f);
    }

    public IReadOnlySet<Node> TransitiveClosure(Node initial, FSharpFunc<Node, IEnumerable<Node>> transitions)
    {
        // The result always contains `initial`, even when it has no edges.
        var closureOut = new HashSet<Node>(this.nodeEq);
        var queue = new HashSet<Node>(this.nodeEq);
        var kept = new HashSet<Node>(this.nodeEq);
        queue.Add(initial);

        // Works in rounds. Each round adds the queued nodes not yet in the closure, then queues
        // their successors that are not yet in the closure. The loop ends when a round queues
        // nothing new, so cycles terminate. For example, with a->b, b->c and c->a, the rounds add
        // a, then b, then c, and a is already present.
        while (queue.Count > 0)
        {
            // Only nodes newly added this round are expanded, so no node's transitions are
            // requested twice.
            kept.Clear();
            var enumerator = queue.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var element = enumerator.Current;
                if (closureOut.Add(element))
                {
                    kept.Add(element);
                }
            }
            queue.Clear();
            var enumerator1 = kept.SelectMany(transitions.Invoke).GetEnumerator();
            while (enumerator1.MoveNext())
            {
                var element1 = enumerator1.Current;
                if (!closureOut.Contains(element1))
                {
                    queue.Add(element1);
                }
            }
        }

        return closureOut;
    }

    internal void link(Node a, Prop p, Node b)
    {
        // Writes the forward and the reverse entry together, which keeps the two indexes mirrored.
        AddEdge(this, this.ForwardEdges, a, p, b);
        AddEdge(this, this.ReverseEdges, b, p, a);
    }

    /// <summary>
    /// Takes the graph only to reach its comparers. New inner maps and sets use the same comparers
    /// as the outer index.
    /// </summary>
    private static void AddEdge(
        MutableDependencyGraph<Node, Prop> graph,
        Dictionary<Node, Dictionary<Prop, HashSet<Node>>> edges,
        Node a,
        Prop p,
        Node b)
    {
        if (!edges.TryGetValue(a, out var byProp))
        {
            byProp = new Dictionary<Prop, HashSet<Node>>(graph.propEq);
            edges.Add(a, byProp);
        }

        if (!byProp.TryGetValue(p, out var nodes))
        {
            nodes = new HashSet<Node>(graph.nodeEq);
            byProp.Add(p, nodes);
        }

        nodes.Add(b);
    }

    /// <summary>
    /// This is an iterator, so nothing is read until it is enumerated. Changing the graph while a
    /// result is still being enumerated makes .NET throw. A node with no entry yields an empty
    /// sequence.
    /// </summary>
    private static IEnumerable<Result> EnumerateEdges<Result>(
        Node node,
        FSharpFunc<Tuple<Node, Prop, Node>, Boolean> filter,
        FSharpFunc<Tuple<Node, Prop, Node>, Result> map,
        Dictionary<Node, Dictionary<Prop, HashSet<Node>>> edges)
    {
        if (edges.TryGetValue(node, out var byProp))
        {
            foreach (var kv in byProp)
            {
                foreach (var other in kv.Value)
                {
                    var tuple = Tuple.Create(node, kv.Key, other);

                    if (filter.Invoke(tuple))
                    {
                        yield return map.Invoke(tuple);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adapts an `IComparer` to the curried form that `SeqModule.SortWith` takes.
    /// </summary>
    private static FSharpFunc<T, FSharpFunc<T, Int32>> CompareWith<T>(IComparer<T> comparer)
    {
        return FSharpFunc<T, FSharpFunc<T, Int32>>.FromConverter(
            x => FSharpFunc<T, Int32>.FromConverter(y => comparer.Compare(x, y)));
    }
}

internal static class TopoSortHelper<Node, Prop>
{
    /// <summary>
    /// Depth-first walk. `visited` is shared across the whole walk, so each node is expanded once,
    /// even within a cycle. Successors are visited in comparer order, which keeps the output
    /// repeatable. Recursion depth grows with the length of the longest path followed.
    /// </summary>
    public static void topologicalSortHelper(
        MutableDependencyGraph<Node, Prop> graph,
        IComparer<Node> comparer,
        IEnumerable<Node> nodesToVisit,
        HashSet<Node> visited,
        List<Node> output)
    {
        var enumerator = nodesToVisit.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var x = enumerator.Current;

            // `HashSet.Add` returns false for a node already visited, which skips the node and
            // ends recursion on a cycle.
            if (visited.Add(x))
            {
                topologicalSortHelper(
                    graph,
                    comparer,
                    graph.SequentialSearchFrom<Node>(
                        x,
                        FSharpFunc<Tuple<Node, Prop, Node>, Boolean>.FromConverter(_ => true),
                        FSharpFunc<Tuple<Node, Prop, Node>, Node>.FromConverter(tuple => tuple.Item3),
                        FSharpOption<IComparer<Node>>.Some(comparer)),
                    visited,
                    output);

                // The node is appended only after all its successors, which gives the post-order
                // that `TopologicalSort` filters.
                output.Add(x);
            }

            // else nothing to do
        }
    }
}
