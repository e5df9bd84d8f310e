using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Runs a tool body written as a resumable computation to a task: each step either completes or
/// leaves an awaiter, and the machine resumes when that awaiter completes.
/// </summary>
internal static class McpTaskRunner
{
    /// <summary>
    /// The token is checked before anything is built, so a body whose token is already cancelled
    /// never runs.
    /// </summary>
    internal static Task<T> run<T>(
        FSharpFunc<Unit, ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>, T>> body,
        CancellationToken ct)
    {
        if (ct.IsCancellationRequested)
            return Task.FromCanceled<T>(ct);
        // The machine is a struct. Start takes it by ref and runs the first step synchronously, so
        // every field must be set before Start is called.
        var machine = default(ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>>);
        // The token goes into the machine data before Start, so the body sees it from its first
        // step.
        machine.Data.CancellationToken = ct;
        // The body runs through dynamic resumption: MoveNext of the machine defers to this
        // object's MoveNext.
        machine.ResumptionDynamicInfo = new Resumption<T>(body);
        machine.Data.MethodBuilder = AsyncTaskMethodBuilder<T>.Create();
        // The task is read only after Start, once the first step has either completed the builder
        // or left it waiting on an awaiter.
        machine.Data.MethodBuilder.Start(ref machine);
        return machine.Data.MethodBuilder.Task;
    }

    sealed class Resumption<T> : ResumptionDynamicInfo<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>>
    {
        /// <summary>
        /// The F# unit value () is passed as null.
        /// </summary>
        internal Resumption(FSharpFunc<Unit, ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>, T>> body)
            : base(new ResumptionFunc<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>>(
                (ref ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>> sm) => body.Invoke(null).Invoke(ref sm)))
        {
        }

        public override void MoveNext(ref ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>> sm)
        {
            Exception error = null;
            try
            {
                // Cleared before each step, so a non-null value after the step can only be an
                // awaiter left by this step. An awaiter from an earlier resumption is never
                // awaited twice.
                sm.ResumptionDynamicInfo.ResumptionData = null;
                if (ResumptionFunc.Invoke(ref sm))
                    sm.Data.MethodBuilder.SetResult(sm.Data.Result);
                else if (sm.ResumptionDynamicInfo.ResumptionData is ICriticalNotifyCompletion awaiter)
                    sm.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref sm);
            }
            catch (Exception ex)
            {
                // A failing step faults the returned task instead of escaping from MoveNext into
                // the builder or the awaiter's callback.
                error = ex;
            }
            if (error != null)
                sm.Data.MethodBuilder.SetException(error);
        }

        /// <summary>
        /// Forwarded as the async builder contract requires, so the builder can hold the boxed
        /// machine.
        /// </summary>
        public override void SetStateMachine(ref ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<T, AsyncTaskMethodBuilder<T>>> sm, IAsyncStateMachine state) =>
            sm.Data.MethodBuilder.SetStateMachine(state);
    }
}

public sealed partial class FindSymbolsTool
{
    internal Task<McpData.Result<SymbolMcpData.FindSymbolsResult>> FindSymbolsBody(SymbolMcpData.Request request, CancellationToken ct) =>
        FindSymbolsWorkflow.FindSymbolsAsync(this, request);
}

internal static class FindObjectDependenciesServices
{
    /// <summary>The find_object_dependencies computation over the provider's workspace, started with the caller's token.</summary>
    internal static FSharpFunc<CancellationToken, Task<McpData.Result<ObjectDependencyMcpData.FindObjectDependenciesResult>>> run(
        IMcpWorkspaceProvider workspaceProvider, ObjectDependencyMcpData.Request request) =>
        FuncConvert.FromFunc<CancellationToken, Task<McpData.Result<ObjectDependencyMcpData.FindObjectDependenciesResult>>>(ct =>
            McpTaskRunner.run(new ComputationHelpers.FindDependenciesEntry(new FindObjectDependenciesTool(workspaceProvider), request, ct), ct));
}

