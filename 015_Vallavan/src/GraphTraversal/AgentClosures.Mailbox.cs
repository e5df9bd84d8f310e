/*
 * Closures that build the F# async workflows for starting, stopping and disposing a
 * WorkspaceStartupAgent, each a function object whose Invoke returns the next async step. Start
 * runs inside a "WorkspaceStartupAgent.Start" activity: StartActivityBody opens it,
 * StartedEventBinder raises the Started workspace event, and PostStartIfInitial then posts a Start
 * message and waits for the reply, but only if the agent's state is still Initial. Dispose enters
 * through DisposeOnce, which lets the work run at most once per agent, opens a
 * "WorkspaceStartupAgent.Dispose" activity, stops the agent and then disposes its mailbox
 * processor. StoppedEventBinder raises the Stopped event for the stop path. Singleton
 * continuations finish bound steps with unit, and the Bind and Sequence classes run one async step
 * before another.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GraphTraversal
{
    internal static partial class AgentClosures
    {
        internal sealed partial class AgentMailboxLoop : FSharpFunc<FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Stores the agent whose StopAsync Invoke calls.
            /// </summary>
            internal AgentMailboxLoop(global::Vallavan.Index.WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Runs as the body of the Using in DisposeMailboxUsing, so the stop is requested
            /// before the mailbox processor is disposed.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<global::Vallavan.Index.WorkspaceStartupAgentMessage> _arg34)
            {
                // StopAsync is reached through a cast to the IProcessAgent interface over a
                // disposable reference to the symbol index.
                FSharpAsync<Unit> stopAsync = ((IProcessAgent<DisposableReference<global::Vallavan.Index.WorkspaceSymbolIndex>>)@this).StopAsync();
                FSharpFunc<Unit, FSharpAsync<Unit>> returnUnit = global::GraphTraversal.AgentClosures.UnitBinderHolder.Instance;
                // The stop computation and the shared returnUnit binder go into
                // BindUnitContinuation2, and MakeAsync wraps that as the async returned to Using.
                return AsyncPrimitives.MakeAsync(new global::GraphTraversal.AgentClosures.BindUnitContinuation2(stopAsync, returnUnit));
            }
        }

        /// <summary>
        /// Body of the Dispose activity's Using; it receives the activity but does not read it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DisposeMailboxUsing : FSharpFunc<global::System.Diagnostics.Activity, FSharpAsync<Unit>>
        {
            internal DisposeMailboxUsing(global::Vallavan.Index.WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// The agent being disposed; both its mailbox and its stop operation come from this
            /// reference.
            /// </summary>
            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public override FSharpAsync<Unit> Invoke(global::System.Diagnostics.Activity _arg33)
            {
                // Using disposes the agent's mailbox processor after AgentMailboxLoop completes,
                // so StopAsync always runs first, and F# async Using still disposes it if the stop
                // throws.
                return DefaultAsyncBuilder.Using(@this.agent, new global::GraphTraversal.AgentClosures.AgentMailboxLoop(@this));
            }
        }

        /// <summary>
        /// Entry point of the dispose workflow; the flag check turns every call after the first
        /// into a no-op.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DisposeOnce : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            internal DisposeOnce(global::Vallavan.Index.WorkspaceStartupAgent @this)
            {
                this.@this = @this;
            }

            public global::Vallavan.Index.WorkspaceStartupAgent @this;
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Only when TrySet returns true does any dispose work run; a call where it returns
                // false goes to Zero and does nothing.
                if (@this.disposed.TrySet())
                {
                    // The activity starts before DisposeMailboxUsing runs and Using ends it once
                    // that body finishes or fails, so its span covers the stop and the mailbox
                    // disposal.
                    return DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.Dispose", global::System.Diagnostics.ActivityKind.Internal),
                                                     new global::GraphTraversal.AgentClosures.DisposeMailboxUsing(@this));
                }
                // Zero completes at once with unit, so a second dispose neither stops nor disposes
                // anything.
                return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Passed to PostAndAsyncReply, which hands it the reply channel to wrap in a Start
        /// message; the reply type is a Result of unit or an exception.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, global::System.Exception>>, global::Vallavan.Index.WorkspaceStartupAgentMessage>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartMessageFactory()
            {
            }

            public override global::Vallavan.Index.WorkspaceStartupAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, global::System.Exception>> Item)
            {
                return global::Vallavan.Index.WorkspaceStartupAgentMessage.NewStart(Item);
            }

            /// <summary>
            /// The factory holds no state, so this one instance serves every start.
            /// </summary>
            internal static readonly StartMessageFactory Instance = new StartMessageFactory();
        }

        /// <summary>
        /// Activation body that completes immediately with unit and does no other work.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // null is how F# represents the unit value at runtime, so this is a success
                // carrying unit.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly SuccessContinuation Instance = new SuccessContinuation();
        }

        /// <summary>
        /// Binder that ends the start round trip; it holds no state and is shared through its
        /// static Instance.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg38)
            {
                // Builds an async that, when run, succeeds at once through SuccessContinuation.
                return AsyncPrimitives.MakeAsync(global::GraphTraversal.AgentClosures.SuccessContinuation.Instance);
            }

            internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
        }

        /// <summary>
        /// Activation body for the start reply: runs computation, then the async the binder
        /// returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind hands the result of computation to binder only on success; an exception or
                // cancellation goes to ctxt and the binder never runs.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second step of the start workflow, run after the Started event's async has completed.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PostStartIfInitial : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public global::Vallavan.Index.WorkspaceStartupAgent Agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PostStartIfInitial(global::Vallavan.Index.WorkspaceStartupAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg37)
            {
                // The state is read when this binder runs, not when it was built, so it sees any
                // change made while the Started event was being handled.
                global::Vallavan.Index.WorkspaceStartupAgentState state2 = Agent.state;
                global::Vallavan.Index.WorkspaceStartupAgentState initial = global::Vallavan.Index.WorkspaceStartupAgentState.Initial;
                // Structural equality against the Initial case; any other state skips the Start
                // message entirely.
                if (state2.Equals(initial, LanguagePrimitives.GenericEqualityComparer))
                {
                    // This waits for the agent's reply. The reply is a Result: PostAndAsyncReply raises
                    // an Error again, so a failed start fails this start. The null timeout means the
                    // wait has no time limit.
                    FSharpAsync<Unit> computation = MailboxProcessorExtensions.PostAndAsyncReply(Agent.agent, global::GraphTraversal.AgentClosures.StartMessageFactory.Instance, null);
                    // Drops the agent's Ok value and completes with unit.
                    FSharpFunc<Unit, FSharpAsync<Unit>> returnUnit = global::GraphTraversal.AgentClosures.ReturnUnitAsync.Instance;
                    // MakeAsync turns the bind into an async, so the reply wait and the unit
                    // result happen only when the returned workflow is run.
                    return AsyncPrimitives.MakeAsync(new global::GraphTraversal.AgentClosures.BindComputation(computation, returnUnit));
                }
                // Nothing is posted in this branch; Zero completes the start with unit.
                return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Activation body for the start activity: runs the Started event's async, then
        /// PostStartIfInitial.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindActivity : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindActivity(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // If the event callback fails, Bind passes the error to ctxt and
                // PostStartIfInitial never runs, so no Start message is posted.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of the Start activity's Using; it raises the event first and only then decides
        /// whether to post Start.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StartedEventBinder : FSharpFunc<global::System.Diagnostics.Activity, FSharpAsync<Unit>>
        {
            public global::Vallavan.Index.WorkspaceStartupAgent Agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartedEventBinder(global::Vallavan.Index.WorkspaceStartupAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(global::System.Diagnostics.Activity _arg36)
            {
                // WorkspaceEvent comes from the agent's options; it gets a Started operation
                // tagged with PrismEvent.WorkspaceStartupAgent and returns an async that must
                // finish before the state check.
                FSharpAsync<Unit> computation = Agent.options.WorkspaceEvent.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.WorkspaceStartupAgent));
                // The binder is created here but reads the agent's state only when BindActivity
                // runs it.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new global::GraphTraversal.AgentClosures.PostStartIfInitial(Agent);
                return AsyncPrimitives.MakeAsync(new global::GraphTraversal.AgentClosures.BindActivity(computation, binder));
            }
        }

        /// <summary>
        /// Entry point of the start workflow, wrapping the event and the message round trip in one
        /// activity.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StartActivityBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public global::Vallavan.Index.WorkspaceStartupAgent Agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartActivityBody(global::Vallavan.Index.WorkspaceStartupAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Using ends the activity when StartedEventBinder's async finishes or fails, so
                // the span includes the wait for the agent's reply.
                return DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceStartupAgent.Start", global::System.Diagnostics.ActivityKind.Internal),
                                                 new global::GraphTraversal.AgentClosures.StartedEventBinder(Agent));
            }
        }

        /// <summary>
        /// Wraps the reply channel PostAndAsyncReply passes in as a Stop message; the reply type
        /// matches Start, a Result of unit or an exception.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, global::System.Exception>>, global::Vallavan.Index.WorkspaceStartupAgentMessage>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopMessageFactory()
            {
            }

            public override global::Vallavan.Index.WorkspaceStartupAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, global::System.Exception>> Item)
            {
                return global::Vallavan.Index.WorkspaceStartupAgentMessage.NewStop(Item);
            }

            /// <summary>
            /// Stateless, so one shared instance is reused for every stop.
            /// </summary>
            internal static readonly StopMessageFactory Instance = new StopMessageFactory();
        }

        /// <summary>
        /// Completes immediately with unit, as the start path's SuccessContinuation does;
        /// StopReturnUnitAsync uses it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StopSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly StopSuccessContinuation Instance = new StopSuccessContinuation();
        }

        /// <summary>
        /// Binder that ignores its unit input and returns an async that succeeds at once through
        /// StopSuccessContinuation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StopReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg40)
            {
                return AsyncPrimitives.MakeAsync(global::GraphTraversal.AgentClosures.StopSuccessContinuation.Instance);
            }

            internal static readonly StopReturnUnitAsync Instance = new StopReturnUnitAsync();
        }

        /// <summary>
        /// Runs computation and, on success only, the async binder returns; errors and cancellation
        /// go straight to ctxt.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindStopSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindStopSequence(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Although named for start, this continuation is used by ReturnUnitStopAsync, which closes
        /// the Stopped event step; it succeeds with unit at once.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StartSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StartSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            internal static readonly StartSuccessContinuation Instance = new StartSuccessContinuation();
        }

        /// <summary>
        /// Binder placed after the Stopped event; it ignores its input and completes with unit
        /// through StartSuccessContinuation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnUnitStopAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnitStopAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _arg41)
            {
                return AsyncPrimitives.MakeAsync(global::GraphTraversal.AgentClosures.StartSuccessContinuation.Instance);
            }

            internal static readonly ReturnUnitStopAsync Instance = new ReturnUnitStopAsync();
        }

        /// <summary>
        /// Activation body pairing the Stopped event's async with ReturnUnitStopAsync.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindStopActivity : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindStopActivity(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // An exception from the event callback reaches ctxt here, so the stop step fails
                // instead of completing with unit.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Raises the Stopped workspace event and completes with unit once the callback's async has
        /// finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StoppedEventBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public global::Vallavan.Index.WorkspaceStartupAgent Agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StoppedEventBinder(global::Vallavan.Index.WorkspaceStartupAgent agent)
            {
                this.Agent = agent;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Same callback as the Started event in StartedEventBinder, now given a Stopped
                // operation for PrismEvent.WorkspaceStartupAgent.
                FSharpAsync<Unit> computation = Agent.options.WorkspaceEvent.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.WorkspaceStartupAgent));
                FSharpFunc<Unit, FSharpAsync<Unit>> part = global::GraphTraversal.AgentClosures.ReturnUnitStopAsync.Instance;
                return AsyncPrimitives.MakeAsync(new global::GraphTraversal.AgentClosures.BindStopActivity(computation, part));
            }
        }

        /// <summary>
        /// Turns an async built earlier into a binder, so SequenceBind can run two unit asyncs one
        /// after the other.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ComputationPassthrough : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ComputationPassthrough(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                // Returns the stored async whatever unit value arrives; it runs only when the
                // surrounding Bind starts it.
                return computation2;
            }
        }

        /// <summary>
        /// Activation body that runs computation1 and then the async part2 returns; with
        /// ComputationPassthrough as part2 this is plain sequencing.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SequenceBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // part2 is called only after computation1 succeeds; a failure in computation1
                // skips the second step.
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class StopActivityBody : FSharpFunc<global::System.Diagnostics.Activity, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The agent this stop activity body acts on, set once by the constructor.
            /// </summary>
            public global::Vallavan.Index.WorkspaceStartupAgent Agent;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopActivityBody(global::Vallavan.Index.WorkspaceStartupAgent agent)
            {
                this.Agent = agent;
            }
        }
    }
}
