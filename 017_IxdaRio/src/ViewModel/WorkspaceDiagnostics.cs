/*
 * Gives a workspace module agent's resolution order as an unsigned sort key.
 */
using Vallavan.Workspace;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

static class WorkspaceDiagnostics
{
    private static uint OrderByResolution(IWorkspaceModuleAgent m)
    { return m.Module.Resolution.Value.ResolutionOrder; }
}
