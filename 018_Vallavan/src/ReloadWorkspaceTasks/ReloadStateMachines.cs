/*
 * Builds and runs the steps of a cancellable task that answers a workspace reload tool call with a
 * McpData.Result of ReloadResult. TimedReloadStart composes two pieces in order: a wait loop made
 * of ReloadWhileLoop over a ReloadCallState body, which share a start timestamp and two mutable
 * cells, then a final step that looks at reload.completionTask. If that task has finished,
 * SnapshotAwaitStep awaits its snapshot result and hands it to SnapshotContinuation. Otherwise
 * ResultAssignStep stores a transient-retry failure as the task result. Each Invoke follows the
 * resumable-code convention: true means the code ran to completion, false means the state machine
 * was suspended and will be resumed later.
 */
using System;
using System.Diagnostics;
using System.Linq;
using IcedTasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol.AspNetCore;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Services;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace ReloadWorkspaceTasks
{
  internal static partial
  class ReloadStateMachines
  {
    internal
    sealed partial class SnapshotAwaitStep
    {
      /// <summary>
      /// Awaits the task behind awaiter and then resumes with continuation;
      /// ReloadCompletionWaitStep builds it from reload.completionTask. Cancellation is checked
      /// first, so a cancelled call throws before anything is awaited. When the awaiter has already
      /// completed, resume runs on the current stack and its result is returned directly. Otherwise
      /// the awaiter and resume are stored in ResumptionDynamicInfo and false is returned, so the
      /// driving builder waits on the awaiter and calls resume later.
      /// </summary>
      internal
      bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> sm)
      {
        ref CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> data = ref sm.Data;
        data.CancellationToken.ThrowIfCancellationRequested();

        // The awaiter is boxed in a ref cell that this method and SnapshotAwaitState both hold, so
        // both refer to the same awaiter instance.
        var matchValue = new global::Microsoft.FSharp.Core.FSharpRef<global::System.Runtime.CompilerServices.TaskAwaiter<FSharpResult<WorkspaceSnapshot, string>>>(awaiter);

        global::Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> resume = new global::Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>>(new SnapshotAwaitState(continuation, matchValue).Invoke);

        bool result;

        // Taking the synchronous path when the task is already complete avoids a suspension and a
        // scheduling round-trip.
        if (matchValue.contents.IsCompleted)
        {
          result = resume.Invoke(ref sm);
        }
        else
        {
          // Both ResumptionData and ResumptionFunc must be set before returning false, because the
          // builder reads them to know what to wait on and what to run next. The
          // ICriticalNotifyCompletion cast lets it subscribe without flowing ExecutionContext.
          sm.ResumptionDynamicInfo.ResumptionData = ((global::System.Runtime.CompilerServices.ICriticalNotifyCompletion)matchValue.contents);
          sm.ResumptionDynamicInfo.ResumptionFunc = resume;
          result = false;
        }

        return result;
      }
    }

    /// <summary>
    /// Final step that writes a precomputed result into the state machine and completes at once.
    /// ReloadCompletionWaitStep uses it for the still-reloading failure, so no awaiting is
    /// involved.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags) 6)]
    internal
    sealed class ResultAssignStep
    {
      /// <summary>
      /// The result to publish. It is fixed at construction, so its message and retry hint reflect
      /// the moment ReloadCompletionWaitStep ran, not when the caller observes the task.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable((global::System.Diagnostics.DebuggerBrowsableState) 0)]
      public global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult> value;

      public
      ResultAssignStep(global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult> value)
      {
        this.value = value;
      }

      internal
      bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> sm)
      {
        // Returning true after setting Data.Result tells the builder this code finished
        // synchronously, so the task completes with this value.
        sm.Data.Result = value;
        return true;
      }
    }

    /// <summary>
    /// Decides the call's answer after the wait loop has ended by checking reload.completionTask.
    /// It is invoked lazily through GeneratorRunStep, so the check sees the task's state at that
    /// moment rather than when TimedReloadStart built the steps.
    /// </summary>
    [global::System.Serializable]
    internal
    sealed class ReloadCompletionWaitStep : FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>
    {
      /// <summary>
      /// Tool supplies workspaceProvider, whose running reload progress feeds the retry hint in the
      /// failure branch.
      /// </summary>
      public ReloadWorkspaceTool Tool;

      public global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx;

      public global::System.Threading.CancellationToken Cancellation;

      public FSharpOption<global::ModelContextProtocol.Protocol.ProgressToken> progressToken;

      /// <summary>
      /// hold supplies budgetValue, whose whole seconds appear in the failure message.
      /// </summary>
      public global::Vallavan.Services.ModelContextProtocol.McpHold hold;

      /// <summary>
      /// reload carries completionTask, whose state decides between awaiting the snapshot and
      /// returning a retry failure.
      /// </summary>
      public WorkspaceReload reload;

      /// <summary>
      /// Captures everything both branches need. hold is not passed on to SnapshotContinuation, so
      /// only the failure branch uses it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal
      ReloadCompletionWaitStep(ReloadWorkspaceTool tool, global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx, global::System.Threading.CancellationToken cancellation, FSharpOption<global::ModelContextProtocol.Protocol.ProgressToken> progressToken, global::Vallavan.Services.ModelContextProtocol.McpHold hold, WorkspaceReload reload)
      {
        this.Tool = tool;
        this.ctx = ctx;
        this.Cancellation = cancellation;
        this.progressToken = progressToken;
        this.hold = hold;
        this.reload = reload;
      }

      public override
      global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // Only a finished completionTask leads to the snapshot path. A task still running at this
        // point, even one about to finish, yields the retry failure instead of a further wait.
        if (reload.completionTask.IsCompleted)
        {
          // Because the task is complete, SnapshotAwaitStep will take its synchronous path unless
          // cancellation has been requested, in which case it throws first.
          return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>(new SnapshotAwaitStep(reload.completionTask.GetAwaiter(), new SnapshotContinuation(Tool, ctx, Cancellation, progressToken, reload)).Invoke);
        }
        {
          // RunningReload is an F# option whose None is represented as null, so the type pattern
          // fails for None and running becomes null. With Some, running is the reported
          // percentValue, which is passed to McpHold.RetryAfterSeconds to give the first argument
          // of Retry.Transient.
          var running = Tool.workspaceProvider.RunningReload is FSharpOption<ReloadProgress> progress ? progress.Value.percentValue : null;
          // The failure is tagged WorkspaceReloading, with a transient retry pointing at the
          // status resource, and its detail tells the client to repeat the same call. The seconds
          // shown are the hold budget, not measured time, and the int cast truncates them: a
          // budget of 29.9 s reads "after 29 s". {1} is filled with the same status URI that was
          // given to Retry.Transient.
          var value = McpErrorModule.failureDetailed<ReloadWorkspaceMcpData.ReloadResult>(McpErrorModule.Retry.Transient(McpHold.RetryAfterSeconds(running), "mcp://workspace/symbols/status"), FSharpOption<string>.Some(string.Format("The reload is still running after {0} s and carries on; until it finishes, tools answer from the previous index. Retry the identical call after retryAfterSeconds: while the reload runs, the retry waits for it instead of starting another. '{1}' reports reloadInProgress, and lastReloadError if the reload fails.", (int)hold.budgetValue.TotalSeconds, "mcp://workspace/symbols/status")), McpError.WorkspaceReloading);

          // Wrapping the failure in ResultAssignStep makes the task end with a normal result value
          // rather than an exception.
          return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>(new ResultAssignStep(value).Invoke);
        }
      }
    }

    /// <summary>
    /// Defers building a piece of resumable code until it runs. The generator is called only when
    /// Invoke is reached, and the code it returns is run at once against the same state machine.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags) 6)]
    internal
    sealed class GeneratorRunStep
    {
      /// <summary>
      /// The function that produces the code; TimedReloadStart supplies a ReloadCompletionWaitStep
      /// here.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable((global::System.Diagnostics.DebuggerBrowsableState) 0)]
      public FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> generator;

      public
      GeneratorRunStep(FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> generator)
      {
        this.generator = generator;
      }

      internal
      bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> sm)
      {
        // null is passed as the unit argument, which is how F# represents the unit value. The
        // returned code's completion flag is returned unchanged, so a suspension inside it
        // suspends this step too.
        return generator.Invoke(null).Invoke(ref sm);
      }
    }

    /// <summary>
    /// Sequences two pieces of resumable code: task1 produces no value and task2 produces the final
    /// result.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags) 6)]
    internal
    sealed class CombinedStep
    {
      /// <summary>
      /// Runs first; in TimedReloadStart this is the reload wait loop.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable((global::System.Diagnostics.DebuggerBrowsableState) 0)]
      public global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Microsoft.FSharp.Core.Unit> task1;

      /// <summary>
      /// Runs only after task1 has completed, even when task1 had to suspend and resume; its result
      /// becomes the task's result.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable((global::System.Diagnostics.DebuggerBrowsableState) 0)]
      public global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> task2;

      public
      CombinedStep(global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Microsoft.FSharp.Core.Unit> task1, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> task2)
      {
        this.task1 = task1;
        this.task2 = task2;
      }

      internal
      bool Invoke(ref global::Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> sm)
      {
        // CombineDynamic runs task1 and, if that finishes synchronously, goes straight on to
        // task2. If task1 suspends, it wraps the pending resumption so task2 runs once task1
        // finally completes, which keeps the order across awaits.
        return global::Microsoft.FSharp.Core.CompilerServices.ResumableCode.CombineDynamic(ref sm, task1, task2);
      }
    }

    /// <summary>
    /// Builds the whole body for one reload call: a wait loop, then the completion check, wired to
    /// shared per-call state and combined in that order.
    /// </summary>
    [global::System.Serializable]
    internal
    sealed class TimedReloadStart : FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>
    {
      /// <summary>
      /// These fields are passed through unchanged to both the loop body's ReloadCallState and
      /// ReloadCompletionWaitStep.
      /// </summary>
      public ReloadWorkspaceTool Tool;

      public global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx;

      public global::System.Threading.CancellationToken Cancellation;

      public FSharpOption<global::ModelContextProtocol.Protocol.ProgressToken> progressToken;

      public global::Vallavan.Services.ModelContextProtocol.McpHold hold;

      public WorkspaceReload reload;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal
      TimedReloadStart(ReloadWorkspaceTool tool, global::ModelContextProtocol.Server.RequestContext<global::ModelContextProtocol.Protocol.CallToolRequestParams> ctx, global::System.Threading.CancellationToken cancellation, FSharpOption<global::ModelContextProtocol.Protocol.ProgressToken> progressToken, global::Vallavan.Services.ModelContextProtocol.McpHold hold, WorkspaceReload reload)
      {
        this.Tool = tool;
        this.ctx = ctx;
        this.Cancellation = cancellation;
        this.progressToken = progressToken;
        this.hold = hold;
        this.reload = reload;
      }

      public override
      global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        // Start time in Stopwatch ticks, taken once when the body is built and handed to
        // ReloadCallState, so every loop iteration shares this starting point. Converting it to
        // time needs Stopwatch.Frequency, not TimeSpan ticks.
        var started = global::System.Diagnostics.Stopwatch.GetTimestamp();
        // Mutable cells: budgetSeconds starts at 0 and retryWindow at the hold budget.
        // ReloadCallState and ReloadWhileLoop both hold the same retryWindow cell, so any write by
        // one is visible to the other.
        var budgetSeconds = new global::Microsoft.FSharp.Core.FSharpRef<double>(0d);
        var retryWindow = new global::Microsoft.FSharp.Core.FSharpRef<global::System.TimeSpan>(hold.budgetValue);
        // The loop body, built from ReloadCallState with the call's inputs, the start timestamp
        // and both cells.
        var body = new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Microsoft.FSharp.Core.Unit>(new GeneratorWrapper(new ReloadCallState(Tool, ctx, Cancellation, progressToken, hold, reload, started, budgetSeconds, retryWindow)).Invoke);
        // task1 is the loop over body, given reload and the shared retryWindow cell.
        var task1 = new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Microsoft.FSharp.Core.Unit>(new ReloadWhileLoop(reload, retryWindow, body).Invoke);
        // task2 is wrapped in GeneratorRunStep so that ReloadCompletionWaitStep inspects
        // completionTask only after the loop has ended.
        var task2 = new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>(new GeneratorRunStep(new ReloadCompletionWaitStep(Tool, ctx, Cancellation, progressToken, hold, reload)).Invoke);

        // The loop must run before the completion check; in the reverse order the answer would be
        // decided before any waiting happened.
        return new global::Microsoft.FSharp.Core.CompilerServices.ResumableCode<CancellableTaskBase.CancellableTaskBaseStateMachineData<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder<global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, global::Vallavan.Services.ModelContextProtocol.Data.McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>(new CombinedStep(task1, task2).Invoke);
      }
    }
  }
}
