/*
 * Decorates another writer so that every started node and edge also increments a shared
 * CodeGraphCounter. The write is forwarded first, so a call that throws in the inner writer is not
 * counted.
 */
using System.Threading;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// Updates a <see cref="CodeGraphCounter"/> as nodes and edges are added to the graph.
[Sealed]
public sealed partial class CountingCodeGraphWriter :
    IOuterCodeGraphWriter,
    ICodeGraphWriter
{
    void ICodeGraphWriter.StartWriteNode(NodeLabel label) {
        inner.StartWriteNode(label);
        var t = counter;
        _ = Interlocked.Increment(ref t.nodeCount);
    }

    void ICodeGraphWriter.StartWriteEdge(long sourceId, EdgeLabel label, long targetId) {
        inner.StartWriteEdge(sourceId, label, targetId);
        var t = counter;
        _ = Interlocked.Increment(ref t.edgeCount);
    }

    internal ICodeGraphWriter inner;
    internal CodeGraphCounter counter;
}
