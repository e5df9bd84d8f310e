using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Workspace;

[global::Microsoft.FSharp.Core.SealedAttribute(),
 global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public sealed partial class WorkspaceDiscoveryAgent : IWorkspaceDiscoveryAgent, IProcessAgent<FSharpUnit>, IDisposable
{
    public static IWorkspaceDiscoveryAgent New(WorkspaceDiscoveryOptions options) =>
        new WorkspaceDiscoveryAgent(options);

    internal WorkspaceDiscoveryOptions options;

    internal static int lastId;
    internal static int instanceCounter;
    internal string agentDescriptor;
    internal AtomicBool disposed;
    internal EventAgent<WorkspaceDiscovery> onDiscovery;

    internal WorkspaceDiscoveryAgentState state;
    internal ProgressIndex progress;

    internal FSharpList<WorkspaceResolutionStep> reverseCausalChain;
    internal FSharpMap<int, WorkspaceResolutionStep> causalChain;

    internal FSharpMap<ModuleRef, RequiredModuleStatus> requiredModules;
    internal FSharpList<ModuleError> moduleErrors;
    internal FSharpList<CriticalModuleError> criticalModuleErrors;
    internal FSharpList<WorkspaceDiscovery> discoveries;

    internal ImmutableDictionary<FilePath, bool> discoveryUsageMap;
    internal int lastResolvedOrder;
    internal bool outOfMemoryIssue;

    internal bool isDebugCausalChainEnabled = false;

    internal SafeTaskCompletionSource<FSharpUnit> completion;

    /// <summary>
    /// The mailbox runs from construction on: it waits for the Start message that StartAsync sends.
    /// </summary>
    internal WorkspaceDiscoveryAgent(WorkspaceDiscoveryOptions options)
    {
        this.options = options;
        // lastId is static and shared by every instance, and Interlocked.Increment makes each id
        // unique even when agents are built on several threads at once. The first agent gets the
        // descriptor "WorkspaceDiscoveryAgent#1", and the OnDiscovery event agent's name is built
        // from it.
        agentDescriptor = $"WorkspaceDiscoveryAgent#{Interlocked.Increment(ref lastId)}";
        disposed = new AtomicBool();
        onDiscovery = new EventAgent<WorkspaceDiscovery>(new EventAgentOptions(agentDescriptor + ".OnDiscovery", options.logger));
        state = WorkspaceDiscoveryAgentState.Initial;
        progress = ProgressIndex.ZeroOfUnknown;
        reverseCausalChain = FSharpList<WorkspaceResolutionStep>.Empty;
        causalChain = MapModule.Empty<int, WorkspaceResolutionStep>();
        requiredModules = MapModule.Empty<ModuleRef, RequiredModuleStatus>();
        moduleErrors = FSharpList<ModuleError>.Empty;
        criticalModuleErrors = FSharpList<CriticalModuleError>.Empty;
        discoveries = FSharpList<WorkspaceDiscovery>.Empty;
        // Paths used as keys in discoveryUsageMap are compared using the file provider's own
        // Comparison setting. Two spellings of a path are one key exactly when the provider treats
        // them as equal. The same comparer is also passed to the processing blocks.
        var keyComparer = FilePathEqualityComparer.New(options.fileProvider.Comparison);
        discoveryUsageMap = ImmutableDictionary.Create<FilePath, bool>(keyComparer);
        completion = new SafeTaskCompletionSource<FSharpUnit>();
        var cts = new CancellationTokenSource();
        // The Lazy wrapper lets any number of callers force cancelCts while cts.Cancel() runs at
        // most once. The value it yields is ignored.
        var cancelCts = new Lazy<FSharpUnit>(() => { cts.Cancel(); return null!; });
        // The mailbox gets the cancellation token of cts, so cancelling through cancelCts also
        // ends the processing loop.
        agent = new FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage>(
            new PackageCacheAsync.DiscoveryClosures.CreateProcessingBlocks { @this = this, cts = cts, cancelCts = cancelCts, keyComparer = keyComparer },
            FSharpOption<CancellationToken>.Some(cts.Token));
        agent.Start();
    }

    void IDisposable.Dispose()
    {
        // Dispose blocks the calling thread only until the stop message has been sent (the agent stops and its
        // mailbox is disposed after); a second call does nothing.
        FSharpAsync.StartImmediate(
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PackageCacheAsync.DiscoveryClosures.DisposeOnce { @this = this }),
            null);
    }

    internal FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> agent;

    string IProcessAgent<FSharpUnit>.Descriptor => agentDescriptor;
    Task<FSharpUnit> IProcessAgent<FSharpUnit>.Completion => completion.Task;
    ProgressIndex IProcessAgent<FSharpUnit>.Progress => progress;

    /// <summary>
    /// Reports Started, then sends Start when the agent is still Initial; the reply comes once discovery and
    /// module resolution are done.
    /// </summary>
    FSharpAsync<FSharpUnit> IProcessAgent<FSharpUnit>.StartAsync() =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PackageCacheAsync.DiscoveryClosures.StartTracedOperation(this));

    /// <summary>
    /// Sends Stop unless the agent has stopped, then reports Stopped.
    /// </summary>
    FSharpAsync<FSharpUnit> IProcessAgent<FSharpUnit>.StopAsync() =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PackageCacheAsync.DiscoveryClosures.StopTracedOperation(this));

    FSharpOption<WorkspaceSourceRef> IWorkspaceDiscoveryAgent.SourceRef => options.SourceRef;
    PackageResolutionDepth IWorkspaceDiscoveryAgent.PackageResolutionDepth => options.PackageResolutionDepth;
    bool IWorkspaceDiscoveryAgent.IsResolvingModulesUsingPackageCache => options.IsResolvingModulesUsingPackageCache;
    IPackageCacheAgent IWorkspaceDiscoveryAgent.PackageCache => options.PackageCache;
    IFileProvider IWorkspaceDiscoveryAgent.FileProvider => options.FileProvider;
    /// <summary>
    /// Discoveries hands callers the reverse of the order held in the discoveries list.
    /// </summary>
    FSharpList<WorkspaceDiscovery> IWorkspaceDiscoveryAgent.Discoveries => ListModule.Reverse(discoveries);

    /// <summary>
    /// The indexer lookup has a precondition: the path must already be a key. A path that was never
    /// recorded throws KeyNotFoundException instead of returning false.
    /// </summary>
    bool IWorkspaceDiscoveryAgent.IsDiscoveryUsed(FilePath path) => discoveryUsageMap[path];

    FSharpMap<ModuleRef, RequiredModuleStatus> IWorkspaceDiscoveryAgent.Modules => requiredModules;
    FSharpList<ModuleError> IWorkspaceDiscoveryAgent.ModuleErrors => moduleErrors;
    FSharpList<CriticalModuleError> IWorkspaceDiscoveryAgent.CriticalModuleErrors => criticalModuleErrors;
    FSharpMap<int, WorkspaceResolutionStep> IWorkspaceDiscoveryAgent.CausalChain => causalChain;

    IEventAgent<WorkspaceDiscovery> IWorkspaceDiscoveryAgent.OnDiscovery => onDiscovery;

    /// <summary>
    /// With isDebugCausalChainEnabled, logs every resolution step of the causal chain at Debug level.
    /// </summary>
    internal void debugCausalChain()
    {
        // Logging happens only when the flag is on and a logger was supplied. Otherwise the method
        // returns without reading the chain.
        if (!isDebugCausalChainEnabled || options.logger is null)
            return;
        // An FSharpMap enumerates in ascending key order, so steps are logged by their int order,
        // for example 1, 2, 3, whatever order they were inserted in.
        foreach (var step in causalChain)
            options.logger.Debug("{agent:l} resolution step {order}: {event}", agentDescriptor, step.Key, step.Value.resolutionEvent);
    }

    /// <summary>
    /// lastResolvedOrder starts at 0, so the first call returns 1, then 2, and so on. The
    /// interlocked increment gives concurrent callers distinct values.
    /// </summary>
    internal uint nextResolvedOrder() => (uint)Interlocked.Increment(ref lastResolvedOrder);

    /// <summary>
    /// The comparer ignores both discoveries and returns whatever entropy yields. Only that number
    /// decides how the reversed discoveries list is reordered.
    /// </summary>
    internal ImmutableArray<WorkspaceDiscovery> getSortedDiscoveriesWithEntropy(FSharpFunc<Unit, int> entropy)
    {
        return ImmutableArray.CreateRange(SeqModule.SortWith(
            FuncConvert.FromFunc<WorkspaceDiscovery, WorkspaceDiscovery, int>((d, _) => entropy.Invoke(null!)),
            SeqModule.Reverse(discoveries)));
    }

    /// <summary>
    /// With a comparer that always returns 0, the stable sort keeps every element in place. The
    /// result is the discoveries list reversed, in the same order the Discoveries property gives.
    /// </summary>
    internal ImmutableArray<WorkspaceDiscovery> getSortedDiscoveries() =>
        getSortedDiscoveriesWithEntropy(FuncConvert.FromFunc<Unit, int>(_ => 0));

    /// <summary>
    /// rnd.Next() is never negative, so rnd.Next() % 5 is 0 to 4. Each comparison then randomly
    /// reports equal or greater, so the order changes from run to run with the Random's seed.
    /// </summary>
    internal ImmutableArray<WorkspaceDiscovery> getPseudoSortedDiscoveries(Random rnd) =>
        getSortedDiscoveriesWithEntropy(FuncConvert.FromFunc<Unit, int>(_ => rnd.Next() % 5));

    /// <summary>
    /// The method returns true as soon as one discovery has a module that matches moduleRef and
    /// lists at least one dependency. With no discoveries it returns false.
    /// </summary>
    internal bool hasDiscoveryWithPropagatedDependencies(ModuleRef moduleRef)
    {
        return SeqModule.Exists(
            FuncConvert.FromFunc<WorkspaceDiscovery, bool>(d => d.TryGetModule is { } m && ModuleExtensions.MatchesModuleRef(m.Value, moduleRef) && !m.Value.Dependencies.IsEmpty),
            discoveries);
    }

    /// <summary>
    /// Required modules are ordered by the default ModuleRef comparer. The status half of each pair
    /// plays no part in the order.
    /// </summary>
    internal IEnumerable<KeyValuePair<ModuleRef, RequiredModuleStatus>> getSortedRequiredModules() =>
        SeqModule.SortWith(
            FuncConvert.FromFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, KeyValuePair<ModuleRef, RequiredModuleStatus>, int>((p1, p2) =>
            {
                var (modRef1, _) = p1;
                var (modRef2, _) = p2;
                var moduleRefCmp = Comparer<ModuleRef>.Default.Compare(modRef1, modRef2);

                return moduleRefCmp == 0 ? Comparer<ModuleRef>.Default.Compare(modRef2, modRef1) : moduleRefCmp;
            }),
            requiredModules);
}

