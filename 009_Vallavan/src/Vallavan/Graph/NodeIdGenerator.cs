/*
 * Hands out node ids by atomic increment, so starting from zero the first Next returns 1.
 */
using System.Threading;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// Increments IDs atomically.
[Sealed]
public sealed class NodeIdGenerator {
    public long Current => nextId;
    
    public long Next() => Interlocked.Increment(ref nextId);

    internal long nextId;
}
