/*
 * Holds the step objects of a resumable state machine behind the reload_workspace MCP tool.
 * ReloadRequestClosure logs the request, asks the provider for a reload and hands the reload to
 * TimedReloadStart. ReloadWhileLoop then repeats ReloadCallState while the reload is unfinished
 * and the hold window has time left; each turn reports progress and waits for the reload or for
 * one poll interval. SnapshotAwaitState and SnapshotContinuation turn the snapshot outcome into
 * the tool result, which is stored as the machine's result. ReloadStateMachine2 drives MoveNext:
 * it completes the builder when the code finishes, or registers the awaiter that a suspended step
 * left in ResumptionData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using IcedTasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using ModelContextProtocol.Protocol;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Syntax;
using ReloadResultValue = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>;

namespace ReloadWorkspaceTasks;

using ReloadMachineData = IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<ReloadResultValue, AsyncTaskMethodBuilder<ReloadResultValue>>;
using SnapshotOutcome = FSharpResult<WorkspaceSnapshot, string>;

internal static partial class ReloadStateMachines {
  internal sealed partial class AwaitResumption {
    public FSharpFunc<ReloadResultValue, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation;
    /// <summary>
    /// A ref cell, so the awaiter it holds can be replaced after this object has been built.
    /// </summary>
    public FSharpRef<TaskAwaiter<ReloadResultValue>> awaiter;

    public AwaitResumption(FSharpFunc<ReloadResultValue, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation, FSharpRef<TaskAwaiter<ReloadResultValue>> awaiter) {
      this.continuation = continuation;
      this.awaiter = awaiter;
    }
  }

  internal sealed partial class SnapshotAwaitStep {
    /// <summary>
    /// Held directly rather than in a ref cell, unlike the awaiter of SnapshotAwaitState.
    /// </summary>
    public TaskAwaiter<SnapshotOutcome> awaiter;
    public FSharpFunc<SnapshotOutcome, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation;

    public SnapshotAwaitStep(TaskAwaiter<SnapshotOutcome> awaiter, FSharpFunc<SnapshotOutcome, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation) {
      this.awaiter = awaiter;
      this.continuation = continuation;
    }
  }

  /// <summary>Resumes after the snapshot await: reads the outcome and runs the continuation's step.</summary>
  internal sealed class SnapshotAwaitState {
    public FSharpFunc<SnapshotOutcome, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation;
    public FSharpRef<TaskAwaiter<SnapshotOutcome>> awaiter;

    public SnapshotAwaitState(FSharpFunc<SnapshotOutcome, ResumableCode<ReloadMachineData, ReloadResultValue>> continuation, FSharpRef<TaskAwaiter<SnapshotOutcome>> awaiter) {
      this.continuation = continuation;
      this.awaiter = awaiter;
    }

    /// <summary>
    /// GetResult rethrows the exception of a faulted snapshot task; the exception then propagates
    /// out of the step to the catch in MoveNext, which faults the builder's task.
    /// </summary>
    internal bool Invoke(ref ResumableStateMachine<ReloadMachineData> sm) =>
      continuation.Invoke(awaiter.contents.GetResult()).Invoke(ref sm);
  }

  /// <summary>Stores an awaited result as the machine's result.</summary>
  internal sealed class ResultContinuations : FSharpFunc<ReloadResultValue, ResumableCode<ReloadMachineData, ReloadResultValue>> {
    /// <summary>
    /// The class has no state, so a single shared instance serves every reload.
    /// </summary>
    internal static readonly ResultContinuations Instance = new ResultContinuations();

    public override ResumableCode<ReloadMachineData, ReloadResultValue> Invoke(ReloadResultValue value) =>
      new ResumableCode<ReloadMachineData, ReloadResultValue>(new SetResultResumption(value).Invoke);
  }

  /// <summary>Asks the generator for its code only when the machine runs it.</summary>
  internal sealed class ResumableThunkInvoker {
    public FSharpFunc<Unit, ResumableCode<ReloadMachineData, ReloadResultValue>> generator;

    public ResumableThunkInvoker(FSharpFunc<Unit, ResumableCode<ReloadMachineData, ReloadResultValue>> generator) => this.generator = generator;

    /// <summary>
    /// null is the F# unit value; the generator is called each time the machine reaches this step,
    /// so its code is built at that moment rather than at construction.
    /// </summary>
    internal bool Invoke(ref ResumableStateMachine<ReloadMachineData> sm) => generator.Invoke(null).Invoke(ref sm);
  }

  /// <summary>Same as ResumableThunkInvoker for a step that yields no value (the wait-loop body).</summary>
  internal sealed class GeneratorWrapper {
    public FSharpFunc<Unit, ResumableCode<ReloadMachineData, Unit>> generator;

    public GeneratorWrapper(FSharpFunc<Unit, ResumableCode<ReloadMachineData, Unit>> generator) => this.generator = generator;

    /// <summary>
    /// The same deferral as ResumableThunkInvoker, applied to the unit-valued loop body.
    /// </summary>
    internal bool Invoke(ref ResumableStateMachine<ReloadMachineData> sm) => generator.Invoke(null).Invoke(ref sm);
  }

  /// <summary>Runs the whole resumable code as the machine's resumption function.</summary>
  internal sealed class ResumableCodeWrapper {
    public ResumableCode<ReloadMachineData, ReloadResultValue> code;

    public ResumableCodeWrapper(ResumableCode<ReloadMachineData, ReloadResultValue> code) => this.code = code;

    internal bool Invoke(ref ResumableStateMachine<ReloadMachineData> sm) => code.Invoke(ref sm);
  }

  /// <summary>Drives the reload machine: completes the builder, resumes on the stored awaiter, or faults the task.</summary>
  internal sealed class ReloadStateMachine2 : ResumptionDynamicInfo<ReloadMachineData> {
    internal ReloadStateMachine2(ResumptionFunc<ReloadMachineData> resumptionFunc) : base(resumptionFunc) {}

    /// <summary>
    /// ResumptionFunc returns true when the code has run to its end, so sm.Data.Result is final. It
    /// returns false when a step has suspended; in that case the step has stored an awaiter, and
    /// the builder calls MoveNext again once that awaiter completes.
    /// </summary>
    public override void MoveNext(ref ResumableStateMachine<ReloadMachineData> sm) {
      Exception error = null;
      try {
        // Cleared before each run, so an awaiter left by an earlier suspension is never registered
        // twice.
        sm.ResumptionDynamicInfo.ResumptionData = null;
        if (ResumptionFunc.Invoke(ref sm)) {
          sm.Data.MethodBuilder.SetResult(sm.Data.Result);
        }
        else if (sm.ResumptionDynamicInfo.ResumptionData is ICriticalNotifyCompletion awaiter) {
          // Registers the machine for resumption; a false return with no awaiter stored registers
          // nothing.
          sm.Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref sm);
        }
      }
      catch (Exception ex) {
        // Any exception from a step, including the OperationCanceledException from
        // ThrowIfCancellationRequested, goes to the builder instead of escaping MoveNext; the
        // builder puts the task in the Canceled state for that exception type.
        error = ex;
      }
      if (error != null) {
        sm.Data.MethodBuilder.SetException(error);
      }
    }

    public override void SetStateMachine(ref ResumableStateMachine<ReloadMachineData> sm, IAsyncStateMachine state) =>
      sm.Data.MethodBuilder.SetStateMachine(state);
  }

  /// <summary>Starts the reload for one request, then hands over to the timed wait.</summary>
  internal sealed class ReloadRequestClosure : FSharpFunc<Unit, ResumableCode<ReloadMachineData, ReloadResultValue>> {
    public ReloadWorkspaceTool Tool;
    public global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx;
    public CancellationToken ct;
    public ReloadWorkspaceMcpData.Request request;
    public FSharpOption<ProgressToken> progressToken;
    /// <summary>
    /// Supplies the wait budget and the poll interval that the wait loop reads.
    /// </summary>
    public McpHold hold;

    internal ReloadRequestClosure(ReloadWorkspaceTool tool, global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx, CancellationToken ct, ReloadWorkspaceMcpData.Request request, FSharpOption<ProgressToken> progressToken, McpHold hold) {
      Tool = tool;
      this.ctx = ctx;
      this.ct = ct;
      this.request = request;
      this.progressToken = progressToken;
      this.hold = hold;
    }

    public override ResumableCode<ReloadMachineData, ReloadResultValue> Invoke(Unit unitVar) {
      // A null request and an absent reason are handled alike: both log the message without a
      // reason.
      string reason = request is not null && FSharpOption<string>.get_IsSome(request.Reason) ? request.Reason.Value : null;
      if (reason is null) {
        Tool.logger?.Information("reload_workspace requested");
      }
      else {
        Tool.logger?.Information("reload_workspace requested: {Reason}", reason);
      }
      // A reload that is already running is joined by the provider rather than started twice.
      WorkspaceReload reload = Tool.workspaceProvider.Reload();
      // The reload handle is passed on to TimedReloadStart, and the wait and the result steps work
      // from that handle.
      return new ResumableCode<ReloadMachineData, ReloadResultValue>(new GeneratorRunStep(new TimedReloadStart(Tool, ctx, ct, progressToken, hold, reload)).Invoke);
    }
  }

  /// <summary>Turns the finished reload into the tool result: counts per kind and the change against the previous snapshot.</summary>
  internal sealed class SnapshotContinuation : FSharpFunc<SnapshotOutcome, ResumableCode<ReloadMachineData, ReloadResultValue>> {
    public ReloadWorkspaceTool Tool;
    public global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx;
    public CancellationToken Cancellation;
    public FSharpOption<ProgressToken> progressToken;
    public WorkspaceReload reload;

    internal SnapshotContinuation(ReloadWorkspaceTool tool, global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx, CancellationToken cancellation, FSharpOption<ProgressToken> progressToken, WorkspaceReload reload) {
      Tool = tool;
      this.ctx = ctx;
      Cancellation = cancellation;
      this.progressToken = progressToken;
      this.reload = reload;
    }

    /// <summary>
    /// Folds the parsed objects into an immutable map; for example, three tables and one codeunit
    /// give {Table:3, Codeunit:1}. Types without any objects get no entry at all rather than a 0.
    /// </summary>
    static FSharpMap<ObjectType, int> countByKind(WorkspaceSnapshot snapshot) {
      var counts = MapModule.Empty<ObjectType, int>();
      foreach (ObjectReference oref in snapshot.symbols.ParsedObjects) {
        counts = counts.Add(oref.Type, counts.TryFind(oref.Type) is { } found ? found.Value + 1 : 1);
      }
      return counts;
    }

    public override ResumableCode<ReloadMachineData, ReloadResultValue> Invoke(SnapshotOutcome outcome) {
      ReloadResultValue value;
      // An error outcome is logged and mapped to WorkspaceLoadFailed, and no counts or diff are
      // computed for it.
      if (outcome.IsError) {
        Tool.logger?.Warning("reload_workspace failed: {Error}", outcome.ErrorValue);
        value = McpErrorModule.failureWith<ReloadWorkspaceMcpData.ReloadResult>(outcome.ErrorValue, McpError.WorkspaceLoadFailed);
      }
      else {
        WorkspaceSnapshot snapshot = outcome.ResultValue;
        FSharpMap<ObjectType, int> counts = countByKind(snapshot);
        int total = counts.Values.Sum();
        FSharpOption<ReloadWorkspaceMcpData.DiffMetrics> diff = null;
        // A diff is built only when the reload has a previous snapshot; otherwise diff stays None.
        if (FSharpOption<WorkspaceSnapshot>.get_IsSome(reload.previousSnapshot)) {
          FSharpMap<ObjectType, int> before = countByKind(reload.previousSnapshot.Value);
          var deltas = MapModule.Empty<ObjectType, int>();
          // The union of both key sets keeps kinds that have vanished: before {Table:5, Page:2}
          // and now {Table:7} give deltas {Table:+2, Page:-2}, and any kind whose delta is zero is
          // left out.
          foreach (ObjectType kind in counts.Keys.Union(before.Keys)) {
            int delta = (counts.TryFind(kind) is { } now ? now.Value : 0) - (before.TryFind(kind) is { } was ? was.Value : 0);
            if (delta != 0) deltas = deltas.Add(kind, delta);
          }
          // The total change is the difference of the two sums, so the example above gives 7 - 7 =
          // 0 even though the per-kind deltas are non-zero.
          diff = FSharpOption<ReloadWorkspaceMcpData.DiffMetrics>.Some(new ReloadWorkspaceMcpData.DiffMetrics(total - before.Values.Sum(), ReloadWorkspaceMcpData.toObjectKindCounts(deltas)));
        }
        value = McpData.Result<ReloadWorkspaceMcpData.ReloadResult>.NewSuccess(new ReloadWorkspaceMcpData.ReloadResult(
          total, ReloadWorkspaceMcpData.builtInObjectCount(snapshot), ReloadWorkspaceMcpData.toObjectKindCounts(counts), diff));
      }
      // The computed value becomes the machine's result through ResultAssignStep.
      return new ResumableCode<ReloadMachineData, ReloadResultValue>(new ResultAssignStep(value).Invoke);
    }
  }

  /// <summary>Loops while the reload runs and the hold budget has time left.</summary>
  internal sealed class ReloadWhileLoop {
    public WorkspaceReload reload;
    public FSharpRef<TimeSpan> retryWindow;
    public ResumableCode<ReloadMachineData, Unit> body;

    public ReloadWhileLoop(WorkspaceReload reload, FSharpRef<TimeSpan> retryWindow, ResumableCode<ReloadMachineData, Unit> body) {
      this.reload = reload;
      this.retryWindow = retryWindow;
      this.body = body;
    }

    internal bool Invoke(ref ResumableStateMachine<ReloadMachineData> sm) {
      WorkspaceReload r = reload;
      FSharpRef<TimeSpan> window = retryWindow;
      // The condition captures the ref cell itself, not its current value, so each check reads the
      // window that afterWait last wrote. The loop stops once the reload completes or the window
      // reaches zero or below.
      var condition = FuncConvert.FromFunc<Unit, bool>(_ => !r.completionTask.IsCompleted && window.contents > TimeSpan.Zero);
      return ResumableCode.WhileDynamic(ref sm, condition, body);
    }
  }

  /// <summary>
  /// One turn of the wait loop: reports progress to a client that sent a token, waits for the reload or one poll
  /// interval, then shrinks the remaining window.
  /// </summary>
  internal sealed class ReloadCallState : FSharpFunc<Unit, ResumableCode<ReloadMachineData, Unit>> {
    public ReloadWorkspaceTool Tool;
    public global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx;
    public CancellationToken Cancellation;
    public FSharpOption<ProgressToken> progressToken;
    public McpHold hold;
    public WorkspaceReload reload;
    /// <summary>
    /// A Stopwatch timestamp, so that Stopwatch.GetElapsedTime can measure the time since the wait
    /// began.
    /// </summary>
    public long started;
    public FSharpRef<double> budgetSeconds;
    public FSharpRef<TimeSpan> retryWindow;

    internal ReloadCallState(ReloadWorkspaceTool tool, global::ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx, CancellationToken cancellation, FSharpOption<ProgressToken> progressToken, McpHold hold, WorkspaceReload reload, long started, FSharpRef<double> budgetSeconds, FSharpRef<TimeSpan> retryWindow) {
      Tool = tool;
      this.ctx = ctx;
      Cancellation = cancellation;
      this.progressToken = progressToken;
      this.hold = hold;
      this.reload = reload;
      this.started = started;
      this.budgetSeconds = budgetSeconds;
      this.retryWindow = retryWindow;
    }

    void reportProgress() {
      // Nothing is sent without a server or a progress token, or (checked next) when the provider
      // reports no running reload.
      if (ctx?.Server is null || !FSharpOption<ProgressToken>.get_IsSome(progressToken)) return;
      FSharpOption<ReloadProgress> running = Tool.workspaceProvider.RunningReload;
      if (!FSharpOption<ReloadProgress>.get_IsSome(running)) return;
      ReloadProgress progress = running.Value;
      var notification = new global::ModelContextProtocol.ProgressNotificationValue {
        // Without a percentage, progress is 0 and Total is left null, so the notification carries
        // no scale.
        Progress = FSharpOption<double>.get_IsSome(progress.percentValue) ? (float)progress.percentValue.Value : 0f,
        Total = FSharpOption<double>.get_IsSome(progress.percentValue) ? 100f : null,
        Message = progress.phaseName
      };
      // The ContinueWith observes an asynchronous fault so it does not go unobserved, while the
      // catch handles a call that throws synchronously.
      try {
        // Progress is advisory: a failed notification must not fail the reload call.
        ctx.Server.NotifyProgressAsync(progressToken.Value, notification, null, Cancellation)
          .ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
      }
      catch (Exception ex) {
        Tool.logger?.Debug(ex, "reload_workspace progress notification failed");
      }
    }

    /// <summary>
    /// Elapsed time is measured from the start of the whole wait, not from this turn: with a 30 s
    /// budget and 12.5 s elapsed, budgetSeconds becomes 12.5 and the window 17.5 s. The true result
    /// ends the turn, so the loop checks its condition again.
    /// </summary>
    bool afterWait(ref ResumableStateMachine<ReloadMachineData> sm) {
      double elapsed = Stopwatch.GetElapsedTime(started).TotalSeconds;
      budgetSeconds.contents = elapsed;
      retryWindow.contents = hold.budgetValue - TimeSpan.FromSeconds(elapsed);
      return true;
    }

    bool step(ref ResumableStateMachine<ReloadMachineData> sm) {
      // Cancellation is checked at the start of each turn, before any progress report is sent or
      // any wait begins.
      sm.Data.CancellationToken.ThrowIfCancellationRequested();
      reportProgress();
      TimeSpan remaining = retryWindow.contents;
      // The wait is the shorter of the poll interval and the remaining window, so the last turn
      // never goes past the budget: with a 2 s interval and 0.5 s left, the wait is 0.5 s. A
      // window that is already negative is clamped to a zero wait.
      TimeSpan poll = hold.pollIntervalValue < remaining ? hold.pollIntervalValue : remaining;
      if (poll < TimeSpan.Zero) poll = TimeSpan.Zero;
      // The task from WhenAny completes without throwing whichever task finishes first, so a
      // faulted reload or a cancelled delay does not raise an exception at this point.
      Task waited = Task.WhenAny(reload.completionTask, Task.Delay(poll, sm.Data.CancellationToken));
      TaskAwaiter awaiter = waited.GetAwaiter();
      // When the wait has already finished, the turn completes synchronously without suspending.
      if (awaiter.IsCompleted) {
        return afterWait(ref sm);
      }
      // Suspends the machine: MoveNext registers this awaiter, and on resumption afterWait runs
      // instead of step.
      sm.ResumptionDynamicInfo.ResumptionData = awaiter;
      sm.ResumptionDynamicInfo.ResumptionFunc = new ResumptionFunc<ReloadMachineData>(afterWait);
      return false;
    }

    public override ResumableCode<ReloadMachineData, Unit> Invoke(Unit unitVar) =>
      new ResumableCode<ReloadMachineData, Unit>(step);
  }
}
