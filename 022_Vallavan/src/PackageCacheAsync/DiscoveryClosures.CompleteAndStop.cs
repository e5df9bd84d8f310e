/*
 * Carries a dependency-discovery agent through the end of a resolution pass as a chain of F# async
 * closures. ResolveDiscoveriesContinuation runs the synchronous resolvers and then awaits
 * discovery. StopDiscoveryContinuation commits and publishes the result, and
 * CompleteDiscoveryContinuation then completes the agent. On failure, RecoveryTryWithStep hands
 * the exception to a handler that always yields a recovery async. ResolutionErrorLogContinuation
 * logs the error, runs a guarded causal-chain step, and then stops the agent and faults its
 * completion. Every closure shares the same agent, activity and Lazy<Unit> values, and forcing a
 * Lazy runs its factory only on first access, so repeated forcing across paths does no extra work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using UnitAsync = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;
using UnitContinuation = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
using AsyncStep = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>;
using ExceptionHandler = Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>>;

namespace PackageCacheAsync;

internal static partial class DiscoveryClosures
{
    internal sealed partial class GeneratePropagatedDependenciesSequence
        : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tuple<ModuleRef, ModuleDependency>>
    {
        /// <summary>
        /// Returns the item the sequence state machine last produced, which is held in the current
        /// field.
        /// </summary>
        public override Tuple<ModuleRef, ModuleDependency> LastGenerated => current;

        /// <summary>
        /// Builds a new enumerator that keeps only the two captured values and resets all other
        /// state to null and zero, so each enumeration restarts from the beginning instead of
        /// sharing progress.
        /// </summary>
        public override IEnumerator<Tuple<ModuleRef, ModuleDependency>> GetFreshEnumerator()
            => new GeneratePropagatedDependenciesSequence(this.@this, this0, null, null, null, 0, null);
    }

    /// <summary>
    /// Predicate that matches a dependency whose magicOption equals the captured dependency's
    /// magicOption, by value equality.
    /// </summary>
    internal sealed class MatchingDependencyPredicate : FSharpFunc<ModuleDependency, bool>
    {
        /// <summary>
        /// The dependency whose magicOption every candidate is compared against.
        /// </summary>
        public ModuleDependency propagatedDependency;

        internal MatchingDependencyPredicate(ModuleDependency propagatedDependency)
        {
            this.propagatedDependency = propagatedDependency;
        }

        /// <summary>
        /// object.Equals tolerates nulls: two null options match, and a null against a non-null
        /// option does not.
        /// </summary>
        public override bool Invoke(ModuleDependency dep)
            => object.Equals(dep.magicOption, propagatedDependency.magicOption);
    }

    /// <summary>
    /// Two-argument closure that pairs a zero-based index with a resolution step; for example,
    /// index 2 and step s give the tuple (2, s).
    /// </summary>
    internal sealed class IndexedStepPairer
        : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, WorkspaceResolutionStep, Tuple<int, WorkspaceResolutionStep>>
    {
        /// <summary>
        /// Holds no state, so a single shared instance serves every caller.
        /// </summary>
        internal static readonly IndexedStepPairer Instance = new IndexedStepPairer();

        internal IndexedStepPairer()
        {
        }

        /// <summary>
        /// Invoked directly with both arguments, without building an intermediate curried closure.
        /// </summary>
        public override Tuple<int, WorkspaceResolutionStep> Invoke(int i, WorkspaceResolutionStep x)
            => new Tuple<int, WorkspaceResolutionStep>(i, x);
    }

    /// <summary>
    /// Last step of the success path; it runs after the ModuleResolutionCompleted event has been
    /// triggered and awaited.
    /// </summary>
    internal sealed class CompleteDiscoveryContinuation : UnitContinuation
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Activity handleProcessDependenciesActivity;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CompleteDiscoveryContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleProcessDependenciesActivity)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
        }

        /// <summary>
        /// Sets the agent's completion first, then records the event and logs, and forces cancelCts
        /// last. The outcome is therefore published before the cancellation side effect runs.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            // null is the runtime value of F# unit, so this completes the awaiting side
            // successfully.
            this.@this.completion.SetResult(null);
            Vallavan.Basis.OpenTelemetryExtensions.RecordEvent(handleProcessDependenciesActivity, "CompletedOk");
            this.@this.options.Logger.Information<string>("{agent:l} successful completion.", this.@this.agentDescriptor);
            // Forcing the Lazy runs its cancellation action; a second force elsewhere would not
            // run it again.
            _ = cancelCts.Value;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Runs the triggered event's async, then feeds its unit result to the completion continuation.
    /// </summary>
    internal sealed class CompleteDiscoveryBindStep : AsyncStep
    {
        public UnitAsync computation;
        public UnitContinuation binder;

        internal CompleteDiscoveryBindStep(UnitAsync computation, UnitContinuation binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        /// <summary>
        /// Bind starts the computation under the current activation and calls binder only once that
        /// computation succeeds.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Runs once StartDiscoveryAsync has finished. It finalises the resolutions and moves the agent
    /// to Stopped before announcing completion.
    /// </summary>
    internal sealed class StopDiscoveryContinuation : UnitContinuation
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Activity handleProcessDependenciesActivity;
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StopDiscoveryContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleProcessDependenciesActivity, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
        }

        /// <summary>
        /// Commit comes before publish, and the causal chain and used discoveries are computed
        /// before the debug dump that follows them. The state changes to Stopped before the
        /// completion event, so event handlers see the agent already stopped.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            // The trailing null on these helper calls is the F# unit argument.
            CommitResolutions(this.@this, null);
            PublishResolutions(this.@this, null);
            // Forcing the two Lazy values builds the causal chain and then the set of used
            // discoveries, at most once each even if the error path forces them too.
            _ = createCausalChain.Value;
            _ = determineUsedDiscoveries.Value;
            // Dumps the causal chain after it has been built above.
            this.@this.debugCausalChain();
            ChangeState(this.@this, WorkspaceDiscoveryAgentState.Stopped);
            // The event is only triggered here, not awaited; the bind below waits for it before
            // completion is set.
            var triggered = this.@this.onDiscovery.TriggerAsync(WorkspaceDiscovery.ModuleResolutionCompleted, null);
            var completed = new CompleteDiscoveryContinuation(this.@this, cancelCts, handleProcessDependenciesActivity);
            // Wraps the bind into an async, so CompleteDiscoveryContinuation runs only after every
            // event handler's async has finished.
            return AsyncPrimitives.MakeAsync<Unit>(new CompleteDiscoveryBindStep(triggered, completed));
        }
    }

    internal sealed class StopDiscoveryBindStep : AsyncStep
    {
        public UnitAsync computation;
        public UnitContinuation binder;

        internal StopDiscoveryBindStep(UnitAsync computation, UnitContinuation binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Entry continuation of the normal path. It captures the discovery map that the resolvers read
    /// from.
    /// </summary>
    internal sealed class ResolveDiscoveriesContinuation : UnitContinuation
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
        public Activity handleProcessDependenciesActivity;
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResolveDiscoveriesContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, Activity handleProcessDependenciesActivity, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.discoveryMap = discoveryMap;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
        }

        /// <summary>
        /// Resolution runs in a fixed order: prepare, resolve from discoveries, then from the
        /// package cache, then the transitive closure. Pending changes are flushed after each of
        /// those three resolvers, before the next one runs.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            PrepareDiscoveries(this.@this, null);
            ResolveFromDiscoveries(this.@this, discoveryMap, null);
            FlushPendingChanges(this.@this, null);
            ResolveFromPackageCache(this.@this, discoveryMap, null);
            FlushPendingChanges(this.@this, null);
            ResolveTransitiveClosure(this.@this, null);
            FlushPendingChanges(this.@this, null);
            // StartDiscoveryAsync only builds the async here; it runs when the bind below
            // executes.
            var discovery = StartDiscoveryAsync(this.@this, null);
            var stop = new StopDiscoveryContinuation(this.@this, cancelCts, handleProcessDependenciesActivity, createCausalChain, determineUsedDiscoveries);
            // Sequences discovery before the stop continuation, so commit and publish see
            // everything discovery produced.
            return AsyncPrimitives.MakeAsync<Unit>(new StopDiscoveryBindStep(discovery, stop));
        }
    }

    /// <summary>
    /// Closure body used on the error path: it builds the causal chain and used discoveries, then
    /// dumps the chain, without committing or publishing anything.
    /// </summary>
    internal sealed class CausalChainContinuation : UnitContinuation
    {
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        public WorkspaceDiscoveryAgent @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CausalChainContinuation(Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries, WorkspaceDiscoveryAgent @this)
        {
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
            this.@this = @this;
        }

        /// <summary>
        /// Returns Zero, an async that finishes immediately with unit.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            _ = createCausalChain.Value;
            _ = determineUsedDiscoveries.Value;
            this.@this.debugCausalChain();
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Exception handler for the guarded causal-chain step on the error path.
    /// </summary>
    internal sealed class ResolutionErrorHandler : ExceptionHandler
    {
        public WorkspaceDiscoveryAgent @this;
        public Activity exceptionHandlerActivity;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResolutionErrorHandler(WorkspaceDiscoveryAgent @this, Activity exceptionHandlerActivity)
        {
            this.@this = @this;
            this.exceptionHandlerActivity = exceptionHandlerActivity;
        }

        /// <summary>
        /// Always returns Some, so TryWith treats every exception as handled and continues with
        /// HandleExceptionHandlerError's async instead of rethrowing.
        /// </summary>
        public override FSharpOption<UnitAsync> Invoke(Exception x)
            => FSharpOption<UnitAsync>.Some(HandleExceptionHandlerError(this.@this, exceptionHandlerActivity, x));
    }

    /// <summary>
    /// Wraps a computation so that any exception it raises goes to ResolutionErrorHandler with the
    /// given activity.
    /// </summary>
    internal sealed class ResolutionTryWithStep : AsyncStep
    {
        public WorkspaceDiscoveryAgent @this;
        public Activity exceptionHandlerActivity;
        public UnitAsync computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResolutionTryWithStep(WorkspaceDiscoveryAgent @this, Activity exceptionHandlerActivity, UnitAsync computation)
        {
            this.@this = @this;
            this.exceptionHandlerActivity = exceptionHandlerActivity;
            this.computation = computation;
        }

        /// <summary>
        /// A new handler is built each time the step is invoked, carrying the agent and the
        /// exception-handler activity.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.TryWith<Unit>(ctxt, computation, new ResolutionErrorHandler(this.@this, exceptionHandlerActivity));
    }

    /// <summary>
    /// Final step of the failure path. It faults the agent's completion with the original exception
    /// and then forces the cancellation.
    /// </summary>
    internal sealed class FailCompletionContinuation : UnitContinuation
    {
        public Lazy<Unit> cancelCts;
        public Exception ex;
        public WorkspaceDiscoveryAgent @this;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FailCompletionContinuation(Lazy<Unit> cancelCts, Exception ex, WorkspaceDiscoveryAgent @this)
        {
            this.cancelCts = cancelCts;
            this.ex = ex;
            this.@this = @this;
        }

        /// <summary>
        /// The completion is faulted before cancelCts is forced, mirroring the success path's
        /// order.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            // Callers awaiting the completion observe the captured exception, not any later error
            // from the causal-chain step.
            this.@this.completion.SetException(ex);
            _ = cancelCts.Value;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Runs the triggered event's async, then hands its unit result to FailCompletionContinuation.
    /// </summary>
    internal sealed class FailBindStep : AsyncStep
    {
        public UnitAsync computation;
        public UnitContinuation binder;

        internal FailBindStep(UnitAsync computation, UnitContinuation binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Stops the agent after a resolution error and announces completion, carrying the exception
    /// forward so the completion can be faulted.
    /// </summary>
    internal sealed class FailedResolutionContinuation : UnitContinuation
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Exception ex;
        public WorkspaceDiscoveryAgent agent;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FailedResolutionContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Exception ex, WorkspaceDiscoveryAgent agent)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.ex = ex;
            this.agent = agent;
        }

        /// <summary>
        /// As on the success path, the state becomes Stopped before ModuleResolutionCompleted is
        /// triggered, and the completion is set only after the handlers finish.
        /// </summary>
        public override UnitAsync Invoke(Unit _)
        {
            ChangeState(this.@this, WorkspaceDiscoveryAgentState.Stopped);
            // The event is raised on the agent field, while the state change above goes through
            // the @this field.
            var triggered = agent.onDiscovery.TriggerAsync(WorkspaceDiscovery.ModuleResolutionCompleted, null);
            var failed = new FailCompletionContinuation(cancelCts, ex, agent);
            return AsyncPrimitives.MakeAsync<Unit>(new FailBindStep(triggered, failed));
        }
    }

    /// <summary>
    /// Ignores its unit argument and returns a prebuilt async. This turns the second computation
    /// into a bind continuation that runs after the first one.
    /// </summary>
    internal sealed class ReturnComputationContinuation : UnitContinuation
    {
        public UnitAsync computation2;

        internal ReturnComputationContinuation(UnitAsync computation2)
        {
            this.computation2 = computation2;
        }

        /// <summary>
        /// The same computation2 instance is returned on every call.
        /// </summary>
        public override UnitAsync Invoke(Unit _) => computation2;
    }

    /// <summary>
    /// Binds computation1 to part2, so the prebuilt computation in part2 starts only after
    /// computation1 has finished.
    /// </summary>
    internal sealed class ResolutionBindStep : AsyncStep
    {
        public UnitAsync computation1;
        public UnitContinuation part2;

        internal ResolutionBindStep(UnitAsync computation1, UnitContinuation part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation1, part2);
    }

    /// <summary>
    /// Builds the error-path async from the activity of the exception handler.
    /// </summary>
    internal sealed class ResolutionErrorLogContinuation : FSharpFunc<Activity, UnitAsync>
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        public Exception ex;
        public WorkspaceDiscoveryAgent agent;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResolutionErrorLogContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries, Exception ex, WorkspaceDiscoveryAgent agent)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
            this.ex = ex;
            this.agent = agent;
        }

        /// <summary>
        /// Produces: log, then a guarded causal-chain step, then the failure continuation. Because
        /// the causal-chain step's handler always recovers, the failure continuation is reached
        /// even when building the causal chain throws.
        /// </summary>
        public override UnitAsync Invoke(Activity exceptionHandlerActivity)
        {
            // Logs through the agent field's logger, tagging the message with the agent
            // descriptor.
            Vallavan.Basis.ILoggerExtensions.LogException(agent.options.Logger, ex, "{agent:l} resolution error.", new object[] { agent.agentDescriptor });
            // Delay defers CausalChainContinuation until the async is started, so nothing runs
            // while the chain is being built.
            var causalChain = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CausalChainContinuation(createCausalChain, determineUsedDiscoveries, agent));
            // Guards only the causal-chain work; any exception from it goes to
            // HandleExceptionHandlerError with this activity.
            var guardedCausalChain = AsyncPrimitives.MakeAsync<Unit>(new ResolutionTryWithStep(agent, exceptionHandlerActivity, causalChain));
            // Also delayed, so the state change and completion event happen only when the bind
            // reaches it.
            var failure = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new FailedResolutionContinuation(this.@this, cancelCts, ex, agent));
            var thenFailure = new ReturnComputationContinuation(failure);
            // If the causal chain succeeds, or fails and is handled, the failure async runs next
            // and faults the completion with ex.
            return AsyncPrimitives.MakeAsync<Unit>(new ResolutionBindStep(guardedCausalChain, thenFailure));
        }
    }

    /// <summary>
    /// Top-level handler for the whole dependency-processing async; it hands the exception to the
    /// failure routine together with every shared value.
    /// </summary>
    internal sealed class RecoveryErrorHandler : ExceptionHandler
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Activity handleProcessDependenciesActivity;
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RecoveryErrorHandler(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleProcessDependenciesActivity, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
        }

        /// <summary>
        /// Always Some: every exception is turned into the async from
        /// HandleDependencyProcessingFailure, so none escapes the TryWith.
        /// </summary>
        public override FSharpOption<UnitAsync> Invoke(Exception x)
            => FSharpOption<UnitAsync>.Some(HandleDependencyProcessingFailure(this.@this, cancelCts, handleProcessDependenciesActivity, createCausalChain, determineUsedDiscoveries, x));
    }

    /// <summary>
    /// Wraps the main processing computation so that any failure is routed through
    /// RecoveryErrorHandler.
    /// </summary>
    internal sealed class RecoveryTryWithStep : AsyncStep
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Activity handleProcessDependenciesActivity;
        public Lazy<Unit> createCausalChain;
        public Lazy<Unit> determineUsedDiscoveries;
        public UnitAsync computation;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RecoveryTryWithStep(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Activity handleProcessDependenciesActivity, Lazy<Unit> createCausalChain, Lazy<Unit> determineUsedDiscoveries, UnitAsync computation)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
            this.createCausalChain = createCausalChain;
            this.determineUsedDiscoveries = determineUsedDiscoveries;
            this.computation = computation;
        }

        /// <summary>
        /// The handler carries the same cancelCts and Lazy values as the success path, so both
        /// paths force the same instances.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            => AsyncPrimitives.TryWith<Unit>(ctxt, computation, new RecoveryErrorHandler(this.@this, cancelCts, handleProcessDependenciesActivity, createCausalChain, determineUsedDiscoveries));
    }

    internal sealed partial class DiscoveryMapContinuation : UnitContinuation
    {
        /// <summary>
        /// The agent whose completion, state and events the continuation chain drives.
        /// </summary>
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
        public Activity handleProcessDependenciesActivity;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DiscoveryMapContinuation(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, Activity handleProcessDependenciesActivity)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.discoveryMap = discoveryMap;
            this.handleProcessDependenciesActivity = handleProcessDependenciesActivity;
        }
    }
}
