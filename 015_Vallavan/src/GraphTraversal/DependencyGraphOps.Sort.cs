using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace GraphTraversal;

static partial class DependencyGraphOps
{
    /// <summary>Appends each namespace after the namespaces it uses (depth first, in comparer order); a visited one is skipped, which also breaks cycles.</summary>
    internal static void topologicalSort(Vallavan.Index.NamespaceDependencyGraph graph, IComparer<NamespaceName> comparer, IEnumerable<NamespaceName> nodes, HashSet<NamespaceName> visited, List<NamespaceName> sorted)
    {
        foreach (var node in nodes)
        {
            if (!visited.Add(node))
                continue;
            if (graph.usingMap.TryGetValue(node, out var uses))
                topologicalSort(graph, comparer, uses.OrderBy(n => n, comparer).ToList(), visited, sorted);
            sorted.Add(node);
        }
    }

    /// <summary>One round of the closure: the pending names join it, and their unseen successors become the next pending names.</summary>
    internal static void iterate(FSharpFunc<NamespaceName, IEnumerable<NamespaceName>> transitions, HashSet<NamespaceName> closure, HashSet<NamespaceName> next, HashSet<NamespaceName> newNames, Unit unitVar)
    {
        foreach (var name in next)
        {
            if (!closure.Add(name))
                continue;
            foreach (var successor in transitions.Invoke(name))
                if (!closure.Contains(successor))
                    newNames.Add(successor);
        }
        next.Clear();
        next.UnionWith(newNames);
        newNames.Clear();
    }
}
