/*
 * These closures carry out the async steps of a workspace discovery agent. They record each new
 * discovery, group discoveries by module id, and resolve a required module either from the agent's
 * sorted discoveries or from the package cache. HandleDiscoveryActivity tags a telemetry activity
 * and binds an empty async to a delayed RecordDiscoveryClosure, which changes the agent's
 * discoveries list and the shared discoveryMap and then raises onDiscovery. For package-cache
 * resolution, TryFindPackagesActivity sorts the candidate agents by descending version and filters
 * them with MatchingAgentFilter. It logs why when nothing is left; otherwise it awaits each
 * selected agent's Completion and yields one ResolvedModule per agent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;

using Serilog.Events;

using FSharp.Control;

using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class DiscoveryClosures
    {
        internal sealed partial class RecordDiscoveryClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The agent and dictionary are reference types, so the updates made in Invoke land in
            /// the same list field and map that the agent itself holds.
            /// </summary>
            public WorkspaceDiscoveryAgent @this;
            public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
            public FilePath key;
            public WorkspaceDiscovery discovery;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RecordDiscoveryClosure(WorkspaceDiscoveryAgent @this, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, FilePath key, WorkspaceDiscovery discovery)
            {
                this.@this = @this;
                this.discoveryMap = discoveryMap;
                this.key = key;
                this.discovery = discovery;
            }

            /// <summary>
            /// Runs only when the delayed async built by HandleDiscoveryActivity executes, not when
            /// that closure is invoked.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Cons prepends to an immutable F# list and reassigns the field, so discoveries is
                // newest-first; a repeated key adds a second list entry.
                @this.discoveries = FSharpList<WorkspaceDiscovery>.Cons(discovery, @this.discoveries);
                // The indexer overwrites an existing entry, so for a duplicate key the map keeps
                // only the latest discovery while the list keeps both.
                discoveryMap[key] = discovery;
                // Fired after both updates, so any handler that reads the list or map already sees
                // this discovery; the second argument is passed as null.
                @this.onDiscovery.Trigger(discovery, null);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation for BindComputation that ignores the unit result of the first step and
        /// hands back the stored computation unchanged, so that computation runs second.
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
        /// Sequences two unit asyncs: when started with an activation, AsyncPrimitives.Bind runs
        /// computation1, then calls part2 with its result and continues with the async part2
        /// returns.
        /// </summary>
        internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        internal sealed partial class HandleDiscoveryActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public WorkspaceDiscoveryAgent @this;
            public Dictionary<FilePath, WorkspaceDiscovery> discoveryMap;
            public FilePath key;
            public WorkspaceDiscovery discovery;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HandleDiscoveryActivity(WorkspaceDiscoveryAgent @this, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, FilePath key, WorkspaceDiscovery discovery)
            {
                this.@this = @this;
                this.discoveryMap = discoveryMap;
                this.key = key;
                this.discovery = discovery;
            }

            /// <summary>
            /// Tags the activity right away, then returns an async that runs an empty step followed
            /// by RecordDiscoveryClosure, so the list, map and event change only when that async is
            /// run.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Activity handleDiscoveryActivity)
            {
                handleDiscoveryActivity.SetTagValue("file.name", key.Name);

                // Path is an F# option; None is represented as null, so the discovery tag is set
                // only when a path exists.
                if (discovery.Path is { } discoveryPath)
                {
                    handleDiscoveryActivity.SetTagValue("discovery.file.name", discoveryPath.Value.Name);
                }
                // Completes immediately with unit; it serves as the first half of the bind below.
                FSharpAsync<Unit> tagged = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

                // Delay defers creating the record step until execution, so nothing is mutated
                // while this method returns.
                FSharpAsync<Unit> recordDiscovery =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new RecordDiscoveryClosure(@this, discoveryMap, key, discovery));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnComputation(recordDiscovery);
                // MakeAsync wraps the bind so the caller receives a normal FSharpAsync<Unit>.
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputation(tagged, next));
            }
        }

        /// <summary>
        /// Lifts one discovery into a one-element QuerySource so a single item can be used where a
        /// query source is expected.
        /// </summary>
        internal sealed class DiscoverySingleton : FSharpFunc<WorkspaceDiscovery, QuerySource<WorkspaceDiscovery, object>>
        {
            public override QuerySource<WorkspaceDiscovery, object> Invoke(WorkspaceDiscovery disc)
            {
                return new QuerySource<WorkspaceDiscovery, object>(SeqModule.Singleton(disc));
            }

            internal static readonly DiscoverySingleton Instance = new DiscoverySingleton();
        }

        /// <summary>
        /// Ignores the first three tuple items and returns the fourth item's moduleId wrapped in
        /// Some, so this selector itself never yields None.
        /// </summary>
        internal sealed class ModuleGuidSelector : FSharpFunc<Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>, FSharpOption<Guid>>
        {
            public override FSharpOption<Guid> Invoke(Tuple<FilePath, long, DateTimeOffset, ModuleDefinition> tupledArg)
            {
                ModuleDefinition moduleDefinition = tupledArg.Item4;
                return FSharpOption<Guid>.Some(moduleDefinition.moduleId);
            }

            internal static readonly ModuleGuidSelector Instance = new ModuleGuidSelector();
        }

        /// <summary>
        /// Returns whatever option TryGetWorkspaceModuleDetail produces when given the module-id
        /// selector; its type matches the grouping keys used by the closures below.
        /// </summary>
        internal sealed class ModuleGuidDetail : FSharpFunc<WorkspaceDiscovery, FSharpOption<Guid>>
        {
            public override FSharpOption<Guid> Invoke(WorkspaceDiscovery disc)
            {
                return disc.TryGetWorkspaceModuleDetail<Guid>(ModuleGuidSelector.Instance);
            }

            internal static readonly ModuleGuidDetail Instance = new ModuleGuidDetail();
        }

        /// <summary>
        /// Wraps a whole group as a one-element QuerySource, the same way DiscoverySingleton wraps
        /// one discovery.
        /// </summary>
        internal sealed class GroupQuerySource : FSharpFunc<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, QuerySource<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, object>>
        {
            public override QuerySource<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, object> Invoke(IGrouping<FSharpOption<Guid>, WorkspaceDiscovery> g)
            {
                return new QuerySource<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, object>(SeqModule.Singleton(g));
            }

            internal static readonly GroupQuerySource Instance = new GroupQuerySource();
        }

        internal sealed class MultiDiscoveryGroupPredicate : FSharpFunc<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, bool>
        {
            /// <summary>
            /// Count() enumerates the group; a group of two discoveries passes, a group of one
            /// fails.
            /// </summary>
            public override bool Invoke(IGrouping<FSharpOption<Guid>, WorkspaceDiscovery> g)
            {
                return g.Count() > 1;
            }

            internal static readonly MultiDiscoveryGroupPredicate Instance = new MultiDiscoveryGroupPredicate();
        }

        internal sealed class KeyedGroupPredicate : FSharpFunc<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, bool>
        {
            public override bool Invoke(IGrouping<FSharpOption<Guid>, WorkspaceDiscovery> g)
            {
                // A None key is null at runtime, so this keeps only groups with a module id;
                // GroupToTuple reads g.Key.Value, which would throw on such a null key.
                return g.Key != null;
            }

            internal static readonly KeyedGroupPredicate Instance = new KeyedGroupPredicate();
        }

        /// <summary>
        /// Unwraps the Guid key and copies the group's members into an F# list in their enumeration
        /// order.
        /// </summary>
        internal sealed class GroupToTuple : FSharpFunc<IGrouping<FSharpOption<Guid>, WorkspaceDiscovery>, Tuple<Guid, FSharpList<WorkspaceDiscovery>>>
        {
            public override Tuple<Guid, FSharpList<WorkspaceDiscovery>> Invoke(IGrouping<FSharpOption<Guid>, WorkspaceDiscovery> g)
            {
                return new Tuple<Guid, FSharpList<WorkspaceDiscovery>>(g.Key.Value, SeqModule.ToList(g));
            }

            internal static readonly GroupToTuple Instance = new GroupToTuple();
        }

        internal sealed partial class ResolveFromDiscoveriesActivity : FSharpFunc<Activity, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public WorkspaceDiscoveryAgent @this;
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveFromDiscoveriesActivity(WorkspaceDiscoveryAgent @this, ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.requiredModuleRef = requiredModuleRef;
                this.requiredModuleStatus = requiredModuleStatus;
                this.this0 = this0;
            }

            /// <summary>
            /// The activity argument is not read; the closure iterates getSortedDiscoveries in
            /// order and concatenates the sequences DiscoveryModuleResolver returns for each
            /// discovery.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Activity activity)
            {
                return AsyncSeqExtensions.asyncSeq.For<WorkspaceDiscovery, ResolvedModule>(
                    this0.getSortedDiscoveries(),
                    new DiscoveryModuleResolver(@this, requiredModuleRef, requiredModuleStatus, this0));
            }
        }

        internal sealed partial class ResolveFromDiscoveriesUsing : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public WorkspaceDiscoveryAgent @this;
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            public WorkspaceDiscoveryAgent this0;

            /// <summary>
            /// Using disposes the started activity once the sequence finishes or is disposed.
            /// StartActivity returns null when the source has no listeners, and the closure it is
            /// passed to does not read it.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Unit unitVar)
            {
                return AsyncSeqExtensions.asyncSeq.Using<Activity, ResolvedModule>(
                    PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ResolveFromPackageDiscoveries", ActivityKind.Internal),
                    new ResolveFromDiscoveriesActivity(@this, requiredModuleRef, requiredModuleStatus, this0));
            }
        }

        internal sealed class ModuleVersionComparer : OptimizedClosures.FSharpFunc<IPackageCacheModuleAgent, IPackageCacheModuleAgent, int>
        {
            public override int Invoke(IPackageCacheModuleAgent a, IPackageCacheModuleAgent b)
            {
                // b is compared before a, which reverses the order so the highest version sorts
                // first: 2.0 comes before 1.5. The default comparer ranks null below any version,
                // so modules without a resolved version end up last.
                return Comparer<Version>.Default.Compare(
                    ModuleExtensions.getHighestResolvedVersion(b.Module),
                    ModuleExtensions.getHighestResolvedVersion(a.Module));
            }

            internal static readonly ModuleVersionComparer Instance = new ModuleVersionComparer();
        }

        internal sealed partial class MatchingAgentFilter : FSharpFunc<IPackageCacheModuleAgent, bool>
        {
            public WorkspaceDiscoveryAgent @this;
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MatchingAgentFilter(WorkspaceDiscoveryAgent @this, ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus)
            {
                this.@this = @this;
                this.requiredModuleRef = requiredModuleRef;
                this.requiredModuleStatus = requiredModuleStatus;
            }

            /// <summary>
            /// Both checks must hold; &amp;&amp; short-circuits, so dependencies are checked only
            /// for candidates whose module already matches the required reference.
            /// </summary>
            public override bool Invoke(IPackageCacheModuleAgent candidateAgent)
            {
                return requiredModuleStatus.Matches(requiredModuleRef, candidateAgent.Module, false)
                    && AreDependenciesSatisfied(@this, candidateAgent.Module, ModuleSource.PackageCacheModule);
            }
        }

        internal sealed partial class UnresolvedCandidatesLogger : FSharpFunc<ILogCommitter, Unit>
        {
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            public WorkspaceDiscoveryAgent @this;
            public FSharpList<IPackageCacheModuleAgent> agentsSortedByHighestVersion;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnresolvedCandidatesLogger(ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus, WorkspaceDiscoveryAgent @this, FSharpList<IPackageCacheModuleAgent> agentsSortedByHighestVersion)
            {
                this.requiredModuleRef = requiredModuleRef;
                this.requiredModuleStatus = requiredModuleStatus;
                this.@this = @this;
                this.agentsSortedByHighestVersion = agentsSortedByHighestVersion;
            }

            /// <summary>
            /// Writes a header line, the resolved version constraints, then each candidate's path
            /// with its version indented one level deeper; each Indent has a matching Unindent. It
            /// returns null, the runtime value of F# unit.
            /// </summary>
            public override Unit Invoke(ILogCommitter writer)
            {
                // The committer is cast to ILogWriter; a committer that is not one would make this
                // cast throw InvalidCastException.
                ILogWriter logWriter = (ILogWriter)writer;
                logWriter.Context(new LogInstr[] {
                    LogVar.Of("agent:l", @this.agentDescriptor),
                    LogInstr.NewText(" could not resolve "),
                    LogVar.Of("requiredModuleRef", requiredModuleRef),
                    LogInstr.NewText(" from package cache: zero full matches:")
                });
                logWriter.Context(new LogInstr[] {
                    LogInstr.NewText("Version constraints: "),
                    LogVar.Of("versionConstraints", requiredModuleStatus.versionConstraints.Resolve)
                });
                logWriter.Indent();

                foreach (IPackageCacheModuleAgent candidateAgent in agentsSortedByHighestVersion)
                {
                    logWriter.Eq("candidatePath", candidateAgent.LocalPath);
                    logWriter.Newline();
                    logWriter.Indent();
                    logWriter.Eq("version", candidateAgent.Module.moduleVersion);
                    logWriter.Unindent();
                }

                logWriter.Unindent();
                return null;
            }
        }

        internal sealed class PackageCommitToModule : FSharpFunc<PackageCommit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public ModuleRef requiredModuleRef;
            public IPackageCacheModuleAgent agent;

            internal PackageCommitToModule(ModuleRef requiredModuleRef, IPackageCacheModuleAgent agent)
            {
                this.requiredModuleRef = requiredModuleRef;
                this.agent = agent;
            }

            /// <summary>
            /// Builds exactly one ResolvedModule from the agent's module and its finished commit,
            /// and includes the package path only when TryGetPackageFile finds a file under the
            /// agent's local directory.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(PackageCommit commit)
            {
                Version version = ModuleExtensions.getHighestResolvedVersion(agent.Module);
                FSharpOption<FileName> packageFile =
                    TryGetPackageFile(agent.FileProvider, FileName.NewDirectory(agent.LocalPath));
                FSharpOption<FilePath> packagePath =
                    packageFile is { } file ? FSharpOption<FilePath>.Some(file.Value.Path) : null;

                return AsyncSeq.singleton(
                    new ResolvedModule(
                        version,
                        0u,
                        agent.LocalPath,
                        packagePath,
                        agent.Module,
                        FSharpOption<PackageSignature>.Some(commit.FileSignatureValue),
                        FSharpOption<PackageCommit>.Some(commit),
                        ModuleSource.PackageCacheModule,
                        null,
                        requiredModuleRef));
            }
        }

        internal sealed class AgentCommitBinder : FSharpFunc<IPackageCacheModuleAgent, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public ModuleRef requiredModuleRef;

            internal AgentCommitBinder(ModuleRef requiredModuleRef)
            {
                this.requiredModuleRef = requiredModuleRef;
            }

            /// <summary>
            /// Casts the agent to IProcessAgent&lt;PackageCommit&gt; and waits for its Completion
            /// task; AwaitTask passes a faulted or cancelled task's exception into the sequence,
            /// and only after completion is the module yielded.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(IPackageCacheModuleAgent agent)
            {
                return AsyncSeqExtensions.asyncSeq.Bind<PackageCommit, ResolvedModule>(
                    FSharpAsync.AwaitTask(((IProcessAgent<PackageCommit>)agent).Completion),
                    new PackageCommitToModule(requiredModuleRef, agent));
            }
        }

        internal sealed partial class TryFindPackagesActivity : FSharpFunc<Activity, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            public WorkspaceDiscoveryAgent @this;
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            public WorkspaceDiscoveryAgent this0;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryFindPackagesActivity(WorkspaceDiscoveryAgent @this, ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus, WorkspaceDiscoveryAgent this0)
            {
                this.@this = @this;
                this.requiredModuleRef = requiredModuleRef;
                this.requiredModuleStatus = requiredModuleStatus;
                this.this0 = this0;
            }

            /// <summary>
            /// Sorting happens before filtering, and filtering keeps order, so selectedAgents stays
            /// highest-version first and results come out in that order.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(Activity activity)
            {
                // Each candidate returned here has already been found for requiredModuleRef; the
                // checks below tell apart "no candidates" from "candidates but none fully match".
                FSharpList<IPackageCacheModuleAgent> candidateAgents = this0.options.packageCache.TryFindPackages(requiredModuleRef);
                FSharpList<IPackageCacheModuleAgent> agentsSortedByHighestVersion =
                    SeqModule.ToList(SeqModule.SortWith(ModuleVersionComparer.Instance, candidateAgents));
                FSharpList<IPackageCacheModuleAgent> selectedAgents =
                    SeqModule.ToList(SeqModule.Filter(
                        new MatchingAgentFilter(@this, requiredModuleRef, requiredModuleStatus),
                        agentsSortedByHighestVersion));

                // No candidate at all: logs one short debug line and yields nothing.
                if (agentsSortedByHighestVersion.Length == 0)
                {
                    this0.options.logger.Debug(
                        "{agent:l} could not resolve {RequiredModuleRef} from package cache: zero partial/identity matches.",
                        this0.agentDescriptor, requiredModuleRef);
                    return AsyncSeq.empty<ResolvedModule>();
                }

                // There are candidates but none pass MatchingAgentFilter: logs every candidate's
                // path and version at debug level so the mismatch can be seen, then yields
                // nothing.
                if (selectedAgents.Length == 0)
                {
                    this0.options.logger.LogCommitted(
                        LogEventLevel.Debug,
                        new UnresolvedCandidatesLogger(requiredModuleRef, requiredModuleStatus, this0, agentsSortedByHighestVersion));
                    return AsyncSeq.empty<ResolvedModule>();
                }

                // Agents are processed one after another, so each later agent's Completion is
                // awaited only after the previous one has produced its module.
                return AsyncSeqExtensions.asyncSeq.For<IPackageCacheModuleAgent, ResolvedModule>(
                    selectedAgents,
                    new AgentCommitBinder(requiredModuleRef));
            }
        }

        internal sealed partial class ResolveFromPackageCacheClosure : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
        {
            /// <summary>
            /// Holds the same requiredModuleRef, requiredModuleStatus and two agent references that
            /// TryFindPackagesActivity takes in its constructor.
            /// </summary>
            public WorkspaceDiscoveryAgent @this;
            public ModuleRef requiredModuleRef;
            public RequiredModuleStatus requiredModuleStatus;
            public WorkspaceDiscoveryAgent this0;
        }
    }
}
