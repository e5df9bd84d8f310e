/*
 * Resolves a workspace's required modules one at a time and builds lazy sequences that turn the
 * plain dependencies of resolved modules into Propagated dependencies of the modules that depend
 * on them. Required modules with no resolution are passed to ResolveNextUnresolvedModule in the
 * order getSortedRequiredModules returns. The transitive-closure step takes only the first module
 * that comes out, records it in the module statuses, the discoveries and reverseCausalChain, and
 * then awaits StartDiscoveryAsync. The propagation side walks requiredModules and, for each
 * resolved module whose ResolveTargetFlag is set, yields the pairs PropagateDependencies produces
 * for it. Each phase runs inside its own telemetry activity.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using FSharp.Control;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using Vallavan.Basis;
using Vallavan.Workspace;
using K = System.Collections.Generic.KeyValuePair<Vallavan.Workspace.ModuleRef, Vallavan.Workspace.RequiredModuleStatus>;
using ResolvedModule = Vallavan.Workspace.ResolvedModule;
using ModuleDefinition = Vallavan.Workspace.ModuleDefinition;
using ModuleDependency = Vallavan.Workspace.ModuleDependency;
using ModuleRef = Vallavan.Workspace.ModuleRef;
using ModuleExtensions = Vallavan.Workspace.ModuleExtensions;
using Unit = Microsoft.FSharp.Core.Unit;

namespace PackageCacheAsync
{
    static partial class DiscoveryClosures
    {

        [System.Serializable]
        internal sealed partial class RequiredModuleResolver : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            /// <summary>
            /// Agent passed to static helpers such as ResolveNextUnresolvedModule, while this0 is
            /// the agent whose fields the closure reads; both are set once by the constructor.
            /// </summary>
            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RequiredModuleResolver(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            /// <summary>
            /// Produces the resolutions contributed by one required-module entry: at most whatever
            /// ResolveNextUnresolvedModule's result turns into, or nothing when the entry already
            /// has a resolution.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(K requiredModuleKV)
            {
                var requiredModule = requiredModuleKV.Key;
                var requiredModuleStatus = requiredModuleKV.Value;
                // Entries that already have a resolution are skipped, so running the pass again
                // after a module is recorded never resolves that module a second time.
                if (requiredModuleStatus.resolution.IsNone)
                {
                    // The async option from ResolveNextUnresolvedModule is awaited inside the
                    // sequence, and its value goes to ResolvedModuleSingleton, which builds the
                    // elements for this entry.
                    return AsyncSeqExtensions.asyncSeq.Bind<FSharpOption<ResolvedModule>, ResolvedModule>(ResolveNextUnresolvedModule(@this, requiredModule, requiredModuleStatus), new ResolvedModuleSingleton(this0));
                }
                else
                {
                    // A resolved entry adds no elements, so asyncSeq.For moves on to the next key.
                    return AsyncSeq.empty<ResolvedModule>();
                }
            }
        }
        [System.Serializable]
        internal sealed partial class ResolveModulesBody : FSharpFunc<Activity, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveModulesBody(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            /// <summary>
            /// Builds the resolution stream for the whole workspace: the activity argument is only
            /// the scope opened by ResolveModulesScope and is not otherwise used here.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Activity _arg47)
            {
                var discoveries = this0.discoveries;
                var requiredModules = this0.requiredModules;
                // The sorted order decides which unresolved module is tried first, and therefore
                // which one the transitive-closure step records when it takes only the first
                // result.
                var kVs = this0.getSortedRequiredModules();
                // Concatenates each entry's sequence in sorted order. Because the sequence is
                // lazy, later entries are not resolved until a consumer asks for more elements.
                return AsyncSeqExtensions.asyncSeq.For(kVs, new RequiredModuleResolver(@this, this0));
            }
        }
        [System.Serializable]
        internal sealed partial class ResolveModulesScope : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveModulesScope(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Unit unitVar)
            {
                // The "ResolveModules" activity lives as long as the sequence: Using disposes it
                // when enumeration finishes or the enumerator is disposed, so the span covers the
                // lazy work rather than only its construction.
                return AsyncSeqExtensions.asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ResolveModules", ActivityKind.Internal), new ResolveModulesBody(@this, this0));
            }
        }
        [System.Serializable]
        internal sealed class AsyncUnitSuccess : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {

            /// <summary>
            /// Completes the async at once with the unit value; F# represents unit as null, so null
            /// here is the normal result and not a missing one.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
            internal static readonly AsyncUnitSuccess Instance = new AsyncUnitSuccess();
        }
        [System.Serializable]
        internal sealed class AsyncUnitThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
        {

            /// <summary>
            /// Continuation that ignores its unit argument and returns an async that succeeds
            /// immediately, used after StartDiscoveryAsync so the handler's result is a plain unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit _arg52)
            {
                return AsyncPrimitives.MakeAsync(AsyncUnitSuccess.Instance);
            }
            internal static readonly AsyncUnitThunk Instance = new AsyncUnitThunk();
        }
        [System.Serializable]
        internal sealed class AsyncUnitBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;

            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal AsyncUnitBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation first and passes its unit result to binder, giving sequential
            /// "await then continue" ordering.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }
        [System.Serializable]
        internal sealed partial class FirstResolvedModuleHandler : FSharpFunc<FSharpOption<ResolvedModule>, FSharpAsync<Unit>>
        {
            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FirstResolvedModuleHandler(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            /// <summary>
            /// Applies the first module produced by a resolution pass. A None result means no
            /// unresolved module produced anything, which ends the recursion through
            /// StartDiscoveryAsync.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpOption<ResolvedModule> firstOpt)
            {
                var requiredModules = this0.requiredModules;
                if (!(firstOpt is { }))
                {
                    // Zero is an async that does nothing and returns unit, so the pass ends
                    // without touching any agent state.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                var firstOpt0 = firstOpt;
                var liveResolution = firstOpt0.Value;
                // The status is updated first so the module counts as resolved. Any later pass
                // then skips it in RequiredModuleResolver instead of resolving it again.
                UpdateModuleStatus(@this, ChangeModuleStatus.NewAddResolution(liveResolution));
                // Discoveries get a one-element list holding only this module, because exactly one
                // resolution is applied per pass.
                AddDiscoveries(@this, FSharpList<ResolvedModule>.Cons(liveResolution, FSharpList<ResolvedModule>.Empty));
                var value = Vallavan.Workspace.WorkspaceResolutionEvent.NewDependency(liveResolution);
                // The step reads this0.requiredModules now, after UpdateModuleStatus has run,
                // rather than using the copy read at the top of the method.
                var item = new Vallavan.Workspace.WorkspaceResolutionStep(this0.requiredModules, value);

                // Prepending keeps the newest step at the head, so the list holds the causal chain
                // in reverse; a consumer wanting cause-to-effect order has to reverse it.
                this0.reverseCausalChain = FSharpList<WorkspaceResolutionStep>.Cons(item, this0.reverseCausalChain);
                // Another discovery round starts only after this module is fully recorded. The
                // thunk then turns its completion into this handler's unit result.
                var computation = StartDiscoveryAsync(@this, null);
                var binder = AsyncUnitThunk.Instance;
                return AsyncPrimitives.MakeAsync(new AsyncUnitBind(computation, binder));
            }
        }
        [System.Serializable]
        internal sealed class AsyncOptionBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {

            public FSharpAsync<FSharpOption<ResolvedModule>> computation;

            public FSharpFunc<FSharpOption<ResolvedModule>, FSharpAsync<Unit>> binder;

            internal AsyncOptionBind(FSharpAsync<FSharpOption<ResolvedModule>> computation, FSharpFunc<FSharpOption<ResolvedModule>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Awaits the optional first resolution and passes it to FirstResolvedModuleHandler.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }
        [System.Serializable]
        internal sealed partial class ResolveTransitiveClosureBody : FSharpFunc<Activity, FSharpAsync<Unit>>
        {

            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveTransitiveClosureBody(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            /// <summary>
            /// One step of the transitive closure: resolve at most one module, record it, and
            /// continue discovery from there.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity _arg50)
            {
                var discoveries = this0.discoveries;
                var requiredModules = this0.requiredModules;
                // tryFirst stops after the first element, so with the lazy resolution stream only
                // the first unresolved module that yields a result is actually resolved in this
                // pass.
                var computation = AsyncSeq.tryFirst(EnumerateResolvedModules(@this, null));
                var binder = new FirstResolvedModuleHandler(@this, this0);
                return AsyncPrimitives.MakeAsync(new AsyncOptionBind(computation, binder));
            }
        }
        [System.Serializable]
        internal sealed partial class ResolveTransitiveClosureScope : FSharpFunc<Unit, FSharpAsync<Unit>>
        {

            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveTransitiveClosureScope(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.this0 = this0;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The activity wraps the whole asynchronous step, including the nested
                // StartDiscoveryAsync, because Using disposes it only when the bound computation
                // completes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ResolveRequiredModulesAndAddDependenciesTransitiveClosure", ActivityKind.Internal), new ResolveTransitiveClosureBody(@this, this0));
            }
        }

        [System.Serializable]
        internal sealed class ModuleDependencyPredicate : FSharpFunc<ModuleDependency, bool>
        {

            /// <summary>
            /// Keeps only dependencies that IsPlainDependency accepts, so dependencies that already
            /// carry a magic value are not propagated again.
            /// </summary>
            public override bool Invoke(ModuleDependency dep)
            {
                return ModuleExtensions.IsPlainDependency(dep);
            }
            internal static readonly ModuleDependencyPredicate Instance = new ModuleDependencyPredicate();
        }

        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class PropagatedDependencySequence : GeneratedSequenceBase<Tuple<ModuleRef, ModuleDependency>>
        {
            public ModuleDefinition propagatingModule;

            public WorkspaceDiscoveryAgent @this;

            /// <summary>
            /// Telemetry activity opened on the first GenerateNext and disposed by Close.
            /// </summary>
            public Activity matchValue;

            public ModuleRef propagatingModuleRef;

            /// <summary>
            /// Propagated copies of the plain dependencies, built once per enumeration and replayed
            /// for every dependent module.
            /// </summary>
            public FSharpList<ModuleDependency> magicDependenciesToPropagate;

            /// <summary>
            /// Required-module key paired with each dependency while the inner enumerator runs.
            /// </summary>
            public ModuleRef dependentModuleRef;

            public IEnumerator<K> @enum;

            public IEnumerator<ModuleDependency> enum0;

            /// <summary>
            /// Resume point for GenerateNext: states 1 and 3 appear only briefly while the outer
            /// and inner enumerators are being opened.
            /// </summary>
            public int State;

            public Tuple<ModuleRef, ModuleDependency> current;

            /// <summary>
            /// Releases whatever the current state holds, innermost first. The loop is repeated
            /// until State reaches 5 so that a failing Dispose does not skip the remaining ones.
            /// </summary>
            public override void Close()
            {
                Exception exn = null;
                while (this.State != 5)
                {
                    try
                    {
                        // The state is captured once per try, so one pass can run all three
                        // disposals in order. For example, state 4 disposes enum0, then @enum,
                        // then the activity.
                        int state = this.State;
                        if (state == 3 || state == 4)
                        {
                            // State is lowered before each Dispose. If that Dispose throws, the
                            // retried pass starts below it and never disposes the same resource
                            // twice.
                            this.State = 2;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDependency>>(this.enum0);
                        }
                        if (state != 0 && state != 1)
                        {
                            this.State = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<K>>(this.@enum);
                        }
                        if (state != 0)
                        {
                            this.State = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<Activity>(this.matchValue);
                        }
                        this.State = 5;
                        this.current = null;
                    }
                    catch (Exception exn_)
                    {
                        // Non-Exception objects thrown from other languages arrive wrapped, and
                        // the wrapped object is what gets stored.
                        exn = (exn_ is System.Runtime.CompilerServices.RuntimeWrappedException wrapped) ? (Exception)wrapped.WrappedException : exn_;
                    }
                }
                // Only the last failure is rethrown, after every resource has had its Dispose
                // attempted; earlier failures are overwritten.
                if (!(exn is null))
                {
                    throw exn;
                }
            }

            /// <summary>
            /// True only in states 1 to 4, where an activity or enumerator may still be open and
            /// Close has work to do.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 5:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            public override Tuple<ModuleRef, ModuleDependency> LastGenerated
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this.current; }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override IEnumerator<Tuple<ModuleRef, ModuleDependency>> GetFreshEnumerator()
            {
                // Each enumeration starts from state 0 with its own activity, dependency list and
                // enumerators, so two enumerations never share iteration state.
                return new PropagatedDependencySequence(propagatingModule, @this, null, null, null, null, null, null, 0, null);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropagatedDependencySequence(ModuleDefinition propagatingModule, WorkspaceDiscoveryAgent @this, Activity matchValue, ModuleRef propagatingModuleRef, FSharpList<ModuleDependency> magicDependenciesToPropagate, ModuleRef dependentModuleRef, IEnumerator<K> @enum, IEnumerator<ModuleDependency> enum0, int state, Tuple<ModuleRef, ModuleDependency> current)
            {
                this.propagatingModule = propagatingModule;
                this.@this = @this;
                this.matchValue = matchValue;
                this.propagatingModuleRef = propagatingModuleRef;
                this.magicDependenciesToPropagate = magicDependenciesToPropagate;
                this.dependentModuleRef = dependentModuleRef;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// The plain dependencies of the propagating module become Propagated dependencies of
            /// every required module that depends on it: one (dependent module, dependency) pair
            /// each. States: 0 not started, 2 walking the modules, 4 walking one module's pairs,
            /// 5 done.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Tuple<ModuleRef, ModuleDependency>> next)
            {
                if (this.State == 5)
                    return 0;
                if (this.State == 0)
                {
                    // State 1 marks that the activity exists, so Close disposes it even if
                    // building the list below throws.
                    this.matchValue = PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.PropagateDependencies", ActivityKind.Internal);
                    this.State = 1;
                    this.propagatingModuleRef = ModuleRef.NewModuleId(this.propagatingModule.Id);
                    // Example: dependencies [A plain, B not plain, C plain] give [A', C'], where
                    // each copy keeps every field and only sets the magic to Propagated.
                    FSharpList<ModuleDependency> propagated = FSharpList<ModuleDependency>.Empty;
                    foreach (ModuleDependency dep in SeqModule.Filter(ModuleDependencyPredicate.Instance, this.propagatingModule.Dependencies))
                        propagated = FSharpList<ModuleDependency>.Cons(
                            new ModuleDependency(dep.Id, dep.Name, dep.Publisher, dep.Version, dep.MinVersion, dep.CompatibilityId, FSharpOption<DependencyMagic>.Some(DependencyMagic.Propagated)),
                            propagated);
                    // Consing builds the list backwards, so it is reversed to keep the module's
                    // own dependency order.
                    this.magicDependenciesToPropagate = ListModule.Reverse(propagated);
                    this.@enum = ((IEnumerable<K>)this.@this.requiredModules).GetEnumerator();
                    this.State = 2;
                }
                while (true)
                {
                    // Resumes the inner enumerator after a yield, or starts it right after a
                    // dependent was found.
                    if (this.State == 3 || this.State == 4)
                    {
                        if (this.enum0.MoveNext())
                        {
                            this.State = 4;
                            // Returning 1 hands current to the caller; the next call re-enters
                            // here in state 4.
                            this.current = new Tuple<ModuleRef, ModuleDependency>(this.dependentModuleRef, this.enum0.Current);
                            return 1;
                        }
                        // When the dependent's copies run out, the inner enumerator is released
                        // before the next required module is examined.
                        this.State = 2;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ModuleDependency>>(this.enum0);
                        this.enum0 = null;
                    }
                    if (!this.@enum.MoveNext())
                        break;
                    K required = this.@enum.Current;
                    FSharpValueOption<ResolvedModule> resolution = required.Value.resolution;
                    // A dependent must be resolved, must not be the propagating module itself, and
                    // must list a dependency whose Id equals the propagating module's Id. Example:
                    // X resolved with a dependency on P, and P has [A', C']: this yields (X, A')
                    // then (X, C').
                    if (resolution.IsSome && !required.Key.Equals(this.propagatingModuleRef)
                        && SeqModule.Exists(FuncConvert.FromFunc((ModuleDependency dep) => dep.Id == this.propagatingModule.Id), resolution.Item.module.Dependencies))
                    {
                        this.dependentModuleRef = required.Key;
                        this.enum0 = ((IEnumerable<ModuleDependency>)this.magicDependenciesToPropagate).GetEnumerator();
                        this.State = 3;
                    }
                }
                // Running off the end closes eagerly, so the activity ends when the last pair has
                // been produced and not when the caller disposes.
                this.Close();
                return 0;
            }
        }
        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class GeneratePropagatedDependenciesSequence : GeneratedSequenceBase<Tuple<ModuleRef, ModuleDependency>>
        {
            public WorkspaceDiscoveryAgent @this;

            public WorkspaceDiscoveryAgent this0;

            public Activity matchValue;

            public IEnumerator<K> @enum;

            public IEnumerator<Tuple<ModuleRef, ModuleDependency>> enum0;

            public int State;

            public Tuple<ModuleRef, ModuleDependency> current;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GeneratePropagatedDependenciesSequence(WorkspaceDiscoveryAgent @this, WorkspaceDiscoveryAgent this0, Activity matchValue, IEnumerator<K> @enum, IEnumerator<Tuple<ModuleRef, ModuleDependency>> enum0, int State, Tuple<ModuleRef, ModuleDependency> current)
            {
                this.@this = @this;
                this.this0 = this0;
                this.matchValue = matchValue;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.State = State;
                this.current = current;
            }

            /// <summary>
            /// Outer walk: for each resolved required module whose ResolveTargetFlag is set, yields
            /// every pair from PropagateDependencies for that module. It returns 1 with current
            /// set, or 0 once finished.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Tuple<ModuleRef, ModuleDependency>> next)
            {
                int resumeFrom = this.State;
                bool walkModules = true;
                bool inPropagation = false;
                switch (resumeFrom)
                {
                    // In states 1, 2 and 5 the module walk is skipped and the method goes straight
                    // to cleanup, releasing whatever that state still holds and ending the
                    // sequence.
                    case 1:
                    case 2:
                    case 5:
                        walkModules = false;
                        break;
                    // In state 3 the inner enumerator is dropped and the walk continues with the
                    // next required module.
                    case 3:
                        this.State = 2;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<ModuleRef, ModuleDependency>>>(this.enum0);
                        this.enum0 = null;
                        break;
                    // State 4 means the last call yielded from the inner enumerator, so the walk
                    // resumes there before advancing the outer one.
                    case 4:
                        inPropagation = true;
                        break;
                    // First call: opens the activity, then the enumerator over
                    // this0.requiredModules; each state change comes before the resource it
                    // guards, so Close knows what to release.
                    default:
                        this.matchValue = PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.GeneratePropagatedDependencies", ActivityKind.Internal);
                        this.State = 1;
                        IEnumerable<K> requiredModules = this.this0.requiredModules;
                        this.@enum = requiredModules.GetEnumerator();
                        this.State = 2;
                        break;
                }
                if (walkModules)
                {
                    while (true)
                    {
                        if (inPropagation)
                        {
                            if (this.enum0.MoveNext())
                            {
                                var propagated = this.enum0.Current;
                                this.State = 4;
                                this.current = propagated;
                                return 1;
                            }
                            this.State = 2;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<ModuleRef, ModuleDependency>>>(this.enum0);
                            this.enum0 = null;
                            inPropagation = false;
                        }
                        if (!this.@enum.MoveNext())
                        {
                            break;
                        }
                        var keyValue = this.@enum.Current;
                        var resolution = keyValue.Value.resolution;
                        if (resolution.IsSome)
                        {
                            var dependentModule = resolution.Item;
                            // Unresolved modules and modules without ResolveTargetFlag contribute
                            // nothing.
                            if (ModuleExtensions.ResolveTargetFlag(dependentModule.module))
                            {
                                // A fresh inner enumerator is opened per qualifying module, so
                                // each gets its own propagation pass and activity.
                                this.enum0 = PropagateDependencies(this.@this, dependentModule.module).GetEnumerator();
                                this.State = 3;
                                inPropagation = true;
                            }
                        }
                    }
                }
                // Cleanup when the walk ends: the outer enumerator is disposed unless it was
                // already released (state 1) or the sequence had finished (state 5).
                if (resumeFrom != 1 && resumeFrom != 5)
                {
                    this.State = 1;
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<K>>(this.@enum);
                    this.@enum = null;
                }
                // The activity is disposed once, and state 5 afterwards makes further calls and
                // Close do nothing.
                if (resumeFrom != 5)
                {
                    this.State = 5;
                    LanguagePrimitives.IntrinsicFunctions.Dispose<Activity>(this.matchValue);
                    this.matchValue = null;
                    this.State = 5;
                }
                this.current = null;

                return 0;
            }
            /// <summary>
            /// Same unwinding as the other sequence's Close: inner enumerator, then outer
            /// enumerator, then activity, with State lowered before each Dispose and the last
            /// exception rethrown.
            /// </summary>
            public override void Close()
            {
                Exception exn = null;
                while (this.State != 5)
                {
                    try
                    {
                        int state = this.State;
                        if (state == 3 || state == 4)
                        {
                            this.State = 2;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tuple<ModuleRef, ModuleDependency>>>(this.enum0);
                        }
                        if (state != 0 && state != 1)
                        {
                            this.State = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<K>>(this.@enum);
                        }
                        if (state != 0)
                        {
                            this.State = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<Activity>(this.matchValue);
                        }
                        this.State = 5;
                        this.current = null;
                    }
                    catch (Exception exn_)
                    {
                        exn = (exn_ is System.Runtime.CompilerServices.RuntimeWrappedException wrapped) ? (Exception)wrapped.WrappedException : exn_;
                    }
                }
                if (!(exn is null))
                {
                    throw exn;
                }
            }

            /// <summary>
            /// True while an activity or enumerator may be open (states 1 to 4), so the sequence is
            /// closed when it is abandoned early.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 5:
                            return false;
                        default:
                            return true;
                    }
                }
            }
        }
    }
}