/// <summary>
/// These are the agent's settings, held as given: the constructor stores each argument without
/// checks. The agent's interface properties read them back directly.
/// </summary>
public sealed class WorkspaceDiscoveryOptions
{
    internal FSharpOption<WorkspaceSourceRef> sourceRef;
    internal IFileProvider fileProvider;
    internal IPackageCacheAgent packageCache;
    internal PackageResolutionDepth packageResolutionDepth;
    internal bool isResolvingModulesUsingPackageCache;
    internal FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> packageCachePathResolver;
    internal ILogger? logger;
    internal FSharpOption<Random>? randomizeDiscoveryOrder;
    internal ModuleFormats acceptedModuleFormats;
    internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<FSharpUnit>> reactor;

    public FSharpOption<WorkspaceSourceRef> SourceRef => sourceRef;
    public IFileProvider FileProvider => fileProvider;
    public IPackageCacheAgent PackageCache => packageCache;
    public PackageResolutionDepth PackageResolutionDepth => packageResolutionDepth;
    public bool IsResolvingModulesUsingPackageCache => isResolvingModulesUsingPackageCache;
    public FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> PackageCachePathResolver => packageCachePathResolver;
    public ILogger? Logger => logger;
    public FSharpOption<Random>? RandomizeDiscoveryOrder => randomizeDiscoveryOrder;
    public ModuleFormats AcceptedModuleFormats => acceptedModuleFormats;
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<FSharpUnit>> Reactor => reactor;

