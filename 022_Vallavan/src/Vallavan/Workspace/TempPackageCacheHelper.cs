/*
 * Creates a private package cache in a new "_Temp-<processId>-<ulid>" folder, a name that
 * TempPackageCache can parse back. FromTempDirectory creates the folder, a read-only access token,
 * a file provider bound to that token, and a package cache agent built from those options.
 * AddPackage grants Write and Create only for the time one package is being added and cached.
 * StartMonitoringAsync subscribes once and logs agent events, with the subscription held in the
 * logger field. Dispose ends the subscription, stops the agent, releases the provider and token,
 * and deletes the folder.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

/// <summary>
/// A package cache of its own in a fresh "_Temp-&lt;processId&gt;-&lt;ulid&gt;" folder under the package cache root;
/// Dispose stops the cache and deletes the folder.
/// </summary>
public sealed partial class TempPackageCacheHelper : System.IDisposable
{
    /// <summary>
    /// The agent that owns the cached modules; Dispose stops it.
    /// </summary>
    internal readonly IPackageCacheAgent agent;
    /// <summary>
    /// The token source shared with the file provider; AddPackage widens and narrows its rights.
    /// </summary>
    internal readonly IAccessControlTokenSource acl;
    /// <summary>
    /// These options are kept so Dispose can reach the file provider and OnEvent can reach the
    /// logger.
    /// </summary>
    internal readonly PackageCacheAgentOptions options;
    /// <summary>
    /// The full path of the temporary folder that Dispose deletes.
    /// </summary>
    internal readonly string directory;
    /// <summary>The event subscription of StartMonitoringAsync; null until monitoring starts.</summary>
    internal System.IDisposable logger;

    internal TempPackageCacheHelper(IPackageCacheAgent agent, IAccessControlTokenSource acl, PackageCacheAgentOptions options, string directory)
    {
        this.agent = agent;
        this.acl = acl;
        this.options = options;
        this.directory = directory;
    }

    public IPackageCacheAgent Agent => agent;

    /// <summary>Starts read-only; callers grant write before the cache is filled.</summary>
    public IAccessControlTokenSource AccessControl => acl;

    public string Directory => directory;

    public static TempPackageCacheHelper FromTempDirectory(
        Serilog.ILogger logger,
        FSharpOption<string> packageCacheRoot,
        FSharpOption<FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>> reactor)
    {
        // A null option is F# None, which selects the default package cache root.
        var root = packageCacheRoot == null ? PackageConstants.DefaultPackageCacheDirectory : packageCacheRoot.Value;
        // For process 4321 the folder is "_Temp-4321-" followed by a new ULID, so two helpers in
        // one process get different folders.
        var directory = System.IO.Path.Join(root, $"{TempPackageCache.SearchPrefix}{System.Environment.ProcessId}-{System.Ulid.NewUlid()}");
        System.IO.Directory.CreateDirectory(directory);
        var acl = AccessControlTokenSource.NewReadOnly(directory, logger);
        // Overwrite on: the commit record is created, then opened again to append to it.
        var provider = PhysicalFileProvider.New(new PhysicalFileProviderOptions(
            FilePath.New(directory), true, true, FileNameFilter.Accept, null, null, acl.Token, logger));
        // The agent starts with an empty module filter map and builds module agents with
        // PackageCacheModuleAgent.New. With no reactor it uses PrismReactors.Noop.
        var options = new PackageCacheAgentOptions(
            provider,
            MapModule.Empty<System.Guid, FSharpFunc<ModuleDefinition, bool>>(),
            FSharpFunc<InitialPackageCacheModuleState, IPackageCacheModuleAgent>.FromConverter(PackageCacheModuleAgent.New),
            logger,
            reactor == null ? PrismReactors.Noop : reactor.Value);
        return new TempPackageCacheHelper(PackageCacheAgent.New(options), acl, options, directory);
    }

    public void Dispose()
    {
        // The subscription is dropped first, so no events are logged while the agent stops.
        logger?.Dispose();
        logger = null;
        // The agent is stopped synchronously before its file provider and token are disposed,
        // which keeps them available while it shuts down.
        FSharpAsync.RunSynchronously(agent.StopAsync(), null, null);
        (options.FileProvider as System.IDisposable)?.Dispose();
        acl.Dispose();
        try
        {
            // The folder is deleted recursively; IO and access failures are swallowed, so Dispose
            // does not throw for them.
            if (System.IO.Directory.Exists(directory))
                System.IO.Directory.Delete(directory, true);
        }
        catch (System.IO.IOException)
        {
            // Left behind: FindAbandonedTempPackageCacheDirectories finds it once this process ends.
        }
        catch (System.UnauthorizedAccessException)
        {
        }
    }

    public FSharpAsync<IPackageCacheModuleAgent> AddPackage(FilePath physicalPath)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Nothing happens until the returned async runs, and each run builds its own read token
        // and accessor for the package file.
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(unitVar =>
        {
            IFileAccessor fileAccessor;
            var token = AccessControlToken.ReadAccessTo(physicalPath.Name);
            fileAccessor = new PhysicalFileAccessor(physicalPath, token);

            // Write and Create (package folders) are granted only where the token lacks them, so
            // the later revoke never removes a permission that existed beforehand.
            FSharpList<Vallavan.Basis.AccessControl> additionalAccess = ListModule.Filter(
                FSharpFunc<Vallavan.Basis.AccessControl, bool>.FromConverter(c => !acl.Token.Allows(c)),
                ListModule.OfArray(new[] { Vallavan.Basis.AccessControl.Write, Vallavan.Basis.AccessControl.Create }));

            // The grant happens before the try/finally starts, so the finally block only revokes
            // once the grant has succeeded. For example, if the token already allows Write, only
            // Create is granted and later revoked.
            acl.Grant(additionalAccess);
            return builder.TryFinally(
                builder.Delay(FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(_ =>
                builder.Bind(
                agent.GetOrAddAsync(fileAccessor, null, null),
                FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(added =>
                    builder.Bind(
                        FSharpAsync.Ignore(FSharpAsync.AwaitTask(added.Completion)),
                        FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(completed =>
                        {
                            // The module agent is returned only after its Completion task ends,
                            // and that task's result is ignored.
                            return builder.Return(added);
                        })))))),
                FSharpFunc<Unit, Unit>.FromConverter(_ =>
                {
                    // Revocation runs after the agent's Completion finishes, and also when the
                    // add or completion faults or is cancelled.
                    acl.Revoke(additionalAccess);
                    return null!;
                }));
        }));
    }

    /// <summary>
    /// Each agent event is written at Verbose level to the logger given to FromTempDirectory.
    /// </summary>
    void OnEvent(PackageCacheAgentEvent ev)
    {
        options.Logger
            .Verbose("TempPackageCacheHelper.OnEvent: {event}", ev);
    }

    public FSharpAsync<Unit> StartMonitoringAsync()
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
        {
            // A second call while a subscription is held returns at once, so events are never
            // logged twice.
            if (logger is not null) return builder.Zero();

            return builder.Bind(
                agent.OnEvent.Subscribe(FSharpFunc<PackageCacheAgentEvent, Unit>.FromConverter(ev =>
                {
                    OnEvent(ev);
                    return null!;
                })),
                FSharpFunc<System.IDisposable, FSharpAsync<Unit>>.FromConverter(sub =>
                {
                    // The subscription is stored so that Dispose can end it.
                    logger = sub;
                    return builder.Zero();
                }));
        }));
    }
}
