using Microsoft.Msagl.Drawing;

namespace IxdaRio.ViewModel.ModuleDependencyGraph
{
    /// <summary>
    /// The module graph keeps its data in the MSAGL objects' UserData: a node carries its module
    /// (ModuleNodeData), an edge its dependency (ModuleEdgeData).
    /// </summary>
    internal static class GraphTags
    {
        internal static ModuleNodeData GetModuleTag(this Node node) => (ModuleNodeData)node.UserData;

        internal static ModuleEdgeData GetDependencyTag(this Edge edge) => (ModuleEdgeData)edge.UserData;
    }
}
