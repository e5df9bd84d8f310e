/*
 * Drives the start and stop of the MCP HTTP server. Both paths run under one async lock, so a
 * start and a stop never interleave. Under that lock, status and activePort move through Starting,
 * Started, Stopping and Stopped. StartAsync and StopAsync return delayed F# computations whose
 * bodies call startCore and stopCore only when they run. A stop gives in-flight requests up to
 * drainTimeout, then disposes the app whatever the outcome.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol;

public sealed partial class McpHostService
{
  /// <summary>
  /// Five seconds is how long stopLocked waits for in-flight requests before the stop token is
  /// cancelled.
  /// </summary>
  static McpHostService() => drainTimeout = TimeSpan.FromSeconds(5);

  internal McpHostService(IMcpWorkspaceProvider workspaceProvider, McpLicenseProvider licenseProvider, ILogger logger)
  {
    this.workspaceProvider = workspaceProvider;
    this.licenseProvider = licenseProvider;
    this.logger = logger;
    // AsyncLock is not reentrant, which is why startCore calls stopLocked directly instead of
    // stopCore while it already holds the lock.
    sync = new Nito.AsyncEx.AsyncLock();
    status = McpHostServiceStatus.Stopped;
    activePort = FSharpValueOption<int>.ValueNone;
  }

  /// <summary>Starts the server on the port unless it is already running there; a running server on another port is stopped first.</summary>
  internal async Task startCore(int port)
  {
    using (await sync.LockAsync())
    {
      // A request for the port already being served is a no-op; any other port goes through a full
      // stop and restart.
      if (status == McpHostServiceStatus.Started && activePort.IsSome && activePort.Value == port)
        return;
      if (app is not null)
        await stopLocked();
      status = McpHostServiceStatus.Starting;
      try
      {
        app = await FSharpAsync.StartAsTask(
          McpHost.startHttpServerAsync(workspaceProvider, createUrl(port), licenseProvider, logger), null, null);
        activePort = FSharpValueOption<int>.NewValueSome(port);
        status = McpHostServiceStatus.Started;
        logger.Information("MCP server listening on {Url}", createUrl(port));
      }
      catch
      {
        app = null;
        activePort = FSharpValueOption<int>.ValueNone;
        status = McpHostServiceStatus.Stopped;
        throw;
      }
    }
  }

  internal async Task stopCore()
  {
    using (await sync.LockAsync())
      await stopLocked();
  }

  /// <summary>Stops the running app, giving in-flight requests up to drainTimeout; the caller holds sync.</summary>
  async Task stopLocked()
  {
    var running = app;
    if (running is null)
      return;
    status = McpHostServiceStatus.Stopping;
    try
    {
      // The token cancels after drainTimeout, so StopAsync cannot wait past it for requests to
      // finish.
      using var drain = new CancellationTokenSource(drainTimeout);
      await running.StopAsync(drain.Token);
    }
    finally
    {
      // Runs even when StopAsync throws or is cancelled, so the app is always disposed and the
      // state reset.
      await running.DisposeAsync();
      app = null;
      activePort = FSharpValueOption<int>.ValueNone;
      status = McpHostServiceStatus.Stopped;
    }
  }

  /// <summary>
  /// Goes through stopCore and so takes the lock; it waits for any start in progress before
  /// stopping.
  /// </summary>
  public ValueTask DisposeAsync() => new ValueTask(stopCore());
}

/// <summary>The delayed bodies of McpHostService.StartAsync and StopAsync.</summary>
internal static class McpHostServiceAsync
{
  internal sealed class AcquireSyncLock : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    internal readonly McpHostService service;
    internal readonly int port;

    internal AcquireSyncLock(McpHostService service, int port)
    {
      this.service = service;
      this.port = port;
    }

    /// <summary>
    /// The body runs only when the delayed async runs, and each run calls startCore anew with the
    /// captured port.
    /// </summary>
    public override FSharpAsync<Unit> Invoke(Unit _) => FSharpAsync.AwaitTask(service.startCore(port));
  }

  internal sealed class StopLockAcquire : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    internal readonly McpHostService service;

    internal StopLockAcquire(McpHostService service) => this.service = service;

    public override FSharpAsync<Unit> Invoke(Unit _) => FSharpAsync.AwaitTask(service.stopCore());
  }
}
