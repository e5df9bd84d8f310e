/*
 * Holds the workspace snapshot that tools read and the reload status around it, shared between
 * threads through Volatile and Interlocked accesses instead of locks. UpdateSnapshot publishes a
 * new snapshot and then its UTC timestamp, and CloseWorkspace marks the workspace failed before
 * clearing both. Reload progress is only replaced while a progress entry exists, and its percent
 * never moves backwards.
 */
using System;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools;

public sealed partial class McpWorkspaceProvider : IMcpWorkspaceProvider
{
    /// <summary>
    /// Null (None) before the first UpdateSnapshot and again after CloseWorkspace; Snapshot throws
    /// in both states.
    /// </summary>
    internal FSharpOption<WorkspaceSnapshot> snapshot;
    /// <summary>
    /// UTC ticks of the last publish; the default 0 and the value CloseWorkspace writes both read
    /// back as DateTime.MinValue.
    /// </summary>
    internal long snapshotTicks;
    /// <summary>
    /// IsReloading treats exactly 1 as a reload running.
    /// </summary>
    internal int reloading;
    internal object reloadGate;
    internal FSharpOption<WorkspaceReload> runningReload;
    internal FSharpOption<ReloadProgress> reloadProgress;
    internal FSharpOption<string> lastReloadError;
    internal FSharpOption<WorkspaceLoadSettings> loadSettings;
    /// <summary>
    /// Produces the next snapshot or an error string when invoked.
    /// </summary>
    internal FSharpOption<FSharpFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>>> reloader;
    internal WorkspaceAvailability availability;

    public WorkspaceSnapshot Snapshot
    {
        get
        {
            FSharpOption<WorkspaceSnapshot> current = Volatile.Read(ref snapshot);
            if (current != null)
            {
                return current.Value;
            }

            throw new InvalidOperationException("Workspace symbol index has not been loaded yet.");
        }
    }

    /// <summary>
    /// Non-throwing alternative to Snapshot for callers that must handle the unloaded or closed
    /// state.
    /// </summary>
    public FSharpOption<WorkspaceSnapshot> TrySnapshot => Volatile.Read(ref snapshot);

    public DateTime SnapshotTimestamp => new DateTime(Volatile.Read(ref snapshotTicks), DateTimeKind.Utc);

    public bool IsReloading => Volatile.Read(ref reloading) == 1;

    public FSharpOption<WorkspaceLoadSettings> LoadSettings
    {
        get => Volatile.Read(ref loadSettings);
        set => Volatile.Write(ref loadSettings, value);
    }

    public WorkspaceAvailability Availability
    {
        get => Volatile.Read(ref availability);
        set => Volatile.Write(ref availability, value);
    }

    /// <summary>
    /// The snapshot is swapped before the timestamp, so a reader can briefly pair the new snapshot
    /// with the previous time.
    /// </summary>
    public void UpdateSnapshot(WorkspaceSnapshot newSnapshot)
    {
        Interlocked.Exchange(ref snapshot, FSharpOption<WorkspaceSnapshot>.Some(newSnapshot));
        Volatile.Write(ref snapshotTicks, DateTime.UtcNow.Ticks);
    }

    public static string WorkspaceClosedMessage
        => "The workspace this MCP server was serving has been closed.";

    /// <summary>
    /// Availability is set first, so a caller that finds the snapshot gone can already see the
    /// closed message.
    /// </summary>
    public void CloseWorkspace()
    {
        Volatile.Write(ref availability, WorkspaceAvailability.NewFailed(WorkspaceClosedMessage));
        Interlocked.Exchange(ref snapshot, null);
        Volatile.Write(ref snapshotTicks, DateTime.MinValue.Ticks);
    }

    public FSharpOption<FSharpFunc<Unit, FSharpAsync<FSharpResult<WorkspaceSnapshot, string>>>> Reloader
    {
        get => reloader;
        set => reloader = value;
    }

    public static string InitialLoadInProgressMessage
        => "The initial workspace load is still running.";

    public static string ReloadUnsupportedMessage
        => "Reload is not available in this hosting context.";

    public FSharpOption<ReloadProgress> RunningReload => Volatile.Read(ref reloadProgress);

    public FSharpOption<string> LastReloadError => Volatile.Read(ref lastReloadError);

    /// <summary>
    /// Updates only a reload already tracked in reloadProgress; with no entry the report is
    /// dropped. At 40%, a report of 35 is ignored, while 60 replaces both phase and percent; an
    /// entry with no percent accepts any value.
    /// </summary>
    public void ReportReloadProgress(string phase, double percent)
    {
        FSharpOption<ReloadProgress> current = Volatile.Read(ref reloadProgress);
        if (current != null)
        {
            FSharpOption<double> previousPercent = current.Value.percentValue;
            if (previousPercent == null || percent >= previousPercent.Value)
            {
                Volatile.Write(
                    ref reloadProgress,
                    FSharpOption<ReloadProgress>.Some(new ReloadProgress(phase, FSharpOption<double>.Some(percent))));
            }
        }
    }

    /// <summary>
    /// The interface call forwards to the class's own Reload.
    /// </summary>
    WorkspaceReload IMcpWorkspaceProvider.Reload() => Reload();
}