    public WorkspaceDiscoveryOptions(
        FSharpOption<WorkspaceSourceRef> sourceRef,
        IFileProvider fileProvider,
        IPackageCacheAgent packageCache,
        PackageResolutionDepth packageResolutionDepth,
        bool isResolvingModulesUsingPackageCache,
        FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> packageCachePathResolver,
        ILogger? logger,
        FSharpOption<Random>? randomizeDiscoveryOrder,
        ModuleFormats acceptedModuleFormats,
        FSharpFunc<Operation<PrismEvent>, FSharpAsync<FSharpUnit>> reactor)
    {
        this.sourceRef = sourceRef;
        this.fileProvider = fileProvider;
        this.packageCache = packageCache;
        this.packageResolutionDepth = packageResolutionDepth;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
        this.packageCachePathResolver = packageCachePathResolver;
        this.logger = logger;
        this.randomizeDiscoveryOrder = randomizeDiscoveryOrder;
        this.acceptedModuleFormats = acceptedModuleFormats;
        this.reactor = reactor;
    }
}

/// <summary>
/// The three states are shared singletons, and equality, hashing and ordering all use only the tag.
/// A state built elsewhere with the same tag counts as equal to the singleton.
/// </summary>
public sealed class PackageCacheAgentState : IEquatable<PackageCacheAgentState>, IComparable<PackageCacheAgentState>, IComparable
{
    readonly int tag;

