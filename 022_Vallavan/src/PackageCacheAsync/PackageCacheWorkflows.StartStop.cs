/*
 * Builds the async workflows that start and stop the package cache agent, each run inside a
 * telemetry Activity named "PackageCacheAgent.Start" or "PackageCacheAgent.Stop". Start reports a
 * Started event through the agent's Reactor first. It then sends a Start message only if the
 * agent's state is Initial. Stop sends a Stop message unless the state is already Stopped, and
 * then reports a Stopped event. Each step is a small function object, and pairs of them are
 * chained with AsyncPrimitives.Bind, so every step runs only after the previous one completes.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using System;
using System.Diagnostics;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheWorkflows
    {
        /// <summary>
        /// Given the reply channel from the mailbox call, wraps it in a Start message so the agent
        /// can answer with either unit or an exception. It captures nothing, so the single static
        /// instance is reused.
        /// </summary>
        [Serializable]
        internal sealed class StartMessageFactory : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>
        {
            [DebuggerNonUserCodeAttribute]
            internal StartMessageFactory() { }

            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item)
            {
                FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item2 = Item;
                return PackageCacheAgentMessage.NewStart(Item2);
            }
            internal static readonly StartMessageFactory StartMessageInstance = new StartMessageFactory();
        }

        /// <summary>
        /// Completes an async activation at once with unit. F# represents unit as null, which is
        /// why the value is null.
        /// </summary>
        [Serializable]
        internal sealed class CompletedAsyncReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCodeAttribute]
            internal CompletedAsyncReturn() { }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                Unit value = null;
                return AsyncActivation<Unit>.Success(ctxt, value);
            }
            internal static readonly CompletedAsyncReturn CompletedReturnInstance = new CompletedAsyncReturn();
        }

        /// <summary>
        /// Binder that ignores its unit input and returns an async that finishes immediately, so
        /// the Start branch yields plain unit whatever the send step returned.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCodeAttribute]
            internal UnitAsyncFactory2() { }

            public override FSharpAsync<Unit> Invoke(Unit _arg61)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedAsyncReturn.CompletedReturnInstance);
            }
            internal static readonly UnitAsyncFactory2 UnitAsyncInstance = new UnitAsyncFactory2();
        }

        /// <summary>
        /// Runs computation and then hands its unit result to binder via AsyncPrimitives.Bind; both
        /// fields are fixed at construction.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCodeAttribute]
            internal BindUnitComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Second step of Start, run only after the Reactor's Started async has completed.
        /// </summary>
        [Serializable]
        internal sealed class StartAgentIfInitial : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StartAgentIfInitial(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg60)
            {
                // The state is read when this binder runs, not when the workflow is built, so any
                // change made while the Started event was handled is seen here.
                PackageCacheAgentState a = Agent.state;
                PackageCacheAgentState b = PackageCacheAgentState.Initial;
                if (a.Equals(b))
                {
                    // Posts through the agent's mailbox using the Start factory, with a null
                    // option (F# None) as the timeout argument. The resulting async is then bound
                    // to a completion that yields unit.
                    FSharpAsync<Unit> c = MailboxProcessorExtensions.__n4dc9f75ee42174fa893e994d<PackageCacheAgentMessage, Unit>(Agent.agent, StartMessageFactory.StartMessageInstance, (FSharpOption<TimeSpan>)null);
                    FSharpFunc<Unit, FSharpAsync<Unit>> d = UnitAsyncFactory2.UnitAsyncInstance;
                    return AsyncPrimitives.MakeAsync<Unit>(new BindUnitComputation(c, d));
                }
                else
                {
                    // For any state other than Initial, for example Stopped, this returns Zero, an
                    // async that completes with unit without sending any message.
                    FSharpAsync<Unit> z = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    return z;
                }
            }
        }

        /// <summary>
        /// Same Bind pairing as BindUnitComputation. On the Start path it chains the Started event
        /// async to StartAgentIfInitial.
        /// </summary>
        [Serializable]
        internal sealed class BindStartComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCodeAttribute]
            internal BindStartComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body run inside the Start Activity; the Activity argument itself is not used.
        /// </summary>
        [Serializable]
        internal sealed class StartAgentActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StartAgentActivity(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Activity _arg59)
            {
                // The Started event is reported before the state is checked, so it is emitted even
                // when no Start message is sent.
                FSharpAsync<Unit> a = Agent.Options.Reactor.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.PackageCacheAgent));
                FSharpFunc<Unit, FSharpAsync<Unit>> b = new StartAgentIfInitial(Agent);
                return AsyncPrimitives.MakeAsync<Unit>(new BindStartComputation(a, b));
            }
        }

        /// <summary>
        /// Entry point of the Start workflow, capturing the agent whose state and mailbox the later
        /// steps use.
        /// </summary>
        [Serializable]
        internal sealed class StartAgentWithTelemetry : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StartAgentWithTelemetry(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The Activity is started eagerly when Invoke runs, before the workflow executes.
                // Using then disposes it when the body finishes or fails, which ends the span.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheAgent.Start", ActivityKind.Internal), new StartAgentActivity(Agent));
            }
        }

        /// <summary>
        /// Stop counterpart of StartMessageFactory: wraps the reply channel in a Stop message,
        /// through one shared instance.
        /// </summary>
        [Serializable]
        internal sealed class StopMessageFactory2 : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>
        {
            [DebuggerNonUserCodeAttribute]
            internal StopMessageFactory2() { }

            public override PackageCacheAgentMessage Invoke(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item)
            {
                FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item2 = Item;
                return PackageCacheAgentMessage.NewStop(Item2);
            }
            internal static readonly StopMessageFactory2 StopMessageInstance = new StopMessageFactory2();
        }

        /// <summary>
        /// Completes with unit (null) once the Stop send step has finished.
        /// </summary>
        [Serializable]
        internal sealed class CompletedStopReturn : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCodeAttribute]
            internal CompletedStopReturn() { }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                Unit value = null;
                return AsyncActivation<Unit>.Success(ctxt, value);
            }
            internal static readonly CompletedStopReturn CompletedStopInstance = new CompletedStopReturn();
        }

        /// <summary>
        /// Binder after the Stop send; it discards the unit result and finishes immediately.
        /// </summary>
        [Serializable]
        internal sealed class UnitStopAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCodeAttribute]
            internal UnitStopAsyncFactory() { }

            public override FSharpAsync<Unit> Invoke(Unit _arg63)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedStopReturn.CompletedStopInstance);
            }
            internal static readonly UnitStopAsyncFactory UnitStopInstance = new UnitStopAsyncFactory();
        }

        /// <summary>
        /// Chains the Stop send to UnitStopAsyncFactory through AsyncPrimitives.Bind.
        /// </summary>
        [Serializable]
        internal sealed class BindStopComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCodeAttribute]
            internal BindStopComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Completes with unit (null) after the Stopped event's async finishes.
        /// </summary>
        [Serializable]
        internal sealed class CompletedAfterStop : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCodeAttribute]
            internal CompletedAfterStop() { }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                Unit value = null;
                return AsyncActivation<Unit>.Success(ctxt, value);
            }
            internal static readonly CompletedAfterStop CompletedAfterStopInstance = new CompletedAfterStop();
        }

        /// <summary>
        /// Binder following the Reactor's Stopped async, giving the final unit result of the Stop
        /// workflow.
        /// </summary>
        [Serializable]
        internal sealed class UnitAfterStopFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCodeAttribute]
            internal UnitAfterStopFactory() { }

            public override FSharpAsync<Unit> Invoke(Unit _arg64)
            {
                return AsyncPrimitives.MakeAsync<Unit>(CompletedAfterStop.CompletedAfterStopInstance);
            }
            internal static readonly UnitAfterStopFactory UnitAfterStopInstance = new UnitAfterStopFactory();
        }

        /// <summary>
        /// Chains the Stopped event async to UnitAfterStopFactory.
        /// </summary>
        [Serializable]
        internal sealed class BindStoppedComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCodeAttribute]
            internal BindStoppedComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Reports the Stopped event. It is wrapped with Delay, so the Reactor is called only when
        /// the workflow reaches this step.
        /// </summary>
        [Serializable]
        internal sealed class StoppedEventFunction : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StoppedEventFunction(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> a = Agent.Options.Reactor.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.PackageCacheAgent));
                FSharpFunc<Unit, FSharpAsync<Unit>> b = UnitAfterStopFactory.UnitAfterStopInstance;
                return AsyncPrimitives.MakeAsync<Unit>(new BindStoppedComputation(a, b));
            }
        }

        /// <summary>
        /// Binder that ignores its unit input and returns the async it was built with, letting an
        /// already-built computation serve as Bind's second step.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation3 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCodeAttribute]
            internal ReturnComputation3(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1, which is the Stop send or a no-op, and then part2, which yields the
        /// delayed Stopped event.
        /// </summary>
        [Serializable]
        internal sealed class BindStopStartComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCodeAttribute]
            internal BindStopStartComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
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
        /// Body run inside the Stop Activity; the Activity argument is unused.
        /// </summary>
        [Serializable]
        internal sealed class StopAgentActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StopAgentActivity(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Activity _arg62)
            {
                // Unlike the Start path, the state is read as soon as this body is invoked, before
                // anything is awaited.
                PackageCacheAgentState a = Agent.state;
                PackageCacheAgentState b = PackageCacheAgentState.Stopped;
                FSharpAsync<Unit> a2;
                // Any state other than Stopped, including Initial, leads to a Stop message.
                if (!a.Equals(b))
                {
                    FSharpAsync<Unit> c = MailboxProcessorExtensions.__n4dc9f75ee42174fa893e994d<PackageCacheAgentMessage, Unit>(Agent.agent, StopMessageFactory2.StopMessageInstance, (FSharpOption<TimeSpan>)null);
                    FSharpFunc<Unit, FSharpAsync<Unit>> d = UnitStopAsyncFactory.UnitStopInstance;
                    a2 = AsyncPrimitives.MakeAsync<Unit>(new BindStopComputation(c, d));
                }
                else
                {
                    // When the state is already Stopped, no message is sent, but the Stopped event
                    // below is still reported.
                    FSharpAsync<Unit> z = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    a2 = z;
                }
                // Delay defers calling the Reactor until a2 has completed, so Stopped is reported
                // after the agent's reply. If a2 fails, Bind never runs this step and no Stopped
                // event is emitted.
                FSharpAsync<Unit> c2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new StoppedEventFunction(Agent));
                FSharpFunc<Unit, FSharpAsync<Unit>> d2 = new ReturnComputation3(c2);
                return AsyncPrimitives.MakeAsync<Unit>(new BindStopStartComputation(a2, d2));
            }
        }

        /// <summary>
        /// Entry point of the Stop workflow, mirroring StartAgentWithTelemetry.
        /// </summary>
        [Serializable]
        internal sealed class StopAgentWithTelemetry : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheAgent Agent;

            [DebuggerNonUserCodeAttribute]
            internal StopAgentWithTelemetry(PackageCacheAgent Agent)
            {
                this.Agent = Agent;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // As with Start, the Activity begins when Invoke runs and is disposed by Using
                // when the body ends.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCacheAgent.Stop", ActivityKind.Internal), new StopAgentActivity(Agent));
            }
        }

        [Serializable]
        internal sealed partial class GetOrAddClosure : FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>, PackageCacheAgentMessage>
        {
            /// <summary>
            /// Package accessor captured by the constructor for use when the reply channel arrives.
            /// </summary>
            public IFileAccessor package;

            /// <summary>
            /// Optional module definition; a null value is F# None.
            /// </summary>
            public FSharpOption<ModuleDefinition> moduleDefinitionOpt;

            /// <summary>
            /// Optional package signature; a null value is F# None.
            /// </summary>
            public FSharpOption<PackageSignature> packageSignatureOpt;

            [DebuggerNonUserCodeAttribute]
            internal GetOrAddClosure(IFileAccessor package, FSharpOption<ModuleDefinition> moduleDefinitionOpt, FSharpOption<PackageSignature> packageSignatureOpt)
            {
                this.package = package;
                this.moduleDefinitionOpt = moduleDefinitionOpt;
                this.packageSignatureOpt = packageSignatureOpt;
            }
        }
    }
}
