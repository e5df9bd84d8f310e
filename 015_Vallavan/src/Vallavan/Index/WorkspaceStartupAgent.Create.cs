using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace Vallavan.Index;

public partial class WorkspaceStartupAgent
{
    /// <summary>
    /// Serial number of the next agent created; set by the closures' static initialisation.
    /// </summary>
    internal static int agentSerial;

    /// <summary>
    /// Creates the agent for a workspace source: its files come from the source's file provider and
    /// package folders from the setting resolver (or each module's ".alpackages" folder without one); a single
    /// package is served with an app.json of its own, as the default startup does.
    /// Blocks while the file provider is created.
    /// </summary>
    public static IWorkspaceStartupAgent Create(WorkspaceSourceRef sourceRef, IPackageCacheAgent packageCache, ILogger logger,
        FSharpOption<FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>>> reactor, FSharpOption<bool> memoryCacheFiles,
        FSharpOption<Synchronicity> loading, FSharpOption<bool> keepObjectsInMemory,
        FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject, FSharpOption<PackageResolutionDepth> packageResolutionDepth,
        FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<IPackageCachePathSettingResolver> settingResolver,
        FSharpOption<ModuleFormats> acceptedModuleFormats)
    {
        Synchronicity loading_ = loading == null ? Synchronicity.Synchronous : loading.Value;
        ModuleFormats formats = acceptedModuleFormats == null ? ModuleFormats.AppJson : acceptedModuleFormats.Value;
        IFileProvider fileProvider = FSharpAsync.RunSynchronously(
            sourceRef.CreateFileProviderAsync(logger, FSharpOption<Synchronicity>.Some(loading_), memoryCacheFiles, FSharpOption<bool>.Some(true)), null, null);
        FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> pathResolver =
            settingResolver == null
                ? FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>>.FromConverter(PackageCachePathResolvers.Default)
                : PackageCachePathResolvers.CreateWorkspaceAugmentation(settingResolver.Value, fileProvider, formats, loading_, logger).PackageCachePathResolver;
        var options = new WorkspaceStartupAgentOptions(
            fileProvider,
            sourceRef,
            packageResolutionDepth == null ? PackageResolutionDepth.Transitive : packageResolutionDepth.Value,
            isResolvingModulesUsingPackageCache != null && isResolvingModulesUsingPackageCache.Value,
            pathResolver,
            packageCache,
            formats,
            keepObjectsInMemory != null && keepObjectsInMemory.Value,
            onObject,
            loading_,
            new global::GraphTraversal.AgentClosures.CompilationUnitParseFallback(logger, fileProvider.Comparison),
            logger,
            reactor == null ? PrismReactors.Noop : reactor.Value);
        return new WorkspaceStartupAgent(options);
    }
}
