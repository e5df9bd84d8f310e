/*
 * Provides a reusable F# function object that maps a workspace module agent to the resolution
 * order stored on its module's resolution value.
 */
using System;
using Microsoft.FSharp.Core;

namespace FindUsagesJson
{
    internal static class ResolutionOrderSelectors
    {
        [Serializable]
        internal sealed class ResolutionOrderSelector : FSharpFunc<Vallavan.Workspace.IWorkspaceModuleAgent, uint>
        {
            internal ResolutionOrderSelector()
            {
            }

            public override uint Invoke(Vallavan.Workspace.IWorkspaceModuleAgent m)
            {
                var r = m.Module.Resolution.Value;
                return r.ResolutionOrder;
            }

            /// <summary>
            /// The object holds no state, so one shared instance can be reused instead of
            /// allocating one per call.
            /// </summary>
            internal static readonly ResolutionOrderSelector Instance = new ResolutionOrderSelector();
        }
    }
}
