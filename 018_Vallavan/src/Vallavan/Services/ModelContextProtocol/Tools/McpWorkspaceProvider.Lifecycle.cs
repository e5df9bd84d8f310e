using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools;

public sealed partial class McpWorkspaceProvider
{
    public McpWorkspaceProvider()
    {
        reloadGate = new object();
        snapshotTicks = DateTime.MinValue.Ticks;
        availability = WorkspaceAvailability.NewLoading(InitialLoadInProgressMessage, null);
    }

    /// <summary>
    /// Runs the initial load; the workspace is available once it has put a snapshot in place, and
    /// failed when it throws or ends without one.
    /// </summary>
    public async Task RunInitialLoadAsync(FSharpFunc<Unit, Task<Unit>> load)
    {
        Volatile.Write(ref availability, WorkspaceAvailability.NewLoading(InitialLoadInProgressMessage, null));
        try
        {
            await load.Invoke(null);
            Volatile.Write(ref availability, TrySnapshot != null
                ? WorkspaceAvailability.Available
                : WorkspaceAvailability.NewFailed("The initial workspace load ended without a symbol index."));
        }
        catch (Exception ex)
        {
            Volatile.Write(ref availability, WorkspaceAvailability.NewFailed(ex.Message));
        }
    }

    /// <summary>
    /// Starts a reload through the installed reloader, or joins the one already running; the
    /// current snapshot keeps serving until the new one replaces it.
    /// </summary>
    public WorkspaceReload Reload()
    {
        lock (reloadGate)
        {
            if (runningReload != null)
                return runningReload.Value;
            FSharpOption<WorkspaceSnapshot> previous = TrySnapshot;
            if (reloader == null)
                return new WorkspaceReload(previous, Task.FromResult(FSharpResult<WorkspaceSnapshot, string>.NewError(ReloadUnsupportedMessage)));
            if (previous == null)
                return new WorkspaceReload(previous, Task.FromResult(FSharpResult<WorkspaceSnapshot, string>.NewError(InitialLoadInProgressMessage)));
            Volatile.Write(ref reloading, 1);
            Volatile.Write(ref reloadProgress, FSharpOption<ReloadProgress>.Some(new ReloadProgress("starting", FSharpOption<double>.Some(0.0))));
            FSharpFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>> run = reloader.Value;
            var reload = new WorkspaceReload(previous, Task.Run(() => runReload(run)));
            runningReload = FSharpOption<WorkspaceReload>.Some(reload);
            return reload;
        }
    }

    async Task<FSharpResult<WorkspaceSnapshot, string>> runReload(FSharpFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>> run)
    {
        FSharpResult<WorkspaceSnapshot, string> result;
        try
        {
            result = await FSharpAsync.StartAsTask(run.Invoke(null), null, null);
        }
        catch (Exception ex)
        {
            result = FSharpResult<WorkspaceSnapshot, string>.NewError(ex.Message);
        }
        if (result.IsOk)
        {
            UpdateSnapshot(result.ResultValue);
            Volatile.Write(ref availability, WorkspaceAvailability.Available);
            Volatile.Write(ref lastReloadError, null);
        }
        else
        {
            Volatile.Write(ref lastReloadError, FSharpOption<string>.Some(result.ErrorValue));
        }
        lock (reloadGate)
        {
            runningReload = null;
            Volatile.Write(ref reloadProgress, null);
            Volatile.Write(ref reloading, 0);
        }
        return result;
    }
}
