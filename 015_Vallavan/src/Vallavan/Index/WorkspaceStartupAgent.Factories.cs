namespace Vallavan.Index;

using System;
using System.Threading;
using System.Threading.Tasks;
using GraphTraversal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Workspace;



/// <summary>
/// Encapsulates all settings used when instantiating a workspace startup agent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceStartupAgentOptions
{
    /// <summary>
    /// The fields are internal so that the agent and its closures can read them directly. The
    /// public properties below only expose them read-only.
    /// </summary>
    internal IFileProvider fileProvider;
    internal WorkspaceSourceRef sourceRef;
    internal PackageResolutionDepth packageResolutionDepth;
    internal bool isResolvingModulesUsingPackageCache;
    internal FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> packageCachePathResolver;
    internal IPackageCacheAgent packageCache;
    internal ModuleFormats acceptedModuleFormats;
    internal bool keepObjectsInMemory;
    internal FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject;
    internal Synchronicity loading;
    internal FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> parser;
    internal ILogger logger;
    internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor;



    /// <summary>
    /// The constructor stores every argument as given and performs no validation. Null or None
    /// values only fail later, where they are used.
    /// </summary>
    public WorkspaceStartupAgentOptions (IFileProvider fileProvider,
                                         WorkspaceSourceRef sourceRef,
                                         PackageResolutionDepth packageResolutionDepth,
                                         bool isResolvingModulesUsingPackageCache,
                                         FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> packageCachePathResolver,
                                         IPackageCacheAgent packageCache,
                                         ModuleFormats acceptedModuleFormats,
                                         bool keepObjectsInMemory,
                                         FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject,
                                         Synchronicity loading,
                                         FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> parser,
                                         ILogger logger,
                                         FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor)
    {
        this.fileProvider                        = fileProvider;
        this.sourceRef                           = sourceRef;
        this.packageResolutionDepth              = packageResolutionDepth;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
        this.packageCachePathResolver            = packageCachePathResolver;
        this.packageCache                        = packageCache;
        this.acceptedModuleFormats               = acceptedModuleFormats;
        this.keepObjectsInMemory                 = keepObjectsInMemory;
        this.onObject                            = onObject;
        this.loading                             = loading;
        this.parser                              = parser;
        this.logger                              = logger;
        this.reactor                             = reactor;
    }



    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IFileProvider FileProvider => fileProvider;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSourceRef SourceRef => sourceRef;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public PackageResolutionDepth PackageResolutionDepth => packageResolutionDepth;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsResolvingModulesUsingPackageCache => isResolvingModulesUsingPackageCache;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> PackageCachePathResolver => packageCachePathResolver;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public IPackageCacheAgent PackageCache => packageCache;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public ModuleFormats AcceptedModuleFormats => acceptedModuleFormats;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public bool KeepObjectsInMemory => keepObjectsInMemory;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> OnObject => onObject;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public Synchronicity Loading => loading;

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> Parser => parser;

    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public ILogger Logger => logger;

    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => reactor;

    [CompilationMapping(SourceConstructFlags.Field, 13)]
    internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> WorkspaceEvent => reactor;



    public override string ToString ()
    {
        // The "%+A" format prints the options with F# structured formatting, which includes the
        // function values and agents they hold.
        return ExtraTopLevelOperators.PrintFormatToString (
            new PrintfFormat<FSharpFunc<WorkspaceStartupAgentOptions, string>, Unit, string, string, WorkspaceStartupAgentOptions>
                ("%+A"))
            .Invoke (this);
    }
}



