using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    /// <summary>
    /// Represents a graph of objects and their dependency and reference relationships.
    /// </summary>
    public sealed partial class ObjectDependencyGraph
    {
        /// <summary>
        /// Gets the edges from the source object-node to targets which are filtered by the provided function.
        /// </summary>
        public IEnumerable<Unit> GetEdgesFrom(ObjectGraphNode node, FSharpFunc<ObjectDependencyType, bool> filter)
        {
            var graph = DependencyMap;
            // A node with no entry in the map yields an empty sequence rather than failing.
            if (graph.TryGetValue(node, out var adjacencyMap))
            {
                foreach (var pair in adjacencyMap)
                {
                    foreach (var adjacentNode in pair.Value)
                    {
                        // The filter runs once per adjacent node, not once per dependency type, so
                        // each edge whose type passes yields one element.
                        if (filter.Invoke(pair.Key))
                        {
                            yield return null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the edges from the source index to targets which are filtered by the provided function.
        /// </summary>
        public IEnumerable<Unit> _GetEdgesUnsafe(int source, FSharpFunc<ObjectDependencyType, bool> filter)
        {
            var graph = GraphMap;
            // An unknown source index yields an empty sequence.
            if (graph.TryGetValue(source, out var adjacencyMap))
            {
                foreach (var pair in adjacencyMap)
                {
                    foreach (var adjacentNode in pair.Value)
                    {
                        if (filter.Invoke(pair.Key))
                        {
                            yield return null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the sources which depend on the target, optionally restricted to one dependency type.
        /// </summary>
        public IEnumerable<int> GetDependentSources(ObjectGraphNode target, FSharpOption<ObjectDependencyType> dependencyType)
        {
            var graph = UsageMap;
            // A target that nothing depends on ends the sequence at once.
            if (!graph.TryGetValue(target, out var adjacencyMap))
            {
                yield break;
            }

            // In FSharp.Core an absent option is represented as null, so this is the "no type
            // restriction" case.
            if (dependencyType == null)
            {
                foreach (var pair in adjacencyMap)
                {
                    // A source listed under several dependency types can be yielded once per type
                    // here.
                    foreach (var source in pair.Value)
                    {
                        // Every candidate must also pass acceptsTriple, so the map alone does not
                        // decide the result.
                        if (acceptsTriple(source, pair.Key, target))
                        {
                            yield return source;
                        }
                    }
                }
            }
            else
            {
                var filterType = dependencyType.Value;
                // Looking up just the requested type avoids walking the other type buckets.
                if (adjacencyMap.TryGetValue(filterType, out var sources))
                {
                    foreach (var source in sources)
                    {
                        if (acceptsTriple(source, filterType, target))
                        {
                            yield return source;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts one usage entry, an index paired with its dependency-type flags, into an
        /// aggregate record.
        /// </summary>
        internal static ObjectGraphUsageAggregate ToUsageAggregate(KeyValuePair<int, Flags64<ObjectDependencyType>> usage)
        {
            return new ObjectGraphUsageAggregate(usage.Key, usage.Value);
        }
    }
}