internal static class Query
{
    /// <summary>
    /// Both the entry and the runner get CancellationToken.None here.
    /// </summary>
    internal static Task<McpData.Result<DependencyPathMcpData.FindDependencyPathsResult>> FindDependencyPaths(
        IMcpWorkspaceProvider workspaceProvider, DependencyPathMcpData.Request request) =>
        McpTaskRunner.run(new DependencyPathTasks.FindPathsEntry(new FindDependencyPathsTool(workspaceProvider), request, CancellationToken.None), CancellationToken.None);
}

internal static class CheckObjectSource
{
    internal static Task<McpData.Result<CheckObjectSourceMcpData.CheckObjectSourceResult>> Check(CheckObjectSourceMcpData.Request request) =>
        McpTaskRunner.run(new CheckObjectSourceContinuations.CheckObjectSourceEntry(request), CancellationToken.None);
}

internal static class FindCalleesServices
{
    /// <summary>
    /// maxDepth is accepted only in 1..20.
    /// </summary>
    const int MaxDepthLimit = 20;

    /// <summary>
    /// The find_callees computation: resolves the Prism Path to a procedure or trigger, collects
    /// its call sites (transitively up to maxDepth), and pages the callee tree by target object.
    /// </summary>
    internal static FSharpFunc<CancellationToken, Task<McpData.Result<FindCalleesMcpData.FindCalleesResult>>> run(
        IMcpWorkspaceProvider workspaceProvider, FindCalleesMcpData.Request request) =>
        FuncConvert.FromFunc<CancellationToken, Task<McpData.Result<FindCalleesMcpData.FindCalleesResult>>>(ct =>
            Task.Run(() => find(workspaceProvider, request, ct), ct));

