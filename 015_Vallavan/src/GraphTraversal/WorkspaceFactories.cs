/*
 * Builds workspace symbol indexes asynchronously by chaining small function objects, each an
 * FSharpFunc that either returns an FSharpAsync or drives an async activation. One chain creates a
 * temporary package cache and grants it write and create access. It then starts the cache agent,
 * opens the source's file provider and builds a WorkspaceSymbolIndexHelper, filling in defaults
 * for any unset options. The other chain obtains a default startup agent, starts it inside a using
 * scope, awaits its Completion task and pairs the index with its cache helper. The Bind classes
 * run one async before handing its result to the next step, and the Constant classes end a chain
 * by passing a ready value to the continuation.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Unit = Microsoft.FSharp.Core.Unit;
using StartupResult = System.Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>;
using Reactor = Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
using ObjectEvent = Microsoft.FSharp.Control.FSharpEvent<System.Tuple<Vallavan.Workspace.AlObjectInfo, System.Guid>>;

namespace GraphTraversal;

/// <summary>
/// Holds the function objects used to assemble the startup chains; each nested class is sealed and
/// receives what it needs through its constructor, so every step can be passed wherever F# expects
/// a function value.
/// </summary>
internal static class WorkspaceFactories
{
    /// <summary>
    /// Matches a qualified object reference against an object reference by type and by the last identifier of the name.
    /// </summary>
    internal sealed class ObjectReferenceNameMatcher : FSharpFunc<QualifiedObjectReference, bool>
    {
        /// <summary>
        /// The reference to compare against, fixed at construction, so one matcher instance can
        /// test many qualified references against the same target.
        /// </summary>
        public ObjectReference oref;

        internal ObjectReferenceNameMatcher(ObjectReference oref)
        {
            this.oref = oref;
        }

        /// <summary>
        /// Returns true only when the object types are equal and both references yield a qualified
        /// name whose final identifiers agree ignoring case; for example identifiers A, B, Customer
        /// match a target whose only identifier is Customer, while a reference with no qualified
        /// name gives false.
        /// </summary>
        public override bool Invoke(QualifiedObjectReference qoref)
        {
            // The type is checked first, so name lookups are skipped entirely for references of
            // another type.
            if (qoref.Object.Type == oref.Type)
            {
                if (ReferenceExtensions.TryGetQualifiedName(qoref.Object.Reference).IsSome)
                {
                    if (ReferenceExtensions.TryGetQualifiedName(oref.Reference).IsSome)
                    {
                        // Value is read only after the matching IsSome check on the same reference
                        // returned true above.
                        var identifiers0 = ReferenceExtensions.TryGetQualifiedName(qoref.Object.Reference).Value.Identifiers;
                        var identifiers1 = ReferenceExtensions.TryGetQualifiedName(oref.Reference).Value.Identifiers;

                        // Only the last identifier of each name is compared, so leading
                        // identifiers are ignored; OrdinalIgnoreCase compares case-insensitively
                        // without culture rules.
                        return string.Equals(identifiers0[^1].Name, identifiers1[^1].Name, StringComparison.OrdinalIgnoreCase);
                    }
                }
            }

            // Reached when the types differ or either reference has no qualified name.
            return false;
        }
    }

    /// <summary>
    /// Adapts PackageCachePathResolvers.Default to an F# function value so it can be handed to
    /// WorkspaceSymbolIndexHelperOptions.
    /// </summary>
    internal sealed class DefaultPackageCachePathResolver : FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>>
    {
        /// <summary>
        /// The class has no fields, so this one shared instance carries no state from one startup
        /// to another.
        /// </summary>
        internal static readonly DefaultPackageCachePathResolver Instance = new DefaultPackageCachePathResolver();

        internal DefaultPackageCachePathResolver()
        {
        }

        /// <summary>
        /// Maps a module path to the list of package cache locations returned by the default
        /// resolver, passed back unchanged.
        /// </summary>
        public override FSharpList<PackageCachePathResolution> Invoke(FilePath modulePath)
        {
            return PackageCachePathResolvers.Default(modulePath);
        }
    }

    /// <summary>
    /// Parses one source file, using the logger and the file provider's path comparison captured at
    /// construction.
    /// </summary>
    internal sealed class CompilationUnitParser : FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile>
    {
        public ILogger logger;
        public PathComparison comparison;

        internal CompilationUnitParser(ILogger logger, PathComparison comparison)
        {
            this.logger = logger;
            this.comparison = comparison;
        }

        /// <summary>
        /// Receives the file info, a set of preprocessor symbols and a list of compiler directives
        /// as one tuple, unpacks it and forwards the parts after the captured comparison and
        /// logger, in that argument order.
        /// </summary>
        public override CompilationUnitFile Invoke(Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>> tupledArg)
        {
            var info = tupledArg.Item1;
            var ignoredFragments = tupledArg.Item2;
            var extraDirectives = tupledArg.Item3;

            return CompilationUnitParsers.Default(comparison, logger, info, ignoredFragments, extraDirectives);
        }
    }

    /// <summary>
    /// Async body that completes with a value fixed at construction; it acts as the async return at
    /// the end of the startup-agent step.
    /// </summary>
    internal sealed class ConstantStartupAsync : FSharpFunc<AsyncActivation<StartupResult>, AsyncReturn>
    {
        public StartupResult value;

        internal ConstantStartupAsync(StartupResult value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<StartupResult> ctxt)
        {
            // Hands the value straight to the success continuation of the activation, so the async
            // finishes as soon as it is run.
            return AsyncActivation<StartupResult>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Creates the startup agent for a file provider, filling in the defaults of all options that were not given.
    /// </summary>
    internal sealed class StartupAgentFactory : FSharpFunc<IFileProvider, FSharpAsync<StartupResult>>
    {
        public WorkspaceSourceRef sourceRef;
        public ILogger logger;
        /// <summary>
        /// Options arrive as FSharpOption values, where null is None; Invoke replaces each missing
        /// one with a default.
        /// </summary>
        public FSharpOption<Reactor> reactor;
        public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
        public FSharpOption<bool> keepObjectsInMemory;
        public FSharpOption<ObjectEvent> onObjectEvent;
        public FSharpOption<Synchronicity> loading;
        public FSharpOption<bool> isResolvingModulesUsingPackageCache;
        public FSharpOption<ModuleFormats> acceptedModuleFormats;
        /// <summary>
        /// The cache helper created and started earlier in the chain; it goes into the options and
        /// is also returned beside the agent.
        /// </summary>
        public TempPackageCacheHelper packageCacheHelper;

        internal StartupAgentFactory(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<Reactor> reactor, FSharpOption<PackageResolutionDepth> packageResolutionDepth,
            FSharpOption<bool> keepObjectsInMemory, FSharpOption<ObjectEvent> onObjectEvent, FSharpOption<Synchronicity> loading,
            FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<ModuleFormats> acceptedModuleFormats, TempPackageCacheHelper packageCacheHelper)
        {
            this.sourceRef = sourceRef;
            this.logger = logger;
            this.reactor = reactor;
            this.packageResolutionDepth = packageResolutionDepth;
            this.keepObjectsInMemory = keepObjectsInMemory;
            this.onObjectEvent = onObjectEvent;
            this.loading = loading;
            this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
            this.acceptedModuleFormats = acceptedModuleFormats;
            this.packageCacheHelper = packageCacheHelper;
        }

        /// <summary>
        /// Runs once the file provider is available; it builds the options and the helper right
        /// away and wraps the pair in an async that completes immediately.
        /// </summary>
        public override FSharpAsync<StartupResult> Invoke(IFileProvider fileProvider)
        {
            // Each check takes the given value or the default: Transitive depth, no module
            // resolution through the package cache, AppJson formats, objects not kept in memory
            // and Synchronous loading.
            var packageResolutionDepth2 = packageResolutionDepth != null ? packageResolutionDepth.Value : PackageResolutionDepth.Transitive;
            var isResolvingModulesUsingPackageCache2 = isResolvingModulesUsingPackageCache != null && isResolvingModulesUsingPackageCache.Value;
            var acceptedModuleFormats2 = acceptedModuleFormats != null ? acceptedModuleFormats.Value : ModuleFormats.AppJson; // the zero value: app.json only
            var keepObjectsInMemory2 = keepObjectsInMemory != null && keepObjectsInMemory.Value;
            var loading2 = loading != null ? loading.Value : Synchronicity.Synchronous;
            // The parser needs the provider's path comparison, so it can only be made here, after
            // the provider exists, not in the constructor.
            var comparison = fileProvider.Comparison;

            var parseCompilationUnit = new CompilationUnitParser(logger, comparison);
            // Without a reactor PrismReactors.Noop is used, so the options always carry one.
            var reactor2 = reactor != null ? reactor.Value : PrismReactors.Noop;

            // onObjectEvent is passed on as the option itself, so no default is chosen for it
            // here; the argument order must match the WorkspaceSymbolIndexHelperOptions
            // constructor.
            var options = new WorkspaceSymbolIndexHelperOptions
            (
                fileProvider, sourceRef, packageResolutionDepth2, isResolvingModulesUsingPackageCache2, DefaultPackageCachePathResolver.Instance,
                packageCacheHelper,
                acceptedModuleFormats2, keepObjectsInMemory2, onObjectEvent, loading2, parseCompilationUnit, logger, reactor2
            );

            // The helper is only constructed here; nothing in this method starts it.
            IWorkspaceStartupAgent workspaceStartup = new WorkspaceSymbolIndexHelper(options);
            // The cache helper goes back with the agent so the caller receives the same temp cache
            // the options refer to.
            var result = new StartupResult(workspaceStartup, packageCacheHelper);

            return AsyncPrimitives.MakeAsync<StartupResult>(new ConstantStartupAsync(result));
        }
    }

    /// <summary>
    /// Runs the file-provider async, then calls the binder with the provider it produced,
    /// continuing in the same activation.
    /// </summary>
    internal sealed class BindFileProviderAsync : FSharpFunc<AsyncActivation<StartupResult>, AsyncReturn>
    {
        public FSharpAsync<IFileProvider> computation;
        public FSharpFunc<IFileProvider, FSharpAsync<StartupResult>> binder;

        internal BindFileProviderAsync(FSharpAsync<IFileProvider> computation, FSharpFunc<IFileProvider, FSharpAsync<StartupResult>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<StartupResult> ctxt)
        {
            // AsyncPrimitives.Bind runs computation and on success invokes binder; if computation
            // throws or is cancelled, binder is skipped and the activation's handlers get the
            // outcome.
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Opens the file provider of the workspace source once the temp package cache has started.
    /// </summary>
    internal sealed class TempPackageCacheSetup : FSharpFunc<Unit, FSharpAsync<StartupResult>>
    {
        public WorkspaceSourceRef sourceRef;
        public ILogger logger;
        public FSharpOption<Reactor> reactor;
        public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
        public FSharpOption<bool> keepObjectsInMemory;
        public FSharpOption<ObjectEvent> onObjectEvent;
        public FSharpOption<Synchronicity> loading;
        public FSharpOption<bool> isResolvingModulesUsingPackageCache;
        public FSharpOption<ModuleFormats> acceptedModuleFormats;
        public TempPackageCacheHelper packageCacheHelper;

        internal TempPackageCacheSetup(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<Reactor> reactor, FSharpOption<PackageResolutionDepth> packageResolutionDepth,
            FSharpOption<bool> keepObjectsInMemory, FSharpOption<ObjectEvent> onObjectEvent, FSharpOption<Synchronicity> loading,
            FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<ModuleFormats> acceptedModuleFormats, TempPackageCacheHelper packageCacheHelper)
        {
            this.sourceRef = sourceRef;
            this.logger = logger;
            this.reactor = reactor;
            this.packageResolutionDepth = packageResolutionDepth;
            this.keepObjectsInMemory = keepObjectsInMemory;
            this.onObjectEvent = onObjectEvent;
            this.loading = loading;
            this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
            this.acceptedModuleFormats = acceptedModuleFormats;
            this.packageCacheHelper = packageCacheHelper;
        }

        /// <summary>
        /// Called after the cache agent has started, the unit argument only marking that point; it
        /// chains StartupAgentFactory onto the provider async, carrying all options and the started
        /// cache helper forward unchanged.
        /// </summary>
        public override FSharpAsync<StartupResult> Invoke(Unit _arg1)
        {
            // Two optional arguments are passed as None and the last as Some true; the resulting
            // async is bound below, so the provider is obtained when the chain reaches this step.
            var bindingArg = WorkspaceSourceRefExtensions.CreateFileProviderAsync(sourceRef, logger, null, null, FSharpOption<bool>.Some(true));
            var builder = new StartupAgentFactory(sourceRef, logger, reactor, packageResolutionDepth, keepObjectsInMemory, onObjectEvent, loading,
                isResolvingModulesUsingPackageCache, acceptedModuleFormats, packageCacheHelper);

            return AsyncPrimitives.MakeAsync<StartupResult>(new BindFileProviderAsync(bindingArg, builder));
        }
    }

    /// <summary>
    /// Runs a unit-returning async, here the cache agent's start, before the binder; the binder
    /// receives only Unit.
    /// </summary>
    internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<StartupResult>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<StartupResult>> binder;

        internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<StartupResult>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<StartupResult> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Creates a temp package cache with write access, starts it and then builds the startup agent on it.
    /// </summary>
    internal sealed class TempPackageCacheFactory : FSharpFunc<Unit, FSharpAsync<StartupResult>>
    {
        public WorkspaceSourceRef sourceRef;
        public ILogger logger;
        public FSharpOption<Reactor> reactor;
        public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
        public FSharpOption<bool> keepObjectsInMemory;
        public FSharpOption<ObjectEvent> onObjectEvent;
        public FSharpOption<Synchronicity> loading;
        public FSharpOption<bool> isResolvingModulesUsingPackageCache;
        public FSharpOption<ModuleFormats> acceptedModuleFormats;

        internal TempPackageCacheFactory(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<Reactor> reactor, FSharpOption<PackageResolutionDepth> packageResolutionDepth,
            FSharpOption<bool> keepObjectsInMemory, FSharpOption<ObjectEvent> onObjectEvent, FSharpOption<Synchronicity> loading,
            FSharpOption<bool> isResolvingModulesUsingPackageCache, FSharpOption<ModuleFormats> acceptedModuleFormats)
        {
            this.sourceRef = sourceRef;
            this.logger = logger;
            this.reactor = reactor;
            this.packageResolutionDepth = packageResolutionDepth;
            this.keepObjectsInMemory = keepObjectsInMemory;
            this.onObjectEvent = onObjectEvent;
            this.loading = loading;
            this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
            this.acceptedModuleFormats = acceptedModuleFormats;
        }

        /// <summary>
        /// Each call creates its own cache helper from a temp directory, with both optional
        /// arguments passed as None.
        /// </summary>
        public override FSharpAsync<StartupResult> Invoke(Unit unitVar)
        {
            // create a temp directory helper
            var cacheHelper = TempPackageCacheHelper.FromTempDirectory(logger, null, null);
            // Write and Create (for package folders) access is granted before the cache agent is started, so the cache can be
            // filled as soon as it runs.
            cacheHelper.AccessControl.Grant(ListModule.OfArray(new[] { AccessControl.Write, AccessControl.Create }));

            // Setup is bound to run after this start async completes, so the file provider is
            // created only once the cache agent has started; if starting fails, setup never runs.
            var start = cacheHelper.Agent.StartAsync();
            var setup = new TempPackageCacheSetup(sourceRef, logger, reactor, packageResolutionDepth, keepObjectsInMemory, onObjectEvent, loading,
                isResolvingModulesUsingPackageCache, acceptedModuleFormats, cacheHelper);

            // Resulting order: start the cache agent, open the file provider, build the startup
            // agent; the result pairs that agent with this cacheHelper.
            return AsyncPrimitives.MakeAsync<StartupResult>(new BindUnitAsync(start, setup));
        }
    }

    /// <summary>
    /// Completes with a TempWorkspaceSymbolIndex fixed at construction; the final step of the
    /// default chain.
    /// </summary>
    internal sealed class ConstantSymbolIndexAsync : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn>
    {
        public TempWorkspaceSymbolIndex value;

        internal ConstantSymbolIndexAsync(TempWorkspaceSymbolIndex value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt)
        {
            return AsyncActivation<TempWorkspaceSymbolIndex>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Turns the index delivered by the startup agent into a TempWorkspaceSymbolIndex that also
    /// carries the cache helper.
    /// </summary>
    internal sealed class WrapSymbolIndex : FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<TempWorkspaceSymbolIndex>>
    {
        public TempPackageCacheHelper cacheHelper;

        internal WrapSymbolIndex(TempPackageCacheHelper cacheHelper)
        {
            this.cacheHelper = cacheHelper;
        }

        public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(DisposableReference<WorkspaceSymbolIndex> symbolIndex)
        {
            // Only the Value of the DisposableReference is kept; the reference wrapper itself is
            // neither stored nor disposed here.
            var startResult = new TempWorkspaceSymbolIndex(symbolIndex.Value, cacheHelper);
            return AsyncPrimitives.MakeAsync<TempWorkspaceSymbolIndex>(new ConstantSymbolIndexAsync(startResult));
        }
    }

    /// <summary>
    /// Awaits the disposable index reference, then passes it to WrapSymbolIndex.
    /// </summary>
    internal sealed class BindSymbolIndexAsync : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn>
    {
        public FSharpAsync<DisposableReference<WorkspaceSymbolIndex>> computation;
        public FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

        internal BindSymbolIndexAsync(FSharpAsync<DisposableReference<WorkspaceSymbolIndex>> computation,
            FSharpFunc<DisposableReference<WorkspaceSymbolIndex>, FSharpAsync<TempWorkspaceSymbolIndex>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Runs after the agent's StartAsync has finished and waits for the agent's Completion task to
    /// yield the index.
    /// </summary>
    internal sealed class AwaitStartupCompletion : FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>>
    {
        public IWorkspaceStartupAgent indexHelper;
        public TempPackageCacheHelper cacheHelper;

        internal AwaitStartupCompletion(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper)
        {
            this.indexHelper = indexHelper;
            this.cacheHelper = cacheHelper;
        }

        public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(Unit _arg5)
        {
            // AwaitTask turns the Completion task into an async; a faulted or cancelled task makes
            // this async fail, so WrapSymbolIndex is not called.
            var bindingArg = FSharpAsync.AwaitTask<DisposableReference<WorkspaceSymbolIndex>>(indexHelper.Completion);
            var wrap = new WrapSymbolIndex(cacheHelper);

            return AsyncPrimitives.MakeAsync<TempWorkspaceSymbolIndex>(new BindSymbolIndexAsync(bindingArg, wrap));
        }
    }

    /// <summary>
    /// Runs the agent's unit-returning start before the wait for completion.
    /// </summary>
    internal sealed class BindStartupUnitAsync : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

        internal BindStartupUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Body of the using scope opened by UsingStartupAgent.
    /// </summary>
    internal sealed class StartStartupAgent : FSharpFunc<IWorkspaceStartupAgent, FSharpAsync<TempWorkspaceSymbolIndex>>
    {
        public IWorkspaceStartupAgent indexHelper;
        public TempPackageCacheHelper cacheHelper;

        internal StartStartupAgent(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper)
        {
            this.indexHelper = indexHelper;
            this.cacheHelper = cacheHelper;
        }

        /// <summary>
        /// The argument is the resource Using passes in, the same instance as the captured
        /// indexHelper, so the field is used instead.
        /// </summary>
        public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(IWorkspaceStartupAgent _arg4)
        {
            // StartAsync must finish before Completion is awaited; the bind below keeps that
            // order.
            var start = indexHelper.StartAsync();
            var awaitCompletion = new AwaitStartupCompletion(indexHelper, cacheHelper);

            return AsyncPrimitives.MakeAsync<TempWorkspaceSymbolIndex>(new BindStartupUnitAsync(start, awaitCompletion));
        }
    }

    /// <summary>
    /// Splits the startup pair and runs the rest of the chain inside a using scope for the agent.
    /// </summary>
    internal sealed class UsingStartupAgent : FSharpFunc<StartupResult, FSharpAsync<TempWorkspaceSymbolIndex>>
    {
        /// <summary>
        /// Stateless, so one shared instance serves every chain.
        /// </summary>
        internal static readonly UsingStartupAgent Instance = new UsingStartupAgent();

        internal UsingStartupAgent()
        {
        }

        public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(StartupResult _arg3)
        {
            var indexHelper = _arg3.Item1;
            var cacheHelper = _arg3.Item2;

            // Using disposes indexHelper when the body ends, whether it returns, throws or is
            // cancelled, so disposal comes after Completion has been awaited and wrapped; the
            // cache helper is not disposed here and goes on into the result.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IWorkspaceStartupAgent, TempWorkspaceSymbolIndex>(indexHelper,
                new StartStartupAgent(indexHelper, cacheHelper));
        }
    }

    /// <summary>
    /// Runs the async that yields the agent and cache helper pair, then passes the pair to
    /// UsingStartupAgent.
    /// </summary>
    internal sealed class BindStartupTupleAsync : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn>
    {
        public FSharpAsync<StartupResult> computation;
        public FSharpFunc<StartupResult, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

        internal BindStartupTupleAsync(FSharpAsync<StartupResult> computation, FSharpFunc<StartupResult, FSharpAsync<TempWorkspaceSymbolIndex>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Creates a default startup agent, starts it and returns the completed symbol index together with its cache helper.
    /// </summary>
    internal sealed class CreateDefaultSymbolIndex : FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>>
    {
        /// <summary>
        /// Only these four values are captured; every other option of CreateDefaultAsync is passed
        /// as None.
        /// </summary>
        public WorkspaceSourceRef sourceRef;
        public ILogger logger;
        public FSharpOption<ObjectEvent> onObjectEvent;
        public FSharpOption<bool> keepObjectsInMemory;

        internal CreateDefaultSymbolIndex(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<ObjectEvent> onObjectEvent, FSharpOption<bool> keepObjectsInMemory)
        {
            this.sourceRef = sourceRef;
            this.logger = logger;
            this.onObjectEvent = onObjectEvent;
            this.keepObjectsInMemory = keepObjectsInMemory;
        }

        /// <summary>
        /// Chain: create the default startup pair, open a using scope for the agent, start it,
        /// await Completion, then wrap the index with its cache helper.
        /// </summary>
        public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(Unit unitVar)
        {
            // The null arguments are None for the optional parameters, so only keepObjectsInMemory
            // and onObjectEvent come from this object.
            var start = WorkspaceSymbolIndexHelper.CreateDefaultAsync(sourceRef, logger, null, null, keepObjectsInMemory, onObjectEvent, null, null, null);

            // The returned async is composed here; the bound steps run only when a caller runs it.
            return AsyncPrimitives.MakeAsync<TempWorkspaceSymbolIndex>(new BindStartupTupleAsync(start, UsingStartupAgent.Instance));
        }
    }
}
