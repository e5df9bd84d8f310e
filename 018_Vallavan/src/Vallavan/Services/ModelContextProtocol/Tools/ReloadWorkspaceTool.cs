/*
 * Starts the reload_workspace tool's work as a cancellable task. The method first normalises its
 * inputs: a missing request becomes an empty one, and the progress token and the hold settings are
 * taken from the request context when one exists. It then wraps a reload body in the same chain of
 * adapters used for resumable code: body, generator resumption, code wrapper and state machine
 * resumer. Finally it starts a struct state machine through an AsyncTaskMethodBuilder and returns
 * that builder's task, unless the token was already cancelled.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using IcedTasks;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Serilog;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol.Data;
using ReloadWorkspaceMcpData = Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData;
using ReloadResultValue = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>;
namespace Vallavan.Services.ModelContextProtocol.Tools;

using ReloadMachineData = global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<ReloadResultValue, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<ReloadResultValue>>;

/// <summary>
/// The MCP server builds this class with a workspace provider and a Serilog logger.
/// </summary>
[McpServerToolType] public sealed class ReloadWorkspaceTool
{
    /// <summary>
    /// Both fields are internal because the reload body receives the tool itself and reads them
    /// from it.
    /// </summary>
    internal IMcpWorkspaceProvider workspaceProvider;
    internal ILogger logger;

    public ReloadWorkspaceTool(IMcpWorkspaceProvider workspaceProvider, ILogger logger)
    {
      this.workspaceProvider = workspaceProvider;
      this.logger = logger;
    }
    
    [McpServerTool(Name = "reload_workspace", ReadOnly = false, Destructive = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true, IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNMyA4QzMgNS4yMzg1OCA1LjIzODU4IDMgOCAzQzkuNjM1MjcgMyAxMS4wODc4IDMuNzg0OTUgMTIuMDAwNSA1SDEwQzkuNzIzODYgNSA5LjUgNS4yMjM4NiA5LjUgNS41QzkuNSA1Ljc3NjE0IDkuNzIzODYgNiAxMCA2SDEyLjg5MDRDMTIuODk3MyA2LjAwMDE0IDEyLjkwNDEgNi4wMDAxNCAxMi45MTEgNkgxM0MxMy4yNzYxIDYgMTMuNSA1Ljc3NjE0IDEzLjUgNS41VjIuNUMxMy41IDIuMjIzODYgMTMuMjc2MSAyIDEzIDJDMTIuNzIzOSAyIDEyLjUgMi4yMjM4NiAxMi41IDIuNVY0LjAzMTM4QzExLjQwMDkgMi43ODYxMyA5Ljc5MjUzIDIgOCAyQzQuNjg2MjkgMiAyIDQuNjg2MjkgMiA4QzIgMTEuMzEzNyA0LjY4NjI5IDE0IDggMTRDMTEuMTMwMSAxNCAxMy42OTk5IDExLjYwMzUgMTMuOTc1NiA4LjU0NDg4QzE0LjAwMDMgOC4yNjk4NSAxMy43OTc1IDguMDI2OCAxMy41MjI1IDguMDAyMDJDMTMuMjQ3NCA3Ljk3NzIzIDEzLjAwNDQgOC4xODAxIDEyLjk3OTYgOC40NTUxMkMxMi43NSAxMS4wMDMgMTAuNjA3OSAxMyA4IDEzQzUuMjM4NTggMTMgMyAxMC43NjE0IDMgOFoiIGZpbGw9IiNGN0JBODAiLz48L3N2Zz4=")]
    [Description("Reloads the workspace from disk, rebuilding the symbol index with fresh metadata. Use this after C/AL source files have been modified on disk. The request body is optional — call with no arguments or with an empty object ({}); pass a 'reason' to record one in the server log. Returns updated workspace statistics and a diff of metrics compared to the previous load. A reload still running after 20 s answers workspace_reloading and carries on; the identical call made while it runs waits for that same reload. When the client opts into the tasks extension, this call returns a task handle immediately and the reload runs in the background — poll the task for the result. Clients that pass a progressToken in the request metadata receive progress notifications while the reload runs.")]
    public System.Threading.Tasks.Task<ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> ReloadWorkspaceAsync(RequestContext<CallToolRequestParams> ctx, System.Threading.CancellationToken ct, ReloadWorkspaceMcpData.Request request = null)
    {
      // The request parameter is optional, so a call with no arguments arrives as null.
      // Substituting a request whose single value is null means the body never sees a null
      // request.
      ReloadWorkspaceMcpData.Request actualRequest = request ?? new(null);
      FSharpOption<ProgressToken> progressToken;
      // The result is an F# option, whose None is null. When there is no context, or the context's
      // progress token is null, the option is None. Otherwise it is Some of the token.
      if (ctx is null)
        progressToken = null;
      else
      {
        // This line assumes that a non-null context always carries Params.
        ProgressToken? rawToken = ctx.Params.ProgressToken;
        progressToken = rawToken is null ? null : FSharpOption<ProgressToken>.Some(rawToken.Value);
      }

      FSharpOption<ProgressToken> actualToken = progressToken;
      // Without a context, the hold uses fixed spans of 20 s and 250 ms; 20 s is the same wait the
      // tool description gives before it answers workspace_reloading. With a context, the hold
      // comes from the context's service provider.
      McpHold hold = (ctx is null ? new McpHold(TimeSpan.FromSeconds(20.0), TimeSpan.FromMilliseconds(250.0)) : McpHold.Of(ctx.Services));
      // The body receives the raw context as well as the token and hold already derived from it,
      // along with the cancellation token.
      var body = new ReloadStateMachines.ReloadWorkspaceBody(this, ctx, ct, actualRequest, actualToken, hold);
      // Each adapter's Invoke method becomes the delegate of the next. At run time the resumer
      // calls the wrapper, the wrapper calls the generator resumption, and that calls the body.
      var code = new ResumableCode<ReloadMachineData, ReloadResultValue>(new ReloadStateMachines.GeneratorResumption(body).Invoke);
      var resumption = new ResumptionFunc<ReloadMachineData>(new ReloadStateMachines.ResumableCodeWrapper(code).Invoke);
      ResumptionDynamicInfo<ReloadMachineData> resumer = new ReloadStateMachines.ReloadStateMachine2(resumption);
      // This check comes before the machine is created, so a cancelled call starts no reload and
      // writes nothing to the log.
      if (ct.IsCancellationRequested)
        return System.Threading.Tasks.Task.FromCanceled<ReloadResultValue>(ct);

      var machine = default(ResumableStateMachine<ReloadMachineData>);
      // The token and resumer must be set before Start, because Start runs the machine right away
      // on this thread up to its first pending await.
      machine.Data.CancellationToken = ct;
      machine.ResumptionDynamicInfo = resumer;
      machine.Data.MethodBuilder = AsyncTaskMethodBuilder<ReloadResultValue>.Create();
      machine.Data.MethodBuilder.Start(ref machine);
      return machine.Data.MethodBuilder.Task;
    }
}
