/*
 * Builds the async pieces a test tracer needs: reacting to an event by recording it with a
 * timestamp and then passing it on, and running a computation under a timeout that dumps the trace
 * if the computation is still running when time runs out. The nested classes are function objects.
 * Each step that must run after another async wraps that async and a follow-on function, and
 * AsyncPrimitives.Bind plus MakeAsync join the pair into one async. For the timeout,
 * UsingCancellationStep owns a CancellationTokenSource. TimeoutRaceStep starts a sleep-then-dump
 * task on that source's token and runs the computation. CancelTokenStep then cancels the token, so
 * a computation that finishes first stops the pending dump.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
namespace Helpers
{
    internal static class TracerAsyncSupport
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpAsync<Unit> ReactiveStartAsync;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpAsync<Unit> ReactiveStopAsync;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>> NoopReactor;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitializationCount;
        
        /// <summary>
        /// Builds the three shared values once, on first use of the class. Delay means the wrapped
        /// functions run each time the resulting async is started, not here.
        /// </summary>
        static TracerAsyncSupport()
        {
            ReactiveStartAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(PrismReactives.EmptyAsync.Instance);
            ReactiveStopAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(PrismReactives.LoopForever.Instance);
            // A single consistent reactor built from PrismReactives.Noop, shared by every caller
            // of NoopReactor.
            NoopReactor = PrismReactors.CreateConsistent(PrismReactives.Noop);
        }
        [Serializable]
        internal sealed class TracerReactHandler : FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>>
        {
            public PrismEventTestTracer Tracer;
            
            [DebuggerNonUserCode]
            internal TracerReactHandler(PrismEventTestTracer tracer)
            {
                this.Tracer = tracer;
            }
            
            public override FSharpAsync<Unit> Invoke(Operation<PrismEvent> @event)
            {
                return this.Tracer.react(@event);
            }
        }
        [Serializable]
        internal sealed class DumpTraceStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            public PrismEventTestTracer Tracer;
            
            [DebuggerNonUserCode]
            internal DumpTraceStep(PrismEventTestTracer tracer)
            {
                this.Tracer = tracer;
            }
            
            /// <summary>
            /// Dumps synchronously when the preceding bind reaches this step. The returned async
            /// only completes with unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg11)
            {
                this.Tracer.Dump();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        [Serializable]
        internal sealed class BindComputationStep : FSharpFunc<AsyncActivation<Unit>,AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
            
            [DebuggerNonUserCode]
            internal BindComputationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
            }
        }
        [Serializable]
        internal sealed class TimeoutSleepStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            public PrismEventTestTracer Tracer;
            
            public TimeSpan timeout;
            
            [DebuggerNonUserCode]
            internal TimeoutSleepStep(PrismEventTestTracer tracer, TimeSpan timeout)
            {
                this.Tracer = tracer;
                this.timeout = timeout;
            }
            
            /// <summary>
            /// Sleeps for the timeout, then dumps the trace. If the token it was started with is
            /// cancelled during the sleep, the sleep ends by cancellation and DumpTraceStep never
            /// runs. For example, with a 5 s timeout, a computation done at 2 s cancels before any
            /// dump. A computation still running at 5 s gets a dump at 5 s and keeps running.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> sleep = FSharpAsync.Sleep(this.timeout);
                FSharpFunc<Unit,FSharpAsync<Unit>> dump = new TracerAsyncSupport.DumpTraceStep(this.Tracer);
                return AsyncPrimitives.MakeAsync<Unit>(new TracerAsyncSupport.BindComputationStep(sleep, dump));
            }
        }
        [Serializable]
        internal sealed class CancelTokenStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            public CancellationTokenSource ct;
            
            [DebuggerNonUserCode]
            internal CancelTokenStep(CancellationTokenSource ct)
            {
                this.ct = ct;
            }
            
            public override FSharpAsync<Unit> Invoke(Unit _arg12)
            {
                this.ct.Cancel();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
        [Serializable]
        internal sealed class CancelableBindStep : FSharpFunc<AsyncActivation<Unit>,AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
            
            [DebuggerNonUserCode]
            internal CancelableBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
            }
        }
        [Serializable]
        internal sealed class TimeoutRaceStep : FSharpFunc<CancellationTokenSource,FSharpAsync<Unit>>
        {
            public PrismEventTestTracer Tracer;
            
            public TimeSpan timeout;
            
            public FSharpAsync<Unit> computation;
            
            [DebuggerNonUserCode]
            internal TimeoutRaceStep(PrismEventTestTracer tracer, TimeSpan timeout, FSharpAsync<Unit> computation)
            {
                this.Tracer = tracer;
                this.timeout = timeout;
                this.computation = computation;
            }
            
            public override FSharpAsync<Unit> Invoke(CancellationTokenSource ct)
            {
                // Delay wraps the step, so the sleep is not created until the task starts it.
                FSharpAsync<Unit> timeoutAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new TracerAsyncSupport.TimeoutSleepStep(this.Tracer, this.timeout));
                // The timer runs as a separate task on ct's token and counts down in parallel with
                // computation. The returned async does not wait for this task.
                Task<Unit> timeoutTask = FSharpAsync.StartAsTask<Unit>(timeoutAsync, FSharpOption<TaskCreationOptions>.None, FSharpOption<CancellationToken>.Some(ct.Token));
                FSharpFunc<Unit,FSharpAsync<Unit>> cancel = new TracerAsyncSupport.CancelTokenStep(ct);
                // The overall async finishes when computation does, followed by the cancel. Timer
                // completion has no effect on its result.
                return AsyncPrimitives.MakeAsync<Unit>(new TracerAsyncSupport.CancelableBindStep(this.computation, cancel));
            }
        }
        [Serializable]
        internal sealed class UsingCancellationStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            public PrismEventTestTracer Tracer;
            
            public TimeSpan timeout;
            
            public FSharpAsync<Unit> computation;

            internal UsingCancellationStep(PrismEventTestTracer tracer, TimeSpan timeout, FSharpAsync<Unit> computation)
            {
                this.Tracer = tracer;
                this.timeout = timeout;
                this.computation = computation;
            }
            
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // A fresh source per invocation keeps separate runs from sharing tokens. Using
                // disposes it after the body async ends, and the cancel in CancelTokenStep runs
                // inside the body, so it happens before disposal.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<CancellationTokenSource,Unit>(new CancellationTokenSource(), new TracerAsyncSupport.TimeoutRaceStep(this.Tracer, this.timeout, this.computation));
            }
        }
        [Serializable]
        internal sealed class CompletedUnitStep : FSharpFunc<AsyncActivation<Unit>,AsyncReturn>
        {
            /// <summary>
            /// The class holds no state, so one shared instance is enough.
            /// </summary>
            internal static readonly TracerAsyncSupport.CompletedUnitStep Instance = new TracerAsyncSupport.CompletedUnitStep();
            
            [DebuggerNonUserCode]
            internal CompletedUnitStep()
            {
            }
            
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // F# represents unit as null, so this completes the activation at once with the
                // unit value.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
        }
        [Serializable]
        internal sealed class ReturnUnitStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            /// <summary>
            /// Stateless, so one instance serves all callers.
            /// </summary>
            internal static readonly TracerAsyncSupport.ReturnUnitStep Instance = new TracerAsyncSupport.ReturnUnitStep();
            
            [DebuggerNonUserCode]
            internal ReturnUnitStep()
            {
            }
            
            public override FSharpAsync<Unit> Invoke(Unit _arg9)
            {
                // Gives an async that completes immediately with unit. It is used as the final
                // binder so the traced reaction yields unit regardless of what the base reactor
                // did.
                return AsyncPrimitives.MakeAsync<Unit>(TracerAsyncSupport.CompletedUnitStep.Instance);
            }
        }
        [Serializable]
        internal sealed class TracedBindStep : FSharpFunc<AsyncActivation<Unit>,AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
            
            [DebuggerNonUserCode]
            internal TracedBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
            }
        }
        [Serializable]
        internal sealed class RecordEventStep : FSharpFunc<Unit,FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrismEventTestTracer Tracer;
            
            public Operation<PrismEvent> @event;

            internal RecordEventStep(PrismEventTestTracer tracer, Operation<PrismEvent> @event)
            {
                this.Tracer = tracer;
                this.@event = @event;
            }
            
            /// <summary>
            /// Runs when the delayed async starts, so the timestamp is the clock's elapsed time at
            /// that moment, not when the step object was built.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Cons prepends, so the trace is newest first. For example, events A at 1 s and B
                // at 2 s give [(2 s, B); (1 s, A)]. The entry is recorded before the base reactor
                // runs, so it stays even if that reaction fails.
                this.Tracer.trace = FSharpList<Tuple<TimeSpan, Operation<PrismEvent>>>.Cons(new Tuple<TimeSpan, Operation<PrismEvent>>(this.Tracer.clock.Elapsed, this.@event), this.Tracer.trace);
                // The event is forwarded to the tracer's base reactor only after it has been
                // recorded.
                FSharpAsync<Unit> unitAsync = this.Tracer.baseReactor.Invoke(this.@event);
                FSharpFunc<Unit,FSharpAsync<Unit>> done = TracerAsyncSupport.ReturnUnitStep.Instance;
                return AsyncPrimitives.MakeAsync<Unit>(new TracerAsyncSupport.TracedBindStep(unitAsync, done));
            }
        }
    }
}
