/*
 * Provides an F# function value that maps a workspace module agent to the resolution order held by
 * its module's resolution.
 */
namespace ModuleOrdering
{
    internal static class ResolutionOrderSelectors
    {
        [System.Serializable]
        internal sealed class ResolutionOrderSelector : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.IWorkspaceModuleAgent, uint>
        {
            /// <summary>
            /// The selector holds no state, so this one shared instance can serve every caller.
            /// </summary>
            internal static readonly ResolutionOrderSelector SelectorInstance = new ResolutionOrderSelector();

            internal ResolutionOrderSelector()
            {
            }

            public override uint Invoke(Vallavan.Workspace.IWorkspaceModuleAgent m)
            {
                return m.Module.Resolution.Value.ResolutionOrder;
            }
        }
    }
}
