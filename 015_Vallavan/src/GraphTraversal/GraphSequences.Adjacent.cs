/*
 * Lazily enumerates the out-neighbours of a node in a graph stored as node, then dependency type,
 * then a set of integer targets. Each candidate edge is passed to the callbacks as a tuple of
 * target, dependency type and source node. One overload keeps edges that pass a filter and
 * projects them with a map; the other does both in one chooser. When no dependency type is given,
 * every edge type of the node is walked; otherwise only that type's targets are.
 */
using System;
using System.Collections.Generic;
using System.Collections.Frozen;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace GraphTraversal;

internal static partial class GraphSequences
{
    /// <summary>
    /// Map is invoked only for edges whose tuple passes filter, so it sees exactly the kept edges.
    /// </summary>
    internal static IEnumerable<T> getAdjacent<T>(this FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode source, FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, bool> filter, FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, T> map, FSharpOption<ObjectDependencyType> dependencyType)
    {
        // An unknown source yields an empty sequence rather than throwing; nothing runs until the
        // result is enumerated.
        if (graph.TryGetValue(source, out var outEdges))
        {
            // F# represents None as null, so this branch means all dependency types.
            if (dependencyType == null)
            {
                foreach (var prop in outEdges)
                {
                    foreach (var to in prop.Value)
                    {
                        if (filter.Invoke(Tuple.Create(to, prop.Key, source)))
                            yield return map.Invoke(Tuple.Create(to, prop.Key, source));
                    }
                }
            }
            else
            {
                var prop = dependencyType.Value;
                // If the node has no edges of the requested type, nothing is yielded.
                if (outEdges.TryGetValue(prop, out var targets))
                    foreach (var to in targets)
                    {
                        if (filter.Invoke(Tuple.Create(to, prop, source)))
                            yield return map.Invoke(Tuple.Create(to, prop, source));
                    }
            }
        }
    }

    /// <summary>
    /// The chooser both filters and maps: ValueSome yields its value, ValueNone skips the edge.
    /// </summary>
    internal static IEnumerable<T> getAdjacent<T>(this FrozenDictionary<ObjectGraphNode, FrozenDictionary<ObjectDependencyType, FrozenSet<int>>> graph, ObjectGraphNode source, FSharpFunc<Tuple<int, ObjectDependencyType, ObjectGraphNode>, FSharpValueOption<T>> chooser, FSharpOption<ObjectDependencyType> dependencyType)
    {
        if (graph.TryGetValue(source, out var outEdges))
        {
            if (dependencyType == null)
            {
                foreach (var prop in outEdges)
                {
                    foreach (var to in prop.Value)
                    {
                        if (chooser.Invoke(Tuple.Create(to, prop.Key, source)) is {IsSome:true} target)
                            yield return target.Value;
                    }
                }
            }
            else
            {
                var prop = dependencyType.Value;
                if (outEdges.TryGetValue(prop, out var targets))
                    foreach (var to in targets)
                    {
                        if (chooser.Invoke(Tuple.Create(to, prop, source)) is {IsSome:true} target)
                            yield return target.Value;
                    }
            }
        }
    }

}
