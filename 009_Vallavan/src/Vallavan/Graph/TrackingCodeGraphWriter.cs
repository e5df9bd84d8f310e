/*
 * Forwards node writes to an inner writer. Once the inner writer has assigned an id, it records
 * that id together with the held node label in a CodeGraphTracker.
 */
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Graph;

/// Updates a <see cref="CodeGraphTracker"/> as nodes are added to the graph.
[Sealed]
public sealed partial class TrackingCodeGraphWriter :
    IOuterCodeGraphWriter,
    ICodeGraphWriter
{
    long ICodeGraphWriter.StopWriteNode() {
        var result = inner.StopWriteNode();
        var tracker = this.tracker;
        // Value needs a label to be held, and clearing it afterwards keeps a stale label from
        // being recorded against a later node.
        tracker.AddNode(nodeLabel.Value, result);
        nodeLabel = FSharpValueOption<NodeLabel>.ValueNone;
        return result;
    }

    internal CodeGraphTracker tracker;
    internal ICodeGraphWriter inner;
    internal FSharpValueOption<NodeLabel> nodeLabel;
}
