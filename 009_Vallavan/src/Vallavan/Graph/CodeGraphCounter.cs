using System.Threading;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// Counts the number of items added to a code graph.
[Sealed]
public sealed class CodeGraphCounter {
    /// <summary>
    /// Atomic so one counter can be shared by writers on different threads.
    /// </summary>
    public void AddNode() => Interlocked.Increment(ref nodeCount);
    public void AddEdge() => Interlocked.Increment(ref edgeCount);

    /// <summary>
    /// Volatile reads, so a poller on another thread sees the latest counts.
    /// </summary>
    public int NodeCount => Volatile.Read(ref nodeCount);
    public int EdgeCount => Volatile.Read(ref edgeCount);

    internal int nodeCount;

    internal int edgeCount;
}