/// <summary>
/// This coordinates discovery, the workspace and symbol indexing for one source reference. Its
/// state moves from Initial to Discovery to Indexing to Completed.
/// </summary>
[Serializable]
public partial class WorkspaceStartupAgent : IWorkspaceStartupAgent,
                                     IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>,
                                     IDisposable
{
    /// <summary>
    /// The options are shared as they are, not copied. The agent hands out the same file provider
    /// and package cache objects it was given.
    /// </summary>
    internal WorkspaceStartupAgentOptions options;
    /// <summary>
    /// This counter is shared by all instances and only ever moves forward through
    /// Interlocked.Increment. Ids are never reused, even after an agent is disposed.
    /// </summary>
    internal static int lastAgentId;
    internal string agentDescriptor;
    internal AtomicBool disposed;
    internal WorkspaceStartupAgentState state;
    internal SafeTaskCompletionSource<DisposableReference<WorkspaceSymbolIndex>> completion;
    internal DisposableReference<IWorkspaceDiscoveryAgent> workspaceDiscoveryAgent;
    internal DisposableReference<IWorkspaceAgent>          workspaceAgent;
    internal DisposableReference<IWorkspaceSymbolsAgent>   workspaceSymbolsAgent;
    internal FSharpMailboxProcessor<WorkspaceStartupAgentMessage> agent;
    internal Lazy<Unit> disposeAgents;



    public WorkspaceStartupAgent (WorkspaceStartupAgentOptions options)
    {
        this.options    = options;
        // Interlocked.Increment makes the id unique even when agents are created on several
        // threads at once. The counter is static, so ids count up across every instance in the
        // process. The first agent is labelled "Index/WorkspaceStartupAgent[1]", the next "[2]",
        // and so on.
        agentDescriptor = $"Index/WorkspaceStartupAgent[{Interlocked.Increment (ref lastAgentId)}]";
        // The agent starts out not disposed. checkDisposed reads this flag on every guarded call.
        disposed        = new AtomicBool(false);
        // A new agent always starts in Initial, so Stage reports Initial and Progress reports
        // indeterminate until the startup work begins.
        state           = WorkspaceStartupAgentState.Initial;
        completion      = new SafeTaskCompletionSource<DisposableReference<WorkspaceSymbolIndex>>();
        // The discovery, workspace and symbols agents are built here (not started), so callers can
        // subscribe to their events before StartAsync; the mailbox disposes them once.
        workspaceDiscoveryAgent = DisposableReference<IWorkspaceDiscoveryAgent>.Of(WorkspaceDiscoveryAgent.New(new WorkspaceDiscoveryOptions(
            FSharpOption<WorkspaceSourceRef>.Some(options.sourceRef), options.fileProvider, options.packageCache, options.packageResolutionDepth,
            options.isResolvingModulesUsingPackageCache, options.packageCachePathResolver, options.logger, null, options.acceptedModuleFormats, options.reactor)));
        workspaceAgent = DisposableReference<IWorkspaceAgent>.Of(WorkspaceAgent.New(new WorkspaceAgentOptions(options.fileProvider, options.parser,
            options.packageCache, workspaceDiscoveryAgent.Value, options.keepObjectsInMemory, options.loading, options.logger, options.reactor)));
        workspaceSymbolsAgent = DisposableReference<IWorkspaceSymbolsAgent>.Of(WorkspaceSymbolsAgent.New(
            new WorkspaceSymbolsAgentOptions(workspaceAgent.Value, options.onObject, options.logger, options.reactor)));
        // The symbol index a completed startup hands out reads the workspace agent, so the end of the
        // loop (Complete also ends it) disposes them only when this agent is being disposed; Dispose
        // disposes them otherwise.
        disposeAgents = new Lazy<Unit>(() => new AgentClosures.DisposeAgentsClosure { @this = this }.Invoke(null));
        var loop = new AgentClosures.DelayedInboxClosure(this, new Lazy<Unit>(() => disposed.State ? disposeAgents.Value : null));
        // StopAsync posts Stop when it sees the agent running; a Complete or internal stop handled
        // first ends the loop, so a Stop that comes after it is answered here, until the mailbox is disposed.
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        agent = FSharpMailboxProcessor<WorkspaceStartupAgentMessage>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<WorkspaceStartupAgentMessage>, FSharpAsync<Unit>>(inbox =>
            builder.Combine(loop.Invoke(inbox), builder.While(FuncConvert.FromFunc(() => true), builder.Delay(FuncConvert.FromFunc(() =>
                builder.Bind(inbox.Receive(null), FuncConvert.FromFunc<WorkspaceStartupAgentMessage, FSharpAsync<Unit>>(msg =>
                {
                    (msg as WorkspaceStartupAgentMessage.Stop)?.item.Reply(FSharpResult<Unit, Exception>.NewOk(null));
                    return builder.Zero();
                }))))))), null);
    }



    /// Creates a new workspace startup agent with the given options.
    public static IWorkspaceStartupAgent New (WorkspaceStartupAgentOptions options)
    {
        return new WorkspaceStartupAgent (options);
    }



    /// <summary>
    /// Creates a new workspace startup agent with resolving settings specified preemptively.
    /// <para>
    /// This is useful in artificial scenarios where users wish to fully control the settings being passed to an agent.
    /// All manner of static analysis depends on this component; we permit external settings to foster compositor reuse.
    /// </para>
    /// </summary>
    /// <param name="sourceRef">A reference backreferencing to the original source; see <see cref = "WorkspaceSourceRef" />.</param>
    /// <param name="packageCache">The package cache agent to use.</param>
    /// <param name="fileProvider">The file provider to use.</param>
    /// <param name="logger">The logger to use.</param>
    /// <returns>An instance of <see cref = "IWorkspaceStartupAgent" />.</returns>
    public static FSharpAsync<IWorkspaceStartupAgent> CreateArtificialAsync (WorkspaceSourceRef sourceRef,
                                                                             IPackageCacheAgent packageCache,
                                                                             IFileProvider fileProvider,
                                                                             ILogger logger,
                                                                             [OptionalArgument] FSharpOption<FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>> reactor,
                                                                             [OptionalArgument] FSharpOption<Synchronicity> loading,
                                                                             [OptionalArgument] FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject,
                                                                             [OptionalArgument] FSharpOption<bool> isResolvingModulesUsingPackageCache,
                                                                             [OptionalArgument] FSharpOption<ModuleFormats> acceptedModuleFormats)
    {
        // Delay defers all the work until the returned async is run. Each run creates a new agent,
        // so starting the same async twice gives two agents.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IWorkspaceStartupAgent> (
            new AgentClosures.ArtificialAgentScope (
                sourceRef,
                packageCache,
                fileProvider,
                logger,
                reactor,
                loading,
                onObject,
                isResolvingModulesUsingPackageCache,
                acceptedModuleFormats));
    }



    /// <summary>
    /// Creates a new workspace startup agent with any missing resolver settings inferred, both preemptively as well as dynamically.
    /// <para>
    /// This is useful in normal scenarios where users wish to index source projects that may utilize AL package settings or workspace symbol settings.
    /// All manner of static analysis depends on this component; we attempt to infer settings from the local environment for convenience.
    /// </para>
    /// </summary>
    /// <param name="sourceRef">A reference backreferencing to the original source; see <see cref = "WorkspaceSourceRef" />.</param>
    /// <param name="packageCache">The package cache agent to use.</param>
    /// <param name="logger">The logger to use.</param>
    /// <returns>An instance of <see cref = "IWorkspaceStartupAgent" />.</returns>
    public static FSharpAsync<IWorkspaceStartupAgent> CreateAdaptiveAsync (WorkspaceSourceRef sourceRef,
                                                                           IPackageCacheAgent packageCache,
                                                                           ILogger logger,
                                                                           [OptionalArgument] FSharpOption<FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>> reactor,
                                                                           [OptionalArgument] FSharpOption<bool> memoryCacheFiles,
                                                                           [OptionalArgument] FSharpOption<Synchronicity> loading,
                                                                           [OptionalArgument] FSharpOption<bool> keepObjectsInMemory,
                                                                           [OptionalArgument] FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject,
                                                                           [OptionalArgument] FSharpOption<PackageResolutionDepth> packageResolutionDepth,
                                                                           [OptionalArgument] FSharpOption<bool> isResolvingModulesUsingPackageCache,
                                                                           [OptionalArgument] FSharpOption<IPackageCachePathSettingResolver> settingResolver,
                                                                           [OptionalArgument] FSharpOption<ModuleFormats> acceptedModuleFormats)
    {
        // As with the artificial variant, nothing is resolved until the async is run, and each run
        // builds its own agent. Options left as None are filled in by the thunk, not here.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IWorkspaceStartupAgent> (
            new AgentClosures.CreateAdaptiveAgentThunk (
                sourceRef,
                packageCache,
                logger,
                reactor,
                memoryCacheFiles,
                loading,
                keepObjectsInMemory,
                onObject,
                packageResolutionDepth,
                isResolvingModulesUsingPackageCache,
                settingResolver,
                acceptedModuleFormats));
    }



    /// <summary>
    /// The descriptor is used as the object name in the exception, so the message says which
    /// numbered agent was used after disposal.
    /// </summary>
    internal void checkDisposed ()
    {
        if (disposed.State)
        {
            throw new ObjectDisposedException (agentDescriptor);
        }
    }



    void IDisposable.Dispose ()
    {
        // Attempt to dispose the agent - this is user-facing, and should do what the user expects: fully dispose *everything*.
        FSharpAsync<Unit> disposal = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit> (new AgentClosures.DisposeOnce (this));

        // This blocks the calling thread until the whole disposal workflow has finished. Any
        // exception raised inside the workflow is rethrown here, to the caller of Dispose.
        FSharpAsync.RunSynchronously (disposal, null, null);
        _ = disposeAgents.Value;
    }



    string IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>.Descriptor =>
        agentDescriptor;



    /// <summary>
    /// The constructor never assigns completion. Reading Completion before the agent has set it
    /// throws a NullReferenceException instead of returning a task.
    /// </summary>
    Task<DisposableReference<WorkspaceSymbolIndex>> IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>.Completion =>
        completion.Task;



    /// <summary>
    /// Gets the progress index of the workspace, including both discovery as well as indexing.
    /// <para>
    /// We're lazy about this for the sake of convenience, and simply piggyback off whatever progress is being issued on the symbols agent;
    /// it's all we ever really cared about anyway, since this is what drives the "indexing" numbers you see when VS Code is loading a solution.
    /// </para>
    /// </summary>
    ProgressIndex IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>.Progress
    {
        get
        {
            // Real progress is only reported while indexing. Every other state, including unknown
            // tags, reports indeterminate progress.
            switch (state.Tag)
            {
                case WorkspaceStartupAgentState.Tags.Indexing:
                    // This reads the symbols agent reference, so that reference must be assigned
                    // before the state moves to Indexing. If it isn't, the getter throws a
                    // NullReferenceException.
                    return workspaceSymbolsAgent.Value.Progress;

                case WorkspaceStartupAgentState.Tags.Completed:
                    // Once the agent has completed, it reports indeterminate progress rather than
                    // a final count.
                    return ProgressIndex.Indeterminate ();

                case WorkspaceStartupAgentState.Tags.Initial:
                case WorkspaceStartupAgentState.Tags.Discovery:
                default:
                    return ProgressIndex.Indeterminate ();
            }
        }
    }



    FSharpAsync<Unit> IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>.StartAsync ()
    {
        // Starting is deferred until the returned async runs. Each run evaluates the start body
        // again.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit> (new AgentClosures.StartActivityBody (this));
    }



    FSharpAsync<Unit> IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>.StopAsync ()
    {
        // Stopping is deferred in the same way. The StopAsync call by itself does nothing to the
        // agent.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit> (new AgentClosures.StopAgentWorkflow (this));
    }



    WorkspaceStartupStage IWorkspaceStartupAgent.Stage
    {
        get
        {
            // This maps the internal state one to one onto the public stage. Any tag that is not
            // listed falls back to Initial.
            switch (state.Tag)
            {
                case WorkspaceStartupAgentState.Tags.Discovery:  return WorkspaceStartupStage.Discovery;
                case WorkspaceStartupAgentState.Tags.Indexing:   return WorkspaceStartupStage.Indexing;
                case WorkspaceStartupAgentState.Tags.Completed:  return WorkspaceStartupStage.Completed;
                case WorkspaceStartupAgentState.Tags.Initial:
                default:                                         return WorkspaceStartupStage.Initial;
            }
        }
    }



    /// <summary>
    /// This comes straight from the options, so it is available even before discovery has started.
    /// </summary>
    WorkspaceSourceRef IWorkspaceStartupAgent.SourceRef =>
        options.sourceRef;



    IFileProvider IWorkspaceStartupAgent.FileProvider =>
        options.fileProvider;



    IPackageCacheAgent IWorkspaceStartupAgent.PackageCache =>
        options.packageCache;



    /// <summary>
    /// All four of these accessors read the agents the constructor builds; they stay readable after
    /// the startup completes and throw ObjectDisposedException once this agent is disposed.
    /// </summary>
    ICompilationUnitParserAgent IWorkspaceStartupAgent.Parser =>
        workspaceAgent.Value.Parser;



    IWorkspaceDiscoveryAgent IWorkspaceStartupAgent.Discovery =>
        workspaceDiscoveryAgent.Value;



    IWorkspaceAgent IWorkspaceStartupAgent.Workspace =>
        workspaceAgent.Value;



    IWorkspaceSymbolsAgent IWorkspaceStartupAgent.Symbols =>
        workspaceSymbolsAgent.Value;
}