    static McpData.Result<FindCalleesMcpData.FindCalleesResult> find(IMcpWorkspaceProvider workspaceProvider, FindCalleesMcpData.Request request, CancellationToken ct)
    {
        // A null request and an empty path fail the same way, before any workspace access.
        if (request is null || string.IsNullOrEmpty(request.PrismPathUri))
            return McpErrorModule.failure<FindCalleesMcpData.FindCalleesResult>(McpError.MissingRequiredProperty);
        // Without maxDepth the depth is 1, which means direct callees only.
        int maxDepth = request.MaxDepth != null ? request.MaxDepth.Value : 1;
        if (maxDepth < 1 || maxDepth > MaxDepthLimit)
            return McpErrorModule.failureWith<FindCalleesMcpData.FindCalleesResult>($"maxDepth must be between 1 and {MaxDepthLimit}.", McpError.InvalidRequest);
        FSharpOption<WorkspaceSnapshot> snapshotOption = workspaceProvider.TrySnapshot;
        // An F# None option is null. No snapshot means the workspace is reloading.
        if (snapshotOption == null)
            return McpErrorModule.failure<FindCalleesMcpData.FindCalleesResult>(McpError.WorkspaceReloading);
        WorkspaceSnapshot snapshot = snapshotOption.Value;
        // A snapshot can exist without object sources, and callees cannot be found without them.
        if (snapshot.store == null)
            return McpErrorModule.failureWith<FindCalleesMcpData.FindCalleesResult>("Callees need the loaded object sources, which this workspace does not hold.", McpError.WorkspaceLoadFailed);
        McpData.Result<Vallavan.Syntax.PrismPath> parsed = PrismToolServiceHelper.tryParsePrismPath(request.PrismPathUri);
        // A parse failure is returned with its own error and message, only retyped.
        if (parsed is not McpData.Result<Vallavan.Syntax.PrismPath>.Success success)
            return McpErrorModule.castFailure<Vallavan.Syntax.PrismPath, FindCalleesMcpData.FindCalleesResult>(parsed);

        // Line text is on unless turned off. System functions and unresolved calls are off unless
        // turned on.
        bool includeLineText = request.IncludeLineText == null || request.IncludeLineText.Value;
        bool includeSystemFunctions = request.IncludeSystemFunctions != null && request.IncludeSystemFunctions.Value;
        bool includeUnresolved = request.IncludeUnresolved != null && request.IncludeUnresolved.Value;
        var options = new WorkspaceQuery.CalleesQueryOptions(snapshot.symbols, snapshot.store.Value, success.data, includeLineText, includeUnresolved, maxDepth, ct);
        var found = WorkspaceQuery.CalleesQuery.find(options);
        if (found.IsError)
        {
            var error = found.ErrorValue;
            if (error.IsObjectNotFound)
                return McpErrorModule.failureWith<FindCalleesMcpData.FindCalleesResult>($"Object not found in the workspace: {request.PrismPathUri}", McpError.CalObjectNotFound);
            if (error.IsDeclarationNotFound)
                return McpErrorModule.failureWith<FindCalleesMcpData.FindCalleesResult>($"Declaration not found: {request.PrismPathUri}. Use find_symbols to discover a valid declaration-level prismPathUri.", McpError.DeclarationNotFound);
            // Any error other than the two not-found cases is taken as InvalidRequest and carries
            // the query's own message.
            return McpErrorModule.failureWith<FindCalleesMcpData.FindCalleesResult>(((WorkspaceQuery.CalleesQueryError.InvalidRequest)error).Item, McpError.InvalidRequest);
        }

        var sites = found.ResultValue.Sites;
        bool isUnresolved(WorkspaceQuery.CalleeSite s) => s.CalleeDeclaration.Localize is Vallavan.Semantics.SemanticAnalysis.DeclarationReference.UnresolvableReference;
        bool isSystemFunction(WorkspaceQuery.CalleeSite s) =>
            s.CalleeDeclaration.Localize.Tag == Vallavan.Semantics.SemanticAnalysis.DeclarationReference.Tags.SystemFunctionDeclarationReference;
        // Unresolved sites never enter the object tree. System-function sites enter it only when
        // asked for.
        FSharpList<WorkspaceQuery.CalleeSite> resolved = ListModule.OfSeq(sites.Where(s => !isUnresolved(s) && (includeSystemFunctions || !isSystemFunction(s))));
        FSharpList<WorkspaceQuery.CalleeSite> unresolved = ListModule.OfSeq(sites.Where(isUnresolved));

        // Summary output builds object headers only, without per-site detail.
        bool summary = request.OutputFormat != null && request.OutputFormat.Value == FindCalleesMcpData.McpCalleesOutputFormat.Summary;
        FSharpList<FindReferencesMcpData.ObjectNode> objects = summary
            ? FindCalleesHelpers.buildObjectHeaders(resolved, snapshot.symbols)
            : FindCalleesHelpers.buildObjects(resolved, snapshot.symbols, includeLineText);
        // Only the object list is paged. The total is the count before paging, and unresolved
        // calls are never paged.
        PageWindow<int, int> page = McpPagination.resolve(request.Paging);
        return McpData.Result<FindCalleesMcpData.FindCalleesResult>.NewSuccess(new FindCalleesMcpData.FindCalleesResult(
            McpPagination.result(objects.Length, page.Limit, page.Offset),
            McpPagination.apply(page.Limit, page.Offset, objects),
            includeUnresolved ? FSharpOption<FSharpList<FindCalleesMcpData.UnresolvedCallNode>>.Some(FindCalleesHelpers.toUnresolvedNodes(includeLineText, unresolved)) : null,
            maxDepth > 1
                ? FSharpOption<FindCalleesMcpData.ReachabilitySummary>.Some(new FindCalleesMcpData.ReachabilitySummary(
                    FindCalleesHelpers.reachableCountOf(resolved), found.ResultValue.MaxDepthReached, found.ResultValue.CycleCount))
                : null));
    }
}
