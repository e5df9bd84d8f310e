/*
 * Discards all graph output but still assigns node ids, so code that needs ids from StopWriteNode
 * runs unchanged. Passing a shared NodeIdGenerator keeps these ids distinct from those of other
 * writers that use the same generator.
 */
using System.Threading;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

[Sealed]
public sealed partial class NullCodeGraphWriter : ICodeGraphWriter {
    internal NodeIdGenerator NodeIds;

    /// <summary>Without a generator a writer of its own is used.</summary>
    public NullCodeGraphWriter(FSharpOption<NodeIdGenerator> nodeIds) {
        // A null option means no generator was given. The fresh generator starts at zero, so this
        // writer's first node gets id 1.
        this.NodeIds = nodeIds == null ? new NodeIdGenerator() : nodeIds.Value;
    }

    public static ICodeGraphWriter New([OptionalArgument] FSharpOption<NodeIdGenerator> nodeIds) => new NullCodeGraphWriter(nodeIds);

    void ICodeGraphWriter.StartWriteNode(NodeLabel _label) {
    }

    void ICodeGraphWriter.WriteProperty(NodePropertyName _name, object _value) {
    }

    long ICodeGraphWriter.StopWriteNode() {
        var t = NodeIds;
        return Interlocked.Increment(ref t.nextId);
    }

    void ICodeGraphWriter.StartWriteEdge(long _sourceId, EdgeLabel _label, long _targetId) {
    }

    void ICodeGraphWriter.WriteProperty(EdgePropertyName _name, object _value) {
    }

    void ICodeGraphWriter.StopWriteEdge() {
    }

    void ICodeGraphWriter.Flush() {
    }
}
