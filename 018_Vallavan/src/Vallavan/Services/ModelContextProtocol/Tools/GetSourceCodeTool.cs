/*
 * Starts the get_source_code tool's work as a cancellable task. The method chains four wrappers
 * around one workflow object: the workflow holds this tool and the request, the stepper turns it
 * into resumable code, the runner turns that into a resumption function, and the resumer drives a
 * struct state machine. It then starts that machine through an AsyncTaskMethodBuilder and returns
 * the builder's task. An already cancelled token short-circuits before anything runs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using IcedTasks;
using Microsoft.FSharp.Core.CompilerServices;
using ModelContextProtocol.Server;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol.Data;
using GetSourceCodeMcpData = Vallavan.Services.ModelContextProtocol.Tools.GetSourceCodeMcpData;
using SourceCodeResult = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.GetSourceCodeMcpData.GetSourceCodeResult>;
namespace Vallavan.Services.ModelContextProtocol.Tools;

using SourceCodeMachineData = global::IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<SourceCodeResult, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<SourceCodeResult>>;

/// <summary>
/// The MCP server finds this class's tool methods through the class attribute and builds it with a
/// workspace provider.
/// </summary>
[McpServerToolType] public sealed class GetSourceCodeTool
{
    /// <summary>
    /// Internal rather than private because the workflow built in GetSourceCodeAsync is handed the
    /// tool itself, not the provider.
    /// </summary>
    internal IMcpWorkspaceProvider workspaceProvider;

    public GetSourceCodeTool(IMcpWorkspaceProvider workspaceProvider) => this.workspaceProvider = workspaceProvider;
    
    [McpServerTool(Name = "get_source_code", ReadOnly = true, Destructive = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true, IconSource = "data:image/svg+xml;base64,PHN2ZyB3aWR0aD0iMTYiIGhlaWdodD0iMTYiIHZpZXdCb3g9IjAgMCAxNiAxNiIgZmlsbD0ibm9uZSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIj48cGF0aCBkPSJNOS44MDMwNyAzLjA0MzIyQzEwLjA1NTQgMy4xNTUzNyAxMC4xNjkxIDMuNDUwODUgMTAuMDU2OSAzLjcwMzE5TDYuMDU2OTEgMTIuNzAzMkM1Ljk0NDc1IDEyLjk1NTUgNS42NDkyNyAxMy4wNjkyIDUuMzk2OTMgMTIuOTU3QzUuMTQ0NTkgMTIuODQ0OSA1LjAzMDk0IDEyLjU0OTQgNS4xNDMwOSAxMi4yOTcxTDkuMTQzMDkgMy4yOTcwNkM5LjI1NTI1IDMuMDQ0NzEgOS41NTA3MyAyLjkzMTA3IDkuODAzMDcgMy4wNDMyMlpNNC4zMzIxOCA1LjM3NjQyQzQuNTM4NTcgNS41NTk4OCA0LjU1NzE2IDUuODc1OTIgNC4zNzM3IDYuMDgyMzFMMi42Njg5OCA4LjAwMDEyTDQuMzczNyA5LjkxNzk0QzQuNTU3MTYgMTAuMTI0MyA0LjUzODU3IDEwLjQ0MDQgNC4zMzIxOCAxMC42MjM4QzQuMTI1NzkgMTAuODA3MyAzLjgwOTc1IDEwLjc4ODcgMy42MjYzIDEwLjU4MjNMMS42MjYzIDguMzMyMzFDMS40NTc5IDguMTQyODYgMS40NTc5IDcuODU3MzkgMS42MjYzIDcuNjY3OTRMMy42MjYzIDUuNDE3OTRDMy44MDk3NSA1LjIxMTU1IDQuMTI1NzkgNS4xOTI5NiA0LjMzMjE4IDUuMzc2NDJaTTExLjY2NzggNS4zNzY0MkMxMS44NzQyIDUuMTkyOTYgMTIuMTkwMiA1LjIxMTU1IDEyLjM3MzcgNS40MTc5NEwxNC4zNzM3IDcuNjY3OTRDMTQuNTQyMSA3Ljg1NzM5IDE0LjU0MjEgOC4xNDI4NiAxNC4zNzM3IDguMzMyMzFMMTIuMzczNyAxMC41ODIzQzEyLjE5MDIgMTAuNzg4NyAxMS44NzQyIDEwLjgwNzMgMTEuNjY3OCAxMC42MjM4QzExLjQ2MTQgMTAuNDQwNCAxMS40NDI4IDEwLjEyNDMgMTEuNjI2MyA5LjkxNzk0TDEzLjMzMSA4LjAwMDEyTDExLjYyNjMgNi4wODIzMUMxMS40NDI4IDUuODc1OTIgMTEuNDYxNCA1LjU1OTg4IDExLjY2NzggNS4zNzY0MloiIGZpbGw9IiNDOEM2QzQiLz48L3N2Zz4=")]
    [Description("Reads C/AL source text for an object or a member declaration by Prism Path. Object-level paths (e.g. prism:Table/Customer) return the whole object source; member-level paths (e.g. prism:Table/Customer/Field/No. or prism:Codeunit/Sales-Post/Procedure/PostCustomerEntry) return just that declaration's source plus its offset range within the containing object. Use find_symbols to discover prismPathUri values. Pass includeParentContext=true to also get the owning object's path/kind/name for a member. Returns at most 400 lines per call by default; the response always reports totalLines/returnedLines/hasMore, so a large declaration can be read in successive windows via startFromLine/maxLines.")]
    public System.Threading.Tasks.Task<ModelContextProtocol.Data.McpData.Result<GetSourceCodeMcpData.GetSourceCodeResult>> GetSourceCodeAsync(GetSourceCodeMcpData.Request request, System.Threading.CancellationToken ct)
    {
        // Holds the tool and the request; the wrappers below only adapt it, and the workflow does
        // the actual work.
        var workflow = new GetSourceCodeStateMachines.GetSourceCodeWorkflow(this, request);
        // Each wrapper's Invoke method is passed as a delegate to the next, so the call order at
        // run time runs from the resumer, to the runner, to the stepper, to the workflow.
        var code = new ResumableCode<SourceCodeMachineData, SourceCodeResult>(new GetSourceCodeStateMachines.ResumableGeneratorStepper(workflow).Invoke);
        var resumption = new ResumptionFunc<SourceCodeMachineData>(new GetSourceCodeStateMachines.CodeRunner(code).Invoke);
        ResumptionDynamicInfo<SourceCodeMachineData> resumer = new GetSourceCodeStateMachines.StateMachineResumer(resumption);
        // This check comes after the wrappers are built but before the machine exists. A cancelled
        // call therefore gets a cancelled task and never starts the workflow.
        if (ct.IsCancellationRequested)
            return System.Threading.Tasks.Task.FromCanceled<SourceCodeResult>(ct);

        // The machine is a struct that starts in its default state. Every field it needs is set on
        // this local before it is started.
        var machine = default(ResumableStateMachine<SourceCodeMachineData>);
        // The token and resumer must be assigned before Start, because Start begins running the
        // machine at once and the steps it runs come from this resumer.
        machine.Data.CancellationToken = ct;
        machine.ResumptionDynamicInfo = resumer;
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<SourceCodeResult>.Create();
        // Start runs the machine by reference on the calling thread until its first pending await.
        // Because of that, the task returned below may already be complete.
        machine.Data.MethodBuilder.Start(ref machine);
        return machine.Data.MethodBuilder.Task;
    }
}
