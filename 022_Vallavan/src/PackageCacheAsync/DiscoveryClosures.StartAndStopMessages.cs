/*
 * Builds the asynchronous start and stop workflows for a WorkspaceDiscoveryAgent as chains of
 * small function objects. Start opens a "WorkspaceDiscoveryAgent.Start" activity and awaits the
 * reactor's Started event. Then, only if the agent's state equals Initial, it sends a Start
 * message carrying a reply channel through the agent's mailbox. Stop opens a
 * "WorkspaceDiscoveryAgent.Stop" activity and sends a Stop message unless the state already equals
 * Stopped. It then awaits the reactor's Stopped event in either case. Steps are joined with
 * AsyncPrimitives.Bind, so a later step runs only after the earlier async succeeds, and each state
 * check reads the agent's state when that step runs, not when the workflow is assembled.
 */
namespace PackageCacheAsync;
internal static partial class DiscoveryClosures {
  internal sealed partial class ReplyMessageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>, Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> {
    /// <summary>
    /// Wraps the reply channel supplied by the mailbox extension in a Start message. The channel's
    /// type lets the answer be either Ok unit or an Error holding an exception.
    /// </summary>
    public override Vallavan.Workspace.WorkspaceDiscoveryAgentMessage Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item) {
      return Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.NewStart(Item);
    }
    /// <summary>
    /// Holds no state, so one shared instance serves every start request instead of allocating a
    /// factory on each call.
    /// </summary>
    internal static readonly ReplyMessageFactory StartMessageFunc = new ReplyMessageFactory();
  }
  /// <summary>
  /// Async body that finishes at once by handing unit to the success continuation of the activation
  /// it receives. F# represents unit as null, hence the null cast.
  /// </summary>
  [System.Serializable]
  internal sealed class SuccessReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal SuccessReturn() {
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
    }
    /// <summary>
    /// Shared singleton; the body keeps no per-call data.
    /// </summary>
    internal static readonly SuccessReturn SuccessReturnFunc = new SuccessReturn();
  }
  /// <summary>
  /// Continuation placed after the Start request. It ignores its unit input and returns an async
  /// that completes immediately with unit, so the start branch ends with a plain unit result.
  /// </summary>
  [System.Serializable]
  internal sealed class UnitAsyncFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal UnitAsyncFactory2() {
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)SuccessReturn.SuccessReturnFunc);
    }
    internal static readonly UnitAsyncFactory2 UnitAsyncFactoryFunc = new UnitAsyncFactory2();
  }
  /// <summary>
  /// Runs computation, then passes its unit result to binder and continues with the async that
  /// binder returns, all within the caller's activation. If computation fails or is cancelled,
  /// binder is not invoked and the failure goes to ctxt's error or cancellation path.
  /// </summary>
  [System.Serializable]
  internal sealed class BindComputation2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    /// <summary>
    /// Both fields are set once in the constructor and only read by Invoke. They are hidden from
    /// debugger views.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindComputation2(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }
  /// <summary>
  /// Second half of the start workflow, invoked with unit only after the Started notification has
  /// completed. The state is read inside Invoke, so the check sees the agent's state at that moment
  /// and not at the time the workflow was built.
  /// </summary>
  [System.Serializable]
  internal sealed class StartIfInitial : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StartIfInitial(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      // Single read of the agent's state; the comparison below uses this one value.
      Vallavan.Workspace.WorkspaceDiscoveryAgentState state = this.Discovery.state;
      Vallavan.Workspace.WorkspaceDiscoveryAgentState initial = Vallavan.Workspace.WorkspaceDiscoveryAgentState.Initial;
      // F# structural equality decides the branch. Example: state Initial sends a Start message,
      // while any other state goes to Zero below, so a repeated start only emits the Started
      // notification.
      if (state.Equals(initial, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)) {
        // Asks the agent's mailbox through the extension method. The Start factory builds the
        // message around a reply channel, and null is passed as None for the TimeSpan option.
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> startRequest = Vallavan.Basis.MailboxProcessorExtensions.__n4dc9f75ee42174fa893e994d<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage, Microsoft.FSharp.Core.Unit>(this.Discovery.agent, (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>, Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>)ReplyMessageFactory.StartMessageFunc, (Microsoft.FSharp.Core.FSharpOption<System.TimeSpan>)null);
        // Drops the request's unit result and ends with an already completed unit async.
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation = UnitAsyncFactory2.UnitAsyncFactoryFunc;
        // Wraps the bind in an async, so the Start request is awaited before the start workflow
        // reports completion.
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>) new BindComputation2(startRequest, continuation));
      }
      // Zero completes with unit and does nothing else, so in this branch start does no more than
      // the notification.
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
  }
  /// <summary>
  /// Binding step for the start body. It runs the Started notification first and only then calls
  /// StartIfInitial with its unit result.
  /// </summary>
  [System.Serializable]
  internal sealed class BindSequence : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindSequence(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }
  /// <summary>
  /// Body run inside the Start activity. It ignores the Activity argument, which StartActivity may
  /// supply as null when no listener samples the source.
  /// </summary>
  [System.Serializable]
  internal sealed class TraceStartedBody : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal TraceStartedBody(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(System.Diagnostics.Activity activity) {
      // Asks the reactor found in the agent's options for the async that reports a Started
      // operation for the WorkspaceDiscoveryAgent event. The reactor is read each time the body
      // runs.
      Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> notifyStarted = this.Discovery.options.reactor.Invoke(Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>.NewStarted(Vallavan.Basis.PrismEvent.WorkspaceDiscoveryAgent));
      // Carries the same agent into the state check that follows the notification.
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> startIfInitial = new StartIfInitial(this.Discovery);
      // Orders notification before the state check and the Start request. If the reactor's async
      // fails, StartIfInitial never runs and no Start message is sent.
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>) new BindSequence(notifyStarted, startIfInitial));
    }
  }
  /// <summary>
  /// Entry function for start: given unit, it returns the traced start workflow.
  /// </summary>
  [System.Serializable]
  internal sealed class StartTracedOperation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StartTracedOperation(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      // StartActivity is evaluated as an argument, so the Internal activity begins when Invoke is
      // called, not when the returned async is run. Using disposes the activity, ending it, once
      // the body completes, fails or is cancelled.
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.Start", System.Diagnostics.ActivityKind.Internal), (Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>)new TraceStartedBody(this.Discovery));
    }
  }
  /// <summary>
  /// Counterpart of ReplyMessageFactory for stopping. It puts the reply channel into a Stop
  /// message, with the same Ok unit or Error exception reply type.
  /// </summary>
  [System.Serializable]
  internal sealed class StopMessageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>, Vallavan.Workspace.WorkspaceDiscoveryAgentMessage> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StopMessageFactory() {
    }
    public override Vallavan.Workspace.WorkspaceDiscoveryAgentMessage Invoke(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item) {
      return Vallavan.Workspace.WorkspaceDiscoveryAgentMessage.NewStop(Item);
    }
    /// <summary>
    /// Holds no state, so one shared instance serves every stop request.
    /// </summary>
    internal static readonly StopMessageFactory StopMessageFunc = new StopMessageFactory();
  }
  /// <summary>
  /// Completes the activation immediately with unit (null), the final step of the stop branch that
  /// sends a message.
  /// </summary>
  [System.Serializable]
  internal sealed class CompletedReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CompletedReturn() {
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
    }
    internal static readonly CompletedReturn CompletedReturnFunc = new CompletedReturn();
  }
  /// <summary>
  /// Continuation after the Stop request. It ignores the unit result and yields the immediately
  /// completing async built from CompletedReturn.
  /// </summary>
  [System.Serializable]
  internal sealed class CompletedAsyncFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CompletedAsyncFactory() {
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)CompletedReturn.CompletedReturnFunc);
    }
    internal static readonly CompletedAsyncFactory CompletedAsyncFunc = new CompletedAsyncFactory();
  }
  /// <summary>
  /// Runs the Stop request and then the completed continuation. A failed request skips the
  /// continuation and surfaces through ctxt.
  /// </summary>
  [System.Serializable]
  internal sealed class BindStopComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindStopComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }
  /// <summary>
  /// Completes at once with unit and ends the Stopped notification stage.
  /// </summary>
  [System.Serializable]
  internal sealed class ZeroReturn : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ZeroReturn() {
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, (Microsoft.FSharp.Core.Unit)null);
    }
    internal static readonly ZeroReturn ZeroReturnFunc = new ZeroReturn();
  }
  /// <summary>
  /// Continuation after the Stopped notification. It discards the unit result and returns an async
  /// that finishes immediately.
  /// </summary>
  [System.Serializable]
  internal sealed class ZeroAsyncFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ZeroAsyncFactory() {
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)ZeroReturn.ZeroReturnFunc);
    }
    internal static readonly ZeroAsyncFactory ZeroAsyncFunc = new ZeroAsyncFactory();
  }
  /// <summary>
  /// Runs the reactor's Stopped async, then ZeroAsyncFactory's async, inside the given activation.
  /// </summary>
  [System.Serializable]
  internal sealed class BindStoppedComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindStoppedComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }
  /// <summary>
  /// Last stage of stop. It is reached through Delay, so the reactor is asked for its Stopped async
  /// only when the sequence gets here, after the stop branch has finished.
  /// </summary>
  [System.Serializable]
  internal sealed class StoppedNotifyBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StoppedNotifyBody(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      // The Stopped event is built whether or not a Stop message was sent. For example, when the
      // state was already Stopped, this still runs after Zero.
      Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> notifyStopped = this.Discovery.options.reactor.Invoke(Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>.NewStopped(Vallavan.Basis.PrismEvent.WorkspaceDiscoveryAgent));
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation = ZeroAsyncFactory.ZeroAsyncFunc;
      // Awaits the notification before the whole stop workflow completes; a failing reactor async
      // ends stop with that error.
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>) new BindStoppedComputation(notifyStopped, continuation));
    }
  }
  /// <summary>
  /// Binder that ignores its unit input and returns the same stored async on every call. It lets an
  /// async that already exists follow another one through Bind.
  /// </summary>
  [System.Serializable]
  internal sealed class ConstantComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantComputation(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2) {
      this.computation2 = computation2;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      // Returns the stored instance itself, so the delay wrapped inside it decides when its work
      // runs.
      return computation2;
    }
  }
  /// <summary>
  /// Runs computation1, then the async that part2 returns. Here it puts the stop branch ahead of
  /// the delayed Stopped notification.
  /// </summary>
  [System.Serializable]
  internal sealed class BindSequenced : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn> {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal BindSequenced(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2) {
      this.computation1 = computation1;
      this.part2 = part2;
    }
    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
      return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, computation1, part2);
    }
  }
  /// <summary>
  /// Body run inside the Stop activity. Unlike start, the message step comes first and the
  /// notification second.
  /// </summary>
  [System.Serializable]
  internal sealed class StopTracedBody : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StopTracedBody(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(System.Diagnostics.Activity activity) {
      Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> stopIfRunning;
      // State is read when Using invokes this body, which is when the stop async runs.
      Vallavan.Workspace.WorkspaceDiscoveryAgentState state = this.Discovery.state;
      Vallavan.Workspace.WorkspaceDiscoveryAgentState stopped = Vallavan.Workspace.WorkspaceDiscoveryAgentState.Stopped;
      Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> continuation;
      Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> result;
      // Only Stopped skips the message; Initial and every other state send Stop. Example: an agent
      // still in Initial is sent a Stop message and is then reported as Stopped.
      if (state.Equals(stopped, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)) {
        // Completes with unit without touching the mailbox.
        result = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      } else {
        // Same mailbox extension as start, with the Stop factory and null passed as None for the
        // TimeSpan option.
        computation = Vallavan.Basis.MailboxProcessorExtensions.__n4dc9f75ee42174fa893e994d<Vallavan.Workspace.WorkspaceDiscoveryAgentMessage, Microsoft.FSharp.Core.Unit>(this.Discovery.agent, (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>>, Vallavan.Workspace.WorkspaceDiscoveryAgentMessage>)StopMessageFactory.StopMessageFunc, (Microsoft.FSharp.Core.FSharpOption<System.TimeSpan>)null);
        // Drops the request's unit result so the branch finishes with unit.
        continuation = CompletedAsyncFactory.CompletedAsyncFunc;
        result = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>) new BindStopComputation(computation, continuation));
      }
      // Both branches have the same unit async type, so either one can go first in the sequence
      // below.
      stopIfRunning = result;
      // Reuses the locals for the notification stage; the stop branch is already held in
      // stopIfRunning. Delay postpones building the reactor call until this stage is reached.
      computation = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>)new StoppedNotifyBody(this.Discovery));
      continuation = new ConstantComputation(computation);
      // If the stop branch fails, the Stopped notification is skipped and the error flows to the
      // caller, while Using still disposes the activity.
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>) new BindSequenced(stopIfRunning, continuation));
    }
  }
  /// <summary>
  /// Entry function for stop. It mirrors StartTracedOperation with the activity name
  /// "WorkspaceDiscoveryAgent.Stop".
  /// </summary>
  [System.Serializable]
  internal sealed class StopTracedOperation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> {
    public Vallavan.Workspace.WorkspaceDiscoveryAgent Discovery;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StopTracedOperation(Vallavan.Workspace.WorkspaceDiscoveryAgent discovery) {
      this.Discovery = discovery;
    }
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unit) {
      // As with start, the activity begins when Invoke is called, and the Stop body's whole run is
      // timed until Using disposes it.
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Diagnostics.Activity, Microsoft.FSharp.Core.Unit>(Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.Stop", System.Diagnostics.ActivityKind.Internal), (Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>)new StopTracedBody(this.Discovery));
    }
  }
  /// <summary>
  /// Returns its int argument unchanged for every input, including zero and negative values.
  /// </summary>
  [System.Serializable]
  internal sealed class IdentityInt : Microsoft.FSharp.Core.FSharpFunc<int, int> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentityInt() {
    }
    public override int Invoke(int x) {
      return x;
    }
    /// <summary>
    /// Shared singleton; the function keeps no state.
    /// </summary>
    internal static readonly IdentityInt IdentityFunc = new IdentityInt();
  }
  [System.Serializable]
  internal sealed partial class EntropyScorer : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Workspace.WorkspaceDiscovery, Vallavan.Workspace.WorkspaceDiscovery, int> {
    /// <summary>
    /// Unit-to-int function captured when the scorer is created. The scorer takes two
    /// WorkspaceDiscovery values and yields an int, and its OptimizedClosures base lets both
    /// arguments be passed in one Invoke call without building an intermediate function.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int> entropy;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal EntropyScorer(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int> entropy) {
      this.entropy = entropy;
    }
  }
}
