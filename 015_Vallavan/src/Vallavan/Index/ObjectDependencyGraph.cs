/*
 * Turns the incoming-edge index GraphIn into a lazily filtered list of usages for a node, and
 * wraps a node-to-flags pair as an aggregate.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Vallavan.Basis;

namespace Vallavan.Index;

public sealed partial class ObjectDependencyGraph
{
    public IEnumerable<ObjectGraphUsage> UsageOf(ObjectGraphNode target)
    {
        // An unknown target yields an empty sequence, and the lookup runs only when enumeration
        // begins.
        if (GraphIn.TryGetValue(target, out var o))
        {
            foreach (var (p, set) in o)
            {
                // A source i is reported only when acceptsTriple approves the (i, p, target)
                // triple.
                foreach (var i in set)
                    if (this.acceptsTriple(i, p, target))
                        yield return new ObjectGraphUsage(i, p);
            }
        }
    }

    internal static ObjectGraphUsingAggregate ToUsingAggregate(
        KeyValuePair<ObjectGraphNode, Flags64<ObjectDependencyType>> kv)
    {
        return new ObjectGraphUsingAggregate(kv.Key, kv.Value);
    }
}
