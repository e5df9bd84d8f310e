/*
 * Runs the discovery agent's mailbox loop as a chain of F# async closures. MessageLoopRunner
 * repeats ReceiveLoopBody while IsNotStoppedCheck holds, then logs the exit. Each pass receives
 * one message and hands it to MessageLoopHandler, which logs it and then defers to
 * MessageDispatcher. MessageDispatcher checks the agent state again and routes the message to a
 * handler inside its own telemetry Activity. The ProcessDependencies route raises
 * ModuleDiscoveryCompleted, then resolves the collected discoveries under a recovery step. Every
 * closure receives the same discoveryMap, cancellation objects, inbox and dataflow blocks by
 * reference, so state written while handling one message is visible to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
namespace PackageCacheAsync {
  internal static partial class DiscoveryClosures {
    internal sealed partial class DiscoveryMapContinuation : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// Runs as the binder after the ModuleDiscoveryCompleted trigger, ignoring its unit result.
      /// Each call builds fresh lazies and a fresh resolve step, so a later ProcessDependencies
      /// message gets its own single-run completion and stop.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg30) {
        // Both thunks are wrapped in Lazy so completion and stop run at most once each, whichever
        // path of the recovery step forces them first.
        Lazy<Unit> completeDiscovery = LazyExtensions.Create<Unit>(new CompleteDiscoveryThunk(this.@this));
        // Creating the Lazy does not force it. Neither thunk runs here; only the resolve or
        // recovery step decides which to force.
        Lazy<Unit> stopDiscovery = LazyExtensions.Create<Unit>(new StopDiscoveryThunk(this.@this));
        // Delay postpones constructing and invoking ResolveDiscoveriesContinuation until the outer
        // step starts it. An exception thrown while it builds its work then surfaces inside the
        // async, where the wrapping step can see it.
        FSharpAsync<Unit> resolveDiscoveries = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ResolveDiscoveriesContinuation(this.@this, cancelCts, discoveryMap, handleProcessDependenciesActivity, completeDiscovery, stopDiscovery));
        // The resolve work runs inside a try-with step that shares the same lazies and cancelCts,
        // so a failure during resolution can still stop discovery and cancel once rather than
        // twice.
        return AsyncPrimitives.MakeAsync<Unit>(new RecoveryTryWithStep(this.@this, cancelCts, handleProcessDependenciesActivity, completeDiscovery, stopDiscovery, resolveDiscoveries));
      }
    }
    /// <summary>
    /// A one-shot bind used by ProcessDependenciesHandler: it runs the event trigger first and then
    /// the discovery-map continuation with its unit result.
    /// </summary>
    [Serializable]
    internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCode]
      internal AsyncBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // ctxt carries the outer async's cancellation token and continuations into both halves. If
        // computation faults or is cancelled, binder is never called.
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }
    [Serializable]
    internal sealed partial class ProcessDependenciesHandler : FSharpFunc<Activity, FSharpAsync<Unit>> {
      /// <summary>
      /// The agent whose onDiscovery event is raised and whose state is handed on to the resolve
      /// step.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      /// <summary>
      /// Passed on unchanged, so this path and the Stop path share one Lazy and cancellation
      /// happens at most once.
      /// </summary>
      public Lazy<Unit> cancelCts;
      /// <summary>
      /// The same dictionary that OnDiscovery messages fill. It holds whatever was recorded by
      /// messages handled before this one.
      /// </summary>
      public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProcessDependenciesHandler(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap)
      {
          this.@this = @this;
          this.cancelCts = cancelCts;
          this.discoveryMap = discoveryMap;
      }
      /// <summary>
      /// The Activity is the span MessageDispatcher opened with Using. It is passed on so the
      /// resolve and recovery steps work under that span, which is disposed only after they finish.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Activity handleProcessDependenciesActivity) {
        // The ModuleDiscoveryCompleted event is raised and awaited before the discovery map is
        // read, so subscribers see module discovery as finished before dependency resolution
        // begins.
        var startImmediate = this.@this.onDiscovery.TriggerAsync(WorkspaceDiscovery.ModuleDiscoveryCompleted, null);
        // Built now but inert: it runs only when the bind invokes it after the trigger's async
        // completes.
        FSharpFunc<Unit, FSharpAsync<Unit>> binder = (new DiscoveryMapContinuation(this.@this, cancelCts, discoveryMap, handleProcessDependenciesActivity));
        // If the trigger's async throws, the map continuation is skipped and the failure reaches
        // the enclosing Using, which still disposes the span.
        return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep(startImmediate, binder));
      }
    }
    [Serializable]
    internal sealed partial class MessageDispatcher : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// The agent whose state decides whether the message is handled at all.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      /// <summary>
      /// Only the Start branch uses cts.
      /// </summary>
      public CancellationTokenSource cts;
      public Lazy<Unit> cancelCts;
      /// <summary>
      /// Only the Start branch uses keyComparer.
      /// </summary>
      public IEqualityComparer<FilePath> keyComparer;
      public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
      public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
      /// <summary>
      /// The module and package dataflow blocks are passed only to the Start branch. The other
      /// branches do not receive them.
      /// </summary>
      public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
      public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
      /// <summary>
      /// The one message this dispatcher handles. A new dispatcher is built for every received
      /// message.
      /// </summary>
      public WorkspaceDiscoveryAgentMessage msg;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MessageDispatcher(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock, WorkspaceDiscoveryAgentMessage msg)
      {
          // Assigned only in this constructor, so a dispatcher stays tied to the state and message
          // it was built with.
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
          this.msg = msg;
      }
      /// <summary>
      /// Runs through Delay from MessageLoopHandler, once per message, when the sequenced bind
      /// reaches it.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // The state is checked again here although MessageLoopHandler already checked it; a
        // message the current state cannot handle is dropped without a reply, so callers of Start
        // or Stop waiting on a reply channel will not get one.
        if (!this.@this.state.CanProcess(msg)) return (ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
        // Type patterns are tested in order. The default branch catches every case not listed
        // above it, so the order of the cases matters.
        switch (msg) {
          case WorkspaceDiscoveryAgentMessage.Start start: {
              // The reply channel goes only to StartDiscoveryActivity; this is the only place in
              // the chain where the Start sender can be answered.
              var replyChannel = start.item;
              // Each branch opens its own Activity through Using, so the span is disposed when
              // that handler's async completes or fails, not when the switch returns.
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.HandleMessage.Start", ActivityKind.Internal), new StartDiscoveryActivity(this.@this, cts, cancelCts, keyComparer, inbox, processModuleBlock, processPackageBlock, replyChannel));
            }
          // Stop needs only cancelCts and its reply channel. Cancellation goes through the shared
          // Lazy, so a repeated Stop cannot cancel twice.
          case WorkspaceDiscoveryAgentMessage.Stop stop: {
              var replyChannel = stop.item;
              // The reply is sent from inside ReplyStopAsync, so it happens within the Stop span.
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.HandleMessage.Stop", ActivityKind.Internal), new ReplyStopAsync(this.@this, cancelCts, replyChannel));
            }
          case WorkspaceDiscoveryAgentMessage.CriticalDataflowError criticalError: {
              // The exception comes from the dataflow side. It is handed to LogAndStopFailure, and
              // no reply channel is involved.
              var ex = criticalError.item;
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.HandleMessage.CriticalDataflowError", ActivityKind.Internal), new LogAndStopFailure(this.@this, ex));
            }
          // OnDiscovery only records a find into discoveryMap; resolution happens later, when the
          // process-dependencies message arrives and reads the accumulated map.
          case WorkspaceDiscoveryAgentMessage.OnDiscovery onDiscovery: {
              var path = onDiscovery.item1;
              var discovery = onDiscovery.item2;
              // The path and discovery are the pair posted by a parse or extraction closure.
              // HandleDiscoveryActivity receives discoveryMap so it can record the entry under
              // that path.
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.HandleMessage.OnDiscovery", ActivityKind.Internal), new HandleDiscoveryActivity(this.@this, discoveryMap, path, discovery));
            }
          // Any message that is not Start, Stop, CriticalDataflowError or OnDiscovery is treated
          // as the request to process dependencies; adding a new message case without a branch
          // here would route it to dependency processing.
          default: {
              // A new handler is built for each such message, so every ProcessDependencies request
              // resolves again from the map as it stands at that moment.
              return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.HandleMessage.ProcessDependencies", ActivityKind.Internal), new ProcessDependenciesHandler(this.@this, cancelCts, discoveryMap));
            }
        }
      }
    }
    /// <summary>
    /// Ignores its unit argument and returns the computation built earlier, so the dispatcher async
    /// is created once per message and only started by the bind.
    /// </summary>
    [Serializable]
    internal sealed class DeferredHandleComputation : FSharpFunc<Unit, FSharpAsync<Unit>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [System.Diagnostics.DebuggerNonUserCode]
      internal DeferredHandleComputation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return (computation2);
      }
    }
    /// <summary>
    /// Runs computation1, an empty Zero step, and then calls part2 to get the dispatcher async.
    /// </summary>
    [Serializable]
    internal sealed class SequencedHandleComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
      [System.Diagnostics.DebuggerNonUserCode]
      internal SequencedHandleComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // An exception from computation1 would skip part2. With Zero as the first step, part2 is
        // reached unless the async is cancelled.
        return AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    }
    [Serializable]
    internal sealed partial class MessageLoopHandler : FSharpFunc<WorkspaceDiscoveryAgentMessage, FSharpAsync<Unit>> {
      /// <summary>
      /// Each field is the same reference held by ReceiveLoopBody. One handler is created per loop
      /// pass.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      public CancellationTokenSource cts;
      public Lazy<Unit> cancelCts;
      public IEqualityComparer<FilePath> keyComparer;
      public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
      public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
      public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
      public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MessageLoopHandler(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      /// <summary>
      /// msg is the value just returned by inbox.Receive in ReceiveLoopBody.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(WorkspaceDiscoveryAgentMessage msg) {
        // Renames whatever Activity is current, if any, so the loop's span reads as MessageLoop;
        // per-message spans are started later inside MessageDispatcher.
        OpenTelemetryExtensions.SetDisplayName(System.Diagnostics.Activity.Current, "MessageLoop");
        // This result only feeds the log line below. Whether the message is actually dropped is
        // decided again inside MessageDispatcher.
        bool canProcess = this.@this.state.CanProcess(msg);
        // Every received message is logged with whether the current state accepts it, including
        // ones that will then be ignored.
        msg.Descriptor.LogTo(this.@this.options.logger, this.@this.agentDescriptor, canProcess);
        FSharpAsync<Unit> matchValue;
        // Both branches yield an empty step; the real handling happens in computation2, which
        // re-checks the state itself.
        if (canProcess) { matchValue = (ExtraTopLevelOperators.DefaultAsyncBuilder.Zero()); }
        else { matchValue = (ExtraTopLevelOperators.DefaultAsyncBuilder.Zero()); }
        // computation1 is always an empty step, so it adds nothing to the order in which work
        // runs.
        var computation1 = matchValue;
        // Delay keeps MessageDispatcher from running until the bind reaches it, so the state check
        // inside it sees the state at that moment.
        FSharpAsync<Unit> computation2 = (ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MessageDispatcher(this.@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock, msg)));
        // Wrapping lets Bind call into the delayed dispatcher with computation1's unit result.
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = (new DeferredHandleComputation(computation2));
        // MakeAsync defers everything, so nothing in the dispatcher runs until the loop starts
        // this async.
        return AsyncPrimitives.MakeAsync<Unit>(new SequencedHandleComputation(computation1, part2));
      }
    }
    /// <summary>
    /// Binds the mailbox Receive to the per-message handler. If Receive is cancelled or fails, the
    /// handler is not called.
    /// </summary>
    [Serializable]
    internal sealed class ReceiveThenHandle : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspaceDiscoveryAgentMessage> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspaceDiscoveryAgentMessage, FSharpAsync<Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReceiveThenHandle(FSharpAsync<WorkspaceDiscoveryAgentMessage> computation, FSharpFunc<WorkspaceDiscoveryAgentMessage, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // The activation passes the loop's cancellation token into Receive and then into the
        // handler.
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }
    [Serializable]
    internal sealed partial class ReceiveLoopBody : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// The agent and shared state captured once by MessageLoopRunner and passed unchanged into
      /// every pass of the loop.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      public CancellationTokenSource cts;
      public Lazy<Unit> cancelCts;
      public IEqualityComparer<FilePath> keyComparer;
      public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
      public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
      public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
      public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReceiveLoopBody(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      /// <summary>
      /// Runs once per While iteration because MessageLoopRunner wraps it in Delay. Each iteration
      /// therefore makes a new Receive.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // Receive with no timeout waits until a message arrives; the loop condition is only
        // re-checked after a message has been handled, so a stopped agent still blocks here until
        // one more message is posted.
        var receive = inbox.Receive(null);
        // A new handler is created for each pass. Because all handlers share the same references,
        // entries added to discoveryMap in one pass stay for later passes.
        FSharpFunc<WorkspaceDiscoveryAgentMessage, FSharpAsync<Unit>> binder = (new MessageLoopHandler(this.@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock));
        // The bind waits for the message before building the dispatcher, so at most one message is
        // in hand at a time.
        return AsyncPrimitives.MakeAsync<Unit>(new ReceiveThenHandle(receive, binder));
      }
    }
    [Serializable]
    internal sealed partial class LogAgentExit : FSharpFunc<Unit, FSharpAsync<Unit>> {
      /// <summary>
      /// Writes the agent's exit line once the loop has ended.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LogAgentExit(WorkspaceDiscoveryAgent @this)
      {
          this.@this = @this;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // A Debug-level line that includes the agent descriptor, so the exit can be matched to
        // that agent's other log lines.
        this.@this.options.logger.Debug("{agent:l} exited", this.@this.agentDescriptor);
        // Zero completes with unit, so the runner's async finishes right after this log line.
        return (ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
    }
    /// <summary>
    /// Returns the already built exit-log async when the loop's bind reaches it.
    /// </summary>
    [Serializable]
    internal sealed class DeferredExitComputation : FSharpFunc<Unit, FSharpAsync<Unit>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [System.Diagnostics.DebuggerNonUserCode]
      internal DeferredExitComputation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return (computation2);
      }
    }
    /// <summary>
    /// Sequences the whole While loop before the exit log.
    /// </summary>
    [Serializable]
    internal sealed class SequencedExitComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
      [System.Diagnostics.DebuggerNonUserCode]
      internal SequencedExitComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        // If the loop ends with an exception or cancellation, part2 is not called and the exit
        // line is not written.
        return AsyncPrimitives.Bind(ctxt, computation1, part2);
      }
    }
    [Serializable]
    internal sealed partial class MessageLoopRunner : FSharpFunc<IDisposable, FSharpAsync<Unit>> {
      /// <summary>
      /// Holds the agent state that is handed to IsNotStoppedCheck and to every ReceiveLoopBody.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceDiscoveryAgent @this;
      public CancellationTokenSource cts;
      public Lazy<Unit> cancelCts;
      public IEqualityComparer<FilePath> keyComparer;
      public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
      public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
      public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
      public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MessageLoopRunner(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock)
      {
          this.@this = @this;
          this.cts = cts;
          this.cancelCts = cancelCts;
          this.keyComparer = keyComparer;
          this.inbox = inbox;
          this.discoveryMap = discoveryMap;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
      }
      /// <summary>
      /// The returned async covers the loop's whole life. It completes only after IsNotStoppedCheck
      /// fails and the exit line has been written.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable _arg17) {
        // The loop runs while IsNotStoppedCheck holds; each pass receives exactly one message and
        // handles it fully before the next Receive, so handlers never run concurrently and
        // discoveryMap needs no locking.
        var computation1 = (ExtraTopLevelOperators.DefaultAsyncBuilder.While(new IsNotStoppedCheck(this.@this), ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ReceiveLoopBody(this.@this, cts, cancelCts, keyComparer, inbox, discoveryMap, processModuleBlock, processPackageBlock))));
        // The exit log is sequenced after the loop, so it is written only when the loop ends
        // normally; an exception escaping the loop skips it.
        FSharpAsync<Unit> computation2 = (ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LogAgentExit(this.@this)));
        // Delaying the exit log keeps it from running while the runner is still building the
        // chain.
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = (new DeferredExitComputation(computation2));
        // Nothing runs until the caller starts this async. After that, the loop runs first and the
        // exit log runs last.
        return AsyncPrimitives.MakeAsync<Unit>(new SequencedExitComputation(computation1, part2));
      }
    }
  }
}
