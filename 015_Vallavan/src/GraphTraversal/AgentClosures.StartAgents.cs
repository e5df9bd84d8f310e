/*
 * Builds, as chained closures, the asynchronous startup sequence of a WorkspaceStartupAgent and
 * the handlers that settle its result. ProcessMessageWithActivity marks the agent StartedIndexing
 * and launches the sequence in the background. The sequence starts the symbols agent and
 * subscribes a handler to the workspace agent's file updates. It then starts a file tally workflow
 * and the workspace agent, waits until either agent's Completion finishes, and continues with
 * AwaitProcessCompletionWorkflow. The startup closures each hold the agent and its mailbox, and
 * the Bind and ContinueAfterUnit classes each run one async and hand its result to the next
 * closure. FinishWithResultAsync and CompleteWithError settle the agent's completion with a
 * result, a cancellation or an error.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Workspace;

namespace GraphTraversal
{
    internal static partial class AgentClosures
    {
        [Serializable]
        internal sealed partial class AwaitFirstCompletion : FSharpFunc<Task, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captures the agent and its mailbox so the step after the WhenAny wait can hand both
            /// on to AwaitProcessCompletionWorkflow.
            /// </summary>
            internal AwaitFirstCompletion(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            /// <summary>
            /// Hidden from debugger variable windows; every closure below marks its captured agent
            /// field the same way.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// Receives the task that finished first among the two agents' Completion tasks.
            /// Awaiting it again, rather than only noting that it finished, makes a fault of that
            /// agent surface here as an exception, which then reaches the handler installed by
            /// TryProcessMessage.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Task firstDone)
            {
                // AwaitTask turns the already-finished task into an async so it can be sequenced
                // with the next step.
                FSharpAsync<Unit> awaitFirst = FSharpAsync.AwaitTask(firstDone);
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new AwaitProcessCompletionWorkflow(this.@this, inbox);
                // The workflow runs next only after firstDone has been awaited without error.
                return AsyncPrimitives.MakeAsync<Unit>(new BindTrailingStep(awaitFirst, next));
            }
        }

        /// <summary>
        /// Runs computation within the caller's activation and passes the Task it yields to binder;
        /// used for the WhenAny result. Exceptions and cancellation from computation follow the
        /// activation's continuations and never reach binder.
        /// </summary>
        [Serializable]
        internal sealed class BindTaskContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Task> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Task, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindTaskContinuation(FSharpAsync<Task> computation, FSharpFunc<Task, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind<Unit, Task>: the first type argument is the result of the whole step, the
                // second is what computation yields to binder.
                return AsyncPrimitives.Bind<Unit, Task>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class AwaitAnyAgentCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Step after the workspace agent has started: it waits for whichever of the two agents
            /// finishes first.
            /// </summary>
            internal AwaitAnyAgentCompletion(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Task.WhenAny completes when either Completion does and yields that finished task
                // itself without rethrowing its fault. The outer task therefore succeeds even if
                // an agent failed, which is why AwaitFirstCompletion awaits the inner task again.
                FSharpAsync<Task> awaitAny = FSharpAsync.AwaitTask<Task>(Task.WhenAny(
                    (Task)((IProcessAgent<Unit>)this.@this.workspaceAgent.Value).Completion,
                    (Task)this.@this.workspaceSymbolsAgent.Value.Completion));
                FSharpFunc<Task, FSharpAsync<Unit>> next = new AwaitFirstCompletion(this.@this, inbox);
                // The WhenAny result is bound to AwaitFirstCompletion, so the wait and the
                // re-await run as one async.
                return AsyncPrimitives.MakeAsync<Unit>(new BindTaskContinuation(awaitAny, next));
            }
        }

        /// <summary>
        /// Same bind shape as BindTaskContinuation but for a unit result, used after
        /// workspaceAgent.StartAsync.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindUnitContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class StartAgentsAndWait : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Body of the using scope: everything here runs while the file-update subscription is
            /// held.
            /// </summary>
            internal StartAgentsAndWait(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            public override FSharpAsync<Unit> Invoke(IDisposable subscription)
            {
                // The tally workflow is started as its own task and not awaited. It runs alongside
                // the agents, and its failures stay in that task instead of reaching this chain's
                // exception handler.
                FSharpAsync<Unit> tallyWorkflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AwaitFileTallyWorkflow(this.@this));
                // Both nulls are None for the optional creation options and cancellation token, so
                // the defaults apply.
                FSharpAsync.StartAsTask<Unit>(tallyWorkflow, null, null);
                // The subscription was made earlier in the chain, so the update handler is
                // attached before the workspace agent is started.
                FSharpAsync<Unit> startWorkspace = ((IProcessAgent<Unit>)this.@this.workspaceAgent.Value).StartAsync();
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new AwaitAnyAgentCompletion(this.@this, inbox);
                // The wait for either agent's completion begins only after StartAsync's async has
                // finished.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitContinuation(startWorkspace, next));
            }
        }

        [Serializable]
        internal sealed partial class UsingDisposableScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Turns the subscription returned by SubscribeFileUpdates into a using scope around
            /// the rest of startup.
            /// </summary>
            internal UsingDisposableScope(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            public override FSharpAsync<Unit> Invoke(IDisposable subscription)
            {
                // Using disposes subscription when the StartAgentsAndWait workflow ends, whether
                // it returns, throws or is canceled. The FileUpdatedHandler is therefore detached
                // once the agents finish or fail.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, Unit>(subscription, new StartAgentsAndWait(this.@this, inbox));
            }
        }

        /// <summary>
        /// Binds the subscription async to its consumer; the IDisposable exists only once
        /// computation has run.
        /// </summary>
        [Serializable]
        internal sealed class BindDisposableContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IDisposable> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindDisposableContinuation(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, IDisposable>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class SubscribeFileUpdates : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Follows the symbols agent start and attaches FileUpdatedHandler to the workspace
            /// agent's FileUpdated source.
            /// </summary>
            internal SubscribeFileUpdates(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpFunc<WorkspaceFile, Unit> onFileUpdated = new FileUpdatedHandler(this.@this);
                // Subscribe yields an async of the subscription handle, which the bind below runs
                // before UsingDisposableScope receives it.
                FSharpAsync<IDisposable> subscribe = ((IWorkspaceFileScope)this.@this.workspaceAgent.Value).FileUpdated.Subscribe(onFileUpdated);
                FSharpFunc<IDisposable, FSharpAsync<Unit>> next = new UsingDisposableScope(this.@this, inbox);
                return AsyncPrimitives.MakeAsync<Unit>(new BindDisposableContinuation(subscribe, next));
            }
        }

        /// <summary>
        /// Unit bind that moves from the symbols agent start to the subscription step.
        /// </summary>
        [Serializable]
        internal sealed class ContinueAfterUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal ContinueAfterUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class StartSymbolsAgent : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// First step of the startup body that ProcessMessageAsync delays.
            /// </summary>
            internal StartSymbolsAgent(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The symbols agent is started before anything else; the workspace agent is
                // started later, in StartAgentsAndWait.
                FSharpAsync<Unit> startSymbols = this.@this.workspaceSymbolsAgent.Value.StartAsync();
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new SubscribeFileUpdates(this.@this, inbox);
                return AsyncPrimitives.MakeAsync<Unit>(new ContinueAfterUnit(startSymbols, next));
            }
        }

        [Serializable]
        internal sealed partial class HandleAgentException : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            /// <summary>
            /// Handler for any exception raised in the startup body, including an agent fault
            /// surfaced by AwaitFirstCompletion.
            /// </summary>
            internal HandleAgentException(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                // Returning Some marks every exception as handled. The with-branch runs
                // PostInternalStopOnError with the message and the error, and the startup async
                // ends with that workflow's outcome instead of the original exception.
                return FSharpOption<FSharpAsync<Unit>>.Some(PostInternalStopOnError(this.@this, inbox, msg, error));
            }
        }

        [Serializable]
        internal sealed partial class TryProcessMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Wraps the delayed startup body in a try/with whose handler is HandleAgentException.
            /// </summary>
            internal TryProcessMessage(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, FSharpAsync<Unit> computation)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg; this.computation = computation;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // TryWith runs computation in ctxt and, on an exception, asks HandleAgentException
                // for the async to run instead.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new HandleAgentException(this.@this, inbox, msg));
            }
        }

        [Serializable]
        internal sealed partial class ProcessMessageAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Builds the guarded startup workflow for one message.
            /// </summary>
            internal ProcessMessageAsync(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Delay postpones StartSymbolsAgent until the async is started. Creating the
                // workflow does nothing by itself, and an exception thrown while building the
                // first step still falls inside the try/with.
                FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartSymbolsAgent(this.@this, inbox));
                return AsyncPrimitives.MakeAsync<Unit>(new TryProcessMessage(this.@this, inbox, msg, body));
            }
        }

        [Serializable]
        internal sealed partial class ProcessMessageWithActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            internal ProcessMessageWithActivity(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // The state changes to StartedIndexing synchronously, before the background work
                // is scheduled.
                ApplyAgentState(this.@this, WorkspaceStartupAgentState.StartedIndexing);
                FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessMessageAsync(this.@this, inbox, msg));
                // Started as a separate task and not awaited, so this handler finishes without
                // waiting for startup. Errors in that task go to PostInternalStopOnError, not to
                // this handler's caller.
                FSharpAsync.StartAsTask<Unit>(body, null, null);
                // Zero completes at once with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class CompleteWithResult : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Success path: holds the index reference that becomes the agent's completion result.
            /// </summary>
            internal CompleteWithResult(WorkspaceStartupAgent @this, DisposableReference<WorkspaceSymbolIndex> result)
            {
                this.@this = @this; this.result = result;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public DisposableReference<WorkspaceSymbolIndex> result;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Stopped is set before SetResult, so code that continues from the completion
                // already sees the Stopped state.
                ApplyAgentState(this.@this, WorkspaceStartupAgentState.Stopped);
                this.@this.completion.SetResult(result);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class HandleMessageException2 : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            /// <summary>
            /// Exception handler for the completion step; it logs through LogAgentError with the
            /// message and the error.
            /// </summary>
            internal HandleMessageException2(WorkspaceStartupAgent @this, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.msg = msg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public WorkspaceStartupAgentMessage msg;

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception error)
            {
                // Some means the error counts as handled, and the completion step's async then
                // finishes with LogAgentError's result.
                return FSharpOption<FSharpAsync<Unit>>.Some(LogAgentError(this.@this, msg, error));
            }
        }

        [Serializable]
        internal sealed partial class TryHandleMessage2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Guards the delayed completion body with HandleMessageException2.
            /// </summary>
            internal TryHandleMessage2(WorkspaceStartupAgent @this, WorkspaceStartupAgentMessage msg, FSharpAsync<Unit> computation)
            {
                this.@this = @this; this.msg = msg; this.computation = computation;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public WorkspaceStartupAgentMessage msg;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new HandleMessageException2(this.@this, msg));
            }
        }

        [Serializable]
        internal sealed partial class FinishWithResultAsync : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Completes the agent with a result. Unlike startup, this runs inline in the returned
            /// async rather than as a separate task.
            /// </summary>
            internal FinishWithResultAsync(WorkspaceStartupAgent @this, WorkspaceStartupAgentMessage msg, DisposableReference<WorkspaceSymbolIndex> result)
            {
                this.@this = @this; this.msg = msg; this.result = result;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public WorkspaceStartupAgentMessage msg;
            public DisposableReference<WorkspaceSymbolIndex> result;

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // If ApplyAgentState or SetResult throws, the exception goes to LogAgentError
                // instead of propagating.
                FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CompleteWithResult(this.@this, result));
                return AsyncPrimitives.MakeAsync<Unit>(new TryHandleMessage2(this.@this, msg, body));
            }
        }

        [Serializable]
        internal sealed partial class CompleteWithError : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Failure path of the completion; errorOpt is an F# option of an exception.
            /// </summary>
            internal CompleteWithError(WorkspaceStartupAgent @this, FSharpOption<Exception> errorOpt)
            {
                this.@this = @this; this.errorOpt = errorOpt;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public FSharpOption<Exception> errorOpt;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // F# represents None as null, so a missing error cancels the completion instead of
                // faulting it.
                if (errorOpt == null)
                {
                    this.@this.completion.SetCanceled();
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                Exception error = errorOpt.Value;
                // For Some(ex), the completion faults with ex, and a later await of it raises that
                // error.
                this.@this.completion.SetException(error);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class ErrorMessageHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            /// <summary>
            /// Captures the agent and the message for an exception handler with the same shape as
            /// HandleMessageException2: a function from an exception to an optional async.
            /// </summary>
            internal ErrorMessageHandler(WorkspaceStartupAgent @this, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.msg = msg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceStartupAgent @this;
            public WorkspaceStartupAgentMessage msg;
        }
    }
}
