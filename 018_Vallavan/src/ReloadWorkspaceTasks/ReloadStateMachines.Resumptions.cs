/*
 * Supplies the resumable steps of a cancellable asynchronous computation that produces a reload
 * result wrapped in McpData.Result. ReloadWorkspaceBody builds the request's own code and runs it
 * inside TryWithResumption, with ExceptionToResumable as the handler for anything it throws. That
 * handler either re-raises a cancellation by awaiting an already-faulted task through
 * AwaitTaskResumption and AwaitResumption, or ends the computation with a failure result through
 * SetResultResumption. Every step takes the state machine by reference and returns a boolean,
 * which under F# resumable code means true when the step ran to its end and false when it
 * suspended. A step suspends only after it has stored its awaiter and its resume function in the
 * machine's ResumptionDynamicInfo. GeneratorResumption builds its code only when the machine
 * reaches it and then runs that code at once.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Protocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace ReloadWorkspaceTasks;

internal static partial class ReloadStateMachines {
  internal sealed partial class AwaitResumption {
    /// <summary>
    /// Resume step for an await: it runs once the awaited task has completed, either immediately or
    /// after a suspension, and it continues the machine with the task's value.
    /// </summary>
    internal bool Invoke(ref Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>> sm) {
      // GetResult rethrows whatever the task faulted with, so a failed or cancelled task surfaces
      // here as an exception and the continuation is never reached.
      McpData.Result<ReloadWorkspaceMcpData.ReloadResult> a = awaiter.contents.GetResult();
      // The continuation maps the value to the next piece of resumable code, which runs on the
      // same machine, so its true or false becomes this step's answer.
      return continuation.Invoke(a).Invoke(ref sm);
    }
  }

  /// <summary>
  /// Await step for a task that yields a reload result: it checks for cancellation, then either
  /// resumes at once or suspends the machine until the awaiter completes.
  /// </summary>
  internal sealed class AwaitTaskResumption {
    /// <summary>
    /// Awaiter of the task being waited on; copies of this struct all refer to the same task.
    /// </summary>
    public System.Runtime.CompilerServices.TaskAwaiter<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> awaiter;

    /// <summary>
    /// Turns the awaited value into the code that runs next; AwaitResumption invokes it after
    /// GetResult succeeds.
    /// </summary>
    public FSharpFunc<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> continuation;

    public AwaitTaskResumption(System.Runtime.CompilerServices.TaskAwaiter<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>> awaiter, FSharpFunc<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> continuation) {
      this.awaiter = awaiter;
      this.continuation = continuation;
    }

    /// <summary>
    /// Returns true or false exactly as the continuation does when the task is already complete,
    /// and returns false when the step has to suspend.
    /// </summary>
    internal bool Invoke(ref Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>> sm) {
      ref IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> data = ref sm.Data;
      // Runs before the awaiter is examined, so a cancelled token throws
      // OperationCanceledException even when the task has already finished.
      data.CancellationToken.ThrowIfCancellationRequested();
      // The awaiter goes into a reference cell because AwaitResumption reads the awaiter from that
      // cell whenever the step resumes.
      FSharpRef<System.Runtime.CompilerServices.TaskAwaiter<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> b = new FSharpRef<System.Runtime.CompilerServices.TaskAwaiter<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>(awaiter);
      // A single resume function serves both paths, so the value is read the same way whether the
      // step continues now or later.
      Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>> continuation0 = new Microsoft.FSharp.Core.CompilerServices.ResumptionFunc<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>>(new ReloadStateMachines.AwaitResumption(continuation, b).Invoke);
      // A task that has already completed needs no suspension, and the step resumes straight away
      // on the same machine.
      if (b.contents.IsCompleted) {
        return continuation0.Invoke(ref sm);
      }
      else {
        // The awaiter is boxed into ResumptionData so that whatever drives the machine can see
        // what it is waiting on, and the resume function is stored next to it.
        sm.ResumptionDynamicInfo.ResumptionData = b.contents;
        sm.ResumptionDynamicInfo.ResumptionFunc = continuation0;
        // False tells the caller that the machine has suspended and has not finished, and that the
        // stored resume function must run once the task completes.
        return false;
      }
    }
  }

  /// <summary>
  /// Final step that ends the computation with a fixed result and awaits nothing.
  /// </summary>
  internal sealed class SetResultResumption {
    public McpData.Result<ReloadWorkspaceMcpData.ReloadResult> value;

    public SetResultResumption(Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult> value) {
      this.value = value;
    }

    /// <summary>
    /// Writes the stored value into the machine's result slot and reports the machine as complete;
    /// the value is not inspected.
    /// </summary>
    internal bool Invoke(ref Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>> sm) {
      // Writing here overwrites any result an earlier step may have set.
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Catch handler for the request body: it maps a thrown exception to the code that runs instead
  /// of the body's remaining steps.
  /// </summary>
  internal sealed class ExceptionToResumable : FSharpFunc<Exception, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> {
    /// <summary>
    /// The handler holds no state, so one shared instance serves every request.
    /// </summary>
    internal static readonly ExceptionToResumable Instance = new ExceptionToResumable();

    internal ExceptionToResumable() {}

    /// <summary>
    /// A cancellation leaves the handler as an exception again, and every other exception becomes a
    /// normal failure result, so callers see a result value only for failures that are not
    /// cancellation.
    /// </summary>
    public override Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>> Invoke(Exception error) {
      System.OperationCanceledException cancellation;
      System.Runtime.CompilerServices.TaskAwaiter<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> awaiter;
      Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> continuation;
      // The check matches OperationCanceledException and any type derived from it, so a
      // TaskCanceledException also takes the cancellation path.
      if ((error as OperationCanceledException) is OperationCanceledException canceled && !ReferenceEquals(null, canceled)) {
        cancellation = canceled;
        // Task.FromException gives a task that has already faulted with this exception, so the
        // await step finds it complete, and GetResult rethrows the same exception with no
        // suspension.
        awaiter = Task.FromException<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>((System.Exception)cancellation).GetAwaiter();
        // The continuation is supplied only to complete the await step, because GetResult throws
        // before the continuation can run.
        continuation = ReloadStateMachines.ResultContinuations.Instance;
        return new Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>(new ReloadStateMachines.AwaitTaskResumption(awaiter, continuation).Invoke);
      }
      else {
        // All other exceptions, including ones from the request's own code after a resumption, end
        // up on this path.
        Exception unexpected = error;
        // The failure carries the detail taken from the exception together with
        // McpError.UnknownError, and it does not depend on the exception's type.
        Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult> fail = McpErrorModule.failureWith<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>(McpErrorModule.detailOf(unexpected), McpError.UnknownError);
        // The failure becomes the machine's result and the machine reports completion, so the
        // exception is not rethrown.
        return new Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>(new ReloadStateMachines.SetResultResumption(fail).Invoke);
      }
    }
  }

  /// <summary>
  /// Puts a catch handler around a piece of resumable code, and the handler stays in effect even
  /// when that code suspends and resumes later.
  /// </summary>
  internal sealed class TryWithResumption {
    public Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>> computation;

    public FSharpFunc<System.Exception, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> catchHandler;

    public TryWithResumption(Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>> computation, FSharpFunc<Exception, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> catchHandler) {
      this.computation = computation;
      this.catchHandler = catchHandler;
    }

    /// <summary>
    /// Returns false while the guarded code is suspended and true when it finishes, whether it
    /// finished normally or through the handler's code.
    /// </summary>
    internal bool Invoke(ref Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>> sm) {
      // TryWithDynamic runs the computation and passes any exception it throws to catchHandler,
      // then runs the code that the handler returns on the same machine.
      return Microsoft.FSharp.Core.CompilerServices.ResumableCode.TryWithDynamic<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>(ref sm, computation, catchHandler);
    }
  }

  /// <summary>
  /// Produces the top-level resumable code for a single reload request from the values that request
  /// captured.
  /// </summary>
  internal sealed class ReloadWorkspaceBody : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> {
    /// <summary>
    /// The six fields are handed to ReloadRequestClosure unchanged each time Invoke runs.
    /// </summary>
    public Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceTool Tool;

    public ModelContextProtocol.Server.RequestContext<CallToolRequestParams> ctx;

    public System.Threading.CancellationToken ct;

    public ReloadWorkspaceMcpData.Request request;

    public Microsoft.FSharp.Core.FSharpOption<ProgressToken> progressToken;

    public Vallavan.Services.ModelContextProtocol.McpHold hold;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over this constructor, which only copies its
    /// arguments into fields.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReloadWorkspaceBody(Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceTool tool, ModelContextProtocol.Server.RequestContext<ModelContextProtocol.Protocol.CallToolRequestParams> ctx, System.Threading.CancellationToken ct, Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.Request request, Microsoft.FSharp.Core.FSharpOption<ModelContextProtocol.Protocol.ProgressToken> progressToken, Vallavan.Services.ModelContextProtocol.McpHold hold) {
      this.Tool = tool;
      this.ctx = ctx;
      this.ct = ct;
      this.request = request;
      this.progressToken = progressToken;
      this.hold = hold;
    }

    /// <summary>
    /// The unit argument is not used; each call builds a new chain of code objects around the
    /// captured request.
    /// </summary>
    public override Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>> Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
      // The generator holds every captured value, so the request's own code is built only when the
      // thunk invoker calls it.
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> generator = new ReloadStateMachines.ReloadRequestClosure(Tool, ctx, ct, request, progressToken, hold);
      // Wrapping the generator defers the request body, so code built from it is created when the
      // machine runs this step and not when the body is constructed.
      Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>> t = new Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>(new ReloadStateMachines.ResumableThunkInvoker(generator).Invoke);
      // ExceptionToResumable.Instance is the handler, so any exception from the request, except
      // cancellation, becomes an UnknownError failure result.
      Microsoft.FSharp.Core.FSharpFunc<Exception, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> g = ExceptionToResumable.Instance;
      // The returned code does nothing until a state machine invokes it.
      return new Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>(new ReloadStateMachines.TryWithResumption(t, g).Invoke);
    }
  }

  /// <summary>
  /// Runs a generator of resumable code when the machine reaches this step, so the code does not
  /// have to exist before that point.
  /// </summary>
  internal sealed class GeneratorResumption {
    public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>>, McpData.Result<ReloadWorkspaceMcpData.ReloadResult>>> generator;

    public GeneratorResumption(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.CompilerServices.ResumableCode<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>, Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>> generator) {
      this.generator = generator;
    }

    /// <summary>
    /// Whatever the generated code returns is returned unchanged, so a suspension inside that code
    /// also suspends this step.
    /// </summary>
    internal bool Invoke(ref Microsoft.FSharp.Core.CompilerServices.ResumableStateMachine<IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData.ReloadResult>>>> sm) {
      // F# represents unit as null, so the null cast is the unit argument, and the code that comes
      // back runs at once on the same machine.
      return generator.Invoke((Microsoft.FSharp.Core.Unit)null).Invoke(ref sm);
    }
  }
}
