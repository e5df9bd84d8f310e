/*
 * Holds the asynchronous steps that start and stop a workspace discovery agent, each written as a
 * function object that the F# async runtime invokes. On start, StartDiscoveryActivity runs
 * StartDiscoveryWorkflow inside a try-with whose handler is FailureRecovery. That workflow replies
 * Ok, walks files into two ActionBlocks, completes them and launches AwaitBlockCompletion, which
 * posts ProcessDependencies to the mailbox once both blocks finish. On stop, ReplyStopAsync hands
 * StopDiscoveryAgent to AsyncReply.DoAsync; the agent is marked Stopped, the Stopped event is
 * raised, and CompletionCancelHandler then runs with onDiscovery held by a use binding.
 * LogAndStopFailure logs the error, stops the agent, raises Stopped and then faults the agent's
 * completion.
 */
namespace PackageCacheAsync
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Threading.Tasks.Dataflow;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Collections;
    using System.Diagnostics;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using Vallavan.Syntax;
    using Vallavan.SymbolReference;
    using Vallavan.Workspace;
    
    internal static partial class DiscoveryClosures
    {
      internal sealed partial class AgentReferenceHolder : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        /// <summary>
        /// Last step of the stop path: onDiscovery is the resource of a use binding, so it is
        /// disposed when the CompletionCancelHandler body ends, whether that body succeeds or
        /// throws.
        /// </summary>
        public override
          FSharpAsync<Unit> Invoke(Unit _) {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<EventAgent<WorkspaceDiscovery>, Unit>(this.@this.onDiscovery, new CompletionCancelHandler(this.@this));
        }
      }
    
      /// <summary>
      /// Sequences computation and then binder in the caller's activation context;
      /// StopDiscoveryAgent uses it so AgentReferenceHolder runs only after the Stopped event
      /// workflow has completed.
      /// </summary>
      internal sealed class BindFirstContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
    
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    
        [DebuggerNonUserCode]
        internal BindFirstContinuation(
          FSharpAsync<Unit> computation,
          FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
          this.computation = computation;
          this.binder = binder;
        }
    
        /// <summary>
        /// ctxt is passed through to Bind, so the outer workflow's cancellation and exception
        /// continuations cover both halves; if computation fails, binder is never called.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
        }
      }
    
      /// <summary>
      /// Body of the stop workflow, wrapped in Delay by ReplyStopAsync so none of these steps run
      /// until the reply workflow starts it.
      /// </summary>
      internal sealed class StopDiscoveryAgent : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        /// <summary>
        /// Forcing this Lazy runs its cancel step; because a Lazy caches its value, forcing it
        /// again elsewhere does not repeat that step.
        /// </summary>
        public Lazy<Unit> cancelCts;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StopDiscoveryAgent(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit unitVar) {
          // The cancel step is forced first, so it has run before the state changes and before any
          // listener hears Stopped.
          _ = this.cancelCts.Value;
          // The state is set to Stopped before the event is raised, so handlers of the Stopped
          // event run after the state change.
          DiscoveryClosures.ChangeState(this.@this, WorkspaceDiscoveryAgentState.Stopped);
          // The event workflow is bound below rather than awaited here, so AgentReferenceHolder
          // and the disposal of onDiscovery happen only after it completes.
          FSharpAsync<Unit> computation = this.@this.onDiscovery.TriggerAsync(WorkspaceDiscovery.Stopped, null);
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = new AgentReferenceHolder(this.@this);
          return AsyncPrimitives.MakeAsync<Unit>(new BindFirstContinuation(computation, binder));
        }
      }
    
      /// <summary>
      /// Body that completes at once with unit, whose runtime value is null; ReturnCompletedUnit
      /// wraps it in an async.
      /// </summary>
      internal sealed class CompletedUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerNonUserCode]
        internal CompletedUnit() {
        }
    
        public override
          AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          return AsyncActivation<Unit>.Success(ctxt, null);
        }
    
        /// <summary>
        /// Shared instance set once by the static constructor; the class has no instance fields, so
        /// one object serves every call.
        /// </summary>
        internal static readonly CompletedUnit Completed;
    
        static CompletedUnit() {
          CompletedUnit instance = new CompletedUnit();
          Completed = instance;
        }
      }
    
      /// <summary>
      /// Binder that ignores its input and returns an already-completed async; ReplyStopAsync binds
      /// to it to end the stop handler with unit.
      /// </summary>
      internal sealed class ReturnCompletedUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        [DebuggerNonUserCode]
        internal ReturnCompletedUnit() {
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit _) {
          return AsyncPrimitives.MakeAsync<Unit>(CompletedUnit.Completed);
        }
    
        internal static readonly ReturnCompletedUnit ReturnUnit;
    
        static ReturnCompletedUnit() {
          ReturnCompletedUnit instance = new ReturnCompletedUnit();
          ReturnUnit = instance;
        }
      }
    
      /// <summary>
      /// Same sequencing shape as BindFirstContinuation; ReplyStopAsync uses it to run the reply
      /// workflow and then ReturnUnit.
      /// </summary>
      internal sealed class BindSecondContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
    
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    
        [DebuggerNonUserCode]
        internal BindSecondContinuation(
          FSharpAsync<Unit> computation,
          FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
          this.computation = computation;
          this.binder = binder;
        }
    
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
        }
      }
    
      /// <summary>
      /// Stop message handler: the Activity argument is ignored, and the stop workflow is handed to
      /// AsyncReply.DoAsync together with the reply channel.
      /// </summary>
      internal sealed class ReplyStopAsync : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public Lazy<Unit> cancelCts;
    
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReplyStopAsync(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.replyChannel = replyChannel;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Activity _) {
          // Delay keeps StopDiscoveryAgent from running while this expression is built; its
          // cancel, state change and event steps start only when the resulting workflow runs.
          FSharpAsync<Unit> computation = AsyncReply.DoAsync<Unit>(this.replyChannel, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StopDiscoveryAgent(this.@this, this.cancelCts)));
          // Binding to ReturnUnit makes the handler finish with unit once the reply workflow has
          // finished.
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = ReturnCompletedUnit.ReturnUnit;
          return AsyncPrimitives.MakeAsync<Unit>(new BindSecondContinuation(computation, binder));
        }
      }
    
      /// <summary>
      /// Last step of the failure path: faults the agent's completion with the captured exception,
      /// after the Stopped event workflow has finished.
      /// </summary>
      internal sealed class FailCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public Exception ex;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FailCompletion(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Exception ex)
        {
            this.@this = @this;
            this.ex = ex;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit _) {
          this.@this.completion.SetException(this.ex);
          // Zero is an async that completes at once, so this step ends with unit right after the
          // completion is faulted.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    
      /// <summary>
      /// Same sequencing shape as BindFirstContinuation; LogAndStopFailure uses it to run the
      /// Stopped event and then FailCompletion.
      /// </summary>
      internal sealed class BindFailedContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
    
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    
        [DebuggerNonUserCode]
        internal BindFailedContinuation(
          FSharpAsync<Unit> computation,
          FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
          this.computation = computation;
          this.binder = binder;
        }
    
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
        }
      }
    
      /// <summary>
      /// Failure handler: logs the exception at critical level with the agent descriptor, marks the
      /// agent Stopped, raises Stopped and then faults the completion.
      /// </summary>
      internal sealed class LogAndStopFailure : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public Exception ex;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal LogAndStopFailure(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Exception ex)
        {
            this.@this = @this;
            this.ex = ex;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Activity _) {
          Vallavan.Basis.ILoggerExtensions.LogCritical(this.@this.options.Logger, this.ex, "{agent:l} completion with critical dataflow error.", new object[]{this.@this.agentDescriptor});
          // This closure captures no cancelCts, so, unlike StopDiscoveryAgent, this path does not
          // force the cancel step before changing state.
          DiscoveryClosures.ChangeState(this.@this, WorkspaceDiscoveryAgentState.Stopped);
          FSharpAsync<Unit> computation = this.@this.onDiscovery.TriggerAsync(WorkspaceDiscovery.Stopped, null);
          // FailCompletion is the binder, so the completion is faulted only if the Stopped event
          // workflow completes; if that workflow throws, this step is skipped.
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = new FailCompletion(this.@this, this.ex);
          return AsyncPrimitives.MakeAsync<Unit>(new BindFailedContinuation(computation, binder));
        }
      }
    
      /// <summary>
      /// Stateless projection that returns settingResolution from a PackageCachePathResolution; one
      /// shared instance is created by the static constructor.
      /// </summary>
      internal sealed class SelectPackagePathSetting : FSharpFunc<PackageCachePathResolution, PackagePathSettingResolution>
      {
        [DebuggerNonUserCode]
        internal SelectPackagePathSetting() {
        }
    
        public override
          PackagePathSettingResolution Invoke(PackageCachePathResolution x) {
          return x.settingResolution;
        }
    
        internal static readonly SelectPackagePathSetting SelectPackageSetting;
    
        static SelectPackagePathSetting() {
          SelectPackagePathSetting instance = new SelectPackagePathSetting();
          SelectPackageSetting = instance;
        }
      }
    
      /// <summary>
      /// Posts ProcessDependencies to the agent's own mailbox, so dependency processing runs as a
      /// later message rather than inside the workflow that awaited the blocks.
      /// </summary>
      internal sealed class PostProcessDependencies : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
    
        [DebuggerNonUserCode]
        internal PostProcessDependencies(FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox) {
          this.inbox = inbox;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit _) {
          // Post enqueues the message and returns without waiting for it to be handled.
          this.inbox.Post(WorkspaceDiscoveryAgentMessage.ProcessDependencies);
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    
      internal sealed class BindAwaitBlocksContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
    
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
    
        [DebuggerNonUserCode]
        internal BindAwaitBlocksContinuation(
          FSharpAsync<Unit> computation,
          FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
          this.computation = computation;
          this.binder = binder;
        }
    
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
        }
      }
    
      /// <summary>
      /// Waits for both dataflow blocks to finish, then posts ProcessDependencies;
      /// StartDiscoveryWorkflow starts it as a separate task.
      /// </summary>
      internal sealed class AwaitBlockCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
    
        public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
    
        public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
    
        [DebuggerNonUserCode]
        internal AwaitBlockCompletion(
          FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox,
          ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock,
          ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock) {
          this.inbox = inbox;
          this.processModuleBlock = processModuleBlock;
          this.processPackageBlock = processPackageBlock;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit unitVar) {
          // WhenAll waits for both blocks even when one of them faults; if either ends faulted or
          // canceled, AwaitTask raises that and PostProcessDependencies never runs.
          FSharpAsync<Unit> computation = FSharpAsync.AwaitTask(Task.WhenAll(new Task[]{this.processModuleBlock.Completion, this.processPackageBlock.Completion}));
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = new PostProcessDependencies(this.inbox);
          return AsyncPrimitives.MakeAsync<Unit>(new BindAwaitBlocksContinuation(computation, binder));
        }
      }
    
      /// <summary>
      /// Start workflow body: replies at once, walks the workspace for the two marker files, seals
      /// the blocks and leaves the wait for them to a background task.
      /// </summary>
      internal sealed class StartDiscoveryWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public System.Threading.CancellationTokenSource cts;
    
        public IEqualityComparer<FilePath> keyComparer;
    
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
    
        public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
    
        public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
    
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StartDiscoveryWorkflow(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, System.Threading.CancellationTokenSource cts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
        {
            this.@this = @this;
            this.cts = cts;
            this.keyComparer = keyComparer;
            this.inbox = inbox;
            this.processModuleBlock = processModuleBlock;
            this.processPackageBlock = processPackageBlock;
            this.replyChannel = replyChannel;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Unit unitVar) {
          // Ok is sent before any file is walked, so the caller of start is released at once; an
          // exception thrown later in this body goes to FailureRecovery, not to this reply.
          this.replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk(null));
          // These two names are passed to DiscoverFiles as the file names the walk looks for,
          // app.json and NavxManifest.xml.
          FileName appJsonFile = FileName.NewFile(FilePath.New(new string[]{"app.json"}));
          FileName manifestFile = FileName.NewFile(FilePath.New(new string[]{"NavxManifest.xml"}));
          // visited uses keyComparer, so two paths that the comparer treats as equal count as a
          // single entry.
          HashSet<FilePath> visited = new System.Collections.Generic.HashSet<FilePath>(this.keyComparer);
          // DiscoverFiles is called directly, not bound, so it has returned before the blocks are
          // completed below; the walk starts at FilePath.Empty.
          DiscoveryClosures.DiscoverFiles(this.@this, this.processModuleBlock, this.processPackageBlock, appJsonFile, manifestFile, visited, FilePath.Empty);
          // Complete must come after the walk, because a completed block declines new items; each
          // block's Completion finishes only after the items already queued are processed.
          this.processModuleBlock.Complete();
          this.processPackageBlock.Complete();
          // The state becomes StartedDiscovery once the walk is done, while the blocks may still
          // be processing queued items.
          DiscoveryClosures.ChangeState(this.@this, WorkspaceDiscoveryAgentState.StartedDiscovery);
          FSharpAsync<Unit> awaitCompletion = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AwaitBlockCompletion(this.inbox, this.processModuleBlock, this.processPackageBlock));
          // The task is discarded, so this handler returns while the blocks are still working;
          // RunContinuationsAsynchronously keeps continuations off the completing thread, and
          // cts.Token lets cancellation end the wait before ProcessDependencies is posted.
          _ = FSharpAsync.StartAsTask<Unit>(awaitCompletion, FSharpOption<TaskCreationOptions>.Some(TaskCreationOptions.RunContinuationsAsynchronously), FSharpOption<CancellationToken>.Some(this.cts.Token));
          // Zero ends the start body with unit without waiting for the background task.
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
      }
    
      /// <summary>
      /// Handler selector for the start try-with: it returns Some for every exception, so each one
      /// is handled by HandleCompletionFailure together with the start activity.
      /// </summary>
      internal sealed class FailureRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public Lazy<Unit> cancelCts;
    
        public System.Diagnostics.Activity handleStartActivity;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FailureRecovery(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, System.Diagnostics.Activity handleStartActivity)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleStartActivity = handleStartActivity;
        }
    
        public override
          FSharpOption<FSharpAsync<Unit>> Invoke(Exception x) {
          return FSharpOption<FSharpAsync<Unit>>.Some(DiscoveryClosures.HandleCompletionFailure(this.@this, this.cancelCts, this.handleStartActivity, x));
        }
      }
    
      internal sealed class TryWithRecovery : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public Lazy<Unit> cancelCts;
    
        public System.Diagnostics.Activity handleStartActivity;
    
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TryWithRecovery(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, System.Diagnostics.Activity handleStartActivity, FSharpAsync<Unit> computation)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleStartActivity = handleStartActivity;
            this.computation = computation;
        }
    
        public override
          AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
          // TryWith runs computation in ctxt and sends any exception it raises to FailureRecovery,
          // so a failure in the start workflow continues through HandleCompletionFailure.
          return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, new FailureRecovery(this.@this, this.cancelCts, this.handleStartActivity));
        }
      }
    
      /// <summary>
      /// Start message handler: the Activity it receives is passed only to the failure path, and
      /// the discovery workflow itself does not use it.
      /// </summary>
      internal sealed class StartDiscoveryActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
    
        public System.Threading.CancellationTokenSource cts;
    
        public Lazy<Unit> cancelCts;
    
        public IEqualityComparer<FilePath> keyComparer;
    
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
    
        public ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock;
    
        public ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock;
    
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StartDiscoveryActivity(Vallavan.Workspace.WorkspaceDiscoveryAgent @this, System.Threading.CancellationTokenSource cts, Lazy<Unit> cancelCts, IEqualityComparer<FilePath> keyComparer, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
        {
            this.@this = @this;
            this.cts = cts;
            this.cancelCts = cancelCts;
            this.keyComparer = keyComparer;
            this.inbox = inbox;
            this.processModuleBlock = processModuleBlock;
            this.processPackageBlock = processPackageBlock;
            this.replyChannel = replyChannel;
        }
    
        public override
          FSharpAsync<Unit> Invoke(Activity handleStartActivity) {
          // Delay defers the whole body, including the Ok reply, until TryWith runs it, so
          // exceptions from any of its steps are caught rather than escaping while the expression
          // is built.
          FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartDiscoveryWorkflow(this.@this, this.cts, this.keyComparer, this.inbox, this.processModuleBlock, this.processPackageBlock, this.replyChannel));
          return AsyncPrimitives.MakeAsync<Unit>(new TryWithRecovery(this.@this, this.cancelCts, handleStartActivity, computation));
        }
      }
    }
}
