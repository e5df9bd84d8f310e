/*
 * Wraps, as a reusable F# function object, the lookup of a module agent's resolution order;
 * Instance gives callers one shared object.
 */
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Path = System.IO.Path;

namespace Selectors;

internal static class ResolutionOrderApi
{
    [Serializable]
    internal sealed class ResolutionOrderSelector : FSharpFunc<IWorkspaceModuleAgent, uint>
    {
        internal static readonly ResolutionOrderSelector Instance = new ResolutionOrderSelector();

        internal ResolutionOrderSelector()
        {
        }

        public override uint Invoke(IWorkspaceModuleAgent m)
        {
            var resolution = m.Module.Resolution;
            // Value is read without a check, so the resolution must already be set.
            return resolution.Value.ResolutionOrder;
        }
    }
}
