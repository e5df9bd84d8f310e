/*
 * Builds F# async workflows by hand out of FSharpFunc closures so that C# code can repeat an async
 * action on a timer. The pieces nest inside one another. RepeatingOnContext optionally switches to
 * a synchronization context and then runs RepeatSleepLoop, an endless While loop. Each pass of
 * that loop runs SleepThenGenerate, which sleeps for the interval and then binds the generator
 * followed by a step that returns unit. RepeatingWithCancellation wraps the loop in Using over a
 * CancellationTokenSource, and CancellationHandle cancels that same source when it is disposed.
 * The two thunks at the top convert between FSharpAsync and Task.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

public static partial class AsyncExtensions
{
    [Serializable]
    internal sealed partial class AsTaskThunk<T> : FSharpFunc<Unit, System.Threading.Tasks.Task<T>>
    {
        /// <summary>
        /// The workflow is only a description until Invoke runs it, and each call to Invoke starts
        /// a new, independent run.
        /// </summary>
        public FSharpAsync<T> generator;
        internal AsTaskThunk(FSharpAsync<T> generator)
        {
            this.generator = generator;
        }

        /// <summary>
        /// Passing null for both the task creation options and the cancellation token makes
        /// StartAsTask fall back to its defaults, so the task is not tied to any caller's token.
        /// </summary>
        public override System.Threading.Tasks.Task<T> Invoke(Unit unit) => FSharpAsync.StartAsTask(this.generator, null, null);
    }

    [Serializable]
    internal sealed partial class LazyTaskThunk<T> : FSharpFunc<Unit, FSharpAsync<T>>
    {
        /// <summary>
        /// Reading Value creates the task on first use only, so the work behind it runs once.
        /// </summary>
        public Lazy<System.Threading.Tasks.Task<T>> cacheTask;
        internal LazyTaskThunk(Lazy<System.Threading.Tasks.Task<T>> cacheTask)
        {
            this.cacheTask = cacheTask;
        }

        /// <summary>
        /// Every later invocation awaits the same task and therefore sees the same result or
        /// exception.
        /// </summary>
        public override FSharpAsync<T> Invoke(Unit unit) => FSharpAsync.AwaitTask(this.cacheTask.Value);
    }

    [Serializable]
    internal sealed class UnitReturnStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        internal static readonly UnitReturnStep UnitReturnInstance = new UnitReturnStep();

        /// <summary>
        /// F# represents the unit value as null, so passing null! completes the activation with
        /// unit.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null!);
    }

    [Serializable]
    internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal static readonly ReturnUnitAsync ReturnUnitAsyncInstance = new ReturnUnitAsync();

        /// <summary>
        /// Used as the binder after a context switch, so the switched section ends by returning
        /// unit without doing further work.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(UnitReturnStep.UnitReturnInstance);
    }

    [Serializable]
    internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        internal BindUnitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Runs computation under the current activation. When it succeeds, its unit result goes to
        /// binder and execution continues with the async that binder returns; if computation fails
        /// or is cancelled, binder is skipped.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed class AlwaysTrueCondition : FSharpFunc<Unit, bool>
    {
        internal static readonly AlwaysTrueCondition AlwaysTrueInstance = new AlwaysTrueCondition();

        /// <summary>
        /// As the While condition, this never stops the loop, so the loop ends only when
        /// cancellation or an exception escapes an iteration.
        /// </summary>
        public override bool Invoke(Unit unit) => true;
    }

    [Serializable]
    internal sealed class ResumeUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        internal static readonly ResumeUnitStep ResumeUnitStepInstance = new ResumeUnitStep();

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null!);
    }

    [Serializable]
    internal sealed class CompletedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal static readonly CompletedUnitAsync CompletedUnitAsyncInstance = new CompletedUnitAsync();

        /// <summary>
        /// Binder placed after the generator, so one loop iteration finishes with unit once the
        /// generator has completed.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(ResumeUnitStep.ResumeUnitStepInstance);
    }

    [Serializable]
    internal sealed class BindGeneratorStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> generator;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        internal BindGeneratorStep(FSharpAsync<Unit> generator, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.generator = generator;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.generator, this.binder);
    }

    [Serializable]
    internal sealed class RunGeneratorAfterUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> generator;
        internal RunGeneratorAfterUnit(FSharpAsync<Unit> generator)
        {
            this.generator = generator;
        }

        /// <summary>
        /// Runs the generator and then finishes with unit, so an iteration completes only after the
        /// generator's whole workflow has completed.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(new AsyncExtensions.BindGeneratorStep(this.generator, CompletedUnitAsync.CompletedUnitAsyncInstance));
    }

    [Serializable]
    internal sealed class BindComputationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        internal BindComputationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed class SleepThenGenerate : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public TimeSpan interval;
        public FSharpAsync<Unit> generator;
        internal SleepThenGenerate(TimeSpan interval, FSharpAsync<Unit> generator)
        {
            this.interval = interval;
            this.generator = generator;
        }

        /// <summary>
        /// The sleep comes before the generator. With a 2-second interval, the first run starts
        /// about 2 seconds after the loop begins. The next sleep starts only when the generator
        /// ends, so runs are spaced by the interval plus the generator's own running time.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(new AsyncExtensions.BindComputationStep(FSharpAsync.Sleep(this.interval), new AsyncExtensions.RunGeneratorAfterUnit(this.generator)));
    }

    [Serializable]
    internal sealed class RepeatSleepLoop : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public TimeSpan interval;
        public FSharpAsync<Unit> generator;
        internal RepeatSleepLoop(TimeSpan interval, FSharpAsync<Unit> generator)
        {
            this.interval = interval;
            this.generator = generator;
        }

        /// <summary>
        /// Delay rebuilds the sleep-then-generate body each time the While loop starts a new pass.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => ExtraTopLevelOperators.DefaultAsyncBuilder.While(AlwaysTrueCondition.AlwaysTrueInstance, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AsyncExtensions.SleepThenGenerate(this.interval, this.generator)));
    }

    [Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;
        internal ReturnComputation(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }
        /// <summary>
        /// Hands back the already built loop unchanged so that it becomes the continuation after
        /// the optional context switch.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => this.computation2;
    }

    [Serializable]
    internal sealed class SequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
        internal SequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
    }

    [Serializable]
    internal sealed partial class RepeatingOnContext : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public TimeSpan interval;
        public FSharpAsync<Unit> generator;
        /// <summary>
        /// An F# None option is null here, which selects the branch that does no context switch.
        /// </summary>
        public FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext;
        internal RepeatingOnContext(TimeSpan interval, FSharpAsync<Unit> generator, FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext)
        {
            this.interval = interval;
            this.generator = generator;
            this.synchronizationContext = synchronizationContext;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            // When a context is given, the workflow switches to it and then returns unit;
            // otherwise Zero does nothing and completes at once.
            FSharpAsync<Unit> switchToContext = this.synchronizationContext != null
                ? AsyncPrimitives.MakeAsync<Unit>(new AsyncExtensions.BindUnitStep(FSharpAsync.SwitchToContext(this.synchronizationContext.Value), AsyncExtensions.ReturnUnitAsync.ReturnUnitAsyncInstance))
                : ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            // The switch runs first so that the loop starts only once it has completed, and Delay
            // keeps the loop from being built before then.
            return AsyncPrimitives.MakeAsync<Unit>(new AsyncExtensions.SequenceStep(switchToContext, new AsyncExtensions.ReturnComputation(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AsyncExtensions.RepeatSleepLoop(this.interval, this.generator)))));
        }
    }

    [Serializable]
    internal sealed class SwitchBackStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        internal static readonly SwitchBackStep SwitchBackStepInstance = new SwitchBackStep();

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null!);
    }

    [Serializable]
    internal sealed class SwitchBackAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal static readonly SwitchBackAsync SwitchBackAsyncInstance = new SwitchBackAsync();

        public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(SwitchBackStep.SwitchBackStepInstance);
    }

    [Serializable]
    internal sealed class BindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
        internal BindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class RepeatingLoopWithToken : FSharpFunc<System.Threading.CancellationTokenSource, FSharpAsync<Unit>>
    {
        public TimeSpan interval;
        public FSharpAsync<Unit> generator;
        public FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext;
        internal RepeatingLoopWithToken(TimeSpan interval, FSharpAsync<Unit> generator, FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext)
        {
            this.interval = interval;
            this.generator = generator;
            this.synchronizationContext = synchronizationContext;
        }

        public override FSharpAsync<Unit> Invoke(System.Threading.CancellationTokenSource source) => AsyncPrimitives.MakeAsync<Unit>(new AsyncExtensions.BindStep(AsyncExtensions.RepeatAsync(this.interval, this.generator, this.synchronizationContext), SwitchBackAsync.SwitchBackAsyncInstance));
    }

    [Serializable]
    internal sealed partial class RepeatingWithCancellation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public TimeSpan interval;
        public FSharpAsync<Unit> generator;
        /// <summary>
        /// The same source whose token StartRepeating passes to Async.Start and which
        /// CancellationHandle cancels.
        /// </summary>
        public System.Threading.CancellationTokenSource cts;
        public FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext;
        internal RepeatingWithCancellation(TimeSpan interval, FSharpAsync<Unit> generator, FSharpOption<System.Threading.SynchronizationContext>? synchronizationContext, System.Threading.CancellationTokenSource cts)
        {
            this.interval = interval;
            this.generator = generator;
            this.synchronizationContext = synchronizationContext;
            this.cts = cts;
        }

        /// <summary>
        /// Using disposes cts once the loop stops, whether it stops through cancellation or through
        /// an exception, so the source is released together with the loop.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.Threading.CancellationTokenSource, Unit>(this.cts, new AsyncExtensions.RepeatingLoopWithToken(this.interval, this.generator, this.synchronizationContext));
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class CancellationHandle : System.IDisposable
    {
        /// <summary>
        /// Shared with the running loop, so cancelling this source is what ends that loop.
        /// </summary>
        public System.Threading.CancellationTokenSource cts;

        internal CancellationHandle(System.Threading.CancellationTokenSource cts)
        {
            this.cts = cts;
        }

        /// <summary>
        /// Cancelling stops the loop at its next cancellation check, after which the Using in
        /// RepeatingWithCancellation disposes the source.
        /// </summary>
        void System.IDisposable.Dispose() => cts.Cancel();
    }
}
