/*
 * Replays a node's ancestor chain into a TopologyTreeTracer from the root down, and supplies
 * shared F# function objects that map a GraphNode to its Id, either plain or wrapped in ValueSome.
 */
using System;
using Microsoft.FSharp.Core;
using global::Vallavan.Basis;
using global::Vallavan.Basis.TreeTrace;

namespace Vallavan.Graph
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class GraphNodeForestTranslation
    {
        internal static void TraceStepWithParents(
            TopologyTreeTracer<GraphNode, long> tracer,
            Forest<long, GraphNode> source,
            FSharpRef<FSharpOption<GraphNode>> parentStep,
            GraphNode step)
        {
            // Recursing before tracing puts ancestors first: for chain A→B→C and step C, the calls
            // are TraceStep(initial, A), (A, B), (B, C), leaving parentStep as Some C.
            var parent = Forest.tryFindParent(step, source);
            if (parent.IsSome)
            {
                TraceStepWithParents(tracer, source, parentStep, parent.Item);
            }

            tracer.TraceStep(parentStep.contents, step);
            // Updating the shared ref makes this step the parent passed with the next traced step,
            // including steps traced by later calls.
            parentStep.contents = FSharpOption<GraphNode>.Some(step);
        }

        [Serializable]
        internal sealed class NodeIdOptionFunc : FSharpFunc<GraphNode, FSharpValueOption<long>>
        {
            internal static readonly NodeIdOptionFunc Instance = new NodeIdOptionFunc();

            internal NodeIdOptionFunc()
            {
            }

            public override FSharpValueOption<long> Invoke(GraphNode node)
            {
                return FSharpValueOption<long>.NewValueSome(node.Id);
            }
        }

        [Serializable]
        internal sealed class NodeIdFunc : FSharpFunc<GraphNode, long>
        {
            internal static readonly NodeIdFunc Instance = new NodeIdFunc();

            internal NodeIdFunc()
            {
            }

            public override long Invoke(GraphNode x)
            {
                return x.Id;
            }
        }
    }
}
