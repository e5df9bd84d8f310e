/*
 * Builds the asynchronous workflows behind a package cache agent as chains of FSharpFunc
 * continuations: the mailbox body, the start routine and the disposal state machine. The mailbox
 * body nests its scopes in a fixed order: an activity, a subscription to an exception event built
 * over the inbox, a cancellation callback, and then a loop that receives one message at a time
 * while the agent is not stopped. Each scope is opened with Using, so when the loop ends or fails
 * they are released innermost first. Starting wraps construction and StartAsync in a telemetry
 * activity. Disposal stops the agent, awaits it, then disposes the mailbox and the activity.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Workspace;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        internal sealed partial class MessageBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            /// <summary>
            /// Runs one receive-then-handle step by binding the received message into the
            /// continuation passed as binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind runs computation first and feeds its result to binder on the same
                // activation, so cancellation and exceptions flow through ctxt.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loop body for one iteration: waits for the next mailbox message and passes it to
        /// MessageLoopStep together with the agent, the FSharpRef cell and the token.
        /// </summary>
        [Serializable]
        internal sealed class ReceiveLoopBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            /// <summary>
            /// Carried through unchanged so MessageLoopStep gets the same FSharpRef cell as every
            /// other step.
            /// </summary>
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            /// <summary>
            /// Captured once by AgentLoopRunner before the loop starts, so every iteration sees the
            /// same token.
            /// </summary>
            public CancellationToken cancellationToken;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReceiveLoopBody(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox, CancellationToken cancellationToken)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
                this.cancellationToken = cancellationToken;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Receive with a None timeout waits with no time limit until a message arrives.
                var computation1 = inbox.Receive(null);
                // A new MessageLoopStep is built on each iteration.
                var part2 = new MessageLoopStep(@this, self, cancellationToken);
                // MakeAsync defers the bind until the returned async is run by the While loop.
                return AsyncPrimitives.MakeAsync(new MessageBindStep(computation1, part2));
            }
        }

        /// <summary>
        /// Runs after the receive loop ends and writes one debug log line naming the agent.
        /// </summary>
        [Serializable]
        internal sealed class LogAgentExited : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LogAgentExited(Vallavan.Workspace.PackageCacheAgent @this)
            {
                this.@this = @this;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The :l format specifier prints the agent descriptor as a literal, without
                // quoting it.
                this.@this.Options.Logger.Debug("{agent:l} exited", this.@this.agentDescriptor);
                // Zero is a completed async that does nothing, so this step only produces the log
                // side effect.
                return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Adapts an already built async into the Unit-taking shape that Bind expects, ignoring its
        /// argument.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputation2(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences two Unit workflows: the loop runs to completion, then part2 supplies the exit
        /// logging.
        /// </summary>
        [Serializable]
        internal sealed class SequenceStep2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal SequenceStep2(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // If computation1 throws or is cancelled, part2 is skipped and the exit is not
                // logged.
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Given the ambient cancellation token, builds the whole loop: repeat while the agent is
        /// not stopped, then log the exit.
        /// </summary>
        [Serializable]
        internal sealed class AgentLoopRunner : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AgentLoopRunner(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
            {
                // IsNotStopped is checked before each iteration, so a stop takes effect only after
                // the current message has been handled. Delay rebuilds ReceiveLoopBody each time
                // round.
                var computation = DefaultAsyncBuilder.While(new IsNotStopped(@this), DefaultAsyncBuilder.Delay(new ReceiveLoopBody(@this, self, inbox, cancellationToken)));
                // Wrapped in Delay so the log line is written when the loop finishes, not when the
                // workflow is built.
                var computation2 = DefaultAsyncBuilder.Delay(new LogAgentExited(@this));
                var part2 = new ReturnComputation2(computation2);
                // Joining the parts with SequenceStep2 makes the exit log run only after the While
                // loop completes normally.
                return AsyncPrimitives.MakeAsync(new SequenceStep2(computation, part2));
            }
        }

        /// <summary>
        /// Binds the ambient cancellation token into AgentLoopRunner.
        /// </summary>
        [Serializable]
        internal sealed class CancellationTokenBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<CancellationToken> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal CancellationTokenBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder)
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
        /// Body run inside the cancellation-callback scope; its argument is the registration and is
        /// not used here.
        /// </summary>
        [Serializable]
        internal sealed class DisposableScopeBody : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DisposableScopeBody(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            public override FSharpAsync<Unit> Invoke(IDisposable _arg9)
            {
                // FSharpAsync.CancellationToken yields the token of the async that is running, so
                // the loop uses the token the mailbox was started with.
                var computation = FSharpAsync.CancellationToken;
                var binder = new AgentLoopRunner(@this, self, inbox);
                return AsyncPrimitives.MakeAsync(new CancellationTokenBind(computation, binder));
            }
        }

        /// <summary>
        /// Holds the OnCancel registration with Using, keeping it active for the whole loop and
        /// disposing it when the loop exits.
        /// </summary>
        [Serializable]
        internal sealed class DisposableScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DisposableScope(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            public override FSharpAsync<Unit> Invoke(IDisposable __)
            {
                // Disposing the registration on exit stops CancelLogger from firing after the loop
                // has already ended.
                return DefaultAsyncBuilder.Using(__, new DisposableScopeBody(@this, self, inbox));
            }
        }

        /// <summary>
        /// Binds the IDisposable produced by OnCancel into DisposableScope.
        /// </summary>
        [Serializable]
        internal sealed class DisposableBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<IDisposable> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IDisposable, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal DisposableBind(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<Unit>> binder)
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
        /// Registers a callback for cancellation, then enters the scope that keeps it registered
        /// around the loop.
        /// </summary>
        [Serializable]
        internal sealed class OnCancelScope : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OnCancelScope(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            /// <summary>
            /// Its argument is the exception-subscription handle, which is held by the enclosing
            /// Using and not needed here.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IDisposable _arg7)
            {
                // OnCancel only registers CancelLogger; the callback runs if the token is
                // cancelled while the registration is still held.
                var computation = FSharpAsync.OnCancel(new CancelLogger(@this));
                var binder = new DisposableScope(@this, self, inbox);
                return AsyncPrimitives.MakeAsync(new DisposableBind(computation, binder));
            }
        }

        /// <summary>
        /// Subscribes to an exception event built over the inbox and keeps the subscription for the
        /// rest of the agent's life.
        /// </summary>
        [Serializable]
        internal sealed class UnhandledExceptionScope : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnhandledExceptionScope(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            public override FSharpAsync<Unit> Invoke(Activity mailboxProcessorActivity)
            {
                // CreateEvent builds an event from an add function and a remove function, both
                // given the inbox. SubscribeToObservable attaches ProcessorErrorLogger and returns
                // a handle whose disposal detaches it.
                var trigger = CommonExtensions.SubscribeToObservable(Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<FSharpHandler<Exception>, Exception>(new ErrorSubscription(inbox), new ErrorUnsubscription(inbox), HandlerFactory.Instance), new ProcessorErrorLogger(@this, mailboxProcessorActivity));
                // Using the subscription handle detaches the logger once the cancellation scope
                // and loop have finished, before the activity scope ends.
                return DefaultAsyncBuilder.Using(trigger, new OnCancelScope(@this, self, inbox));
            }
        }

        /// <summary>
        /// Outermost scope of the mailbox body; it opens the activity slot that is passed on to the
        /// exception logger.
        /// </summary>
        [Serializable]
        internal sealed class ActivityScope : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;
            public FSharpMailboxProcessor<PackageCacheAgentMessage> inbox;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActivityScope(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self, FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                this.@this = @this;
                this.self = self;
                this.inbox = inbox;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The resource given to Using is null, so UnhandledExceptionScope receives a null
                // activity.
                return DefaultAsyncBuilder.Using<Activity, Unit>(null, new UnhandledExceptionScope(@this, self, inbox));
            }
        }

        /// <summary>
        /// Mailbox body: receives the inbox from the mailbox processor and returns the full scoped
        /// workflow for it.
        /// </summary>
        [Serializable]
        internal sealed class AgentInboxBody : FSharpFunc<FSharpMailboxProcessor<PackageCacheAgentMessage>, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Workspace.PackageCacheAgent @this;
            public FSharpRef<Vallavan.Workspace.PackageCacheAgent> self;

            [DebuggerNonUserCode]
            internal AgentInboxBody(Vallavan.Workspace.PackageCacheAgent @this, FSharpRef<Vallavan.Workspace.PackageCacheAgent> self)
            {
                this.@this = @this;
                this.self = self;
            }
            public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<PackageCacheAgentMessage> inbox)
            {
                // Delay postpones building the nested scopes until the mailbox processor runs the
                // body.
                return DefaultAsyncBuilder.Delay(new ActivityScope(@this, self, inbox));
            }
        }

        /// <summary>
        /// Completes an activation straight away with the already started agent.
        /// </summary>
        [Serializable]
        internal sealed class AgentSuccessResult : FSharpFunc<AsyncActivation<IPackageCacheAgent>, AsyncReturn>
        {
            public IPackageCacheAgent agent;
            [DebuggerNonUserCode]
            internal AgentSuccessResult(IPackageCacheAgent agent)
            {
                this.agent = agent;
            }

            public override AsyncReturn Invoke(AsyncActivation<IPackageCacheAgent> ctxt)
            {
                return AsyncActivation<IPackageCacheAgent>.Success(ctxt, agent);
            }
        }

        /// <summary>
        /// Ignores its Unit argument and returns an async that yields the stored agent.
        /// </summary>
        [Serializable]
        internal sealed class AgentResultAsync : FSharpFunc<Unit, FSharpAsync<IPackageCacheAgent>>
        {
            public IPackageCacheAgent agent;
            [DebuggerNonUserCode]
            internal AgentResultAsync(IPackageCacheAgent agent)
            {
                this.agent = agent;
            }

            public override FSharpAsync<IPackageCacheAgent> Invoke(Unit _arg55)
            {
                return AsyncPrimitives.MakeAsync(new AgentSuccessResult(agent));
            }
        }

        /// <summary>
        /// Runs StartAsync first and only then yields the agent, so callers never receive an agent
        /// whose start has not finished.
        /// </summary>
        [Serializable]
        internal sealed class StartAgentBind : FSharpFunc<AsyncActivation<IPackageCacheAgent>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<IPackageCacheAgent>> binder;
            [DebuggerNonUserCode]
            internal StartAgentBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<IPackageCacheAgent>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<IPackageCacheAgent> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Creates the agent from options, awaits its start, then returns it; the activity argument
        /// only marks the enclosing scope and is unused.
        /// </summary>
        [Serializable]
        internal sealed class CreateAndStartAgent : FSharpFunc<Activity, FSharpAsync<IPackageCacheAgent>>
        {
            public PackageCacheAgentOptions options;
            [DebuggerNonUserCode]
            internal CreateAndStartAgent(PackageCacheAgentOptions options)
            {
                this.options = options;
            }

            public override FSharpAsync<IPackageCacheAgent> Invoke(Activity _arg54)
            {
                // The agent is built here, inside the StartNew activity, so any work the
                // constructor does is covered by that scope.
                IPackageCacheAgent agent = new PackageCacheAgent(options);
                // If StartAsync fails, the bind ends with that exception and no agent is returned.
                var computation = agent.StartAsync();
                var binder = new AgentResultAsync(agent);
                return AsyncPrimitives.MakeAsync(new StartAgentBind(computation, binder));
            }
        }

        /// <summary>
        /// Start entry point: runs CreateAndStartAgent inside a PackageCacheAgent.StartNew
        /// activity.
        /// </summary>
        [Serializable]
        internal sealed class StartNewAgentScope : FSharpFunc<Unit, FSharpAsync<IPackageCacheAgent>>
        {
            public PackageCacheAgentOptions options;
            [DebuggerNonUserCode]
            internal StartNewAgentScope(PackageCacheAgentOptions options)
            {
                this.options = options;
            }

            public override FSharpAsync<IPackageCacheAgent> Invoke(Unit unitVar)
            {
                // StartActivity returns null when no listener samples the source; Using holds the
                // activity until the agent has started and been returned.
                var computation = DefaultAsyncBuilder.Using(Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("PackageCacheAgent.StartNew", ActivityKind.Internal), new CreateAndStartAgent(options));
                return computation;
            }
        }

        /// <summary>
        /// Turns a reply channel into a Stop message; the Result reply lets the caller get either
        /// success or the exception raised while stopping.
        /// </summary>
        [Serializable]
        internal sealed class StopMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>
        {
            [DebuggerNonUserCode]
            internal StopMessageFactory()
            {
            }

            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item)
            {
                return PackageCacheAgentMessage.NewStop(Item);
            }

            /// <summary>
            /// Shared single instance, since the factory holds no state.
            /// </summary>
            internal static readonly PackageCacheWorkflows.StopMessageFactory Instance = new StopMessageFactory();
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal partial struct AgentStateMachine : IAsyncStateMachine, IResumableStateMachine<TaskStateMachineData<Unit>>
        {
            /// <summary>
            /// Holds the method builder that completes the returned task through SetResult or
            /// SetException.
            /// </summary>
            public TaskStateMachineData<Unit> Data;
            /// <summary>
            /// 0 before the first run, 1 while suspended on the StopAsync await, -1 once finished.
            /// </summary>
            public int ResumptionPoint;
            public Vallavan.Workspace.PackageCacheAgent Agent;
            /// <summary>
            /// Disposal activity; may be null when no listener samples the source, which the
            /// null-conditional dispose below allows for.
            /// </summary>
            public Activity resource;
            /// <summary>
            /// Mailbox taken from Agent.agent; stays null if an exception is thrown before it is
            /// read.
            /// </summary>
            public FSharpMailboxProcessor<PackageCacheAgentMessage> resource0;
            /// <summary>
            /// Kept as a field so that the resumed MoveNext can read the result of the same await.
            /// </summary>
            public TaskAwaiter<Unit> awaiter;

            /// <summary>
            /// Exposes the current resumption point read-only through the interface.
            /// </summary>
            int IResumableStateMachine<TaskStateMachineData<Unit>>.ResumptionPoint => ResumptionPoint;

            TaskStateMachineData<Unit> IResumableStateMachine<TaskStateMachineData<Unit>>.Data
            {
                get => Data;
                set => Data = value;
            }

            /// <summary>
            /// Disposal under an activity: stop the agent, await the stop, then dispose the mailbox
            /// and the activity.
            /// </summary>
            public void MoveNext()
            {
                // Any exception, whether thrown while starting or rethrown by GetResult, goes to
                // the catch, which still disposes whatever was acquired.
                try
                {
                    // Only the first entry starts the work; on resumption with ResumptionPoint 1
                    // this block is skipped and execution goes straight to GetResult.
                    if (ResumptionPoint == 0)
                    {
                        // The activity is started first so the stop and the mailbox disposal both
                        // happen inside it.
                        resource = Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("PackageCacheAgent.DisposeAsync", ActivityKind.Internal);
                        resource0 = Agent.agent;
                        // StopAsync is started as a task with default options and no cancellation
                        // token, so the stop itself cannot be cancelled from here.
                        awaiter = FSharpAsync.StartAsTask(((Vallavan.Workspace.IPackageCacheAgent)Agent).StopAsync(), null, null).GetAwaiter();
                        // If the stop has already finished, the method continues without
                        // suspending.
                        if (!awaiter.IsCompleted)
                        {
                            // Set before scheduling so that the callback's MoveNext resumes past
                            // the start block.
                            ResumptionPoint = 1;
                            // The builder calls MoveNext again when the task completes; returning
                            // here leaves the resources held until then.
                            Data.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    // Rethrows any failure from StopAsync, which the catch then turns into a
                    // faulted task.
                    awaiter.GetResult();
                    // Marked finished before disposing so the machine is not treated as resumable
                    // if disposal throws.
                    ResumptionPoint = -1;
                    ((IDisposable)resource0)?.Dispose();
                    // The mailbox is disposed before the activity, the reverse order of
                    // acquisition.
                    resource?.Dispose();
                    // Completes the task returned for the disposal with no value.
                    Data.MethodBuilder.SetResult(null);
                }
                catch (Exception e)
                {
                    // The failure path releases the same resources in the same order as the
                    // success path before faulting the task.
                    ResumptionPoint = -1;
                    ((IDisposable)resource0)?.Dispose();
                    resource?.Dispose();
                    // The exception is stored on the task instead of being thrown out of MoveNext.
                    Data.MethodBuilder.SetException(e);
                }
            }

            /// <summary>
            /// Passes the boxed state machine to the builder, which needs it to resume after an
            /// await.
            /// </summary>
            public void SetStateMachine(IAsyncStateMachine machine) =>
                Data.MethodBuilder.SetStateMachine(machine);
        }
    }
}
