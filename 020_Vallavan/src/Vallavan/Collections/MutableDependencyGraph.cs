/*
 * Stores a directed graph of labelled edges in two nested-dictionary indexes so that it can be
 * queried from either end. link writes each edge into both indexes, and Clear and Update reset
 * both together, so the two stay mirror images of one another. The search methods read the forward
 * index for outgoing edges and the reverse index for incoming ones, yielding results lazily; the
 * SearchFrom and SearchTo overloads gather those results into immutable sets. Counting,
 * topological sorting and transitive closure are built on these same lookups.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Collections;

/// <summary>
/// A mutable dependency graph that is extended by adding new <see cref="Triple{Node, Prop}"/>s.
/// </summary>
[Serializable()]
public sealed partial class MutableDependencyGraph<Node, Prop>
{
    internal IEqualityComparer<Prop> propEq;
    internal IEqualityComparer<Node> nodeEq;
    internal IEqualityComparer<Triple<Node, Prop>> tripleEq;
    /// <summary>
    /// Forward index: source node, then property, then the set of target nodes.
    /// </summary>
    internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> apb;
    /// <summary>
    /// Reverse index, keyed the opposite way: target node, then property, then the set of source
    /// nodes.
    /// </summary>
    internal Dictionary<Node, Dictionary<Prop, HashSet<Node>>> bpa;

    public static MutableDependencyGraph<Node, Prop> Empty(IEqualityComparer<Node> nodeEq, IEqualityComparer<Prop> propEq) => new MutableDependencyGraph<Node, Prop>(nodeEq, propEq);
    public void Clear()
    {
        apb.Clear();
        bpa.Clear();
    }

    /// <summary>
    /// The new graph reuses this graph's node and property comparers.
    /// </summary>
    public MutableDependencyGraph<Node, Prop> NewEmpty => new MutableDependencyGraph<Node, Prop>(nodeEq, propEq);

    #region Mutate
    public void Connect(Node a, Prop p, Node b) => this.link(a, p, b);
    public void Update(FSharpFunc<Triple<Node, Prop>, Triple<Node, Prop>> selector)
    {
        // The mapped triples are copied into an array before the indexes are cleared.
        // SequentialTriples reads apb lazily, so clearing first would produce nothing, and
        // changing apb while reading it would throw.
        var tripleArr = SeqModule.ToArray(SeqModule.Map(selector, SequentialTriples()));
        apb.Clear(); bpa.Clear();
        for(var i = 0; i < tripleArr.Length; i++)
        {
            var triple = tripleArr[i];
            link(triple.Subject, triple.Property, triple.Object);
        }
    }
    #endregion

    public MutableDependencyGraph<Node, Prop> Inverse => Map(InvertTriple());

    /// <summary>
    /// Walks apb from source to property to target set, and returns false as soon as any level is
    /// missing.
    /// </summary>
    public bool Contains(Node source, Prop property, Node target)
    {
        if (apb.AtKey(source) is var apbOpt && apbOpt is not null &&
            apbOpt.Value is var apbLookup && apbLookup.AtKey(property) is var apbPropOpt && apbPropOpt is not null &&
            apbPropOpt.Value is var apbSet)
        {
            return apbSet.Contains(target);
        }
        return false;
    }

    /// <summary>
    /// Like Contains, but true for an edge under any property.
    /// </summary>
    public bool IsConnected(Node source, Node target)
    {
        if (apb.AtKey(source) is var apbOpt && apbOpt is not null)
        {
            var apbLookup = apbOpt.Value;
            return apbLookup.Values.Any(targets => targets.Contains(target));
        }
        return false;

    }

    public IEnumerable<Triple<Node, Prop>> SequentialSearchFrom(Node source) => SequentialSearchFrom(source, filter: FuncConvert.FromFunc<Tuple<Node, Prop, Node>, bool>(_ => true), map: FuncConvert.FromFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>(t => new Triple<Node, Prop>(t.Item1, t.Item2, t.Item3)), order: null);
    /// <summary>
    /// Filter runs before map on each (source, property, target) tuple. The result is lazy unless
    /// an order is given, in which case SeqModule.SortWith sorts the mapped values. If the graph
    /// changes while the sequence is still being read, the dictionary enumeration throws.
    /// </summary>
    public IEnumerable<result> SequentialSearchFrom<result>(Node source, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
    {
        IEnumerable<result> Search()
        {
            if (!apb.TryGetValue(source, out var dependents))
                yield break;
            foreach (var dependent in dependents)
            {
                var p = dependent.Key;
                foreach (var b in dependent.Value)
                {
                    var triple = Tuple.Create(source, p, b);
                    if (filter.Invoke(triple))
                        yield return map.Invoke(triple);
                }
            }
        }

        var results = Search();
        return order is null
            ? results
            : SeqModule.SortWith(FuncConvert.FromFunc<result, result, int>(order.Value.Compare), results);
    }
    /// <summary>
    /// Mirrors SequentialSearchFrom, but reads bpa, so each tuple is built as (source, property,
    /// target) with target fixed.
    /// </summary>
    public IEnumerable<Triple<Node, Prop>> SequentialSearchTo(Node target) => SequentialSearchTo(target, filter: FuncConvert.FromFunc<Tuple<Node, Prop, Node>, bool>(_ => true), map: FuncConvert.FromFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>(t => new Triple<Node, Prop>(t.Item1, t.Item2, t.Item3)), order: null);

    public IEnumerable<result> SequentialSearchTo<result>(Node target, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, [OptionalArgument] FSharpOption<IComparer<result>> order)
    {
        IEnumerable<result> Search()
        {
            if (!bpa.TryGetValue(target, out var dependencies))
                yield break;
            foreach (var dependency in dependencies)
            {
                var p = dependency.Key;
                foreach (var a in dependency.Value)
                {
                    var triple = Tuple.Create(a, p, target);
                    if (filter.Invoke(triple))
                        yield return map.Invoke(triple);
                }
            }
        }

        var results = Search();

        return order is null
            ? results
            : SeqModule.SortWith(FuncConvert.FromFunc<result, result, int>(order.Value.Compare), results);
    }

    /// <summary>
    /// Copies the lazy search into an immutable set, so later changes to the graph do not affect
    /// the returned set.
    /// </summary>
    public IReadOnlySet<Triple<Node, Prop>> SearchFrom(Node source) => this.SequentialSearchFrom(source).ToImmutableHashSet(tripleEq);
    public IReadOnlySet<Result> SearchFrom<Result>(Node source, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, Result> map, IEqualityComparer<Result> eq) => this.SequentialSearchFrom(source, filter, map, order: null).ToImmutableHashSet(eq);

    public IReadOnlySet<Triple<Node, Prop>> SearchTo(Node target) => this.SequentialSearchTo(target).ToImmutableHashSet(tripleEq);

    public IReadOnlySet<result> SearchTo<result>(Node target, FSharpFunc<Tuple<Node, Prop, Node>, bool> filter, FSharpFunc<Tuple<Node, Prop, Node>, result> map, IEqualityComparer<result> eq) => this.SequentialSearchTo(target, filter, map, null).ToImmutableHashSet(eq);
    public IEnumerable<Tuple<Node, Prop, Node>> SequentialTuples(Dictionary<Node, Dictionary<Prop, HashSet<Node>>> g)
    {
        foreach (var source in g)
        {
            var a = source.Key;
            foreach (var dependent in source.Value)
            {
                var p = dependent.Key;
                foreach (var b in dependent.Value)
                    yield return Tuple.Create(a, p, b);
            }
        }
    }

    public IEnumerable<Tuple<Node, Prop, Node>> SequentialTuples() => this.SequentialTuples(apb);

    public IEnumerable<Triple<Node, Prop>> SequentialTriples() => SeqModule.Map(FuncConvert.FromFunc<Tuple<Node, Prop, Node>, Triple<Node, Prop>>(t => new Triple<Node, Prop>(t.Item1, t.Item2, t.Item3)), this.SequentialTuples(apb));
    public int InboundCount(Node node) => this.InboundCount(node, filter: FuncConvert.FromFunc<Prop, bool>(_ => true));
    public int OutboundCount(Node node) => this.OutboundCount(node, filter: FuncConvert.FromFunc<Prop, bool>(_ => true));
    /// <summary>
    /// Sums the sizes of the source sets under each property that passes the filter. For example,
    /// if p1 has sources {x, y}, p2 has {z} and the filter accepts only p1, the result is 2. A node
    /// with no entry gives 0.
    /// </summary>
    public int InboundCount(Node node, FSharpFunc<Prop, bool> filter) => bpa.AtKey(node) is var bpaLookup && bpaLookup is not null ? bpaLookup.Value.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0) : 0;
    public int OutboundCount(Node node, FSharpFunc<Prop, bool> filter) => apb.AtKey(node) is var apbLookup && apbLookup is not null ? apbLookup.Value.Sum(kv => filter.Invoke(kv.Key) ? kv.Value.Count : 0) : 0;

    /// <summary>
    /// The format is curried over three strings, which are the formatted subject, property and
    /// object of each edge.
    /// </summary>
    public override string ToString() => ToString(Formatter<Node>(), Formatter<Prop>(), PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>, Unit, string, string, Tuple<string, string, string>>("%s; %s; %s")));

    public ImmutableArray<Node> TopologicalSort(IEnumerable<Node> nodesToSort, [OptionalArgument] FSharpOption<IComparer<Node>> deterministicResultOrder)
    {
        var topoOrder = new List<Node>();
        var visited = new HashSet<Node>(nodeEq);
        VisitTopologically(deterministicResultOrder, nodesToSort, visited, topoOrder);
        // Only requested nodes are kept, so any node reached during the visit but not in
        // nodesToSort is dropped. Contains runs on the sequence once for each candidate.
        return ImmutableArray.CreateRange(topoOrder.Where(nodesToSort.Contains));
    }
    /// <summary>
    /// By default the transitions follow outgoing edges under any property.
    /// </summary>
    public IReadOnlySet<Node> TransitiveClosure(Node initial) => this.TransitiveClosure(initial, transitions: FuncConvert.FromFunc<Node, IEnumerable<Node>>(source => this.SequentialSearchFrom(source).Select(t => t.Object)));
    public IReadOnlySet<Node> TransitiveClosure(Node initial, FSharpFunc<Node, IEnumerable<Node>> transitions)
    {
        var reached = new HashSet<Node>(nodeEq);
        var todo = new HashSet<Node>(nodeEq);
        var done = new HashSet<Node>(nodeEq);

        AddPending(todo, initial);
        // Expansion continues until no node is pending. The reached set, built with the node
        // comparer, is the result.
        while (todo.Count > 0)
            ExpandReachable(transitions, reached, todo, done, null);

        return reached;

    }
    /// <summary>
    /// Every edge must go into both indexes, or forward and reverse searches would disagree.
    /// </summary>
    internal void link(Node a, Prop p, Node b)
    {
        AddEdge(apb, a, p, b);
        AddEdge(this.bpa, b, p, a);
    }

}
