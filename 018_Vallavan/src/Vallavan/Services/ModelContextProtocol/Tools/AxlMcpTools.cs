using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core.CompilerServices;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol.Data;
using ListData = IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult>>>;
using ListResult = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ListResourcesMcpData.ListResourcesResult>;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>Entry points that run the tool state machines as tasks.</summary>
internal static class AxlMcpTools
{
    /// <summary>Lists the registered resources; a failure while listing comes back as a failure result.</summary>
    internal static Task<ListResult> listResourcesAsync(CancellationToken ct)
    {
        var code = new ResumableCode<ListData, ListResult>(new ListResourcesStateMachines.GeneratorInvoker(ListResourcesStateMachines.ListResourcesWorkflow.Instance).Invoke);
        var resumption = new ResumptionFunc<ListData>(new ListResourcesStateMachines.CodeRunner(code).Invoke);
        if (ct.IsCancellationRequested)
            return Task.FromCanceled<ListResult>(ct);
        var machine = default(ResumableStateMachine<ListData>);
        machine.Data.CancellationToken = ct;
        machine.ResumptionDynamicInfo = new ListResourcesStateMachines.ListResourcesResumption(resumption);
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<ListResult>.Create();
        machine.Data.MethodBuilder.Start(ref machine);
        return machine.Data.MethodBuilder.Task;
    }
}
