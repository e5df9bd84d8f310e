/*
 * Three writers wrap an inner ICodeGraphWriter and pass the calls listed here to it unchanged, so
 * the inner writer sees them in the caller's order. TrackingCodeGraphWriter also keeps the label
 * of the node being started.
 */
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

// The calls that the outer writers hand to their inner writer unchanged.

public sealed partial class CountingCodeGraphWriter
{
    public CountingCodeGraphWriter(ICodeGraphWriter inner, CodeGraphCounter counter) {
        this.inner = inner;
        this.counter = counter;
    }

    /// <summary>
    /// Exposes the wrapped writer, so callers can reach the writer beneath this one.
    /// </summary>
    public ICodeGraphWriter Inner => inner;
    void ICodeGraphWriter.WriteProperty(NodePropertyName name, object value) => inner.WriteProperty(name, value);
    /// <summary>
    /// Returns the inner writer's id for the finished node as it is.
    /// </summary>
    long ICodeGraphWriter.StopWriteNode() => inner.StopWriteNode();
    void ICodeGraphWriter.WriteProperty(EdgePropertyName name, object value) => inner.WriteProperty(name, value);
    void ICodeGraphWriter.StopWriteEdge() => inner.StopWriteEdge();
    void ICodeGraphWriter.Flush() => inner.Flush();
}

public sealed partial class TrackingCodeGraphWriter
{
    public TrackingCodeGraphWriter(ICodeGraphWriter inner, CodeGraphTracker tracker) {
        this.inner = inner;
        this.tracker = tracker;
        // Starts with no label; each StartWriteNode replaces it, so only the latest label is kept.
        this.nodeLabel = FSharpValueOption<NodeLabel>.ValueNone;
    }

    public ICodeGraphWriter Inner => inner;

    /// Remembers the label so that StopWriteNode can record the new node under it.
    void ICodeGraphWriter.StartWriteNode(NodeLabel label) {
        // The inner writer starts the node first. If that call throws, the label below is not
        // stored and the previous label stays.
        inner.StartWriteNode(label);
        nodeLabel = FSharpValueOption<NodeLabel>.NewValueSome(label);
    }

    void ICodeGraphWriter.WriteProperty(NodePropertyName name, object value) => inner.WriteProperty(name, value);
    /// <summary>
    /// Source and target ids pass through as given; nothing here checks that the nodes exist.
    /// </summary>
    void ICodeGraphWriter.StartWriteEdge(long sourceId, EdgeLabel label, long targetId) => inner.StartWriteEdge(sourceId, label, targetId);
    void ICodeGraphWriter.WriteProperty(EdgePropertyName name, object value) => inner.WriteProperty(name, value);
    void ICodeGraphWriter.StopWriteEdge() => inner.StopWriteEdge();
    void ICodeGraphWriter.Flush() => inner.Flush();
}

public sealed partial class MaterializedInferenceWriter
{
    public MaterializedInferenceWriter(ICodeGraphWriter inner) {
        this.inner = inner;
    }

    /// <summary>
    /// Exposes the wrapped writer, as the other two writers do.
    /// </summary>
    public ICodeGraphWriter Inner => inner;
    void ICodeGraphWriter.StartWriteNode(NodeLabel label) => inner.StartWriteNode(label);
    void ICodeGraphWriter.WriteProperty(NodePropertyName name, object value) => inner.WriteProperty(name, value);
    /// <summary>
    /// Returns the inner writer's node id unchanged.
    /// </summary>
    long ICodeGraphWriter.StopWriteNode() => inner.StopWriteNode();
    void ICodeGraphWriter.WriteProperty(EdgePropertyName name, object value) => inner.WriteProperty(name, value);
    void ICodeGraphWriter.StopWriteEdge() => inner.StopWriteEdge();
    /// <summary>
    /// Flushing reaches the inner writer, so data buffered there is pushed on.
    /// </summary>
    void ICodeGraphWriter.Flush() => inner.Flush();
}
