/*
 * Closures that choose one module resolution for a required module reference. Candidates come from
 * an async sequence of workspace package discoveries, followed by a package-cache search wrapped
 * in a telemetry activity when the agent's options allow it. ResolvePackageBody collects all
 * candidates into a list. SortedResolutionsBinder ranks them by version, then timestamp, then
 * cache origin, filters them by the agent's packageResolutionDepth, and takes the first one left.
 * TryResolveOrFallback tries FindResolvedModule before that search. ResolvedModuleSingleton turns
 * the optional winner into a zero- or one-item sequence stamped with a fresh order number from the
 * agent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class DiscoveryClosures
    {
        internal sealed partial class ResolveFromPackageCacheClosure : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            /// <summary>
            /// Starts a telemetry activity named for the cache lookup and ties its lifetime to the
            /// returned sequence. asyncSeq.Using disposes the activity when enumeration of the
            /// cache results ends, so the span covers the whole search, not just this call.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return AsyncSeqExtensions.asyncSeq.Using<Activity, ResolvedModule>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ResolveFromPackageCache", ActivityKind.Internal), new TryFindPackagesActivity(@this, requiredModuleRef, requiredModuleStatus, this0));
            }
        }

        [global::System.Serializable]
        internal sealed partial class CacheEnabledGate : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            /// <summary>
            /// Agent whose options are read each time the gate is invoked.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            
            /// <summary>
            /// Cache sequence, returned unchanged when the cache option is on.
            /// </summary>
            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CacheEnabledGate(WorkspaceDiscoveryAgent @this, FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache)
            {
                this.@this = @this;
                this.resolveFromPackageCache = resolveFromPackageCache;
            }

            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The cache is consulted only when resolving with the package cache is on. Otherwise only
                // discovered packages are candidates.
                if (@this.options.isResolvingModulesUsingPackageCache)
                {
                    return resolveFromPackageCache;
                }
                
                // An empty sequence keeps the Combine in CombineDiscoveriesAndCache valid, so with
                // the cache off the candidate list holds discoveries alone.
                return FSharp.Control.AsyncSeq.empty<ResolvedModule>();
            }
        }

        [global::System.Serializable]
        internal sealed partial class CombineDiscoveriesAndCache : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            
            /// <summary>
            /// Candidates from workspace package discoveries. These are always enumerated, whatever
            /// the cache option says.
            /// </summary>
            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageDiscoveries;
            
            /// <summary>
            /// Cache candidates. They are passed through CacheEnabledGate, so the option decides
            /// whether they are used.
            /// </summary>
            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CombineDiscoveriesAndCache(WorkspaceDiscoveryAgent @this, FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageDiscoveries, FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache)
            {
                this.@this = @this;
                this.resolveFromPackageDiscoveries = resolveFromPackageDiscoveries;
                this.resolveFromPackageCache = resolveFromPackageCache;
            }

            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Discoveries are yielded first, then cache results. Wrapping the gate in Delay
                // means isResolvingModulesUsingPackageCache is read only when enumeration reaches
                // the second half, so the option's value at that moment decides, not its value
                // when this closure was built. SortedResolutionsBinder re-sorts the whole list
                // afterwards, so this order is not the ranking.
                return AsyncSeqExtensions.asyncSeq.Combine<ResolvedModule>(resolveFromPackageDiscoveries, AsyncSeqExtensions.asyncSeq.Delay<ResolvedModule>(new CacheEnabledGate(@this, resolveFromPackageCache)));
            }
        }

        [global::System.Serializable]
        internal sealed class ResolutionTimestampMapper : FSharpFunc<ResolvedModule, QuerySource<Tuple<ResolvedModule, bool, DateTimeOffset>, object>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolutionTimestampMapper()
            {
            }

            /// <summary>
            /// Turns one candidate into a one-row query source of (candidate, from-cache flag,
            /// timestamp). query.For flattens these rows, so each candidate yields exactly one row
            /// for the sort.
            /// </summary>
            public override QuerySource<Tuple<ResolvedModule, bool, DateTimeOffset>, object> Invoke(ResolvedModule resolution)
            {
                // The from-cache flag becomes the last sort key. In a descending sort true ranks
                // above false, so among equal versions and timestamps, package-cache entries come
                // first.
                bool isPackage = resolution.source.Equals(ModuleSource.PackageCacheModule, LanguagePrimitives.GenericEqualityComparer);

                DateTimeOffset timestamp;

                FSharpOption<WorkspaceDiscovery> discovery = resolution.discovery;
                FSharpOption<PackageCommit> packageCommit = resolution.packageCommit;

                // Timestamp precedence: the third item of a package-module discovery, then the
                // package commit's creation stamp, then a fixed fallback. A null FSharpOption is
                // None, so the null checks are the None cases.
                if (discovery != null && discovery.Value.IsPackageModule)
                {
                    timestamp = ((WorkspaceDiscovery.PackageModule)discovery.Value).item3;
                }

                else if (packageCommit != null)
                {
                    // Also reached when discovery is Some but is not a package module.
                    timestamp = packageCommit.Value.CreatedStamp;
                }

                else
                {
                    // Used for candidates with neither source of time. As a fixed early value, it
                    // places them behind later-stamped candidates of the same version.
                    timestamp = new DateTimeOffset(new DateTime(2000, 1, 1));
                }

                Tuple<ResolvedModule, bool, DateTimeOffset> row = new Tuple<ResolvedModule, bool, DateTimeOffset>(resolution, isPackage, timestamp);
                // A one-row source makes query.For act as a map while producing the row shape that
                // the sort and ResolutionSelector expect.
                return new QuerySource<Tuple<ResolvedModule, bool, DateTimeOffset>, object>(SeqModule.Singleton<Tuple<ResolvedModule, bool, DateTimeOffset>>(row));
            }

            /// <summary>
            /// Stateless, so one shared instance serves every query.
            /// </summary>
            internal static readonly ResolutionTimestampMapper SharedInstance = new ResolutionTimestampMapper();
        }

        [global::System.Serializable]
        internal sealed class ProjectVersionKeySelector : FSharpFunc<Tuple<ResolvedModule, bool, DateTimeOffset>, Tuple<Version, DateTimeOffset, bool>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProjectVersionKeySelector()
            {
            }

            /// <summary>
            /// Sort key for the descending sort in SortedResolutionsBinder. F# compares tuples
            /// element by element: version decides first, the timestamp breaks version ties, and
            /// the from-cache flag breaks the rest. Example: 2.0 from a discovery stamped later
            /// beats 2.0 from the cache stamped earlier, and 2.1 from either source beats both.
            /// </summary>
            public override Tuple<Version, DateTimeOffset, bool> Invoke(Tuple<ResolvedModule, bool, DateTimeOffset> tupledArg)
            {
                ResolvedModule item = tupledArg.Item1;
                bool item2 = tupledArg.Item2;
                DateTimeOffset item3 = tupledArg.Item3;
                return new Tuple<Version, DateTimeOffset, bool>(item.version, item3, item2);
            }

            internal static readonly ProjectVersionKeySelector SharedInstance = new ProjectVersionKeySelector();
        }

        [global::System.Serializable]
        internal sealed class ResolutionSelector : FSharpFunc<Tuple<ResolvedModule, bool, DateTimeOffset>, ResolvedModule>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolutionSelector()
            {
            }

            /// <summary>
            /// Drops the key columns after sorting, leaving bare candidates in ranked order.
            /// </summary>
            public override ResolvedModule Invoke(Tuple<ResolvedModule, bool, DateTimeOffset> tupledArg)
            {
                ResolvedModule item = tupledArg.Item1;
                return item;
            }

            internal static readonly ResolutionSelector SharedInstance = new ResolutionSelector();
        }

        [global::System.Serializable]
        internal sealed partial class RequiredStatusJoiner : FSharpFunc<ResolvedModule, QuerySource<Tuple<ResolvedModule, RequiredModuleStatus>, object>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RequiredStatusJoiner(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Pairs a candidate with the status stored under its own moduleRef in the agent's
            /// requiredModules. IsResolutionAcceptable needs that status's version constraints. The
            /// lookup runs when the query is enumerated, not when it is built.
            /// </summary>
            public override QuerySource<Tuple<ResolvedModule, RequiredModuleStatus>, object> Invoke(ResolvedModule resolution)
            {
                RequiredModuleStatus requiredModuleStatus = @this.requiredModules[resolution.moduleRef];
                Tuple<ResolvedModule, RequiredModuleStatus> row = new Tuple<ResolvedModule, RequiredModuleStatus>(resolution, requiredModuleStatus);
                return new QuerySource<Tuple<ResolvedModule, RequiredModuleStatus>, object>(SeqModule.Singleton<Tuple<ResolvedModule, RequiredModuleStatus>>(row));
            }
        }

        [global::System.Serializable]
        internal sealed partial class WorkspaceConstraintPredicate : FSharpFunc<TraceableVersionConstraint, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WorkspaceConstraintPredicate(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// True only when the constraint's source module has the resolve-target flag and that
            /// module's own status carries a workspace-sourced constraint. The flag is checked
            /// first, so only flagged modules are looked up in requiredModules, keyed by a
            /// ModuleRef rebuilt from the source module's id.
            /// </summary>
            public override bool Invoke(TraceableVersionConstraint tvc)
            {
                if (ModuleExtensions.ResolveTargetFlag(tvc.SourceModule))
                {
                    RequiredModuleStatus sourceStatus = @this.requiredModules[ModuleRef.NewModuleId(tvc.SourceModule.moduleId)];
                    return sourceStatus.versionConstraints.HasModuleSource(ModuleSource.Workspace);
                }

                return false;
            }
        }

        [global::System.Serializable]
        internal sealed partial class IsResolutionAcceptable : FSharpFunc<Tuple<ResolvedModule, RequiredModuleStatus>, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsResolutionAcceptable(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Filters ranked candidates by the tag of packageResolutionDepth, which is read on
            /// every call. Each case widens or narrows which origins and constraint sources make a
            /// candidate acceptable.
            /// </summary>
            public override bool Invoke(Tuple<ResolvedModule, RequiredModuleStatus> tupledArg)
            {
                ResolvedModule item = tupledArg.Item1;
                RequiredModuleStatus item2 = tupledArg.Item2;
                bool isWorkspaceSource = item.source.Equals(ModuleSource.Workspace, LanguagePrimitives.GenericEqualityComparer);
                bool hasWorkspaceConstraint = item2.versionConstraints.HasModuleSource(ModuleSource.Workspace);

                switch (@this.options.packageResolutionDepth.Tag)
                {
                    // Tag 1 accepts workspace-sourced candidates and any candidate whose required
                    // module has a workspace-sourced constraint.
                    case 1:
                        if (isWorkspaceSource)
                        {
                            return true;
                        }

                        else
                        {
                            return hasWorkspaceConstraint;
                        }

                    // Tag 2 accepts what tag 1 accepts. It also accepts a candidate whose
                    // constraints include a propagator source, provided that any of those
                    // constraints has a flagged source module that itself carries a workspace
                    // constraint. This check goes exactly one hop back.
                    case 2:
                        if (isWorkspaceSource || hasWorkspaceConstraint)
                        {
                            return true;
                        }

                        else if (item2.versionConstraints.HasPropagatorConstraintSource)
                        {
                            ResolvableVersionConstraints constraints = item2.versionConstraints;
                            // The constraint set is taken from the item field. SeqModule.Exists
                            // stops at the first match and returns false for an empty set.
                            IImmutableSet<TraceableVersionConstraint> sourceModules = constraints.item;
                            return SeqModule.Exists<TraceableVersionConstraint>(new WorkspaceConstraintPredicate(@this), sourceModules);
                        }

                        else
                        {
                            return false;
                        }

                    // Tag 3 accepts every candidate, whatever its origin or constraints.
                    case 3:
                        return true;

                    // Tag 0, and any tag not listed above, accepts only workspace-sourced
                    // candidates and ignores constraints.
                    default:
                        return isWorkspaceSource;
                }
            }
        }

        [global::System.Serializable]
        internal sealed class ResolutionFromTupleSelector : FSharpFunc<Tuple<ResolvedModule, RequiredModuleStatus>, ResolvedModule>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolutionFromTupleSelector()
            {
            }

            public override ResolvedModule Invoke(Tuple<ResolvedModule, RequiredModuleStatus> tupledArg)
            {
                ResolvedModule item = tupledArg.Item1;
                return item;
            }

            internal static readonly ResolutionFromTupleSelector SharedInstance = new ResolutionFromTupleSelector();
        }

        [global::System.Serializable]
        internal sealed class WinnerAsyncReturn : FSharpFunc<AsyncActivation<FSharpOption<ResolvedModule>>, AsyncReturn>
        {
            /// <summary>
            /// Result of the ranking, either None or the chosen candidate.
            /// </summary>
            public FSharpOption<ResolvedModule> winner;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WinnerAsyncReturn(FSharpOption<ResolvedModule> winner)
            {
                this.winner = winner;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ResolvedModule>> ctxt)
            {
                // Completes the async at once with the precomputed winner; no further work happens
                // here.
                return AsyncActivation<FSharpOption<ResolvedModule>>.Success(ctxt, winner);
            }
        }

        [global::System.Serializable]
        internal sealed partial class SortedResolutionsBinder : FSharpFunc<FSharpList<ResolvedModule>, FSharpAsync<FSharpOption<ResolvedModule>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SortedResolutionsBinder(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Ranks and filters the fully collected list, then takes the first survivor. Sorting
            /// comes before filtering, so the head is the best-ranked acceptable candidate. After
            /// the sort the pipeline is lazy, so the requiredModules lookup and the acceptability
            /// test run only for candidates up to and including the winner.
            /// </summary>
            public override FSharpAsync<FSharpOption<ResolvedModule>> Invoke(FSharpList<ResolvedModule> resolutions)
            {
                // Example: with candidates 1.0 (workspace) and 2.0 (cache) under tag 0, the sort
                // gives 2.0 then 1.0. The filter rejects 2.0 because it is not workspace-sourced,
                // so 1.0 wins.
                QuerySource<Tuple<ResolvedModule, bool, DateTimeOffset>, IEnumerable> sorted = ExtraTopLevelOperators.query.SortByDescending<Tuple<ResolvedModule, bool, DateTimeOffset>, IEnumerable, Tuple<Version, DateTimeOffset, bool>>(ExtraTopLevelOperators.query.For<ResolvedModule, IEnumerable, Tuple<ResolvedModule, bool, DateTimeOffset>, object>(new QuerySource<ResolvedModule, IEnumerable>(resolutions), ResolutionTimestampMapper.SharedInstance), ProjectVersionKeySelector.SharedInstance);
                IEnumerable<ResolvedModule> activeVersions = ExtraTopLevelOperators.query.Select<Tuple<ResolvedModule, bool, DateTimeOffset>, IEnumerable, ResolvedModule>(sorted, ResolutionSelector.SharedInstance).Source;
                QuerySource<Tuple<ResolvedModule, RequiredModuleStatus>, IEnumerable> satisfied = ExtraTopLevelOperators.query.Where<Tuple<ResolvedModule, RequiredModuleStatus>, IEnumerable>(ExtraTopLevelOperators.query.For<ResolvedModule, IEnumerable, Tuple<ResolvedModule, RequiredModuleStatus>, object>(new QuerySource<ResolvedModule, IEnumerable>(activeVersions), new RequiredStatusJoiner(@this)), new IsResolutionAcceptable(@this));
                IEnumerable<ResolvedModule> requiredModulesSatisfied = ExtraTopLevelOperators.query.Select<Tuple<ResolvedModule, RequiredModuleStatus>, IEnumerable, ResolvedModule>(satisfied, ResolutionFromTupleSelector.SharedInstance).Source;
                // Gives None when the list is empty or no candidate passes the filter.
                FSharpOption<ResolvedModule> winner = SeqModule.TryHead<ResolvedModule>(requiredModulesSatisfied);
                return AsyncPrimitives.MakeAsync<FSharpOption<ResolvedModule>>(new WinnerAsyncReturn(winner));
            }
        }

        [global::System.Serializable]
        internal sealed class BindListComputation : FSharpFunc<AsyncActivation<FSharpOption<ResolvedModule>>, AsyncReturn>
        {
            /// <summary>
            /// Async that drains the candidate sequence into a list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<ResolvedModule>> computation;
            
            /// <summary>
            /// Continuation that ranks the list; this is SortedResolutionsBinder in
            /// ResolvePackageBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<ResolvedModule>, FSharpAsync<FSharpOption<ResolvedModule>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindListComputation(FSharpAsync<FSharpList<ResolvedModule>> computation, FSharpFunc<FSharpList<ResolvedModule>, FSharpAsync<FSharpOption<ResolvedModule>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ResolvedModule>> ctxt)
            {
                // Runs the list computation and then passes its result to binder in the same async
                // context. If collection fails or is cancelled, the binder is never called.
                return AsyncPrimitives.Bind<FSharpOption<ResolvedModule>, FSharpList<ResolvedModule>>(ctxt, computation, binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ResolvePackageBody : FSharpFunc<Activity, FSharpAsync<FSharpOption<ResolvedModule>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;

            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageDiscoveries;
            
            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolvePackageBody(WorkspaceDiscoveryAgent @this, FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageDiscoveries, FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache)
            {
                this.@this = @this;
                this.resolveFromPackageDiscoveries = resolveFromPackageDiscoveries;
                this.resolveFromPackageCache = resolveFromPackageCache;
            }

            /// <summary>
            /// The activity argument is owned and disposed by the Using in ResolvePackageAsync and
            /// is not used here. The whole combined sequence is drained into a list before ranking,
            /// so all discoveries and, when enabled, the entire cache search finish before a winner
            /// is picked.
            /// </summary>
            public override FSharpAsync<FSharpOption<ResolvedModule>> Invoke(Activity activity)
            {
                // Delay builds the combined sequence only when toListAsync starts enumerating it.
                FSharpAsync<FSharpList<ResolvedModule>> resolutions = FSharp.Control.AsyncSeq.toListAsync<ResolvedModule>(AsyncSeqExtensions.asyncSeq.Delay<ResolvedModule>(new CombineDiscoveriesAndCache(@this, resolveFromPackageDiscoveries, resolveFromPackageCache)));
                FSharpFunc<FSharpList<ResolvedModule>, FSharpAsync<FSharpOption<ResolvedModule>>> binder = new SortedResolutionsBinder(@this);
                // MakeAsync defers the Bind until the returned async is started.
                return AsyncPrimitives.MakeAsync<FSharpOption<ResolvedModule>>(new BindListComputation(resolutions, binder));
            }
        }

        [global::System.Serializable]
        internal sealed class ResolvePackageAsync : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<FSharpOption<ResolvedModule>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;

            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageDiscoveries;

            public FSharp.Control.IAsyncEnumerable<ResolvedModule> resolveFromPackageCache;

            /// <summary>
            /// Wraps collection and ranking in an activity named for package resolution.
            /// DefaultAsyncBuilder.Using disposes it when the async completes, fails or is
            /// cancelled.
            /// </summary>
            public override FSharpAsync<FSharpOption<ResolvedModule>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, FSharpOption<ResolvedModule>>(PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ResolvePackage", ActivityKind.Internal), new ResolvePackageBody(@this, resolveFromPackageDiscoveries, resolveFromPackageCache));
            }
        }

        [global::System.Serializable]
        internal sealed class SomeResultReturn : FSharpFunc<AsyncActivation<FSharpOption<ResolvedModule>>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption<ResolvedModule> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SomeResultReturn(FSharpOption<ResolvedModule> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<ResolvedModule>> ctxt)
            {
                // Completes the async immediately with a result already in hand.
                return AsyncActivation<FSharpOption<ResolvedModule>>.Success(ctxt, value);
            }
        }

        [global::System.Serializable]
        internal sealed class TryResolveOrFallback : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<FSharpOption<ResolvedModule>>>
        {
            /// <summary>
            /// Reference passed to FindResolvedModule for the direct lookup.
            /// </summary>
            public ModuleRef requiredModuleRef;

            public RequiredModuleStatus requiredModuleStatus;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;

            /// <summary>
            /// Search over discoveries and the cache. It is returned only when the direct lookup
            /// misses, so it runs only when the caller then runs the result.
            /// </summary>
            public FSharpAsync<FSharpOption<ResolvedModule>> resolvePackage;

            public override FSharpAsync<FSharpOption<ResolvedModule>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Tries FindResolvedModule first, passing None as its last argument. A hit is
                // rewrapped in Some and returned as an already-completed async, skipping the
                // search entirely.
                FSharpOption<ResolvedModule> found = DiscoveryClosures.FindResolvedModule(@this, requiredModuleStatus, requiredModuleRef, null);

                if (found != null)
                {
                    ResolvedModule resolved = found.Value;
                    FSharpOption<ResolvedModule> result = FSharpOption<ResolvedModule>.Some(resolved);
                    return AsyncPrimitives.MakeAsync<FSharpOption<ResolvedModule>>(new SomeResultReturn(result));
                }

                return resolvePackage;
            }
        }

        [global::System.Serializable]
        internal sealed class ResolvedModuleSingleton : FSharpFunc<FSharpOption<ResolvedModule>, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            /// <summary>
            /// Agent that supplies fresh order numbers through nextResolvedOrder.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public WorkspaceDiscoveryAgent @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolvedModuleSingleton(WorkspaceDiscoveryAgent @this)
            {
                this.@this = @this;
            }

            /// <summary>
            /// Converts the optional winner into a sequence of zero or one items. None gives an
            /// empty sequence and never calls nextResolvedOrder. Some gives a copy that matches the
            /// original in every field except the second constructor argument, which is a new value
            /// from nextResolvedOrder, so each emitted resolution uses up one order number when it
            /// is produced.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(FSharpOption<ResolvedModule> resolution)
            {
                if (resolution == null)
                {
                    return FSharp.Control.AsyncSeq.empty<ResolvedModule>();
                }
                
                ResolvedModule item = resolution.Value;
                return FSharp.Control.AsyncSeq.singleton<ResolvedModule>(new ResolvedModule(item.version, @this.nextResolvedOrder(), item.path, item.physicalPath, item.module, item.packageSignature, item.packageCommit, item.source, item.discovery, item.moduleRef));
            }
        }
    }
}
