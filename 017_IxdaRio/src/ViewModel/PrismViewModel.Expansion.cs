using System.Linq;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Applies an expansion instruction to a graph node and its descendants.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class ExpansionStateInstructionModule
    {
        /// <summary>
        /// ExpandAll and CollapseAll set every node; ExpandModules opens only module nodes;
        /// ExpandObjects opens module and object nodes; ExpandPinned opens the nodes above a pinned
        /// node. Returns whether the node or a descendant is pinned.
        /// </summary>
        public static bool apply(ExpansionStateInstruction instr, GraphNodeViewModel parent, GraphNodeViewModel node, int depth)
        {
            var descendantPinned = false;
            foreach (var child in node.GraphNodeChildren.ToList())
            {
                descendantPinned |= apply(instr, node, child, depth + 1);
            }

            node.IsExpanded = instr switch
            {
                ExpansionStateInstruction.ExpandAll => true,
                ExpansionStateInstruction.CollapseAll => false,
                ExpansionStateInstruction.ExpandModules => node is ModuleGraphNodeViewModel,
                ExpansionStateInstruction.ExpandObjects => node is ModuleGraphNodeViewModel || node is ObjectGraphNodeViewModel,
                ExpansionStateInstruction.ExpandPinned => descendantPinned,
                _ => node.IsExpanded,
            };
            return descendantPinned || node.IsPinned;
        }
    }
}
