/*
 * Rewrites edges on their way to an inner writer so that inferred relations are stored as plain
 * asserted ones. Each incoming edge may first produce one extra finished edge. The last edge is
 * left open, so the caller's later properties and StopWriteEdge apply only to it.
 */
using System;
using Microsoft.FSharp.Core;
using static Vallavan.Graph.SemanticMeta;

#nullable disable

namespace Vallavan.Graph;

/// Materializes inferential edges as asserted edges.
[Sealed]
public sealed partial class MaterializedInferenceWriter :
    IOuterCodeGraphWriter,
    ICodeGraphWriter
{
    void ICodeGraphWriter.StartWriteEdge(long sourceId, EdgeLabel label, long targetId) {
        var edge = EdgeLabels.SuperEdge(label);
        switch (label) {
            // For example, an InferredContainmentAndExecution edge from 3 to 7 yields a finished
            // Flow edge 3→7, followed by an open PossiblyCommittingProceduralFlow edge 3→7.
            case EdgeLabel.InferredContainmentAndExecution:
            case EdgeLabel.InferredContainmentAndCommittingExecution:
                inner.StartWriteEdge(sourceId, EdgeLabel.Flow, targetId);
                inner.StopWriteEdge();
                inner.StartWriteEdge(sourceId, EdgeLabel.PossiblyCommittingProceduralFlow, targetId);
                break;
            default: {
                // A label whose super-edge includes Contains also gets a separate Contains edge.
                // The label check stops a Contains edge from being written twice.
                if (edge.HasFlag(SuperEdge.Contains) && label != EdgeLabel.Contains) {
                    inner.StartWriteEdge(sourceId, EdgeLabel.Contains, targetId);
                    inner.StopWriteEdge();
                }
                inner.StartWriteEdge(sourceId, label, targetId);
                break;
            }
        }
    }

    internal ICodeGraphWriter inner;
}
