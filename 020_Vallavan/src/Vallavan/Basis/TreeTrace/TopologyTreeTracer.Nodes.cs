using Microsoft.FSharp.Core;

namespace Vallavan.Basis.TreeTrace
{
    public sealed partial class TopologyTreeTracer<V, K>
    {
        /// <summary>
        /// A new node for the step, numbered in the order of creation; the step is recorded under
        /// that number. The node is not yet part of the topology.
        /// </summary>
        internal TopologyTraceNode<V> createNode(V step)
        {
            var id = SequentialTopologyIndex.NewAt(this.sequenceMap.Count);
            this.sequenceMap[id] = step;
            return new TopologyTraceNode<V> { tag = step, sequenceId = id, child = null, parent = null };
        }

        /// <summary>
        /// Makes sure the node under the cursor is known to the topology: a node that no link has
        /// named yet becomes a root. A node already known keeps its place.
        /// </summary>
        internal void TODO_AddNode()
        {
            var cursorNode = this.cursor;
            if (cursorNode == null)
                return;
            var id = cursorNode.Value.sequenceId;
            if (this.topologyBuilder.nodeTreeMap.TryAdd(id, true))
                this.topologyBuilder.addLinks(id, null);
        }
    }
}