    static readonly PackageCacheAgentState initial = new PackageCacheAgentState(0);
    static readonly PackageCacheAgentState started = new PackageCacheAgentState(1);
    static readonly PackageCacheAgentState stopped = new PackageCacheAgentState(2);

    internal PackageCacheAgentState(int tag)
    {
        this.tag = tag;
    }

    public static PackageCacheAgentState Initial => initial;
    /// <summary>
    /// Tag 0 is Initial, 1 is Started and 2 is Stopped. These are the only tags the static
    /// instances use.
    /// </summary>
    public bool IsInitial => Tag == 0;

    public static PackageCacheAgentState Started => started;
    public bool IsStarted => Tag == 1;

    public static PackageCacheAgentState Stopped => stopped;
    public bool IsStopped => Tag == 2;

    public int Tag => tag;

    /// <summary>
    /// Equality is by tag, so IsTerminal is true exactly when IsStopped is.
    /// </summary>
    public bool IsTerminal => Equals(Stopped);

    public bool CanProcess(PackageCacheAgentMessage message)
    {
        // The message's tag picks which state may handle it. Tag 2 is accepted only in Initial.
        // Tags 0, 1, 4, 5 and 6 are accepted only in Started. Any other tag, such as 3 or 7, is
        // accepted in Initial or Started but refused once Stopped.
        switch (message.Tag)
        {
            case 2:
                return IsInitial;
            case 0:
            case 1:
            case 4:
            case 5:
            case 6:
                return IsStarted;
            default:
                return !IsTerminal;
        }
    }

    /// <summary>
    /// Ordering follows the tag, Initial &lt; Started &lt; Stopped, and any state sorts after null.
    /// For example, Stopped.CompareTo(Initial) returns 2 - 0 = 2.
    /// </summary>
    public int CompareTo(PackageCacheAgentState? obj) =>
        obj is null ? 1 : tag - obj.tag;

    /// <summary>
    /// A null argument gives 1. An object that is not a PackageCacheAgentState makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((PackageCacheAgentState?)obj);

    public bool Equals(PackageCacheAgentState? obj) =>
        obj is not null && tag == obj.tag;

    public override bool Equals(object? obj) =>
        obj is PackageCacheAgentState other && Equals(other);

    /// <summary>
    /// Using the tag as the hash keeps equal states at equal hashes, which matches Equals.
    /// </summary>
    public override int GetHashCode() => tag;
}
