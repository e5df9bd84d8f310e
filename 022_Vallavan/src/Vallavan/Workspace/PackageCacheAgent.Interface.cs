using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

public sealed partial class PackageCacheAgent
{
    /// <summary>The cached packages whose module is the one the reference names.</summary>
    FSharpList<IPackageCacheModuleAgent> IPackageCacheAgent.TryFindPackages(ModuleRef moduleRef) =>
        ListModule.Filter(
            FuncConvert.FromFunc((IPackageCacheModuleAgent package) => ModuleExtensions.MatchesModuleRef(package.Module, moduleRef)),
            SeqModule.ToList(packageAgentsByFilePath.Values));

    /// <summary>
    /// Stops listening to workspace events, then disposes the mailbox and every package agent;
    /// only the first call does anything.
    /// </summary>
    async ValueTask IAsyncDisposable.DisposeAsync()
    {
        if (!disposed.TrySet())
            return;
        await FSharpAsync.StartAsTask(((IPackageCacheAgent)this).StopAsync(), null, null).ConfigureAwait(false);
        agent.Dispose();
        foreach (IPackageCacheModuleAgent package in packageAgentsByFilePath.Values)
            (package as IDisposable)?.Dispose();
        (onEvent as IDisposable)?.Dispose();
    }
}
