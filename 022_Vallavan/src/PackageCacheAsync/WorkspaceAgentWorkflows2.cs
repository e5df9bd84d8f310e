/*
 * Runs a workspace agent's lifecycle as F# async workflows built from small function objects. A
 * mailbox loop receives Start, Stop, ModuleCompletion, FileUpdated and FileTallyCompleted messages
 * and handles them one at a time, because each handler is awaited before the next Receive. Start
 * replies at once, then creates, registers and starts one module agent per resolved required
 * module: a source, package or package-cache module. Each module agent gets a detached workflow
 * that awaits its file tally and its completion and posts messages back into the same inbox, where
 * tallies are summed and completions advance progress until the agent stops. Stop and progress
 * failures stop all module agents in parallel, settle the shared completion sources and mark the
 * agent Stopped, which ends the loop. Separate Start, Stop and Dispose entry workflows post into
 * the mailbox and await its replies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static class WorkspaceAgentWorkflows2
    {
        /// <summary>
        /// Recovery used when stopping a single module agent throws. It logs the error with the
        /// workspace agent's descriptor and the module agent's descriptor, then returns an empty
        /// async. The exception is swallowed, so one failing module does not fail the parallel stop
        /// of the others, and ModuleAgentStoppedLogger does not run for that module.
        /// </summary>
        internal static FSharpAsync<Unit> ModuleAgentStopFailed(WorkspaceAgent @this, IWorkspaceModuleAgent agent, Exception ex) {

            WorkspaceAgent self = @this;

            // The module agent is viewed as IProcessAgent<Unit> only to read its Descriptor for
            // the message.
            ILoggerExtensions.LogError(self.options.logger, ex, "{agent:l} could not stop module agent {moduleAgent}.", new object[] { self.agentDescriptor, ((IProcessAgent<Unit>)agent).Descriptor });
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Recovery for a module agent's detached completion workflow. A cancellation is rethrown
        /// and any other exception is logged and swallowed. ModuleCompletionWorkflow posts
        /// ModuleCompletion only after this try-with returns normally, so a module that failed
        /// still counts towards progress, while a cancelled one ends its workflow without posting
        /// anything.
        /// </summary>
        internal static FSharpAsync<Unit> ModuleAgentCompletionFailed(WorkspaceAgent @this, IWorkspaceModuleAgent agent, Exception ex) {

            WorkspaceAgent self = @this;

            // The empty branch is taken only for exceptions that Ex.isCancel accepts, and falls
            // through to the rethrow below.
            if (Ex.isCancel(ex)) {
            }
            else {
                // Unlike the stop-failure log, this one names the module by the Path.Name of its
                // file scope rather than by its descriptor.
                ILoggerExtensions.LogError(self.options.logger, ex, "{agent:l} observed exceptional completion of module agent {moduleAgent}.", new object[] { self.agentDescriptor, ((IWorkspaceFileScope)agent).Path.Name });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Rethrows the same exception with its original stack trace kept. The return statement
            // after it is never reached, because Throw does not return.
            ExceptionDispatchInfo.Capture(ex).Throw();
            return null;
        }

        /// <summary>
        /// Announces a newly started module agent and launches its completion workflow under the
        /// given cancellation token. The returned task is stored in a local and never awaited, so
        /// the caller, which runs inside the mailbox loop, carries on at once. From then on the
        /// workflow communicates with the workspace agent only by posting messages to inbox.
        /// </summary>
        internal static void StartModuleAgent(WorkspaceAgent @this, FSharpMailboxProcessor<WorkspaceAgentMessage> inbox, CancellationToken cancellationToken, IWorkspaceModuleAgent agent) {

            WorkspaceAgent self = @this;

            // Subscribers to newModule run during this call, before the module's completion
            // workflow has been created.
            self.newModule.Trigger(agent, null);
            // Delay defers building the workflow's stages until the async actually runs, so
            // ModuleCompletionWorkflow.Invoke is not called on this thread when Delay is called.
            var part = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ModuleCompletionWorkflow { inbox = inbox, agent = agent, @this = self });
            // No TaskCreationOptions are passed, so the defaults apply. If the token is cancelled,
            // the workflow's cancellation reaches ModuleAgentCompletionFailed, which rethrows it,
            // and no ModuleCompletion is posted for this module.
            Task<Unit> startAsTask = FSharpAsync.StartAsTask<Unit>(part, (FSharpOption<TaskCreationOptions>)null, FSharpOption<CancellationToken>.Some(cancellationToken));
        }

        /// <summary>
        /// Recovery for any exception raised while handling Start, including failures after the Ok
        /// reply was already sent. It records the exception on the start activity, marks the agent
        /// Stopped, logs the error, and faults the scanning, tally and overall completion sources
        /// with the same exception. Anyone waiting on any of the three then sees the start failure.
        /// </summary>
        internal static FSharpAsync<Unit> StartFailed(WorkspaceAgent @this, Activity handleStartActivity, Exception ex) {

            WorkspaceAgent self = @this;

            OpenTelemetryExtensions.RecordException(handleStartActivity, ex);
            // With the state at Stopped, NotStoppedCondition returns false, so the receive loop
            // exits once this Start handler returns.
            self.state = WorkspaceAgentState.Stopped;
            ILoggerExtensions.LogError(self.options.logger, ex, "{agent:l} start error.", new object[] { self.agentDescriptor });
            // The throwing SetException form is used here and for completion, while fileTally
            // below uses the Try form, whose bool result is discarded.
            self.scanningCompletion.SetException(ex);
            bool tallySet = self.fileTally.TrySetException(ex);
            self.completion.SetException(ex);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Recovery for an exception while advancing progress after a module completes. It records
        /// the exception on the activity and logs it, then runs stopDependentModules. Only after
        /// that async finishes does it run CompletionFailureStep, which marks the agent Stopped and
        /// faults the tally and completion sources. As a result, completion is faulted only after
        /// every module agent has been asked to stop.
        /// </summary>
        internal static FSharpAsync<Unit> ModuleCompletionFailed(WorkspaceAgent @this, FSharpAsync<Unit> stopDependentModules, IWorkspaceModuleAgent completedModuleAgent, Activity handleModuleCompletedActivity, Exception ex) {

            WorkspaceAgent self = @this;

            OpenTelemetryExtensions.RecordException(handleModuleCompletedActivity, ex);
            ILoggerExtensions.LogError(self.options.logger, ex, "{agent:l} stopping due to {agent2:l} faulty completion.", new object[] { self.agentDescriptor, ((IProcessAgent<Unit>)completedModuleAgent).Descriptor, (object)((Task)((IProcessAgent<Unit>)completedModuleAgent).Completion).Status });
            // CompletionFailureStep captures ex, so the same exception object reaches fileTally
            // and completion once the dependent modules have been stopped.
            FSharpFunc<Unit, FSharpAsync<Unit>> part = new CompletionFailureStep { ex = ex, @this = self };
            // The bind makes CompletionFailureStep the continuation of stopDependentModules. If
            // stopping itself throws, the continuation is skipped and that exception propagates
            // from this recovery instead.
            return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopDependentStep(stopDependentModules, part));
        }
        /// <summary>
        /// Attaches a handler to the mailbox's Error event. It is meant to be paired with a
        /// removing function and a handler factory so that the Error event can be presented as an
        /// F# event whose subscription can later be detached.
        /// </summary>
        [Serializable]
        internal sealed class InboxErrorAdder : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            /// <summary>
            /// The mailbox whose Error event receives the handler.
            /// </summary>
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal InboxErrorAdder(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                inbox.Error += eventDelegate;
                // Returns null because F# represents the unit value as null.
                return null;
            }
        }
        /// <summary>
        /// Counterpart of InboxErrorAdder: it removes the same delegate from the mailbox's Error
        /// event, for use when such a subscription is taken down.
        /// </summary>
        [Serializable]
        internal sealed class InboxErrorRemover : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            /// <summary>
            /// The mailbox whose Error event loses the handler.
            /// </summary>
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal InboxErrorRemover(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                inbox.Error -= eventDelegate;
                return null;
            }
        }
        /// <summary>
        /// Adapts a curried F# callback, taking the sender and then the exception, into an instance
        /// method with the (object, Exception) shape that the handler delegate requires.
        /// </summary>
        [Serializable]
        [StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ErrorCallbackInvoker
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
            public ErrorCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, Exception delegateArg1)
            {
                // InvokeFast applies both curried arguments in one call, without first building
                // the partially applied function.
                FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }
        /// <summary>
        /// Builds an FSharpHandler&lt;Exception&gt; from a curried callback by wrapping it in a new
        /// ErrorCallbackInvoker. The factory holds no state, so a single shared instance is kept in
        /// Instance.
        /// </summary>
        [Serializable]
        internal sealed class ErrorHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
        {
            [DebuggerNonUserCode]
            internal ErrorHandlerFactory() {
            }

            public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                return new FSharpHandler<Exception>(new ErrorCallbackInvoker(callback).Invoke);
            }

            internal static readonly ErrorHandlerFactory Instance = new ErrorHandlerFactory();
        }
        /// <summary>
        /// Handler for an exception raised by the mailbox. It records the exception with no
        /// activity, then logs it as a possibly critical internal error of this agent. It changes
        /// neither the state nor any completion source.
        /// </summary>
        [Serializable]
        [StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CriticalErrorHandler
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            internal void Invoke(Exception ex)
            {
                OpenTelemetryExtensions.RecordException((Activity)null, ex);
                ILoggerExtensions.LogError(this.@this.options.logger, ex, "{agent:l} experienced possibly critical internal error.", new object[] { this.@this.agentDescriptor });
            }
        }
        /// <summary>
        /// Continuation that runs after a module agent's StopAsync has finished without an
        /// exception. It only writes a debug log, so this line appears only for agents that stopped
        /// cleanly; failures are logged by ModuleAgentStopFailed instead.
        /// </summary>
        [Serializable]
        internal sealed class ModuleAgentStoppedLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// The module agent that was just stopped, named in the log by its descriptor.
            /// </summary>
            public IWorkspaceModuleAgent agent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.logger.Debug<string, string>("{agent:l} stopped module agent {moduleAgent}.", this.@this.agentDescriptor, ((IProcessAgent<Unit>)agent).Descriptor);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Sequences a module agent's StopAsync with ModuleAgentStoppedLogger. The binder runs only
        /// after the stop completes. An exception from the stop skips the binder and propagates to
        /// the try-with set up in TryStopModuleStep.
        /// </summary>
        [Serializable]
        internal sealed class BindStopModuleStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopModuleStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Body of one module stop: calls StopAsync and chains the stop log after it. This body is
        /// reached through Delay, so StopAsync is called only when the stop workflow runs. An
        /// exception thrown by the call itself therefore surfaces inside the async and is also
        /// caught by TryStopModuleStep.
        /// </summary>
        [Serializable]
        internal sealed class StopModuleAgentStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public IWorkspaceModuleAgent agent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var part = ((IProcessAgent<Unit>)agent).StopAsync();
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new ModuleAgentStoppedLogger { @this = this.@this, agent = agent };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopModuleStep(part, binder));
            }
        }
        /// <summary>
        /// Exception filter for a module stop. It returns Some for every exception, so no failure
        /// escapes a single module's stop; the chosen handler logs it through
        /// ModuleAgentStopFailed.
        /// </summary>
        [Serializable]
        internal sealed class StopModuleErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public IWorkspaceModuleAgent agent;
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(ModuleAgentStopFailed(this.@this, agent, x));
            }
        }
        /// <summary>
        /// Runs the delayed stop-and-log computation under a try-with whose handler is
        /// StopModuleErrorRecovery. Each module's stop failure therefore stays local to that
        /// module.
        /// </summary>
        [Serializable]
        internal sealed class TryStopModuleStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, (FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>)new StopModuleErrorRecovery { @this = this.@this, agent = agent });
            }
        }
        /// <summary>
        /// Builds the guarded stop for one agent: the delayed StopModuleAgentStep wrapped in
        /// TryStopModuleStep. Both objects share the same workspace agent and module agent.
        /// </summary>
        [Serializable]
        internal sealed class StopModuleAgentDelayed : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public IWorkspaceModuleAgent agent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var part = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new StopModuleAgentStep { @this = this.@this, agent = agent });
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new TryStopModuleStep { @this = this.@this, agent = agent, computation = part });
            }
        }
        /// <summary>
        /// Maps a module agent to its guarded stop workflow. SeqModule.Map in
        /// StopDependentModulesBody uses it, so each agent gets its own workflow and the workflows
        /// can run in parallel. Thanks to Delay, nothing is called on an agent until Parallel
        /// starts that agent's workflow.
        /// </summary>
        [Serializable]
        internal sealed class StopModuleAgentFactory : FSharpFunc<IWorkspaceModuleAgent, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(IWorkspaceModuleAgent agent)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new StopModuleAgentDelayed { @this = this.@this, agent = agent });
            }
        }
        /// <summary>
        /// An async step that succeeds at once with unit. It holds no state, so one instance is
        /// shared through Completed.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnitStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompletedUnitStep() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly CompletedUnitStep Completed = new CompletedUnitStep();
        }
        /// <summary>
        /// Ignores its unit input and returns an async that succeeds immediately. It serves as the
        /// final continuation after the parallel stop, so StopDependentModulesBody ends with a
        /// plain unit result.
        /// </summary>
        [Serializable]
        internal sealed class UnitCompletionFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitCompletionFactory() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)CompletedUnitStep.Completed);
            }

            internal static readonly UnitCompletionFactory Instance = new UnitCompletionFactory();
        }
        /// <summary>
        /// Runs the parallel stop of all module agents, then the trivial continuation. An exception
        /// from the parallel stop skips the continuation and propagates to whoever runs
        /// stopDependentModules.
        /// </summary>
        [Serializable]
        internal sealed class BindAwaitStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindAwaitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Stops every module agent present in moduleAgents when it runs, in parallel, inside the
        /// StopDependentModules activity. Each individual stop is guarded, so the parallel batch
        /// succeeds even when some agents fail to stop. The array of unit results is discarded.
        /// </summary>
        [Serializable]
        internal sealed class StopDependentModulesBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// Shared dictionary of module agents keyed by scope path; the start steps fill it and
            /// this body reads its values.
            /// </summary>
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                this.@this.options.logger.Information<string>("{agent:l} stopping module agents.", this.@this.agentDescriptor);
                FSharpList<IWorkspaceModuleAgent> agents;
                var values = this.moduleAgents.Values;
                // The dictionary's values are copied into an immutable F# list before mapping, so
                // the set of agents to stop is fixed at this point even if moduleAgents changes
                // while the stops run.
                agents = SeqModule.ToList<IWorkspaceModuleAgent>((IEnumerable<IWorkspaceModuleAgent>)values);
                var stopAgent = (FSharpFunc<IWorkspaceModuleAgent, FSharpAsync<Unit>>)new StopModuleAgentFactory { @this = this.@this };
                FSharpAsync<Unit> stopAll;
                IEnumerable<FSharpAsync<Unit>> stops = SeqModule.Map<IWorkspaceModuleAgent, FSharpAsync<Unit>>(stopAgent, (IEnumerable<IWorkspaceModuleAgent>)agents);
                // Passing no maximum degree of parallelism places no limit on how many stops run
                // at once. With no module agents the sequence is empty and the batch completes
                // immediately.
                stopAll = FSharpAsync.Ignore<Unit[]>(FSharpAsync.Parallel<Unit>(stops, (FSharpOption<int>)null));
                var finish = UnitCompletionFactory.Instance;
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindAwaitStep(stopAll, finish));
            }
        }
        /// <summary>
        /// Wraps StopDependentModulesBody in a Using over a new WorkspaceAgent.StopDependentModules
        /// activity, so the activity is disposed when the body finishes or fails.
        /// </summary>
        [Serializable]
        internal sealed class StopDependentModulesStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// The same moduleAgents dictionary that the Start handling fills.
            /// </summary>
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.StopDependentModules", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new StopDependentModulesBody { @this = this.@this, moduleAgents = moduleAgents });
            }
        }
        /// <summary>
        /// Same role as InboxErrorAdder; this is the adding function that EventSubscriptionStep
        /// passes to CreateEvent.
        /// </summary>
        [Serializable]
        internal sealed class InboxErrorAddHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            /// <summary>
            /// The mailbox whose Error event gains the handler.
            /// </summary>
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal InboxErrorAddHandler(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                inbox.Error += eventDelegate;
                // Returns null, the representation of unit.
                return null;
            }
        }
        /// <summary>
        /// The removing function that EventSubscriptionStep passes to CreateEvent. It detaches the
        /// handler from the mailbox's Error event when the error subscription is disposed at the
        /// end of the mailbox body.
        /// </summary>
        [Serializable]
        internal sealed class InboxErrorRemoveHandler : FSharpFunc<FSharpHandler<Exception>, Unit>
        {
            /// <summary>
            /// The mailbox whose Error event loses the handler.
            /// </summary>
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal InboxErrorRemoveHandler(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(FSharpHandler<Exception> eventDelegate)
            {
                inbox.Error -= eventDelegate;
                return null;
            }
        }
        /// <summary>
        /// Adapter used by ErrorEventHandlerFactory: it turns the curried (sender, exception)
        /// callback into a method that matches the handler delegate's signature.
        /// </summary>
        [Serializable]
        [StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ErrorEventCallbackInvoker
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<Exception, Unit>> callback;
            public ErrorEventCallbackInvoker(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback) {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, Exception delegateArg1)
            {
                // Applies sender and exception to the curried callback in a single InvokeFast
                // call.
                FSharpFunc<object, Exception>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }
        /// <summary>
        /// Turns a curried callback into the FSharpHandler&lt;Exception&gt; that CreateEvent needs
        /// when EventSubscriptionStep exposes mailbox errors as an observable. It is stateless, so
        /// a single instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class ErrorEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>
        {
            [DebuggerNonUserCode]
            internal ErrorEventHandlerFactory() {
            }

            public override FSharpHandler<Exception> Invoke(FSharpFunc<object, FSharpFunc<Exception, Unit>> callback)
            {
                return new FSharpHandler<Exception>(new ErrorEventCallbackInvoker(callback).Invoke);
            }

            internal static readonly ErrorEventHandlerFactory Instance = new ErrorEventHandlerFactory();
        }
        /// <summary>
        /// Observer action subscribed to the mailbox's Error stream in EventSubscriptionStep. It
        /// only logs, so an error raised by the mailbox is reported but changes neither the agent's
        /// state nor its completion sources.
        /// </summary>
        [Serializable]
        [StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CriticalErrorLogger
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CriticalErrorLogger(WorkspaceAgent @this)
            {
                this.@this = @this;
            }
            internal void Invoke(Exception ex)
            {
                ILoggerExtensions.LogError(this.@this.options.logger, ex, "{agent:l} experienced possibly critical internal error.", new object[] { this.@this.agentDescriptor });
            }
        }
        /// <summary>
        /// Registered through FSharpAsync.OnCancel in CancelHandlerStep. It writes a debug log if
        /// the mailbox body's cancellation token is cancelled while the registration is still
        /// undisposed, which is only during the receive loop.
        /// </summary>
        [Serializable]
        internal sealed class CancellationLogger : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CancellationLogger(WorkspaceAgent @this)
            {
                this.@this = @this;
            }
            /// <summary>
            /// Returns null, the unit value, because OnCancel expects a unit-returning function.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                this.@this.options.logger.Debug<string>("{agent:l} canceled", this.@this.agentDescriptor);
                return null;
            }
        }
        /// <summary>
        /// Guard of the receive loop, evaluated before each Receive. Once a handler sets the state
        /// to Stopped, the loop exits without waiting for another message. For example, after the
        /// last ModuleCompletion sets Stopped in ProgressIncrementStep, the next check returns
        /// false and ExitedLogger runs.
        /// </summary>
        [Serializable]
        internal sealed class NotStoppedCondition : FSharpFunc<Unit, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override bool Invoke(Unit unitVar)
            {
                WorkspaceAgentState state = this.@this.state;
                var stopped = WorkspaceAgentState.Stopped;
                // Compares with F# generic structural equality, so any state value equal to
                // Stopped ends the loop, not just the same instance.
                return !state.Equals(stopped, LanguagePrimitives.GenericEqualityComparer);
            }
        }
        /// <summary>
        /// Runs after a module agent's Completion task has finished successfully and logs that at
        /// debug level. A faulted or cancelled Completion skips this step and goes to
        /// StartModuleErrorRecovery instead.
        /// </summary>
        [Serializable]
        internal sealed class ModuleCompletionLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The module agent whose completion is reported by its scope's Path.Name.
            /// </summary>
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.logger.Debug<string, string>("{agent:l} observed successful completion of module agent {moduleAgent}.", this.@this.agentDescriptor, ((IWorkspaceFileScope)agent).Path.Name);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits the module's Completion task, then runs ModuleCompletionLogger.
        /// </summary>
        [Serializable]
        internal sealed class BindCompletionStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindCompletionStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Receives one module's file tally and posts it to the inbox before waiting for that
        /// module to complete. The workspace tally can therefore be finished while module agents
        /// are still running.
        /// </summary>
        [Serializable]
        internal sealed class FileTallyCompletedPost : FSharpFunc<uint, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(uint tally)
            {
                // Post returns immediately. FileTallyAggregator handles the message later on the
                // mailbox loop, after any messages already queued, including a Start handler still
                // in progress.
                inbox.Post(WorkspaceAgentMessage.NewFileTallyCompleted(tally));
                // If the Completion task is faulted or cancelled, awaiting it raises inside this
                // workflow, and the try-with built in ModuleCompletionWorkflow catches it.
                var part = FSharpAsync.AwaitTask<Unit>(((IProcessAgent<Unit>)agent).Completion);
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new ModuleCompletionLogger { agent = agent, @this = this.@this };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindCompletionStep(part, binder));
            }
        }
        /// <summary>
        /// Awaits the module's uint file tally and feeds the value to FileTallyCompletedPost.
        /// </summary>
        [Serializable]
        internal sealed class BindFileTallyStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<uint> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<uint, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindFileTallyStep(FSharpAsync<uint> computation, FSharpFunc<uint, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, uint>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// First stage of a module's detached workflow: await the module's FileTally task, then
        /// pass the count to FileTallyCompletedPost. If that task fails, nothing is posted for this
        /// module, so one fewer FileTallyCompleted message reaches FileTallyAggregator.
        /// </summary>
        [Serializable]
        internal sealed class AwaitFileTallyWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The agent is viewed as IWorkspaceFileScope to reach its FileTally task.
                var part = FSharpAsync.AwaitTask<uint>(((IWorkspaceFileScope)agent).FileTally);
                var binder = (FSharpFunc<uint, FSharpAsync<Unit>>)new FileTallyCompletedPost { inbox = inbox, agent = agent, @this = this.@this };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindFileTallyStep(part, binder));
            }
        }
        /// <summary>
        /// Exception handler for the module's detached workflow. It returns Some for every
        /// exception and delegates to ModuleAgentCompletionFailed, which rethrows cancellations and
        /// logs everything else.
        /// </summary>
        [Serializable]
        internal sealed class StartModuleErrorRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(ModuleAgentCompletionFailed(this.@this, agent, x));
            }
        }
        /// <summary>
        /// Wraps the tally-then-completion stage in a try-with, so its errors go to
        /// StartModuleErrorRecovery instead of ending the detached task before ModuleCompletion is
        /// posted.
        /// </summary>
        [Serializable]
        internal sealed class StartModuleTryWith : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, (FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>)new StartModuleErrorRecovery { agent = agent, @this = this.@this });
            }
        }
        /// <summary>
        /// Final stage of a module's detached workflow: it posts ModuleCompletion so the mailbox
        /// advances progress. It runs after the guarded stage, so it is reached after success or
        /// after a logged failure, but not after a rethrown cancellation.
        /// </summary>
        [Serializable]
        internal sealed class PostModuleCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public IWorkspaceModuleAgent agent;
            [DebuggerNonUserCode]
            internal PostModuleCompletion(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox, IWorkspaceModuleAgent agent) {
                this.inbox = inbox;
                this.agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The module agent travels in the message so the handler can name it if advancing
                // progress fails.
                inbox.Post(WorkspaceAgentMessage.NewModuleCompletion(agent));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Continuation that ignores the unit result of the previous stage and returns an async
        /// that already exists, turning a bind into plain "run A, then B" sequencing.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputationStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The async to run second.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputationStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs computation1 and then the continuation part2. If computation1 raises, part2 never
        /// runs and the exception propagates.
        /// </summary>
        [Serializable]
        internal sealed class BindSequenceStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindSequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Detached per-module workflow started by StartModuleAgent. In order, it awaits FileTally,
        /// posts FileTallyCompleted, awaits Completion and logs; all of this runs under a try-with,
        /// and then it posts ModuleCompletion. Every result reaches the workspace agent through the
        /// inbox, never through direct calls.
        /// </summary>
        [Serializable]
        internal sealed class ModuleCompletionWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public IWorkspaceModuleAgent agent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // part2 first holds the delayed tally stage, which part1 guards with the try-with.
                var part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new AwaitFileTallyWorkflow { inbox = inbox, agent = agent, @this = this.@this });
                var part1 = AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new StartModuleTryWith { agent = agent, @this = this.@this, computation = part2 });
                // part2 is reassigned to the delayed post. part1 has already captured the earlier
                // value, so this does not change what the guarded stage runs.
                part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new PostModuleCompletion(inbox, agent));
                FSharpFunc<Unit, FSharpAsync<Unit>> part = new ReturnComputationStep(part2);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindSequenceStep(part1, part));
            }
        }
        /// <summary>
        /// Subscribed to a source module agent's FileUpdated stream. It turns each file into a
        /// FileUpdated message, so FileAddedHandler applies the change inside the mailbox loop, one
        /// message at a time.
        /// </summary>
        [Serializable]
        internal sealed class PostFileUpdatedHandler : FSharpFunc<WorkspaceFile, Unit>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal PostFileUpdatedHandler(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            /// <summary>
            /// Returns null, the unit value, as the subscription callback must.
            /// </summary>
            public override Unit Invoke(WorkspaceFile @file)
            {
                inbox.Post(WorkspaceAgentMessage.NewFileUpdated(@file));
                return null;
            }
        }
        /// <summary>
        /// Continuation after a source module agent's StartAsync succeeds: it launches the module's
        /// detached completion workflow. If StartAsync raises, this step is skipped and the error
        /// travels up through the module loop to StartFailed, via the try-with set up in
        /// StartActivityHandler.
        /// </summary>
        [Serializable]
        internal sealed class StartModuleAgentStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            /// <summary>
            /// The cancellation token of the mailbox body, which is passed on to the detached
            /// workflow.
            /// </summary>
            public CancellationToken cancellationToken;
            public IWorkspaceModuleAgent newAgent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                StartModuleAgent(this.@this, inbox, cancellationToken, newAgent);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits a source module agent's StartAsync, then runs StartModuleAgentStep.
        /// </summary>
        [Serializable]
        internal sealed class BindStartModuleStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStartModuleStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Same forwarding as PostFileUpdatedHandler, subscribed to a package module agent's
        /// FileUpdated stream.
        /// </summary>
        [Serializable]
        internal sealed class PostFileUpdatedForwarder : FSharpFunc<WorkspaceFile, Unit>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal PostFileUpdatedForwarder(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(WorkspaceFile @file)
            {
                inbox.Post(WorkspaceAgentMessage.NewFileUpdated(@file));
                return null;
            }
        }
        /// <summary>
        /// Continuation after a package module agent's StartAsync succeeds. Like the source case,
        /// it launches the detached completion workflow under the mailbox body's token.
        /// </summary>
        [Serializable]
        internal sealed class StartPackageModuleStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public CancellationToken cancellationToken;
            public IWorkspaceModuleAgent newAgent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                StartModuleAgent(this.@this, inbox, cancellationToken, newAgent);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits a package module agent's StartAsync, then runs StartPackageModuleStep.
        /// </summary>
        [Serializable]
        internal sealed class BindPackageStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindPackageStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Same forwarding as PostFileUpdatedHandler, subscribed to a package-cache module agent's
        /// FileUpdated stream.
        /// </summary>
        [Serializable]
        internal sealed class FileUpdatedPoster : FSharpFunc<WorkspaceFile, Unit>
        {
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            [DebuggerNonUserCode]
            internal FileUpdatedPoster(FSharpMailboxProcessor<WorkspaceAgentMessage> inbox) {
                this.inbox = inbox;
            }

            public override Unit Invoke(WorkspaceFile @file)
            {
                inbox.Post(WorkspaceAgentMessage.NewFileUpdated(@file));
                return null;
            }
        }
        /// <summary>
        /// Continuation after a package-cache module agent's StartAsync succeeds; it launches that
        /// agent's detached completion workflow.
        /// </summary>
        [Serializable]
        internal sealed class StartModuleAgentContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public CancellationToken cancellationToken;
            public IWorkspaceModuleAgent newAgent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                StartModuleAgent(this.@this, inbox, cancellationToken, newAgent);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits a package-cache module agent's StartAsync, then runs
        /// StartModuleAgentContinuation.
        /// </summary>
        [Serializable]
        internal sealed class BindModuleStartStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindModuleStartStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Creates, registers, subscribes and starts a package-cache module agent for one required
        /// module. It runs only after the existence check in StartRequiredModuleHandler, which
        /// throws when no cache agent was found, so cacheModuleAgent is Some by the time this runs.
        /// </summary>
        [Serializable]
        internal sealed class CreatePackageCacheModule : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public CancellationToken cancellationToken;
            /// <summary>
            /// The required module's status, passed through to the new agent's options unchanged.
            /// </summary>
            public RequiredModuleStatus requiredModuleStatus;
            /// <summary>
            /// packages/&lt;last name&gt;, used both as the dictionary key and, in the caller, as
            /// the restriction of the cache file provider.
            /// </summary>
            public FilePath scopePath;
            /// <summary>
            /// The cached package agent found by TryGetPackage, as an F# option.
            /// </summary>
            public FSharpOption<IPackageCacheModuleAgent> cacheModuleAgent;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Value is read without a check; the None case has already thrown before this
                // delayed step could run. The agent gets the package cache, that cached agent, the
                // shared parser and logger, the keepConnected flag and a no-op reactor.
                var agentOptions = new WorkspacePackageCacheModuleAgentOptions(this.@this.options.packageCache, cacheModuleAgent.Value, requiredModuleStatus, this.@this.parser, this.@this.options.keepConnected, this.@this.options.logger, PrismReactors.Noop);
                IWorkspaceModuleAgent agent = new WorkspacePackageCacheModuleAgent(agentOptions);
                // The indexer replaces any agent already stored under the same scope path, while
                // the prepend below still adds this agent to modules.
                moduleAgents[scopePath] = agent;
                // The agent is registered in modules and moduleMap before StartAsync, so it is
                // counted in modules.Length, which FileTallyAggregator compares against.
                this.@this.modules = FSharpList<IWorkspaceModuleAgent>.Cons(agent, this.@this.modules);
                // moduleMap is an immutable map replaced by its SetItem result, keyed by the
                // agent's Id.
                this.@this.moduleMap = this.@this.moduleMap.SetItem(agent.Id, agent);
                // From here on, every file this agent reports arrives at the inbox as a
                // FileUpdated message.
                var subscription = ((IWorkspaceFileScope)agent).FileUpdated.Subscribe((FSharpFunc<WorkspaceFile, Unit>)new FileUpdatedPoster(inbox));
                // The continuation that launches the completion workflow runs only if this
                // StartAsync completes without an exception.
                var start = ((IProcessAgent<Unit>)agent).StartAsync();
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new StartModuleAgentContinuation { @this = this.@this, inbox = inbox, cancellationToken = cancellationToken, newAgent = agent };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindModuleStartStep(start, binder));
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the check's unit result and returns the delayed
        /// package-cache module creation.
        /// </summary>
        [Serializable]
        internal sealed class ReturnCachedComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnCachedComputation(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the package-cache existence check, then the delayed module creation.
        /// </summary>
        [Serializable]
        internal sealed class BindCachedStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindCachedStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Per-entry body of the loop over required modules. Entries whose resolution is not tag 1
        /// are skipped. Resolved entries are dispatched by source tag into creating a source module
        /// (default), a package module (1) or a package-cache module (2). Each branch adds a
        /// path-restricted file provider to the agent, registers the new module agent, forwards its
        /// file updates, awaits its StartAsync and then launches its detached completion workflow.
        /// </summary>
        [Serializable]
        internal sealed class StartRequiredModuleHandler : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public CancellationToken cancellationToken;
            public override FSharpAsync<Unit> Invoke(KeyValuePair<ModuleRef, RequiredModuleStatus> requiredModule)
            {
                var key = requiredModule.Key;
                var value = requiredModule.Value;
                // The resolution of this required module, a union whose tag 1 case carries the
                // resolved value.
                var resolution = value.resolution;

                // Only resolution tag 1 carries a value in Item. Any other resolution returns an
                // empty async and creates no agent, so that module is absent from moduleAgents and
                // from the progress total.
                if (resolution.Tag == 1)
                {
                }
                else
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                var resolved = resolution.Item;

                // The default arm covers every source tag other than 1 and 2.
                switch (resolved.source.Tag)
                {
                    default:
                        {
                            // A source module's scope is the parent directory of its resolved
                            // path; for example, a resolved path a/b/c gives a/b.
                            var parent = resolved.path.Parent;
                            IFileProvider sourceProvider = this.@this.options.fileProvider;
                            // Restricts the workspace's file provider to that scope. The
                            // restricted provider is added to the agent's own fileProvider and is
                            // also given to the module agent.
                            IFileProvider restrictedProvider = new PathRestrictedFileProvider(sourceProvider, parent);
                            this.@this.fileProvider.AddProvider(restrictedProvider);
                            // Source modules receive the restricted provider and the parent path,
                            // together with the shared parser, logger, keepConnected flag and a
                            // no-op reactor.
                            var agentOptions = new WorkspaceSourceModuleAgentOptions(value, restrictedProvider, parent, this.@this.parser, this.@this.options.keepConnected, this.@this.options.logger, PrismReactors.Noop);
                            IWorkspaceModuleAgent workspaceSourceModuleAgent = new WorkspaceSourceModuleAgent(agentOptions);
                            // Keyed by parent, so two source modules whose resolved paths share a
                            // directory share one dictionary slot, the later one replacing the
                            // earlier.
                            moduleAgents[parent] = workspaceSourceModuleAgent;
                            this.@this.moduleMap = this.@this.moduleMap.SetItem(workspaceSourceModuleAgent.Id, workspaceSourceModuleAgent);
                            // Prepending to modules means the most recently created agent comes
                            // first.
                            this.@this.modules = FSharpList<IWorkspaceModuleAgent>.Cons(workspaceSourceModuleAgent, this.@this.modules);
                            var subscription = ((IWorkspaceFileScope)workspaceSourceModuleAgent).FileUpdated.Subscribe((FSharpFunc<WorkspaceFile, Unit>)new PostFileUpdatedHandler(inbox));
                            var start = ((IProcessAgent<Unit>)workspaceSourceModuleAgent).StartAsync();
                            var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new StartModuleAgentStep { @this = this.@this, inbox = inbox, cancellationToken = cancellationToken, newAgent = workspaceSourceModuleAgent };
                            return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStartModuleStep(start, binder));
                        }

                    case 1:
                        {
                            // A package's scope starts as packages/<last name of the resolved
                            // path>; for example, a resolved path ending in foo gives
                            // packages/foo.
                            FilePath packagePath = FilePath.New(new string[] { "packages", resolved.path.LastName.ToString() });
                            FSharpOption<PackageSignature> signature = resolved.packageSignature;
                            FilePath scopePath;
                            // An F# None option is null, so this branch means the resolution
                            // carries a package signature, whose AppendToLastName derives the
                            // scope from packages/foo.
                            if (signature != null)
                            {
                                scopePath = signature.Value.AppendToLastName(packagePath);
                            }
                            else
                            {
                                scopePath = packagePath;
                            }

                            // Package files come from the package cache's file provider,
                            // restricted to the scope computed above.
                            IFileProvider packageProvider = this.@this.options.packageCache.FileProvider;
                            IFileProvider restrictedProvider = new PathRestrictedFileProvider(packageProvider, scopePath);
                            this.@this.fileProvider.AddProvider(restrictedProvider);
                            // Unlike the restricted provider registered on the workspace agent,
                            // the module agent receives the unrestricted options.fileProvider
                            // along with the package cache and scope path.
                            var agentOptions = new WorkspacePackageModuleAgentOptions(this.@this.options.packageCache, scopePath, value, this.@this.options.fileProvider, this.@this.parser, this.@this.options.keepConnected, this.@this.options.logger, PrismReactors.Noop);
                            IWorkspaceModuleAgent workspacePackageModuleAgent = new WorkspacePackageModuleAgent(agentOptions);
                            // Keyed by the possibly signature-extended scope path.
                            moduleAgents[scopePath] = workspacePackageModuleAgent;
                            this.@this.modules = FSharpList<IWorkspaceModuleAgent>.Cons(workspacePackageModuleAgent, this.@this.modules);
                            this.@this.moduleMap = this.@this.moduleMap.SetItem(workspacePackageModuleAgent.Id, workspacePackageModuleAgent);
                            // This agent's updates reach the inbox as FileUpdated messages.
                            var subscription = ((IWorkspaceFileScope)workspacePackageModuleAgent).FileUpdated.Subscribe((FSharpFunc<WorkspaceFile, Unit>)new PostFileUpdatedForwarder(inbox));
                            var start = ((IProcessAgent<Unit>)workspacePackageModuleAgent).StartAsync();
                            var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new StartPackageModuleStep { @this = this.@this, inbox = inbox, cancellationToken = cancellationToken, newAgent = workspacePackageModuleAgent };
                            return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindPackageStep(start, binder));
                        }

                    // A package-cache module uses packages/<last name> with no signature, and the
                    // cached package is looked up by the bare last name.
                    case 2:
                        {
                            ReadOnlySpan<char> lastName = resolved.path.LastName;
                            FilePath filePath = FilePath.New(new string[] { "packages", lastName.ToString() });
                            IFileProvider packageProvider = this.@this.options.packageCache.FileProvider;
                            IFileProvider restrictedProvider = new PathRestrictedFileProvider(packageProvider, filePath);
                            this.@this.fileProvider.AddProvider(restrictedProvider);
                            // TryGetPackage returns an F# option; null is None.
                            FSharpOption<IPackageCacheModuleAgent> cacheModuleAgent = this.@this.options.packageCache.TryGetPackage(FilePath.New(new string[] { lastName.ToString() }));

                            FSharpAsync<Unit> check;
                            // With no cached agent, PrintFormatToStringThenFail formats a message
                            // naming the resolved path and throws. The assignment after it is not
                            // reached, and the failure propagates to StartFailed through the Start
                            // handler's try-with.
                            if (cacheModuleAgent == null)
                            {
                                PrintfModule.PrintFormatToStringThenFail<Unit, Unit>((PrintfFormat<Unit, Unit, string, Unit>)new PrintfFormat<Unit, Unit, string, Unit, string>("Could not find package cache module agent for package %s%P()", new object[] { resolved.path.Name }, (Type[])null));
                                check = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                            }
                            else
                            {
                                check = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                            }

                            // Module creation is delayed so it runs only after check, reading a
                            // cacheModuleAgent that is known to be Some by then.
                            var createModule = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new CreatePackageCacheModule { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, cancellationToken = cancellationToken, requiredModuleStatus = value, scopePath = filePath, cacheModuleAgent = cacheModuleAgent });
                            var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new ReturnCachedComputation(createModule);
                            // Binds check to the creation step; since check is an empty async in
                            // the surviving branch, creation follows immediately.
                            return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindCachedStep(check, binder));
                        }
                }
            }
        }
        /// <summary>
        /// Final step of Start handling, run after every required module has been created and
        /// started. It fixes the progress total, marks the agent Started, resolves
        /// scanningCompletion and logs the file provider list at verbose level.
        /// </summary>
        [Serializable]
        internal sealed class ActivateProgressStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                WorkspaceAgent part = this.@this;
                ref ProgressIndex part2 = ref this.@this.progress;
                // Keeps the current index and sets the total to the number of dictionary entries.
                // For example, three agents under distinct scope paths with index 0 give 0 of 3,
                // which ProgressIncrementStep then advances by one for each ModuleCompletion
                // message.
                part.progress = new ProgressIndex(part2.Index, FSharpValueOption<uint>.NewValueSome((uint)moduleAgents.Count));
                // From here on, state.CanProcess decides which messages the loop handles in the
                // Started state.
                this.@this.state = WorkspaceAgentState.Started;
                this.@this.options.logger.Debug<string>("{agent:l} started.", this.@this.agentDescriptor);
                // Resolved only after all module agents have started, so anyone waiting on
                // scanningCompletion sees every agent already registered.
                this.@this.scanningCompletion.SetResult((Unit)null);
                // LogProviders writes the agent's provider list at Verbose level, tagged with this
                // agent's descriptor.
                Vallavan.FileSystem.IFileProviderExtensions.LogProviders((IFileProvider)this.@this.fileProvider, this.@this.options.logger, Serilog.Events.LogEventLevel.Verbose, FSharpOption<string>.Some(this.@this.agentDescriptor));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the module loop's unit result and returns the
        /// delayed ActivateProgressStep.
        /// </summary>
        [Serializable]
        internal sealed class ReturnAsyncStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnAsyncStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the loop over required modules, then ActivateProgressStep. An exception while
        /// creating or starting any module skips the activation, so the state never becomes
        /// Started.
        /// </summary>
        [Serializable]
        internal sealed class BindModulesStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindModulesStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Given the workflow's cancellation token, starts an agent for each required module in the
        /// manifest except the application module, in map order, then activates progress. The token
        /// is passed to each module's detached completion workflow.
        /// </summary>
        [Serializable]
        internal sealed class StopModulesWorkflow : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
            {
                FSharpMap<ModuleRef, RequiredModuleStatus> fSharpMap;
                var key = ModuleRef.Application;
                // Removing the application module from the map means it never gets a module agent.
                // Remove on an F# map returns a new map and leaves the manifest unchanged.
                fSharpMap = this.@this.options.manifest.Modules.Remove(key);
                // The async For runs its bodies one after another, so each module is fully
                // started, including its StartAsync, before the next entry is processed.
                var part1 = ExtraTopLevelOperators.DefaultAsyncBuilder.For<KeyValuePair<ModuleRef, RequiredModuleStatus>>((IEnumerable<KeyValuePair<ModuleRef, RequiredModuleStatus>>)fSharpMap, (FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, FSharpAsync<Unit>>)new StartRequiredModuleHandler { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, cancellationToken = cancellationToken });
                var part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ActivateProgressStep { @this = this.@this, moduleAgents = moduleAgents });
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new ReturnAsyncStep(part2);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindModulesStep(part1, binder));
            }
        }
        /// <summary>
        /// Obtains the running workflow's cancellation token and passes it to StopModulesWorkflow.
        /// </summary>
        [Serializable]
        internal sealed class BindCancellationToken : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<CancellationToken> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindCancellationToken(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Handles Start: it replies Ok to the caller first, then reads the cancellation token and
        /// starts the modules. The caller of Start therefore resumes before any module agent
        /// exists. Later failures are reported through StartFailed and the completion sources
        /// rather than through the reply.
        /// </summary>
        [Serializable]
        internal sealed class ReplyStopWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            /// <summary>
            /// The reply channel of the Start message, answered exactly once, before any module
            /// work.
            /// </summary>
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                replyChannel.Reply(FSharpResult<Unit, Exception>.NewOk((Unit)null));
                var delay = FSharpAsync.CancellationToken;
                var binder = (FSharpFunc<CancellationToken, FSharpAsync<Unit>>)new StopModulesWorkflow { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindCancellationToken(delay, binder));
            }
        }
        /// <summary>
        /// Handles every exception raised while handling Start by delegating to StartFailed,
        /// together with the start activity.
        /// </summary>
        [Serializable]
        internal sealed class StartFailureRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public Activity handleStartActivity;
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(StartFailed(this.@this, handleStartActivity, x));
            }
        }
        /// <summary>
        /// Guards the whole of Start handling, including the reply and every module start, with
        /// StartFailureRecovery.
        /// </summary>
        [Serializable]
        internal sealed class StartTryWithStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public Activity handleStartActivity;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, (FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>)new StartFailureRecovery { @this = this.@this, handleStartActivity = handleStartActivity });
            }
        }
        /// <summary>
        /// Body of the Start message within the WorkspaceAgent.HandleMessage.Start activity. The
        /// activity is passed on so that StartFailed can record the exception on it.
        /// </summary>
        [Serializable]
        internal sealed class StartActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            public override FSharpAsync<Unit> Invoke(Activity handleStartActivity)
            {
                var part = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ReplyStopWorkflow { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, replyChannel = replyChannel });
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new StartTryWithStep { @this = this.@this, handleStartActivity = handleStartActivity, computation = part });
            }
        }
        /// <summary>
        /// Final step of Stop, after all module agents have been asked to stop. It logs, cancels
        /// the file tally if it is still pending, cancels completion, marks the agent Stopped, and
        /// disposes the fileUpdated event source and the parser.
        /// </summary>
        [Serializable]
        internal sealed class StoppedCompletionStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.logger.Debug<string>("{agent:l} stopped.", this.@this.agentDescriptor);
                // TrySetCanceled leaves a tally that FileTallyAggregator has already produced in
                // place; its bool result is discarded.
                bool tallyCanceled = this.@this.fileTally.TrySetCanceled();
                this.@this.completion.SetCanceled();
                // Setting Stopped makes the receive loop exit once this handler returns.
                this.@this.state = WorkspaceAgentState.Stopped;
                // Dispose.Of disposes both objects given in the array, the fileUpdated event
                // source and the parser.
                Dispose.Of(new IDisposable[2]
                {
                    this.@this.fileUpdated,
                    this.@this.parser
                });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits stopDependentModules and only then runs StoppedCompletionStep, so completion is
        /// cancelled after the module agents have been stopped.
        /// </summary>
        [Serializable]
        internal sealed class BindStopStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The shared async that stops all module agents in parallel.
            /// </summary>
            public FSharpAsync<Unit> stopDependentModules;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopStep(FSharpAsync<Unit> stopDependentModules, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.stopDependentModules = stopDependentModules;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, stopDependentModules, binder);
            }
        }
        /// <summary>
        /// Delayed body of Stop handling: stop the dependent modules, then finish the stop. Delay
        /// ensures nothing runs until DoAsync executes it.
        /// </summary>
        [Serializable]
        internal sealed class StopStepDelayed : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var part = (FSharpFunc<Unit, FSharpAsync<Unit>>)new StoppedCompletionStep { @this = this.@this };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopStep(stopDependentModules, part));
            }
        }
        /// <summary>
        /// An async step that succeeds at once with unit; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class CompletedUnit : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompletedUnit() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly CompletedUnit Instance = new CompletedUnit();
        }
        /// <summary>
        /// Returns an immediately successful async, used as the trailing continuation after the
        /// Stop reply workflow.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)CompletedUnit.Instance);
            }

            internal static readonly UnitAsyncFactory Instance = new UnitAsyncFactory();
        }
        /// <summary>
        /// Runs the reply-wrapped stop workflow, then the trivial continuation.
        /// </summary>
        [Serializable]
        internal sealed class BindStopAsyncStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Handles Stop inside the WorkspaceAgent.HandleMessage.Stop activity. It runs the delayed
        /// stop workflow through AsyncReply.DoAsync together with the Stop message's reply channel.
        /// </summary>
        [Serializable]
        internal sealed class StopActivityHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// The shared parallel stop of all module agents.
            /// </summary>
            public FSharpAsync<Unit> stopDependentModules;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                var part1 = AsyncReply.DoAsync<Unit>(replyChannel, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new StopStepDelayed { @this = this.@this, stopDependentModules = stopDependentModules }));
                var binder = UnitAsyncFactory.Instance;
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopAsyncStep(part1, binder));
            }
        }
        /// <summary>
        /// Resolves completion with unit. It is reached only after fileUpdated.Cycle has finished,
        /// so waiters on completion resume after that cycle.
        /// </summary>
        [Serializable]
        internal sealed class CompletionSuccessStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.completion.SetResult((Unit)null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits fileUpdated.Cycle, then runs CompletionSuccessStep.
        /// </summary>
        [Serializable]
        internal sealed class BindCompletionSignal : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindCompletionSignal(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Advances progress by one for each ModuleCompletion that is handled, and logs the
        /// percentage and counts. When ProgressIndex reports completion, it marks the agent
        /// Stopped, which ends the receive loop, awaits fileUpdated.Cycle and then resolves
        /// completion.
        /// </summary>
        [Serializable]
        internal sealed class ProgressIncrementStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.progress = this.@this.progress.Increment;
                // For example, with a total of 3, the second ModuleCompletion logs index 2 of
                // total 3 along with its percentage string.
                this.@this.options.logger.Verbose("{agent:l} completion is at {percent} ({i}/{n}).", this.@this.agentDescriptor, this.@this.progress.PercentageString, this.@this.progress.Index, this.@this.progress.TotalOrZero);
                if (this.@this.progress.HasCompleted)
                {
                    // State is set before the await, so the loop exits as soon as this handler
                    // finishes, with no further Receive.
                    this.@this.state = WorkspaceAgentState.Stopped;
                    var part1 = this.@this.fileUpdated.Cycle;
                    var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new CompletionSuccessStep { @this = this.@this };
                    return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindCompletionSignal(part1, binder));
                }

                // Until ProgressIndex reports completion, nothing else changes and the agent keeps
                // running.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Marks the agent Stopped and faults fileTally, if still pending, and completion with the
        /// captured exception. It runs only after the dependent modules have been stopped.
        /// </summary>
        [Serializable]
        internal sealed class CompletionFailureStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The exception from progress handling, passed to both completion sources.
            /// </summary>
            public Exception ex;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.state = WorkspaceAgentState.Stopped;
                bool tallySet = this.@this.fileTally.TrySetException(ex);
                this.@this.completion.SetException(ex);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits stopDependentModules, then runs CompletionFailureStep.
        /// </summary>
        [Serializable]
        internal sealed class BindStopDependentStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The shared parallel stop of all module agents.
            /// </summary>
            public FSharpAsync<Unit> stopDependentModules;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopDependentStep(FSharpAsync<Unit> stopDependentModules, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.stopDependentModules = stopDependentModules;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, stopDependentModules, binder);
            }
        }
        /// <summary>
        /// Handles every exception raised while advancing progress by delegating to
        /// ModuleCompletionFailed with the module agent and the activity.
        /// </summary>
        [Serializable]
        internal sealed class ModuleCompletionRecovery : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpAsync<Unit> stopDependentModules;
            public IWorkspaceModuleAgent completedModuleAgent;
            public Activity handleModuleCompletedActivity;
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(ModuleCompletionFailed(this.@this, stopDependentModules, completedModuleAgent, handleModuleCompletedActivity, x));
            }
        }
        /// <summary>
        /// Guards the delayed progress increment with ModuleCompletionRecovery.
        /// </summary>
        [Serializable]
        internal sealed class ModuleCompletionTryWith : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpAsync<Unit> stopDependentModules;
            public IWorkspaceModuleAgent completedModuleAgent;
            public Activity handleModuleCompletedActivity;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, (FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>)new ModuleCompletionRecovery { @this = this.@this, stopDependentModules = stopDependentModules, completedModuleAgent = completedModuleAgent, handleModuleCompletedActivity = handleModuleCompletedActivity });
            }
        }
        /// <summary>
        /// Handles ModuleCompletion within its activity: it runs the delayed progress increment,
        /// guarded so that a failure stops all modules and faults completion. The completed module
        /// agent is used only to name the module in the failure log.
        /// </summary>
        [Serializable]
        internal sealed class ModuleCompletionActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpAsync<Unit> stopDependentModules;
            public IWorkspaceModuleAgent completedModuleAgent;
            public override FSharpAsync<Unit> Invoke(Activity handleModuleCompletedActivity)
            {
                var delay = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ProgressIncrementStep { @this = this.@this });
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new ModuleCompletionTryWith { @this = this.@this, stopDependentModules = stopDependentModules, completedModuleAgent = completedModuleAgent, handleModuleCompletedActivity = handleModuleCompletedActivity, computation = delay });
            }
        }
        /// <summary>
        /// Sums per-module file tallies as FileTallyCompleted messages arrive, and resolves
        /// fileTally when the number received equals modules.Length. For example, three modules
        /// reporting 10, 5 and 7 give an aggregate of 22 after the third message, when the count 3
        /// equals the length 3. Because the check is for equality, a module that never reports
        /// leaves the tally pending until Stop cancels it or a failure faults it.
        /// </summary>
        [Serializable]
        internal sealed class FileTallyAggregator : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// The tally carried by one FileTallyCompleted message.
            /// </summary>
            public uint tally;
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                this.@this.fileTallyAggregate = this.@this.fileTallyAggregate + tally;
                this.@this.fileTalliesCompleted = this.@this.fileTalliesCompleted + 1;
                // modules includes every created agent by now, because FileTallyCompleted messages
                // queued during Start are handled only after the Start handler returns.
                if (this.@this.fileTalliesCompleted == this.@this.modules.Length)
                {
                    // TrySetResult leaves the tally unchanged if Stop or a failure has already
                    // settled it; its bool result is discarded.
                    bool tallySet = this.@this.fileTally.TrySetResult(this.@this.fileTallyAggregate);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Reads one module agent's current Progress; FileAddedHandler maps it over all modules to
        /// compute the aggregate.
        /// </summary>
        [Serializable]
        internal sealed class ProgressSelector : FSharpFunc<IWorkspaceModuleAgent, ProgressIndex>
        {
            [DebuggerNonUserCode]
            internal ProgressSelector() {
            }

            public override ProgressIndex Invoke(IWorkspaceModuleAgent m)
            {
                return ((IProcessAgent<Unit>)m).Progress;
            }

            internal static readonly ProgressSelector Instance = new ProgressSelector();
        }
        /// <summary>
        /// For each object of a successfully parsed compilation unit, maps the pair of the unit's
        /// moduleGuid and the object's nameRef to the compilation unit file. The agent's immutable
        /// map is replaced with the updated copy.
        /// </summary>
        [Serializable]
        internal sealed class ObjectMapRegistrar : FSharpFunc<AlObjectInfo, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            /// <summary>
            /// The compilation unit whose objects are being indexed.
            /// </summary>
            public CompilationUnitFile cuf;
            public override FSharpAsync<Unit> Invoke(AlObjectInfo alObjectInfo)
            {
                QualifiedObjectReference key = new QualifiedObjectReference(cuf.moduleGuid, alObjectInfo.nameRef);
                this.@this.objectCompilationUnitMap = this.@this.objectCompilationUnitMap.SetItem(key, cuf);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Raises fileUpdated for the file exactly as it was received. It runs after the agent's
        /// maps and lists have been updated, so subscribers see the new state.
        /// </summary>
        [Serializable]
        internal sealed class WorkspaceFileUpdateTrigger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public WorkspaceFile workspaceFile;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.fileUpdated.Trigger(workspaceFile, null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the indexing step's result and returns the delayed
        /// fileUpdated trigger.
        /// </summary>
        [Serializable]
        internal sealed class ReturnFileUpdateStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnFileUpdateStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the object or module indexing, then the fileUpdated trigger.
        /// </summary>
        [Serializable]
        internal sealed class BindFileUpdateStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindFileUpdateStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Applies one FileUpdated message. It recomputes the aggregate progress, stores the file
        /// in files and fileMap, indexes the file's objects or module definition, then raises
        /// fileUpdated. Because it runs inside the mailbox loop, these fields are changed by one
        /// message at a time.
        /// </summary>
        [Serializable]
        internal sealed class FileAddedHandler : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public WorkspaceFile workspaceFile;
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                WorkspaceAgent owner = this.@this;
                FSharpList<IWorkspaceModuleAgent> modules = this.@this.modules;
                // Aggregate progress is ProgressIndex.Sum over every module agent's current
                // progress, recomputed on each file update.
                owner.aggregateProgress = ProgressIndex.Sum(SeqModule.Map<IWorkspaceModuleAgent, ProgressIndex>((FSharpFunc<IWorkspaceModuleAgent, ProgressIndex>)ProgressSelector.Instance, (IEnumerable<IWorkspaceModuleAgent>)modules));
                WorkspaceFile item;
                // With keepConnected the file is kept as received; otherwise
                // NormalizeWorkspaceFile produces the copy that is stored.
                if (this.@this.options.keepConnected)
                {
                    item = workspaceFile;
                }
                else
                {
                    item = WorkspaceFileExtensions.NormalizeWorkspaceFile(workspaceFile);
                }

                var workspaceFile2 = item;
                // New files are prepended, so files lists the most recent first. A file that
                // arrives again adds another entry here, while fileMap's SetItem keeps a single
                // entry per stamp path.
                this.@this.files = FSharpList<WorkspaceFile>.Cons(workspaceFile2, this.@this.files);
                // The key is the stamp path of the file as received, while the stored value is the
                // possibly normalized copy.
                this.@this.fileMap = this.@this.fileMap.SetItem(WorkspaceFileExtensions.GetFileStamp(workspaceFile).path, workspaceFile2);
                FSharpAsync<Unit> part;
                // Any file that is not a compilation unit is treated as a module file by the cast
                // in the else branch.
                if ((object)workspaceFile2 is WorkspaceFile.CompilationUnitFile compilationUnitFile)
                {
                    var item2 = compilationUnitFile.item;
                    var unitResult = item2.unitResult;

                    // Tag 0 is the Ok case of the F# result. Only successfully parsed units have
                    // their objects indexed; units that failed to parse are stored but not
                    // indexed.
                    if (unitResult.Tag == 0)
                    {
                        var unitInfo = unitResult.ResultValue;
                        // For walks the unit's objects one after another, each ObjectMapRegistrar
                        // replacing the map in turn.
                        part = ExtraTopLevelOperators.DefaultAsyncBuilder.For<AlObjectInfo>((IEnumerable<AlObjectInfo>)unitInfo.objects, (FSharpFunc<AlObjectInfo, FSharpAsync<Unit>>)new ObjectMapRegistrar { @this = this.@this, cuf = item2 });
                    }
                    else
                    {
                        part = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                }
                else
                {
                    var moduleFile = (WorkspaceFile.ModuleFile)(object)workspaceFile2;
                    var item3 = moduleFile.item;
                    var moduleResult = item3.moduleResult;

                    // Only an Ok module result adds its moduleId to moduleDefinitionMap; a failed
                    // module file is still kept in files and fileMap.
                    if (moduleResult.Tag == 0)
                    {
                        var moduleDefinition = moduleResult.ResultValue;
                        this.@this.moduleDefinitionMap = this.@this.moduleDefinitionMap.Add(moduleDefinition.moduleId, item3);
                    }

                    part = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // The event is raised only after the object registrations finish, because it is
                // bound after part.
                var part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new WorkspaceFileUpdateTrigger { @this = this.@this, workspaceFile = workspaceFile });
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new ReturnFileUpdateStep(part2);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindFileUpdateStep(part, binder));
            }
        }
        /// <summary>
        /// Executes a message that was accepted by the state check, each kind inside its own
        /// telemetry activity. Start and Stop carry their reply channels, ModuleCompletion carries
        /// the completed agent, FileTallyCompleted its count, and FileUpdated runs without an
        /// activity. A refused message does nothing here, since MessageDispatcher has already
        /// answered it as dropped.
        /// </summary>
        [Serializable]
        internal sealed class MessageHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            /// <summary>
            /// The shared parallel stop of all module agents, handed to the Stop and
            /// ModuleCompletion handlers.
            /// </summary>
            public FSharpAsync<Unit> stopDependentModules;
            public WorkspaceAgentMessage msg;
            /// <summary>
            /// The result of state.CanProcess for this message, computed once by MessageDispatcher.
            /// </summary>
            public bool canProcessMessage;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MessageHandler(WorkspaceAgent @this, FSharpMailboxProcessor<WorkspaceAgentMessage> inbox, Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents, FSharpAsync<Unit> stopDependentModules, WorkspaceAgentMessage msg, bool canProcessMessage)
            {
                this.@this = @this;
                this.inbox = inbox;
                this.moduleAgents = moduleAgents;
                this.stopDependentModules = stopDependentModules;
                this.msg = msg;
                this.canProcessMessage = canProcessMessage;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (canProcessMessage)
                {
                    // Arms match tags by the casts they perform: Start is the default arm,
                    // covering tag 0, then Stop is 1, ModuleCompletion 2, FileUpdated 3 and
                    // FileTallyCompleted 4.
                    switch (msg.Tag)
                    {
                        default:
                            {
                                var start = (WorkspaceAgentMessage.Start)(object)msg;
                                var item = start.item;
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.HandleMessage.Start", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new StartActivityHandler { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, replyChannel = item });
                            }

                        case 1:
                            {
                                var stop = (WorkspaceAgentMessage.Stop)(object)msg;
                                var item = stop.item;
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.HandleMessage.Stop", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new StopActivityHandler { @this = this.@this, stopDependentModules = stopDependentModules, replyChannel = item });
                            }

                        case 2:
                            {
                                var moduleCompletion = (WorkspaceAgentMessage.ModuleCompletion)(object)msg;
                                var item2 = moduleCompletion.item;
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.HandleMessage.ModuleCompletion", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new ModuleCompletionActivity { @this = this.@this, stopDependentModules = stopDependentModules, completedModuleAgent = item2 });
                            }

                        case 4:
                            {
                                var fileTallyCompleted = (WorkspaceAgentMessage.FileTallyCompleted)(object)msg;
                                var item3 = fileTallyCompleted.item;
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.HandleMessage.FileTallyCompleted", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new FileTallyAggregator { @this = this.@this, tally = item3 });
                            }

                        case 3:
                            {
                                var fileUpdated = (WorkspaceAgentMessage.FileUpdated)(object)msg;
                                var item4 = fileUpdated.item;
                                // File updates pass a null activity, so no telemetry activity is
                                // started for each file.
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>((Activity)null, (FSharpFunc<Activity, FSharpAsync<Unit>>)new FileAddedHandler { @this = this.@this, workspaceFile = item4 });
                            }
                    }
                }

                // Reached only for a refused message; the loop then goes on to the next Receive.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the dispatcher's unit result and returns the
        /// delayed MessageHandler.
        /// </summary>
        [Serializable]
        internal sealed class ReturnMessageStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnMessageStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the dispatcher's pre-step, then MessageHandler.
        /// </summary>
        [Serializable]
        internal sealed class BindMessageStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindMessageStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// First step for each received message. It adds a MessageLoop event to the current
        /// activity, asks the state whether the message may be processed, logs the decision,
        /// answers refused messages through ReplyDroppedMessage, and then runs MessageHandler,
        /// which acts only when processing is allowed.
        /// </summary>
        [Serializable]
        internal sealed class MessageDispatcher : FSharpFunc<WorkspaceAgentMessage, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(WorkspaceAgentMessage msg)
            {
                OpenTelemetryExtensions.AddEvent(Activity.Current, "MessageLoop");
                // The decision depends only on the current state and the message, so the same
                // message kind can be accepted in one state and refused in another.
                bool canProcess = this.@this.state.CanProcess(msg);
                msg.Descriptor.LogTo(this.@this.options.logger, this.@this.agentDescriptor, canProcess);
                FSharpAsync<Unit> part;
                if (canProcess)
                {
                    part = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // A refused message still gets an answer, so a caller awaiting a reply, such
                    // as the Start or Stop entry workflows, is not left waiting.
                    msg.ReplyDroppedMessage();
                    part = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                var part2 = part;
                var part3 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new MessageHandler(this.@this, inbox, moduleAgents, stopDependentModules, msg, canProcess));
                FSharpFunc<Unit, FSharpAsync<Unit>> part4 = new ReturnMessageStep(part3);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindMessageStep(part2, part4));
            }
        }
        /// <summary>
        /// Awaits the next message from the inbox and feeds it to MessageDispatcher.
        /// </summary>
        [Serializable]
        internal sealed class BindReceiveStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<WorkspaceAgentMessage> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<WorkspaceAgentMessage, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindReceiveStep(FSharpAsync<WorkspaceAgentMessage> computation, FSharpFunc<WorkspaceAgentMessage, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, WorkspaceAgentMessage>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// One iteration of the receive loop: wait for the next message and dispatch it. The whole
        /// handler is bound before the next Receive, so messages posted by module workflows while a
        /// handler runs wait in the queue.
        /// </summary>
        [Serializable]
        internal sealed class ReceiveLoopBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReceiveLoopBody(WorkspaceAgent @this, FSharpMailboxProcessor<WorkspaceAgentMessage> inbox, Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents, FSharpAsync<Unit> stopDependentModules)
            {
                this.@this = @this;
                this.inbox = inbox;
                this.moduleAgents = moduleAgents;
                this.stopDependentModules = stopDependentModules;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // A null timeout means Receive waits without a time limit.
                var part1 = inbox.Receive((FSharpOption<int>)null);
                var binder = (FSharpFunc<WorkspaceAgentMessage, FSharpAsync<Unit>>)new MessageDispatcher { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindReceiveStep(part1, binder));
            }
        }
        /// <summary>
        /// Logs that the receive loop has exited; it runs once NotStoppedCondition returns false.
        /// </summary>
        [Serializable]
        internal sealed class ExitedLogger : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExitedLogger(WorkspaceAgent @this)
            {
                this.@this = @this;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.options.logger.Debug<string>("{agent:l} exited", this.@this.agentDescriptor);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the loop's unit result and returns the delayed
        /// ExitedLogger.
        /// </summary>
        [Serializable]
        internal sealed class ReturnExitStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnExitStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the receive loop to its end, then the exit log.
        /// </summary>
        [Serializable]
        internal sealed class BindExitStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindExitStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Runs the receive loop while the state is not Stopped, then logs the exit. It sits inside
        /// the Using that owns the parser, so the parser is disposed after the loop ends or fails.
        /// </summary>
        [Serializable]
        internal sealed class ParserLoopBody : FSharpFunc<CompilationUnitParserAgent, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(CompilationUnitParserAgent parser)
            {
                // While re-evaluates NotStoppedCondition before each iteration and re-runs the
                // delayed ReceiveLoopBody for each one.
                var part1 = ExtraTopLevelOperators.DefaultAsyncBuilder.While((FSharpFunc<Unit, bool>)new NotStoppedCondition { @this = this.@this }, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ReceiveLoopBody(this.@this, inbox, moduleAgents, stopDependentModules)));
                var part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new ExitedLogger(this.@this));
                FSharpFunc<Unit, FSharpAsync<Unit>> part = new ReturnExitStep(part2);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindExitStep(part1, part));
            }
        }
        /// <summary>
        /// Takes ownership of the agent's parser with Using for the lifetime of the receive loop.
        /// The cancellation registration it receives is disposed by the enclosing Using in
        /// ParserUsingStep.
        /// </summary>
        [Serializable]
        internal sealed class ParserDisposer : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<CompilationUnitParserAgent, Unit>(this.@this.parser, (FSharpFunc<CompilationUnitParserAgent, FSharpAsync<Unit>>)new ParserLoopBody { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules });
            }
        }
        /// <summary>
        /// Holds the OnCancel registration with Using, so the cancellation log is armed only while
        /// the loop runs and is removed when the loop ends.
        /// </summary>
        [Serializable]
        internal sealed class ParserUsingStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(IDisposable cancelRegistration)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(cancelRegistration, (FSharpFunc<IDisposable, FSharpAsync<Unit>>)new ParserDisposer { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules });
            }
        }
        /// <summary>
        /// Awaits the OnCancel registration and passes the resulting IDisposable to
        /// ParserUsingStep.
        /// </summary>
        [Serializable]
        internal sealed class BindDisposableStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IDisposable> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindDisposableStep(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Registers CancellationLogger through FSharpAsync.OnCancel and passes the registration
        /// on. Its parameter is the error subscription, which the enclosing Using in
        /// EventSubscriptionStep disposes.
        /// </summary>
        [Serializable]
        internal sealed class CancelHandlerStep : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(IDisposable errorSubscription)
            {
                // OnCancel yields an IDisposable; disposing it removes the cancellation callback.
                var part1 = FSharpAsync.OnCancel((FSharpFunc<Unit, Unit>)new CancellationLogger(this.@this));
                var binder = (FSharpFunc<IDisposable, FSharpAsync<Unit>>)new ParserUsingStep { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules };
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindDisposableStep(part1, binder));
            }
        }
        /// <summary>
        /// Outermost part of the mailbox body. It turns the mailbox's Error event into an
        /// observable, subscribes CriticalErrorLogger for the loop's lifetime, and nests
        /// cancellation logging, parser ownership and the receive loop inside. Disposal runs from
        /// the inside out: the parser first, then the cancellation registration, then the error
        /// subscription.
        /// </summary>
        [Serializable]
        internal sealed class EventSubscriptionStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceAgent @this;
            public FSharpMailboxProcessor<WorkspaceAgentMessage> inbox;
            public Dictionary<FilePath, IWorkspaceModuleAgent> moduleAgents;
            public FSharpAsync<Unit> stopDependentModules;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // CreateEvent builds the observable from the add and remove functions and the
                // handler factory, so unsubscribing detaches the handler from inbox.Error.
                var errors = (IObservable<Exception>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>((FSharpFunc<FSharpHandler<Exception>, Unit>)new InboxErrorAddHandler(inbox), (FSharpFunc<FSharpHandler<Exception>, Unit>)new InboxErrorRemoveHandler(inbox), (FSharpFunc<FSharpFunc<object, FSharpFunc<Exception, Unit>>, FSharpHandler<Exception>>)ErrorEventHandlerFactory.Instance);
                // The subscription's Using ends only after everything nested inside it has
                // finished, including the receive loop.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(ObservableExtensions.Subscribe<Exception>(errors, new Action<Exception>(new CriticalErrorLogger(this.@this).Invoke)), (FSharpFunc<IDisposable, FSharpAsync<Unit>>)new CancelHandlerStep { @this = this.@this, inbox = inbox, moduleAgents = moduleAgents, stopDependentModules = stopDependentModules });
            }
        }
        /// <summary>
        /// Builds a Stop message around the reply channel that PostAndAsyncReplyResult supplies;
        /// one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>
        {
            [DebuggerNonUserCode]
            internal StopMessageFactory() {
            }

            public override WorkspaceAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return WorkspaceAgentMessage.NewStop(replyChannel);
            }

            internal static readonly StopMessageFactory Instance = new StopMessageFactory();
        }
        /// <summary>
        /// An async step that succeeds at once with unit; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SuccessUnitStep() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly SuccessUnitStep Instance = new SuccessUnitStep();
        }
        /// <summary>
        /// Returns an immediately successful async, used after the disposal-time Stop reply.
        /// </summary>
        [Serializable]
        internal sealed class SuccessAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal SuccessAsyncFactory() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)SuccessUnitStep.Instance);
            }

            internal static readonly SuccessAsyncFactory Instance = new SuccessAsyncFactory();
        }
        /// <summary>
        /// Awaits the Stop reply posted during disposal, then completes.
        /// </summary>
        [Serializable]
        internal sealed class BindPostStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindPostStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Disposal body. If the agent is not already Stopped, it posts Stop and waits up to five
        /// seconds for the reply; the enclosing Using then disposes the mailbox.
        /// </summary>
        [Serializable]
        internal sealed class MailboxProcessorBody : FSharpFunc<FSharpMailboxProcessor<WorkspaceAgentMessage>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The workspace agent being disposed; its agent field is the mailbox.
            /// </summary>
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal MailboxProcessorBody(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<WorkspaceAgentMessage> mailbox)
            {
                WorkspaceAgentState state = Owner.state;
                var stopped = WorkspaceAgentState.Stopped;
                if (state.Equals(stopped, LanguagePrimitives.GenericEqualityComparer))
                {
                }
                else
                {
                    // The wait for the Stop reply is limited to five seconds here, whereas the
                    // Start and Stop entry workflows wait without a timeout.
                    var part1 = MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspaceAgentMessage, Unit>(Owner.agent, (FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>)StopMessageFactory.Instance, FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(5.0)));
                    var binder = SuccessAsyncFactory.Instance;
                    return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindPostStep(part1, binder));
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Inside the WorkspaceAgent.Dispose activity, owns Owner.agent with Using, so the mailbox
        /// is disposed after the stop attempt finishes or fails.
        /// </summary>
        [Serializable]
        internal sealed class DisposeActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal DisposeActivityBody(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FSharpMailboxProcessor<WorkspaceAgentMessage>, Unit>(Owner.agent, (FSharpFunc<FSharpMailboxProcessor<WorkspaceAgentMessage>, FSharpAsync<Unit>>)new MailboxProcessorBody(Owner));
            }
        }
        /// <summary>
        /// Entry point of disposal. The work proceeds only when disposed.TrySet returns true;
        /// otherwise it returns an empty async without posting Stop or disposing anything.
        /// </summary>
        [Serializable]
        internal sealed class DisposeGuard : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal DisposeGuard(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (Owner.disposed.TrySet())
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.Dispose", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new DisposeActivityBody(Owner));
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Builds a Start message around the supplied reply channel; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>
        {
            [DebuggerNonUserCode]
            internal StartMessageFactory() {
            }

            public override WorkspaceAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return WorkspaceAgentMessage.NewStart(replyChannel);
            }

            internal static readonly StartMessageFactory Instance = new StartMessageFactory();
        }
        /// <summary>
        /// An async step that succeeds at once with unit; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitStep2 : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SuccessUnitStep2() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly SuccessUnitStep2 Instance = new SuccessUnitStep2();
        }
        /// <summary>
        /// Returns an immediately successful async, used after the Start reply.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory2() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)SuccessUnitStep2.Instance);
            }

            internal static readonly UnitAsyncFactory2 Instance = new UnitAsyncFactory2();
        }
        /// <summary>
        /// Awaits the Start reply, then completes.
        /// </summary>
        [Serializable]
        internal sealed class BindPostStep2 : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindPostStep2(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Posts Start only while the agent is still in its Initial state, and awaits the reply
        /// without a timeout; in any other state it does nothing. The Ok reply is sent by
        /// ReplyStopWorkflow before any module is started, so this returns before the modules
        /// exist.
        /// </summary>
        [Serializable]
        internal sealed class InitialStateStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal InitialStateStart(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The state is read before posting; the mailbox applies its own CanProcess check
                // to the message when it is received.
                WorkspaceAgentState state = Owner.state;
                var initial = WorkspaceAgentState.Initial;
                if (state.Equals(initial, LanguagePrimitives.GenericEqualityComparer))
                {
                    var part1 = MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspaceAgentMessage, Unit>(Owner.agent, (FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>)StartMessageFactory.Instance, (FSharpOption<TimeSpan>)null);
                    var binder = UnitAsyncFactory2.Instance;
                    return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindPostStep2(part1, binder));
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Awaits the reactor's Started notification, then InitialStateStart, so the reactor hears
        /// of the start before the Start message is posted.
        /// </summary>
        [Serializable]
        internal sealed class BindStartStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStartStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Sends the reactor a Started notification for the workspace agent, then posts Start if
        /// the agent is in its Initial state.
        /// </summary>
        [Serializable]
        internal sealed class StartActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal StartActivityBody(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                var part1 = Owner.options.reactor.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.WorkspaceAgent));
                var binder = (FSharpFunc<Unit, FSharpAsync<Unit>>)new InitialStateStart(Owner);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStartStep(part1, binder));
            }
        }
        /// <summary>
        /// Public start path: opens a WorkspaceAgent.Start activity around the reactor notification
        /// and the Start message, and disposes it when both finish.
        /// </summary>
        [Serializable]
        internal sealed class StartUsingStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal StartUsingStep(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.Start", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new StartActivityBody(Owner));
            }
        }
        /// <summary>
        /// Builds a Stop message around the supplied reply channel; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class StopMessageFactory2 : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>
        {
            [DebuggerNonUserCode]
            internal StopMessageFactory2() {
            }

            public override WorkspaceAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                return WorkspaceAgentMessage.NewStop(replyChannel);
            }

            internal static readonly StopMessageFactory2 Instance = new StopMessageFactory2();
        }
        /// <summary>
        /// An async step that succeeds at once with unit; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitStep3 : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SuccessUnitStep3() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly SuccessUnitStep3 Instance = new SuccessUnitStep3();
        }
        /// <summary>
        /// Returns an immediately successful async, used after the Stop reply.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory3 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory3() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)SuccessUnitStep3.Instance);
            }

            internal static readonly UnitAsyncFactory3 Instance = new UnitAsyncFactory3();
        }
        /// <summary>
        /// Awaits the Stop reply, then completes.
        /// </summary>
        [Serializable]
        internal sealed class BindStopSendStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopSendStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// An async step that succeeds at once with unit; one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class SuccessUnitStep4 : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SuccessUnitStep4() {
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
            }

            internal static readonly SuccessUnitStep4 Instance = new SuccessUnitStep4();
        }
        /// <summary>
        /// Returns an immediately successful async, used after the reactor's Stopped notification.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory4 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory4() {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)SuccessUnitStep4.Instance);
            }

            internal static readonly UnitAsyncFactory4 Instance = new UnitAsyncFactory4();
        }
        /// <summary>
        /// Awaits the reactor's Stopped notification, then completes.
        /// </summary>
        [Serializable]
        internal sealed class BindStopTimingStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindStopTimingStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Sends the reactor a Stopped notification for the workspace agent. It runs after the Stop
        /// request, whether that request was sent or skipped.
        /// </summary>
        [Serializable]
        internal sealed class StopActivityStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal StopActivityStart(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                var part1 = Owner.options.reactor.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.WorkspaceAgent));
                var binder = UnitAsyncFactory4.Instance;
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopTimingStep(part1, binder));
            }
        }
        /// <summary>
        /// Sequencing continuation that ignores the stop request's result and returns the delayed
        /// reactor notification.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStopStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnStopStep(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }
        /// <summary>
        /// Runs the conditional Stop request, then the reactor notification; an exception from the
        /// request skips the notification.
        /// </summary>
        [Serializable]
        internal sealed class BindStopTaskStep : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal BindStopTaskStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Public stop path: when the agent is not already Stopped, it posts Stop and awaits the
        /// reply without a timeout; afterwards, in either case, it notifies the reactor. If waiting
        /// for the reply raises, the reactor step is skipped.
        /// </summary>
        [Serializable]
        internal sealed class StopActivityBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal StopActivityBody(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                FSharpAsync<Unit> part;
                WorkspaceAgentState state = Owner.state;
                var stopped = WorkspaceAgentState.Stopped;
                FSharpAsync<Unit> part1;
                FSharpFunc<Unit, FSharpAsync<Unit>> binder;
                FSharpAsync<Unit> part2;
                // An agent already Stopped, whether by an earlier Stop, a start failure or
                // completed progress, gets no Stop message.
                if (state.Equals(stopped, LanguagePrimitives.GenericEqualityComparer))
                {
                    part2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    part1 = MailboxProcessorExtensions.PostAndAsyncReplyResult<WorkspaceAgentMessage, Unit>(Owner.agent, (FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, WorkspaceAgentMessage>)StopMessageFactory2.Instance, (FSharpOption<TimeSpan>)null);
                    binder = UnitAsyncFactory3.Instance;
                    part2 = AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopSendStep(part1, binder));
                }

                part = part2;
                part1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>((FSharpFunc<Unit, FSharpAsync<Unit>>)new StopActivityStart(Owner));
                binder = new ReturnStopStep(part1);
                return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStopTaskStep(part, binder));
            }
        }
        /// <summary>
        /// Wraps the stop path in a WorkspaceAgent.Stop activity, disposed when the request and the
        /// reactor notification finish.
        /// </summary>
        [Serializable]
        internal sealed class StopUsingStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public WorkspaceAgent Owner;
            [DebuggerNonUserCode]
            internal StopUsingStep(WorkspaceAgent owner) {
                this.Owner = owner;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceAgent.Stop", ActivityKind.Internal), (FSharpFunc<Activity, FSharpAsync<Unit>>)new StopActivityBody(Owner));
            }
        }
    }
}
