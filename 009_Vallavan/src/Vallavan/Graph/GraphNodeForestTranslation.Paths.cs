/*
 * Builds a forest of graph nodes from node paths. Each path is split into parent–child pairs, and
 * a shared link action feeds each pair to a topology builder keyed by node id while recording the
 * node objects in a dictionary. The builder then joins that topology and the dictionary into an
 * immutable forest. The file also holds small function objects that select a node's id. A tracer
 * step action keeps the previous step in a shared reference cell, so each call traces its step
 * under the one before.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.Basis.TreeTrace;

namespace Vallavan.Graph
{
    public static partial class GraphNodeForestTranslation
    {
        /// <summary>
        /// Links each pair of neighbouring nodes of every path, parent first (a BottomUp path is
        /// read from its end), into one forest keyed by node id.
        /// </summary>
        public static Forest<long, GraphNode> GraphNodePathsToForest(IEnumerable<GraphNodePath> paths)
        {
            var topologyBuilder = new ForestTopologyBuilder<long>();
            var nodesBuilder = new Dictionary<long, GraphNode>();
            // The link action holds the same builder and dictionary, so the links and nodes from
            // every path build up in one place.
            var link = new ForestLinkAction(topologyBuilder, nodesBuilder);
            foreach (var path in paths)
            {
                bool topDown = path.IsTopDown;
                ImmutableArray<GraphNode> nodes = topDown ? ((GraphNodePath.TopDown)path).Item : ((GraphNodePath.BottomUp)path).Item;
                // Paths with zero or one node add no links. For top-down A,B,C the pairs are (A,B)
                // and (B,C), while bottom-up A,B,C gives (B,A) and (C,B).
                for (int i = 0; i + 1 < nodes.Length; i++)
                {
                    link.Invoke(topDown ? new GraphNodePair(nodes[i], nodes[i + 1]) : new GraphNodePair(nodes[i + 1], nodes[i]));
                }
            }
            return topologyBuilder.ToImmutableForest<GraphNode>(nodesBuilder, NodeIdOptionFunc.Instance);
        }

        internal sealed class ForestLinkAction : FSharpFunc<GraphNodePair, Unit>
        {
            public ForestTopologyBuilder<long> topologyBuilder;
            public Dictionary<long, GraphNode> nodesBuilder;

            internal ForestLinkAction(ForestTopologyBuilder<long> topologyBuilder, Dictionary<long, GraphNode> nodesBuilder)
            {
                this.topologyBuilder = topologyBuilder;
                this.nodesBuilder = nodesBuilder;
            }

            public override Unit Invoke(GraphNodePair pair)
            {
                var parent = pair.Parent;
                var child = pair.Child;

                // The builder's result decides whether the two nodes are recorded, so a node
                // object reaches the dictionary only through a link the builder accepted.
                var topologyLinked = topologyBuilder.Link(parent.Id, child.Id, null);

                if (topologyLinked)
                {
                    // TryAdd keeps the first node object recorded for an id, and later nodes with
                    // the same id are ignored.
                    nodesBuilder.TryAdd(child.Id, child);
                    nodesBuilder.TryAdd(parent.Id, parent);
                }

                return null;
            }
        }

        internal sealed class NodeIdOptionSelector : FSharpFunc<GraphNode, FSharpOption<long>>
        {
            internal static readonly NodeIdOptionSelector Instance = new NodeIdOptionSelector();

            internal NodeIdOptionSelector()
            {
            }

            /// <summary>
            /// Every node yields Some, never None.
            /// </summary>
            public override FSharpOption<long> Invoke(GraphNode node) =>
                FSharpOption<long>.Some(node.Id);
        }

        internal sealed class NodeIdSelector : FSharpFunc<GraphNode, long>
        {
            internal static readonly NodeIdSelector Instance = new NodeIdSelector();

            internal NodeIdSelector()
            {
            }

            public override long Invoke(GraphNode x) =>
                x.Id;
        }

        internal sealed class TraceStepAction : FSharpFunc<GraphNode, Unit>
        {
            public TopologyTreeTracer<GraphNode, long> tracer;
            public FSharpRef<FSharpOption<GraphNode>> parentStep;

            internal TraceStepAction(TopologyTreeTracer<GraphNode, long> tracer, FSharpRef<FSharpOption<GraphNode>> parentStep)
            {
                this.tracer = tracer;
                this.parentStep = parentStep;
            }

            /// <summary>
            /// The previous step, which is the cell's value before this call, is passed as the
            /// parent. The step is then stored in the cell so the next call hangs under it.
            /// </summary>
            public override Unit Invoke(GraphNode step)
            {
                tracer.TraceStep(parentStep.Value, step);
                parentStep.Value = FSharpOption<GraphNode>.Some(step);
                return null;
            }
        }
    }
}
