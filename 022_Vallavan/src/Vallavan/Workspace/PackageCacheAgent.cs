using System;
using System.Collections.Immutable;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Vallavan.Workspace;

/// <summary>
/// Defines a F#-compatible functional immutable data-structure for use as a configuration options structure for
/// creating package cache agents via the <see cref="PackageCacheAgent"/> type.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record class PackageCacheAgentOptions([property: CompilationMapping(SourceConstructFlags.Field, 0)] IFileProvider FileProvider,
                                                    [property: CompilationMapping(SourceConstructFlags.Field, 1)] FSharpMap<Guid, FSharpFunc<ModuleDefinition, bool>> MemoryMirror,
                                                    [property: CompilationMapping(SourceConstructFlags.Field, 2)] FSharpFunc<InitialPackageCacheModuleState, IPackageCacheModuleAgent> ModuleConstructor,
                                                    [property: CompilationMapping(SourceConstructFlags.Field, 3)] Serilog.ILogger Logger,
                                                    [property: CompilationMapping(SourceConstructFlags.Field, 4)] FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor) {
    /// <summary>
    /// Formats the record with F#'s "%+A" structured printing, so field names appear in the output.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCacheAgentOptions, string>>(
            new PrintfFormat<FSharpFunc<PackageCacheAgentOptions, string>, Unit, string, string, PackageCacheAgentOptions>("%+A")).Invoke(this);
}

/// <summary>
/// Defines a package cache encapsulating the management of package module agents, keyed by file path.
/// </summary>
[Sealed]
public sealed partial class PackageCacheAgent : IPackageCacheAgent, IAsyncDisposable {


    #region Fields

    internal PackageCacheAgentOptions Options;
    internal string agentDescriptor;
    internal AtomicBool disposed;
    internal EventAgent<PackageCacheAgentEvent> onEvent;
    internal PackageCacheAgentState state;
    internal ImmutableDictionary<FilePath, IPackageCacheModuleAgent> packageAgentsByFilePath;
    internal FSharpMailboxProcessor<PackageCacheAgentMessage> agent;
    internal int InitStage;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Constructs the cache without starting it; StartAsync must be called before the mailbox
    /// handles messages.
    /// </summary>
    public static IPackageCacheAgent New(PackageCacheAgentOptions options) {
        return new PackageCacheAgent(options);
    }

    /// <summary>
    /// Builds the cache and starts it in one asynchronous step; nothing runs until the returned
    /// async is executed, because Delay defers construction.
    /// </summary>
    public static FSharpAsync<IPackageCacheAgent> StartNewAsync(PackageCacheAgentOptions options) {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc(() => {
            IPackageCacheAgent packageCache = new PackageCacheAgent(options);
            return builder.Bind(packageCache.StartAsync(),
                                FuncConvert.FromFunc((Unit _) => builder.Return(packageCache)));
        }));
    }

    #endregion Constructors

    #region Properties

    IFileProvider IPackageCacheAgent.FileProvider => Options.FileProvider;

    IEventAgent<PackageCacheAgentEvent> IPackageCacheAgent.OnEvent => onEvent;

    FSharpOption<IPackageCacheModuleAgent> IPackageCacheAgent.TryGetPackage(FilePath path) {
        // Lookup uses path.LastNameAsPath rather than the full path, so two paths that share the
        // same last name resolve to the same cached package.
        if (packageAgentsByFilePath.TryGetValue(path.LastNameAsPath, out var package)) {
            return FSharpOption<IPackageCacheModuleAgent>.Some(package);
        }
        else {
            // A null FSharpOption is how F# represents None, so F# callers see None when no
            // package is cached under that name.
            return null;
        }
    }

    /// <summary>
    /// Takes a snapshot of the current values; packages added or removed later do not change the
    /// returned list.
    /// </summary>
    FSharpList<IPackageCacheModuleAgent> IPackageCacheAgent.Packages => SeqModule.ToList(packageAgentsByFilePath.Values);

    #endregion Properties

    #region Methods

    FSharpAsync<Unit> IPackageCacheAgent.StartAsync() {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // The agent is started only after the Reactor subscription completes, so no message is
        // processed before the reactor has seen the Started event.
        return builder.Delay(FuncConvert.FromFunc(() =>
            builder.Bind(Options.Reactor.Invoke(Operation<PrismEvent>.NewStarted(PrismEvent.PackageCacheAgent)),
                         FuncConvert.FromFunc((Unit _) => {
                             agent.Start();
                             // Start moves the cache from Initial to Started (after its scan); only then does it take GetOrAdd.
                             return new PackageCacheAsync.PackageCacheWorkflows.StartAgentIfInitial(this).Invoke(null);
                         }))));
    }

    FSharpAsync<Unit> IPackageCacheAgent.StopAsync() {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Stopping only reports Stopped to the reactor; the mailbox agent and the cached
        // package agents are left as they are.
        return builder.Delay(FuncConvert.FromFunc(() =>
            Options.Reactor.Invoke(Operation<PrismEvent>.NewStopped(PrismEvent.PackageCacheAgent))));
    }

    /// <summary>
    /// Gets the agent for the given package, adding it to the cache when it is not yet there.
    /// </summary>
    FSharpAsync<IPackageCacheModuleAgent> IPackageCacheAgent.GetOrAddAsync(IFileAccessor package,
                                                                           [OptionalArgument]FSharpOption<ModuleDefinition> moduleDefinitionOpt,
                                                                           [OptionalArgument]FSharpOption<PackageSignature> packageSignatureOpt) {
        // Adding goes through the mailbox, so concurrent callers are served one at a time. No
        // timeout is given, so the caller waits until the agent replies.
        return MailboxProcessorExtensions.PostAndAsyncReplyResult(
            this.agent,
            FuncConvert.FromFunc<FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>>, PackageCacheAgentMessage>(
                reply => PackageCacheAgentMessage.NewGetOrAdd(package, moduleDefinitionOpt, packageSignatureOpt, reply)),
            FSharpOption<TimeSpan>.None);
    }

    /// <summary>
    /// Clearing one package is also serialized through the mailbox, so it is ordered against
    /// pending adds. No timeout is given.
    /// </summary>
    FSharpAsync<Unit> IPackageCacheAgent.WipeCleanPackageAsync(FilePath path) {
        return MailboxProcessorExtensions.PostAndAsyncReplyResult(
            agent,
            FuncConvert.FromFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>(
                reply => PackageCacheAgentMessage.NewWipeCleanPackage(path, reply)),
            FSharpOption<TimeSpan>.None);
    }

    /// <summary>
    /// Clears every cached package through the same mailbox, after any messages already queued
    /// ahead of it.
    /// </summary>
    FSharpAsync<Unit> IPackageCacheAgent.WipeCleanAsync() {
        return MailboxProcessorExtensions.PostAndAsyncReplyResult(
            agent,
            FuncConvert.FromFunc<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>, PackageCacheAgentMessage>(
                reply => PackageCacheAgentMessage.NewWipeClean(reply)),
            FSharpOption<TimeSpan>.None);
    }

    #endregion Methods
}
