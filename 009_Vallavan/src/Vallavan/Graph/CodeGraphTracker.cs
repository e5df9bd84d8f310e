/*
 * Collects labelled node IDs in a ConcurrentBag, so several threads can call AddNode at once, and
 * keeps a second bag for source, label, target edge triples. Neither bag keeps insertion order or
 * rejects duplicates.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Concurrent;

namespace Vallavan.Graph;

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class CodeGraphTracker
{
    internal bool isCompleted;
    internal ConcurrentBag<(NodeLabel, long)> nodes;
    internal ConcurrentBag<(long, EdgeLabel, long)> edges;

    public CodeGraphTracker()
    {
        nodes = new ConcurrentBag<(NodeLabel, long)>();
        edges = new ConcurrentBag<(long, EdgeLabel, long)>();
    }

    public void AddNode(NodeLabel label, long nodeId) => nodes.Add((label, nodeId));
}
