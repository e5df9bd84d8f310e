/*
 * Builds, out of FSharpFunc subclasses, the F# async workflows a WorkspaceStartupAgent runs to
 * start workspace discovery and wait for its results. StartDiscoveryActivity sets the agent state
 * to StartedDiscovery and launches ProcessMessageWorkflow as a detached task. That workflow wraps
 * MessageLoopBody in a try-with that hands any escaping exception to HandleLoopError. Other
 * closures forward the workspace agent's file tally and file updates to the symbols agent, wait
 * for the workspace agent to complete, mark file updates done and post the finished symbol index
 * back to the inbox as a Complete message. Each Bind* class plugs a first computation and its
 * continuation into AsyncPrimitives.Bind, and MakeAsync turns that step into an FSharpAsync.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Workspace;

namespace GraphTraversal
{
    internal static partial class AgentClosures
    {
        internal sealed partial class BindUnitComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Stores the first computation and the continuation that receives its unit result;
            /// nothing runs until Invoke is called with an activation.
            /// </summary>
            internal BindUnitComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            /// <summary>
            /// Runs computation1 on the given activation and, when it yields, calls part2 with its
            /// unit result; AsyncReturn is what the async machinery expects from one
            /// continuation-passing step.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Body of one discovery run. Invoke builds a fresh async each time it is called, so the
        /// delayed pieces inside are only created when the workflow actually starts.
        /// </summary>
        internal sealed class MessageLoopBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal MessageLoopBody(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this; this.inbox = inbox; this.replyChannel = replyChannel;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Delay keeps StartDiscoveryAsyncClosure from running when this async is built; it
                // runs only when the async is executed.
                FSharpAsync<Unit> startDiscovery = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StartDiscoveryAsyncClosure(@this, replyChannel));
                // Pairs the delayed start with the reply channel inside TryWithReplyClosure; how a
                // failed start is reported is decided by that closure, not here.
                FSharpAsync<Unit> guardedStart = AsyncPrimitives.MakeAsync<Unit>(new TryWithReplyClosure(replyChannel, startDiscovery));
                FSharpAsync<Unit> awaitCompletion = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AwaitDiscoveryCompletionClosure(@this, inbox));
                // NextComputationClosure receives the unit result of the guarded start and
                // supplies the follow-on computation built around awaitCompletion.
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new NextComputationClosure(awaitCompletion);
                // Sequences the two halves: the completion wait only begins after the guarded
                // start has returned.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitComputation(guardedStart, next));
            }
        }

        /// <summary>
        /// Continuation that asks the agent to stop itself with the captured exception, unless its
        /// state already reads Stopped.
        /// </summary>
        internal sealed class PostInternalStopIfRunning : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal PostInternalStopIfRunning(FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, Exception ex, WorkspaceStartupAgent @this)
            {
                this.inbox = inbox; this.ex = ex; this.@this = @this;
            }

            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public Exception ex;
            public WorkspaceStartupAgent @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Compares the union state with Stopped by F# structural equality; the check keeps
                // a stop request from being queued once the agent reports Stopped.
                if (!@this.state.Equals(WorkspaceStartupAgentState.Stopped, LanguagePrimitives.GenericEqualityComparer))
                {
                    // Post only enqueues the InternalStop message and returns. The agent's own
                    // loop handles it later, in order with other messages, and the exception
                    // travels as Some.
                    inbox.Post(WorkspaceStartupAgentMessage.NewInternalStop(FSharpOption<Exception>.Some(ex)));
                }
                // Zero is an async that finishes at once with unit, so this continuation adds no
                // waiting.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Ignores the unit it receives and hands back the stored computation, so an already-built
        /// async can follow a finished step.
        /// </summary>
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ReturnComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Same shape as BindUnitComputation: runs computation1, then part2 with its unit result.
        /// </summary>
        internal sealed class BindUnitComputationAlt : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindUnitComputationAlt(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Exception filter for TryWith. Returning Some marks every exception as handled, and the
        /// async built by HandleLoopError from the agent, inbox, message and exception runs in
        /// place of the failed body; None would re-raise.
        /// </summary>
        internal sealed class HandleMessageException : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            internal HandleMessageException(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;

            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
            {
                return FSharpOption<FSharpAsync<Unit>>.Some(HandleLoopError(@this, inbox, msg, x));
            }
        }

        internal sealed class TryHandleMessage : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            internal TryHandleMessage(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, FSharpAsync<Unit> computation)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg; this.computation = computation;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;
            public FSharpAsync<Unit> computation;

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the captured computation with F# try-with semantics on the current
                // activation; exceptions raised while it runs go to HandleMessageException instead
                // of leaving the async.
                return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new HandleMessageException(@this, inbox, msg));
            }
        }

        internal sealed class ProcessMessageWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal ProcessMessageWorkflow(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg; this.replyChannel = replyChannel;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // MessageLoopBody is delayed, so its start and completion pieces are built only
                // when this workflow runs. Because that happens inside the try-with, an exception
                // thrown while building them is caught as well.
                FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new MessageLoopBody(@this, inbox, replyChannel));
                return AsyncPrimitives.MakeAsync<Unit>(new TryHandleMessage(@this, inbox, msg, body));
            }
        }

        internal sealed class StartDiscoveryActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            internal StartDiscoveryActivity(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox, WorkspaceStartupAgentMessage msg, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel)
            {
                this.@this = @this; this.inbox = inbox; this.msg = msg; this.replyChannel = replyChannel;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;
            public WorkspaceStartupAgentMessage msg;
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> replyChannel;

            /// <summary>
            /// Called with the current Activity; it marks discovery as started and launches the
            /// workflow without waiting for it.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // The state is set before the workflow starts, so code in the workflow that reads
                // state, such as PostInternalStopIfRunning, sees StartedDiscovery and not the
                // earlier state.
                ApplyAgentState(@this, WorkspaceStartupAgentState.StartedDiscovery);
                FSharpAsync<Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProcessMessageWorkflow(@this, inbox, msg, replyChannel));
                // The two nulls are F# None: no task creation options and the default cancellation
                // token. The task is discarded, so failures only surface through the try-with
                // built in ProcessMessageWorkflow.
                _ = FSharpAsync.StartAsTask<Unit>(workflow, null, null);
                // Returns an async that completes immediately, so the caller carries on while
                // discovery runs in the detached task.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class FileUpdatedHandler : FSharpFunc<WorkspaceFile, Unit>
        {
            internal FileUpdatedHandler(WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            public WorkspaceStartupAgent @this;

            /// <summary>
            /// Forwards each updated file straight to the symbols agent and returns without any
            /// async step.
            /// </summary>
            public override Unit Invoke(WorkspaceFile update)
            {
                @this.workspaceSymbolsAgent.Value.HandleFileUpdated(update);
                // F# represents the unit value as null, so null is the unit result.
                return null;
            }
        }

        internal sealed class FileTotalHandler : FSharpFunc<uint, FSharpAsync<Unit>>
        {
            internal FileTotalHandler(WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            public WorkspaceStartupAgent @this;

            /// <summary>
            /// Continuation for the file tally: passes the count on to the symbols agent and
            /// finishes at once.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(uint tally)
            {
                @this.workspaceSymbolsAgent.Value.HandleFileTotal(tally);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class BindFileTallyStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<uint> computation;
            public FSharpFunc<uint, FSharpAsync<Unit>> binder;

            internal BindFileTallyStep(FSharpAsync<uint> computation, FSharpFunc<uint, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind step typed for a uint result: runs the tally computation and feeds the
                // number to binder.
                return AsyncPrimitives.Bind<Unit, uint>(ctxt, computation, binder);
            }
        }

        internal sealed class AwaitFileTallyWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal AwaitFileTallyWorkflow(WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            public WorkspaceStartupAgent @this;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // FileTally is read through IWorkspaceFileScope. AwaitTask turns the task into an
                // async, so a faulted or cancelled task surfaces as an exception in this workflow.
                FSharpAsync<uint> fileTally = FSharpAsync.AwaitTask<uint>(((IWorkspaceFileScope)@this.workspaceAgent.Value).FileTally);
                FSharpFunc<uint, FSharpAsync<Unit>> onTally = new FileTotalHandler(@this);
                // The tally reaches FileTotalHandler only after the task finishes; a tally of 42,
                // for example, ends up as HandleFileTotal(42) on the symbols agent.
                return AsyncPrimitives.MakeAsync<Unit>(new BindFileTallyStep(fileTally, onTally));
            }
        }

        internal sealed class PostCompletionHandler : FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<Unit>>
        {
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            internal PostCompletionHandler(FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.inbox = inbox;
            }

            /// <summary>
            /// Posts the finished index to the agent's own inbox as a Complete message, so the
            /// result is handled by the message loop rather than on the thread that awaited it.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(DisposableReference<WorkspaceSymbolIndex> result)
            {
                inbox.Post(WorkspaceStartupAgentMessage.NewComplete(result));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed class BindIndexCompletionStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<DisposableReference<WorkspaceSymbolIndex>> computation;
            public FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<Unit>> binder;

            internal BindIndexCompletionStep(FSharpAsync<DisposableReference<WorkspaceSymbolIndex>> computation, FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind step for the index result: runs the completion computation and passes the
                // DisposableReference to binder.
                return AsyncPrimitives.Bind<Unit, DisposableReference<WorkspaceSymbolIndex>>(ctxt, computation, binder);
            }
        }

        internal sealed class CompleteFileUpdatesWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal CompleteFileUpdatesWorkflow(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// Order matters here. First the symbols agent is told that file updates are finished,
            /// then the process wait is set up, and only then is the symbols agent's completion
            /// awaited.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Called before Completion is awaited below; the completion wait comes only after
                // this signal.
                @this.workspaceSymbolsAgent.Value.HandleFileUpdatesCompleted();
                // Pairs the workspace agent with the discovery agent; the call is made after the
                // symbols agent is signalled and before its completion is awaited.
                IWorkspaceAgentExtensions.WaitForProcess(@this.workspaceAgent.Value, @this.workspaceDiscoveryAgent.Value);
                // Completion yields the built index wrapped in a DisposableReference, which
                // becomes the payload of the Complete message.
                FSharpAsync<DisposableReference<WorkspaceSymbolIndex>> completion = FSharpAsync.AwaitTask<DisposableReference<WorkspaceSymbolIndex>>(@this.workspaceSymbolsAgent.Value.Completion);
                FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<Unit>> onCompleted = new PostCompletionHandler(inbox);
                return AsyncPrimitives.MakeAsync<Unit>(new BindIndexCompletionStep(completion, onCompleted));
            }
        }

        internal sealed class BindCompletionStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindCompletionStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs the process-completion computation and then the file-update completion step
                // with its unit result.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        internal sealed class AwaitProcessCompletionWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal AwaitProcessCompletionWorkflow(WorkspaceStartupAgent @this, FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox)
            {
                this.@this = @this; this.inbox = inbox;
            }

            public WorkspaceStartupAgent @this;
            public FSharpMailboxProcessor<WorkspaceStartupAgentMessage> inbox;

            /// <summary>
            /// Waits for the workspace agent's Completion task, viewed through
            /// IProcessAgent&lt;Unit&gt;, and only then runs CompleteFileUpdatesWorkflow. As a
            /// result, HandleFileUpdatesCompleted is called only after that task has finished.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> processCompletion = FSharpAsync.AwaitTask<Unit>(((IProcessAgent<Unit>)@this.workspaceAgent.Value).Completion);
                FSharpFunc<Unit, FSharpAsync<Unit>> onCompleted = new CompleteFileUpdatesWorkflow(@this, inbox);
                return AsyncPrimitives.MakeAsync<Unit>(new BindCompletionStep(processCompletion, onCompleted));
            }
        }

        internal sealed class BindTrailingStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindTrailingStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Another unit-to-unit bind step: computation runs first, then binder receives its
                // unit result.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }
    }
}
