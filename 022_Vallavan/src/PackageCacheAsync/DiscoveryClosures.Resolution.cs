/*
 * Finds a workspace's modules and packages, then resolves the modules the workspace requires and
 * records how each one was chosen. A recursive folder walk posts each app.json to one dataflow
 * block and each package file in the matching package cache folders to another; the handlers run
 * async discovery work synchronously on the block's thread, and package files are hashed with
 * SHA-256 before their manifest is read. The resolution passes resolve the workspace's own modules
 * first, then required modules from the discoveries until nothing new resolves, and then, when
 * enabled, from the package cache. Each commit adds a step to the agent's reverseCausalChain,
 * newest first, so the chain has to be reversed before its steps are numbered. The agent's
 * requiredModules, reverseCausalChain, moduleErrors and discoveryUsageMap are the state these
 * passes share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using FSharp.Control;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static partial class DiscoveryClosures
{
    // ---- The folder walk and the two processing blocks ----

    /// <summary>
    /// Walks the workspace from dir: every app.json goes to the module block with the package
    /// cache settings of its folder, every *.app in those package cache folders to the package
    /// block. A folder holding a NavxManifest.xml is an unpacked package, so nothing below it is
    /// searched. Each folder is walked once.
    /// </summary>
    internal static void DiscoverFiles(WorkspaceDiscoveryAgent @this, ActionBlock<Tuple<FilePath, FSharpList<PackagePathSettingResolution>>> processModuleBlock, ActionBlock<Tuple<FilePath, PackagePathSettingResolution>> processPackageBlock, FileName appJsonFile, FileName manifestFile, HashSet<FilePath> visited, FilePath dir)
    {
        if (!visited.Add(dir))
            return;
        IFileProvider fileProvider = @this.options.fileProvider;
        FilePath appJsonPath = dir.Combine(appJsonFile.Path);
        if (fileProvider.Exists(FileName.NewFile(appJsonPath)))
        {
            // The resolver is only asked about folders that hold an app.json, and its result
            // drives both the module post and the package listing below.
            FSharpList<PackageCachePathResolution> resolutions = @this.options.packageCachePathResolver.Invoke(dir);
            // The module is posted before its package folders are listed, so the module block can
            // start parsing while the packages are still being found.
            processModuleBlock.Post(new Tuple<FilePath, FSharpList<PackagePathSettingResolution>>(appJsonPath, ListModule.Map(SelectPackagePathSetting.SelectPackageSetting, resolutions)));
            foreach (PackageCachePathResolution resolution in resolutions)
            {
                // A package cache folder shared by many app.json files is listed once for the
                // whole walk, and its packages are posted with the settings of the first module
                // that named it.
                if (!visited.Add(resolution.resultPath))
                    continue;
                try
                {
                    // A package folder that does not exist is skipped without a log entry, unlike
                    // one that fails to list.
                    if (!fileProvider.Exists(FileName.NewDirectory(resolution.resultPath)))
                        continue;
                    foreach (FileName name in fileProvider.List(resolution.resultPath, PathRecursionDepth.NewDownTo(0U)))
                    {
                        // The extension is compared case-insensitively, so upper-case package file
                        // names are posted too; subfolders of the package folder are not searched.
                        if (!name.IsDirectory && name.Path.HasExtension(PackageConstants.PackageFileExtension, PathComparison.CaseInsensitive))
                            processPackageBlock.Post(new Tuple<FilePath, PackagePathSettingResolution>(name.Path, resolution.settingResolution));
                    }
                }
                catch (Exception ex)
                {
                    // A package folder the workspace's provider cannot reach is skipped; the
                    // modules that need its packages stay unresolved and are reported.
                    ILoggerExtensions.LogException(@this.options.logger, ex, "{agent:l} could not list package folder {path}.", new object[] { @this.agentDescriptor, resolution.resultPath.Name });
                }
            }
        }
        // This check comes after the app.json handling, so a folder holding both files is still
        // posted as a module, but its subfolders are not walked.
        if (fileProvider.Exists(FileName.NewFile(dir.Combine(manifestFile.Path))))
            return;
        // The listing is copied into a list before recursing, so each deeper walk starts only
        // after this folder's entries have all been read; the walk goes depth first.
        foreach (FileName name in fileProvider.List(dir, PathRecursionDepth.NewDownTo(0U)).ToList())
        {
            if (name.IsDirectory)
                DiscoverFiles(@this, processModuleBlock, processPackageBlock, appJsonFile, manifestFile, visited, name.Path);
        }
    }

    /// <summary>
    /// The module block's work on one app.json: the check against the files seen so far, then the
    /// parse, under its own activity.
    /// </summary>
    internal static void HandleDiscoveredFile(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, FilePath path, FSharpList<PackagePathSettingResolution> settingResolution)
    {
        using Activity activity = PrismTelemetry.activitySource.StartActivity("WorkspaceDiscoveryAgent.ProcessModuleFile", ActivityKind.Internal);
        // agent and @this are the same object here; the activity is passed in so the check's work
        // is recorded under it.
        var check = new DiscoveryMapCheck { @this = @this, cancelCts = cancelCts, inbox = inbox, discoveryMap = discoveryMap, path = path, settingResolution = settingResolution, agent = @this, activity = activity };
        // Blocks the module block's worker until the check finishes; cancelling cts ends the run
        // through its token.
        FSharpAsync.RunSynchronously(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(check), null, FSharpOption<CancellationToken>.Some(cts.Token));
    }

    /// <summary>
    /// The package block's work on one *.app file. A package already read with the same length and
    /// no error is not read again.
    /// </summary>
    internal static void DiscoverPackageFile(WorkspaceDiscoveryAgent @this, CancellationTokenSource cts, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, FilePath path, PackagePathSettingResolution settingResolution)
    {
        IFileProvider fileProvider = @this.options.fileProvider;
        FSharpOption<long> length = Vallavan.FileSystem.IFileProviderExtensions.TryGetFileLength(fileProvider, path);
        // A file whose length cannot be read gets -1, so it still matches an earlier read that
        // also had no length.
        long len = length == null ? -1L : length.Value;
        FSharpOption<DateTimeOffset> lastWrite = Vallavan.FileSystem.IFileProviderExtensions.TryGetLastWriteTime(fileProvider, path);
        // When the last write time cannot be read, the current time stands in as the package's
        // timestamp.
        DateTimeOffset timestamp = lastWrite == null ? DateTimeOffset.Now : lastWrite.Value;
        // Only the length and the error-free status are compared, not the timestamp: a package
        // rewritten at the same byte count (for example 2048 bytes before and after) is not read
        // again, while one whose earlier read failed is re-read.
        if (discoveryMap.TryGetValue(path, out WorkspaceDiscovery known) && known is WorkspaceDiscovery.PackageModule package && package.item2 == len && package.item7.Tag == 0)
        {
            @this.options.logger.Debug("{agent:l} found existing package discovery with the same length, so ignoring: {path}.", @this.agentDescriptor, path.Name);
            return;
        }
        FSharpAsync.RunSynchronously(ProcessPackageFileAsync(@this, cancelCts, inbox, settingResolution, path, len, timestamp, null), null, FSharpOption<CancellationToken>.Some(cts.Token));
    }

    /// <summary>
    /// Reads the manifest of one package file. The package's signature is the SHA-256 hash of the
    /// file, the same one the package cache gives a package added without one.
    /// </summary>
    internal sealed class PackageDiscoveryBody : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public WorkspaceDiscoveryAgent @this;
        public Lazy<Unit> cancelCts;
        public FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox;
        public PackagePathSettingResolution settingResolution;
        public FilePath path;
        public long len;
        public DateTimeOffset timestamp;
        public WorkspaceDiscoveryAgent agent;

        internal PackageDiscoveryBody(WorkspaceDiscoveryAgent @this, Lazy<Unit> cancelCts, FSharpMailboxProcessor<WorkspaceDiscoveryAgentMessage> inbox, PackagePathSettingResolution settingResolution, FilePath path, long len, DateTimeOffset timestamp, WorkspaceDiscoveryAgent agent)
        {
            this.@this = @this;
            this.cancelCts = cancelCts;
            this.inbox = inbox;
            this.settingResolution = settingResolution;
            this.path = path;
            this.len = len;
            this.timestamp = timestamp;
            this.agent = agent;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            IFileProvider fileProvider = agent.options.fileProvider;
            PackageSignature signature;
            // The whole file is hashed through its own stream, which the using closes before the
            // second open below, so the hash is complete before the manifest is read.
            // Convert.ToHexString gives 64 upper-case hex characters for the 32-byte hash.
            using (Stream hashed = fileProvider.OpenRead(FileName.NewFile(path)))
                signature = PackageSignature.NewHash(Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(hashed)));
            var extractor = new PackageStreamManifestExtractor { @this = @this, cancelCts = cancelCts, inbox = inbox, settingResolution = settingResolution, path = path, len = len, timestamp = timestamp, agent = agent, signature = FSharpOption<PackageSignature>.Some(signature) };
            // The async Using disposes the second stream when the extractor's work ends, whether
            // it succeeds or fails.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(fileProvider.OpenRead(FileName.NewFile(path)), extractor);
        }
    }

    /// <summary>The *.app file in a package folder, if there is one.</summary>
    internal static FSharpOption<FileName> TryGetPackageFile(IFileProvider fileProvider, FileName directory)
    {
        // A missing folder gives None without listing; otherwise the first package file in listing
        // order is returned, even when there are several.
        if (!fileProvider.Exists(directory))
            return null;
        foreach (FileName name in fileProvider.List(directory.Path, PathRecursionDepth.NewDownTo(0U)))
        {
            if (!name.IsDirectory && name.Path.HasExtension(PackageConstants.PackageFileExtension, PathComparison.CaseInsensitive))
                return FSharpOption<FileName>.Some(name);
        }
        return null;
    }

    // ---- Module status changes ----

    /// <summary>Applies one status change to the entry of the module it names.</summary>
    internal static void ApplyStatusChange(WorkspaceDiscoveryAgent @this, ChangeModuleStatus change)
    {
        // The current activity is passed along, so each update is traced under whatever activity
        // the caller has running.
        Activity activity = Activity.Current;
        switch (change.Tag)
        {
            case 0:
                var constraint = (ChangeModuleStatus.AddVersionConstraint)change;
                // Only this update also carries the target module reference; the
                // application-constraint updates take just the constraint and, for tag 2, the
                // application.
                AddOrUpdateModuleStatusTraced(@this, change, activity, constraint._targetModuleRef, new AddVersionConstraintUpdate(constraint._versionConstraint, constraint._targetModuleRef));
                break;
            case 1:
                var magic = (ChangeModuleStatus.AddApplicationMagicVersionContraint)change;
                AddOrUpdateModuleStatusTraced(@this, change, activity, magic._targetModuleRef, new AddApplicationMagicUpdate(magic._versionConstraint));
                break;
            case 2:
                var magic2 = (ChangeModuleStatus.AddApplicationMagicVersionContraint2)change;
                AddOrUpdateModuleStatusTraced(@this, change, activity, magic2._targetModuleRef, new ApplicationConstraintUpdate(magic2._versionConstraint, magic2._application));
                break;
            // Every tag other than 0, 1 and 2 is taken to be an AddResolution.
            default:
                // The entry is keyed by the resolution's own module reference, not a separate
                // target field.
                var resolution = ((ChangeModuleStatus.AddResolution)change).item;
                AddOrUpdateModuleStatusTraced(@this, change, activity, resolution.moduleRef, new AddResolutionUpdate(resolution));
                break;
        }
    }

    internal static void UpdateModuleStatus(WorkspaceDiscoveryAgent @this, ChangeModuleStatus change) => ApplyStatusChange(@this, change);

    /// <summary>
    /// Makes the dependencies of newly resolved modules required: each dependency gets the
    /// module's constraint, and the application gets the module's application constraint.
    /// </summary>
    internal static void AddDiscoveries(WorkspaceDiscoveryAgent @this, FSharpList<ResolvedModule> resolutions)
    {
        foreach (ResolvedModule resolution in resolutions)
        {
            // Each dependency becomes a required module with a constraint traced back to the
            // resolved module's path, definition and source, so later errors can name where the
            // requirement came from.
            foreach (ModuleDependency dependency in resolution.module.moduleDependencies)
            {
                TraceableVersionConstraint constraint = TraceableVersionConstraint.FromDependency(resolution.path, resolution.module, dependency, resolution.source);
                ApplyStatusChange(@this, ChangeModuleStatus.NewAddVersionConstraint(ModuleRef.NewModuleId(dependency.moduleId), constraint));
            }
            // The application constraint is added once per resolved module, after all its
            // dependencies.
            AddApplicationVersionConstraint(@this, resolution.module, resolution.path, resolution.source);
        }
    }

    // ---- Resolution passes ----

    /// <summary>
    /// The candidate a discovery offers for a required module: its module when that matches the
    /// reference and constraints and its own dependencies fit; None otherwise.
    /// </summary>
    internal static FSharpOption<ResolvedModule> TryResolveFromDiscovery(WorkspaceDiscoveryAgent @this, RequiredModuleStatus requiredModuleStatus, ModuleRef requiredModuleRef, WorkspaceDiscovery discovery)
    {
        FSharpOption<ModuleDefinition> module = discovery.TryGetModule;
        FSharpOption<FilePath> path = discovery.Path;
        // A discovery with no parsed module or no path, such as one whose app.json failed to
        // parse, offers nothing.
        if (module == null || path == null)
            return null;
        // Every discovery that is not a workspace module is treated as coming from a package.
        ModuleSource source = discovery.IsWorkspaceModule ? ModuleSource.Workspace : ModuleSource.PackageModule;
        if (!requiredModuleStatus.Matches(requiredModuleRef, module.Value, false) || !AreDependenciesSatisfied(@this, module.Value, source))
            return null;
        // Only package discoveries carry a signature; workspace modules resolve with none.
        FSharpOption<PackageSignature> signature = discovery is WorkspaceDiscovery.PackageModule package ? package.item5 : null;
        // Candidates carry order 0 and no commit; CommitCandidate copies them with the agent's
        // next order number.
        return FSharpOption<ResolvedModule>.Some(new ResolvedModule(ModuleExtensions.getHighestResolvedVersion(module.Value), 0u, path.Value, PhysicalPathOf(@this, path.Value), module.Value, signature, null, source, FSharpOption<WorkspaceDiscovery>.Some(discovery), requiredModuleRef));
    }

    /// <summary>
    /// An IOException while stamping the file gives None, so the module still resolves without a
    /// physical path; other exceptions are passed on.
    /// </summary>
    static FSharpOption<FilePath> PhysicalPathOf(WorkspaceDiscoveryAgent @this, FilePath path)
    {
        try
        {
            return Vallavan.Workspace.IFileProviderExtensions.GetFileStamp(@this.options.fileProvider, path).physicalPath;
        }
        catch (IOException)
        {
            return null;
        }
    }

    /// <summary>
    /// Wraps TryResolveFromDiscovery as an F# function over one discovery, using this0 as the
    /// agent.
    /// </summary>
    internal sealed class DiscoveryResolutionPicker : FSharpFunc<WorkspaceDiscovery, FSharpOption<ResolvedModule>>
    {
        public WorkspaceDiscoveryAgent @this;
        public RequiredModuleStatus requiredModuleStatus;
        public ModuleRef requiredModuleRef;
        public WorkspaceDiscoveryAgent this0;

        internal DiscoveryResolutionPicker(WorkspaceDiscoveryAgent @this, RequiredModuleStatus requiredModuleStatus, ModuleRef requiredModuleRef, WorkspaceDiscoveryAgent this0)
        {
            this.@this = @this;
            this.requiredModuleStatus = requiredModuleStatus;
            this.requiredModuleRef = requiredModuleRef;
            this.this0 = this0;
        }

        public override FSharpOption<ResolvedModule> Invoke(WorkspaceDiscovery discovery) =>
            TryResolveFromDiscovery(this0, requiredModuleStatus, requiredModuleRef, discovery);
    }

    /// <summary>
    /// Same check as the picker, but yields a sequence of zero or one candidate, so the results of
    /// many discoveries can be joined into one async sequence.
    /// </summary>
    internal sealed class DiscoveryModuleResolver : FSharpFunc<WorkspaceDiscovery, FSharp.Control.IAsyncEnumerable<ResolvedModule>>
    {
        public WorkspaceDiscoveryAgent @this;
        public ModuleRef requiredModuleRef;
        public RequiredModuleStatus requiredModuleStatus;
        public WorkspaceDiscoveryAgent this0;

        internal DiscoveryModuleResolver(WorkspaceDiscoveryAgent @this, ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus, WorkspaceDiscoveryAgent this0)
        {
            this.@this = @this;
            this.requiredModuleRef = requiredModuleRef;
            this.requiredModuleStatus = requiredModuleStatus;
            this.this0 = this0;
        }

        public override FSharp.Control.IAsyncEnumerable<ResolvedModule> Invoke(WorkspaceDiscovery discovery)
        {
            FSharpOption<ResolvedModule> candidate = TryResolveFromDiscovery(this0, requiredModuleStatus, requiredModuleRef, discovery);
            return candidate == null ? AsyncSeq.empty<ResolvedModule>() : AsyncSeq.singleton(candidate.Value);
        }
    }

    /// <summary>
    /// The best candidate for one unresolved module: a discovery that fits, else the highest
    /// ranked candidate of the discovered packages and, when enabled, the package cache.
    /// </summary>
    internal static FSharpAsync<FSharpOption<ResolvedModule>> ResolveNextUnresolvedModule(WorkspaceDiscoveryAgent @this, ModuleRef requiredModuleRef, RequiredModuleStatus requiredModuleStatus)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Both sequences are delayed, so no discovery or cache lookup happens until something
        // enumerates them.
        FSharp.Control.IAsyncEnumerable<ResolvedModule> fromDiscoveries = AsyncSeqExtensions.asyncSeq.Delay(new ResolveFromDiscoveriesUsing { @this = @this, requiredModuleRef = requiredModuleRef, requiredModuleStatus = requiredModuleStatus, this0 = @this });
        FSharp.Control.IAsyncEnumerable<ResolvedModule> fromPackageCache = AsyncSeqExtensions.asyncSeq.Delay(new ResolveFromPackageCacheClosure { @this = @this, requiredModuleRef = requiredModuleRef, requiredModuleStatus = requiredModuleStatus, this0 = @this });
        FSharpAsync<FSharpOption<ResolvedModule>> resolvePackage = builder.Delay(new ResolvePackageAsync { @this = @this, resolveFromPackageDiscoveries = fromDiscoveries, resolveFromPackageCache = fromPackageCache });
        // Nothing runs when this method returns; the work starts only when the returned async is
        // run, as ResolveFromPackageCache does.
        return builder.Delay(new TryResolveOrFallback { requiredModuleRef = requiredModuleRef, requiredModuleStatus = requiredModuleStatus, @this = @this, resolvePackage = resolvePackage });
    }

    /// <summary>Records a chosen candidate: status, its dependencies, and a causal chain step.</summary>
    static void CommitCandidate(WorkspaceDiscoveryAgent @this, ResolvedModule candidate, bool intrinsic)
    {
        // The candidate is rebuilt with a fresh order number, so the order records when each
        // module was committed.
        var resolution = new ResolvedModule(candidate.version, @this.nextResolvedOrder(), candidate.path, candidate.physicalPath, candidate.module, candidate.packageSignature, candidate.packageCommit, candidate.source, candidate.discovery, candidate.moduleRef);
        // Workspace modules go straight in as resolved; every other candidate goes through the
        // same status change path as other updates.
        if (intrinsic)
            AddResolvedModule(@this, resolution);
        else
            UpdateModuleStatus(@this, ChangeModuleStatus.NewAddResolution(resolution));
        // Committing makes the candidate's dependencies required, which can add new unresolved
        // entries; that is why the resolution loops run again after a commit.
        AddDiscoveries(@this, FSharpList<ResolvedModule>.Cons(resolution, FSharpList<ResolvedModule>.Empty));
        var resolutionEvent = intrinsic ? WorkspaceResolutionEvent.NewIntrinsic(resolution) : WorkspaceResolutionEvent.NewDependency(resolution);
        // The step records requiredModules as they stand after this commit, with the event saying
        // whether the module was the workspace's own or a dependency.
        @this.reverseCausalChain = FSharpList<WorkspaceResolutionStep>.Cons(new WorkspaceResolutionStep(@this.requiredModules, resolutionEvent), @this.reverseCausalChain);
    }

    /// <summary>
    /// The unresolved entries are copied into a list in sorted order, so commits made while looping
    /// over it do not change what the loop sees.
    /// </summary>
    static List<KeyValuePair<ModuleRef, RequiredModuleStatus>> UnresolvedModules(WorkspaceDiscoveryAgent @this) =>
        @this.getSortedRequiredModules().Where(kv => kv.Value.resolution.IsNone).ToList();

    /// <summary>Every module of the workspace itself is resolved to its own app.json.</summary>
    internal static void PrepareDiscoveries(WorkspaceDiscoveryAgent @this, Unit unitVar)
    {
        foreach (WorkspaceDiscovery discovery in @this.getSortedDiscoveries())
        {
            // Only workspace modules that parsed and have a path are resolved here; package
            // discoveries wait for the later passes.
            if (!discovery.IsWorkspaceModule || discovery.TryGetModule is not { } module || discovery.Path is not { } path)
                continue;
            var moduleRef = ModuleRef.NewModuleId(module.Value.moduleId);
            // An entry that is already resolved keeps its resolution and no new step is recorded
            // for it.
            if (@this.requiredModules.TryFind(moduleRef) is { } known && known.Value.resolution.IsSome)
                continue;
            var resolution = new ResolvedModule(ModuleExtensions.getHighestResolvedVersion(module.Value), 0u, path.Value, PhysicalPathOf(@this, path.Value), module.Value, null, null, ModuleSource.Workspace, FSharpOption<WorkspaceDiscovery>.Some(discovery), moduleRef);
            CommitCandidate(@this, resolution, true);
        }
    }

    /// <summary>Resolves required modules from the discoveries until no more can be resolved.</summary>
    internal static void ResolveFromDiscoveries(WorkspaceDiscoveryAgent @this, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, Unit unitVar)
    {
        // Repeats until a whole pass commits nothing. Example: A requires B; pass one resolves A
        // and makes B required, but B is not in that pass's list, so pass two resolves it and pass
        // three ends the loop.
        bool resolvedAny = true;
        while (resolvedAny)
        {
            resolvedAny = false;
            foreach (var required in UnresolvedModules(@this))
            {
                // FindResolvedModule chooses the candidate; a module with none stays open for
                // later passes or the package cache.
                FSharpOption<ResolvedModule> candidate = FindResolvedModule(@this, required.Value, required.Key, null);
                if (candidate != null)
                {
                    CommitCandidate(@this, candidate.Value, false);
                    resolvedAny = true;
                }
            }
        }
    }

    /// <summary>
    /// With the package cache on, resolves each module still open from the cache and the
    /// discoveries, taking the best ranked candidate.
    /// </summary>
    internal static void ResolveFromPackageCache(WorkspaceDiscoveryAgent @this, Dictionary<FilePath, WorkspaceDiscovery> discoveryMap, Unit unitVar)
    {
        // With the package cache off, modules left open here stay unresolved and are reported by
        // PublishResolutions.
        if (!@this.options.isResolvingModulesUsingPackageCache)
            return;
        // This is a single pass: dependencies that become required through these commits are not
        // in the list and are not resolved here.
        foreach (var required in UnresolvedModules(@this))
        {
            // Each module's lookup is run to completion on this thread before the next begins,
            // with no cancellation token.
            FSharpOption<ResolvedModule> candidate = FSharpAsync.RunSynchronously(ResolveNextUnresolvedModule(@this, required.Key, required.Value), null, null);
            if (candidate != null)
                CommitCandidate(@this, candidate.Value, false);
        }
    }

    /// <summary>Repeats the discovery pass and the flush until the set of required modules is closed.</summary>
    internal static void ResolveTransitiveClosure(WorkspaceDiscoveryAgent @this, Unit unitVar)
    {
        int before;
        do
        {
            // The loop ends when a round adds no new required module. Example: 5 required before a
            // round, 7 after means another round; 7 and 7 means done.
            before = @this.requiredModules.Count;
            ResolveFromDiscoveries(@this, null, null);
            FlushPendingChanges(@this, null);
        }
        while (@this.requiredModules.Count != before);
    }

    /// <summary>
    /// Adds the propagated dependencies: a module that depends on a propagating module requires
    /// that module's dependencies too.
    /// </summary>
    internal static void FlushPendingChanges(WorkspaceDiscoveryAgent @this, Unit unitVar)
    {
        // The pending pairs are copied first because each status change below updates
        // requiredModules.
        foreach (Tuple<ModuleRef, ModuleDependency> pending in EnumerateRequiredModules(@this, null).ToList())
        {
            // A pair whose dependent is missing or not yet resolved is skipped;
            // ResolveTransitiveClosure calls this again after later resolutions.
            if (@this.requiredModules.TryFind(pending.Item1) is not { } dependent || dependent.Value.resolution.IsNone)
                continue;
            ResolvedModule resolution = dependent.Value.resolution.Item;
            // The constraint is traced to the dependent's resolved module, so the propagated
            // requirement points back at the module that caused it.
            TraceableVersionConstraint constraint = TraceableVersionConstraint.FromDependency(resolution.path, resolution.module, pending.Item2, resolution.source);
            ApplyStatusChange(@this, ChangeModuleStatus.NewAddVersionConstraint(ModuleRef.NewModuleId(pending.Item2.moduleId), constraint));
        }
    }

    /// <summary>Closes the causal chain with its Completed step.</summary>
    internal static void CommitResolutions(WorkspaceDiscoveryAgent @this, Unit unitVar)
    {
        // Consed on the front like every other step, so after the chain is reversed Completed
        // becomes its last step.
        @this.reverseCausalChain = FSharpList<WorkspaceResolutionStep>.Cons(new WorkspaceResolutionStep(@this.requiredModules, WorkspaceResolutionEvent.Completed), @this.reverseCausalChain);
    }

    /// <summary>
    /// Reports every module left without a resolution, and every discovered module that did not
    /// parse, as module errors. With no module resolved at all the workspace cannot be loaded: the
    /// critical error (EmptyWorkspace when no module was found, UnusableWorkspace when none parsed)
    /// is recorded and thrown, its parse errors inside, so the discovery fails.
    /// </summary>
    internal static void PublishResolutions(WorkspaceDiscoveryAgent @this, Unit unitVar)
    {
        // Unresolved modules are only logged as warnings here; they do not by themselves stop the
        // discovery.
        foreach (var required in UnresolvedModules(@this))
            @this.options.logger.Warning("{agent:l} could not resolve required module {module}.", @this.agentDescriptor, required.Key.Name);
        foreach (WorkspaceDiscovery discovery in @this.getSortedDiscoveries())
        {
            // A result tag of 1 marks a failed parse; its error is added to moduleErrors for both
            // workspace and package discoveries.
            if (discovery is WorkspaceDiscovery.WorkspaceModule workspaceModule && workspaceModule.item5.Tag == 1)
                @this.moduleErrors = FSharpList<ModuleError>.Cons(ModuleError.NewParseError(workspaceModule.item1, ModuleSource.Workspace, workspaceModule.item5.ErrorValue), @this.moduleErrors);
            else if (discovery is WorkspaceDiscovery.PackageModule packageModule && packageModule.item7.Tag == 1)
                @this.moduleErrors = FSharpList<ModuleError>.Cons(ModuleError.NewParseError(packageModule.item1, ModuleSource.PackageModule, packageModule.item7.ErrorValue), @this.moduleErrors);
        }
        // One resolved module is enough for the workspace to load, and the collected errors are
        // kept without throwing.
        if (@this.requiredModules.Any(required => required.Value.resolution.IsSome))
            return;
        // If any module discovery exists, even an unparsed one, the workspace is unusable; with
        // none at all it is empty.
        CriticalModuleError critical = @this.discoveries.Any(d => d.IsWorkspaceModule || d.IsPackageModule) ? CriticalModuleError.UnusableWorkspace : CriticalModuleError.EmptyWorkspace;
        @this.criticalModuleErrors = FSharpList<CriticalModuleError>.Cons(critical, @this.criticalModuleErrors);
        // The inner exceptions are every collected module error, including ones added before this
        // call.
        throw new AggregateException(critical.PrettyPrint(), @this.moduleErrors.Select(error => error.Item3));
    }

    /// <summary>Builds the causal chain, numbered in the order the steps happened.</summary>
    internal sealed class CompleteDiscoveryThunk : FSharpFunc<Unit, Unit>
    {
        public WorkspaceDiscoveryAgent @this;

        internal CompleteDiscoveryThunk(WorkspaceDiscoveryAgent @this)
        {
            this.@this = @this;
        }

        public override Unit Invoke(Unit unitVar)
        {
            // The chain is stored newest first, so it is reversed before numbering: stored as C,
            // B, A, the steps are numbered A 0, B 1, C 2.
            var steps = SeqModule.MapIndexed(IndexedStepPairer.Instance, ListModule.Reverse(@this.reverseCausalChain));
            @this.causalChain = MapModule.OfSeq(steps);
            return null;
        }
    }

    /// <summary>Marks each discovered file as used when a resolved module came from it.</summary>
    internal sealed class StopDiscoveryThunk : FSharpFunc<Unit, Unit>
    {
        public WorkspaceDiscoveryAgent @this;

        internal StopDiscoveryThunk(WorkspaceDiscoveryAgent @this)
        {
            this.@this = @this;
        }

        public override Unit Invoke(Unit unitVar)
        {
            // Collects the path of every resolved module, whether it came from the workspace or
            // from a package.
            var used = new HashSet<FilePath>();
            foreach (var required in @this.requiredModules)
            {
                if (required.Value.resolution.IsSome)
                    used.Add(required.Value.resolution.Item.path);
            }
            var usage = @this.discoveryUsageMap;
            foreach (WorkspaceDiscovery discovery in @this.discoveries)
            {
                // A discovery with no path leaves its entry unchanged; each one with a path is set
                // to true or false, replacing any earlier value.
                if (discovery.Path is { } path)
                    usage = usage.SetItem(path.Value, used.Contains(path.Value));
            }
            // SetItem returns the updated map rather than changing it, so the result is carried in
            // usage and stored once at the end.
            @this.discoveryUsageMap = usage;
            return null;
        }
    }
}
