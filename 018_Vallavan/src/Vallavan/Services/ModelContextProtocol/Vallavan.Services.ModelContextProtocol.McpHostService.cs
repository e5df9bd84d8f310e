/*
 * Runs a Model Context Protocol host whose start and stop are exposed as F# async computations.
 * The interface members either read the shared status, port and provider fields or pass this
 * instance, and the requested port, to step objects in McpHostServiceAsync that hold the start and
 * stop logic.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;
using Serilog;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol;

/// <summary>
///   A mcp host service implementation.
/// </summary>
public sealed partial class McpHostService : IAsyncDisposable, IMcpHostService
{
  internal IMcpWorkspaceProvider workspaceProvider;
  internal ILogger logger;
  internal McpLicenseProvider licenseProvider;
  internal static TimeSpan drainTimeout;

  internal Nito.AsyncEx.AsyncLock sync;

  /// <summary>
  /// IsRunning is true only while this equals Started; any other status reads as not running.
  /// </summary>
  internal McpHostServiceStatus status;
  internal FSharpValueOption<int> activePort;

  internal WebApplication? app;

  /// <summary>
  ///   Creates a new <see cref="McpHostService" />.
  /// </summary>
  /// <param name="workspaceProvider">The workspace provider.</param>
  /// <param name="licenseProvider">The license provider.</param>
  /// <param name="logger">The logger.</param>
  /// <returns>A new <see cref="McpHostService" />.</returns>
  public static IMcpHostService New(
    IMcpWorkspaceProvider workspaceProvider,
    McpLicenseProvider licenseProvider,
    ILogger logger
  ) => new McpHostService(workspaceProvider, licenseProvider, logger);

  // IMcpHostService Methods
  bool IMcpHostService.IsRunning => status == McpHostServiceStatus.Started;

  /// <summary>
  /// Returned as stored, with no check against the current status.
  /// </summary>
  FSharpValueOption<int> IMcpHostService.Port => activePort;

  IMcpWorkspaceProvider IMcpHostService.WorkspaceProvider => workspaceProvider;

  /// <summary>
  /// Delay defers the step, so nothing happens until the returned async is run; calling StartAsync
  /// alone does not start anything.
  /// </summary>
  FSharpAsync<Unit> IMcpHostService.StartAsync(
    int port
  ) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
    new McpHostServiceAsync.AcquireSyncLock(this, port)
  );

  /// <summary>
  /// Deferred the same way as StartAsync; the stop step receives only this instance, with no port.
  /// </summary>
  FSharpAsync<Unit> IMcpHostService.StopAsync() =>
    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
      new McpHostServiceAsync.StopLockAcquire(this)
    );

  // Implementation
  internal string createUrl(int port) => $"http://localhost:{port}";
}
