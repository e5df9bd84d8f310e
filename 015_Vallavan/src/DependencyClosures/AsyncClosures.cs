/*
 * Hand-written F# async continuations that build a workspace symbol index. Each sealed class is
 * one FSharpFunc step, and the Bind classes chain a computation to the next step through
 * AsyncPrimitives.Bind. WorkspaceStartupResolver creates a temporary package cache helper, grants
 * it write and create access and starts its agent, then hands off to WorkspaceStartupCreator,
 * which builds a WorkspaceSymbolIndexHelper and yields it paired with that cache helper.
 * DefaultIndexCreator and DefaultTempIndexCreator take such a pair from
 * WorkspaceSymbolIndexHelper.CreateDefaultAsync, start the agent and await its Completion task.
 * The first disposes both the agent and the cache helper before returning the plain index; the
 * second disposes only the agent and hands the cache helper back inside a
 * TempWorkspaceSymbolIndex.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Basis;
using Vallavan.Workspace;
using Serilog;
using Vallavan.Index;
using Microsoft.FSharp.Collections;

namespace DependencyClosures {
  internal static class AsyncClosures {

    /// <summary>
    /// Wraps PackageCachePathResolvers.Default as an F# function value, so it can be passed
    /// wherever a FilePath-to-resolution-list function is expected.
    /// </summary>
    [Serializable]
    internal sealed class PackageCachePathResolverFunc : FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>> {

      [DebuggerNonUserCode()]
      internal PackageCachePathResolverFunc() {
      }

      /// <summary>
      /// Delegates each module path unchanged to the default resolver and returns its list as is.
      /// </summary>
      public override FSharpList<PackageCachePathResolution> Invoke(FilePath modulePath) {
        return PackageCachePathResolvers.Default(modulePath);
      }

      /// <summary>
      /// The closure captures nothing, so one shared instance is enough; WorkspaceStartupCreator
      /// passes this same object into every options record it builds.
      /// </summary>
      internal static readonly PackageCachePathResolverFunc Instance = new PackageCachePathResolverFunc();
    }

    /// <summary>
    /// Adapts CompilationUnitParsers.Default to a function over one tupled argument. The logger and
    /// path comparison are fixed at construction, so callers supply only the source file, its
    /// preprocessor symbols and its compiler directives.
    /// </summary>
    [Serializable]
    internal sealed class CompilationUnitParserFunc : FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile> {
      public ILogger logger;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PathComparison comparison;

      [DebuggerNonUserCode()]
      internal CompilationUnitParserFunc(ILogger logger, PathComparison comparison) {
        this.logger = logger;
        this.comparison = comparison;
      }

      /// <summary>
      /// Unpacks the tuple items in order and passes them after comparison and logger; note that
      /// Default takes comparison first, the reverse of this constructor's order.
      /// </summary>
      public override CompilationUnitFile Invoke(Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>> tupledArg) {
        SourceFileInfo item = tupledArg.Item1;
        FSharpSet<PreprocessorSymbol> item2 = tupledArg.Item2;
        FSharpList<CompilerDirective> item3 = tupledArg.Item3;
        return CompilationUnitParsers.Default(comparison, logger, item, item2, item3);
      }
    }

    /// <summary>
    /// Async step that completes at once with a prebuilt startup pair; Invoke reports success on
    /// the given activation without awaiting anything.
    /// </summary>
    [Serializable]
    internal sealed class StartupSuccessContinuation : FSharpFunc<AsyncActivation<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper> value;

      [DebuggerNonUserCode()]
      internal StartupSuccessContinuation(Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper> value) {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> ctxt) {
        return AsyncActivation<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Binder that runs after the cache agent has started. It turns the captured options into a
    /// WorkspaceSymbolIndexHelper and yields it together with the cache helper created by
    /// WorkspaceStartupResolver.
    /// </summary>
    [Serializable]
    internal sealed class WorkspaceStartupCreator : FSharpFunc<Unit, FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>> {
      public WorkspaceSourceRef sourceRef;
      public ILogger logger;
      /// <summary>
      /// Optional event reactor; when it is None, Invoke falls back to PrismReactors.Noop.
      /// </summary>
      public FSharpOption<FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>>> reactor;
      /// <summary>
      /// Each optional setting here is read in Invoke, where None takes a fixed default.
      /// </summary>
      public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
      public FSharpOption<bool> keepObjectsInMemory;
      public FSharpOption<Synchronicity> loading;
      public FSharpOption<bool> isResolvingModulesUsingPackageCache;
      public TempPackageCacheHelper packageCacheHelper;

      [DebuggerNonUserCode()]
      internal WorkspaceStartupCreator(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>>> reactor, FSharpOption<PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> keepObjectsInMemory, FSharpOption<Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache, TempPackageCacheHelper packageCacheHelper) {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.reactor = reactor;
        this.packageResolutionDepth = packageResolutionDepth;
        this.keepObjectsInMemory = keepObjectsInMemory;
        this.loading = loading;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
        this.packageCacheHelper = packageCacheHelper;
      }

      public override FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> Invoke(Unit _arg1) {
        // The provider's Comparison also configures the compilation unit parser below, so the
        // parser and the helper's file provider compare paths the same way.
        IFileProvider fileProvider = WorkspaceSourceRefExtensions.GetFileProvider(sourceRef, logger, null, null, FSharpOption<bool>.Some(true));
        IFileProvider pkgCacheFileProvider = fileProvider;
        WorkspaceSourceRef pkgCacheSourceRef = sourceRef;
        IWorkspaceStartupAgent indexHelper;
        WorkspaceSymbolIndexHelperOptions helperOptions;
        // F# represents None as null at runtime, so the null check means the option is absent; for
        // example, no depth given yields Transitive.
        PackageResolutionDepth resolutionDepth = (object) packageResolutionDepth == null ? PackageResolutionDepth.Transitive : packageResolutionDepth.Value;
        // Absent means false: only Some true turns on module resolution through the package cache.
        bool resolveModulesUsingPackageCache = (object) isResolvingModulesUsingPackageCache != null && isResolvingModulesUsingPackageCache.Value;
        PackageCachePathResolverFunc resolverFunc = PackageCachePathResolverFunc.Instance;
        TempPackageCacheHelper value = packageCacheHelper;
        // Absent means false, so objects are kept in memory only when Some true is passed.
        bool keepInMemory = (object) keepObjectsInMemory != null && keepObjectsInMemory.Value;
        // Absent defaults to Synchronous loading.
        Synchronicity synchronicity = (object) loading == null ? Synchronicity.Synchronous : loading.Value;
        PathComparison comparison = fileProvider.Comparison;
        // Built fresh for each invocation, using this call's logger and the comparison taken from
        // the file provider above.
        CompilationUnitParserFunc unitParser = 
          new CompilationUnitParserFunc(logger, comparison);
        ILogger helperLogger = logger;
        FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor;
        // The reactor option is unwrapped here rather than passed on, so the options record always
        // receives a function.
        if ((object) this.reactor != null) {
          reactor = this.reactor.Value;
        } else {
          reactor = PrismReactors.Noop;
        }
        // The cache helper given here is the same instance returned in the pair below, so the
        // caller receives exactly the helper this index helper was configured with.
        helperOptions = new WorkspaceSymbolIndexHelperOptions(pkgCacheFileProvider, pkgCacheSourceRef, resolutionDepth, resolveModulesUsingPackageCache, resolverFunc, value, keepInMemory, synchronicity, unitParser, helperLogger, reactor);
        indexHelper = new WorkspaceSymbolIndexHelper(helperOptions);
        Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper> value2 = new Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>(indexHelper, packageCacheHelper);
        // Nothing here calls StartAsync on the helper; consumers of the pair start it and await
        // its Completion.
        return AsyncPrimitives.MakeAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>(new StartupSuccessContinuation(value2));
      }
    }

    /// <summary>
    /// Bind step for startup: when run, it executes the unit computation (the cache agent's start)
    /// and then passes control to the binder, whose async supplies the startup pair.
    /// </summary>
    [Serializable]
    internal sealed class StartupBindContinuation : FSharpFunc<AsyncActivation<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>> binder;

      [DebuggerNonUserCode()]
      internal StartupBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// First half of workspace startup. It prepares and starts a temporary package cache, then
    /// chains to WorkspaceStartupCreator with the same options plus the new cache helper.
    /// </summary>
    [Serializable]
    internal sealed class WorkspaceStartupResolver : FSharpFunc<Unit, FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>> {
      public WorkspaceSourceRef sourceRef;
      public ILogger logger;
      public FSharpOption<FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>>> reactor;
      public FSharpOption<PackageResolutionDepth> packageResolutionDepth;
      public FSharpOption<bool> keepObjectsInMemory;
      public FSharpOption<Synchronicity> loading;
      public FSharpOption<bool> isResolvingModulesUsingPackageCache;

      [DebuggerNonUserCode()]
      internal WorkspaceStartupResolver(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<FSharpFunc<Operation<PrismEvent>,FSharpAsync<Unit>>> reactor, FSharpOption<PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> keepObjectsInMemory, FSharpOption<Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache) {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.reactor = reactor;
        this.packageResolutionDepth = packageResolutionDepth;
        this.keepObjectsInMemory = keepObjectsInMemory;
        this.loading = loading;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
      }

      public override FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> Invoke(Unit unitVar) {
        FSharpList<string> item = FSharpList<string>.Empty;
        FSharpOption<WorkspaceDefinition> definition = sourceRef.TryParseWorkspaceDefinition();
        if ((object) definition != null) {
          item = definition.Value.PackageCachePaths;
        }
        // A new cache helper under the temporary directory is created on every Invoke, so each
        // startup computation gets its own cache.
        TempPackageCacheHelper tempPackageCacheHelper = TempPackageCacheHelper.FromTempDirectory(logger, null, null);
        // Write and Create (for package folders) access is granted before the cache agent starts, so the agent never runs without
        // it.
        tempPackageCacheHelper.AccessControl.Grant(ListModule.OfArray(new[] { AccessControl.Write, AccessControl.Create }));
        // Only the start computation is created here; it runs when the returned async executes,
        // and finishes before the binder builds the index helper.
        FSharpAsync<Unit> computation = tempPackageCacheHelper.Agent.StartAsync();
        // The binder captures this cache helper, which is how the same helper ends up in the
        // returned pair.
        FSharpFunc<Unit, FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>> binder = new WorkspaceStartupCreator(sourceRef, logger, reactor, packageResolutionDepth, keepObjectsInMemory, loading, isResolvingModulesUsingPackageCache, tempPackageCacheHelper);
        return AsyncPrimitives.MakeAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>>(new StartupBindContinuation(computation, binder));
      }
    }

    /// <summary>
    /// Completes the index async at once with the captured index.
    /// </summary>
    [Serializable]
    internal sealed class IndexSuccessContinuation : FSharpFunc<AsyncActivation<WorkspaceSymbolIndex>, AsyncReturn> {
      public WorkspaceSymbolIndex result;

      [DebuggerNonUserCode()]
      internal IndexSuccessContinuation(WorkspaceSymbolIndex result) {
        this.result = result;
      }

      public override AsyncReturn Invoke(AsyncActivation<WorkspaceSymbolIndex> ctxt) {
        return AsyncActivation<WorkspaceSymbolIndex>.Success(ctxt, result);
      }
    }

    /// <summary>
    /// Innermost Using body: it returns the captured index, and the Using around it disposes the
    /// cache helper once this async completes.
    /// </summary>
    [Serializable]
    internal sealed class IndexReturnContinuation : FSharpFunc<TempPackageCacheHelper, FSharpAsync<WorkspaceSymbolIndex>> {
      public WorkspaceSymbolIndex result;

      [DebuggerNonUserCode()]
      internal IndexReturnContinuation(WorkspaceSymbolIndex result) {
        this.result = result;
      }

      /// <summary>
      /// The cache helper passed in by Using is not needed; the result comes from the constructor.
      /// </summary>
      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(TempPackageCacheHelper _arg6) {
        return AsyncPrimitives.MakeAsync(new IndexSuccessContinuation(result));
      }
    }

    /// <summary>
    /// Body of the agent's Using. It opens a nested Using on the cache helper, so on completion the
    /// cache helper is disposed first and the agent second.
    /// </summary>
    [Serializable]
    internal sealed class IndexUsingAgentContinuation : FSharpFunc<IWorkspaceStartupAgent, FSharpAsync<WorkspaceSymbolIndex>> {
      public TempPackageCacheHelper cacheHelper;
      public WorkspaceSymbolIndex result;

      [DebuggerNonUserCode()]
      internal IndexUsingAgentContinuation(TempPackageCacheHelper cacheHelper, WorkspaceSymbolIndex result) {
        this.cacheHelper = cacheHelper;
        this.result = result;
      }

      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(IWorkspaceStartupAgent _arg5) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(cacheHelper, new IndexReturnContinuation(result));
      }
    }

    /// <summary>
    /// Runs once the agent's Completion task has produced an index, and wraps returning that index
    /// in Using blocks for the agent and the cache helper.
    /// </summary>
    [Serializable]
    internal sealed class IndexCompletionBinder : FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<WorkspaceSymbolIndex>> {
      public IWorkspaceStartupAgent indexHelper;
      public TempPackageCacheHelper cacheHelper;

      [DebuggerNonUserCode()]
      internal IndexCompletionBinder(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper) {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(WorkspaceSymbolIndex result) {
        // Using is entered only after Completion has yielded an index, so the disposals it sets up
        // apply to that path.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(indexHelper, new IndexUsingAgentContinuation(cacheHelper, result));
      }
    }

    /// <summary>
    /// Bind step that runs the awaited Completion computation and feeds its index to
    /// IndexCompletionBinder.
    /// </summary>
    [Serializable]
    internal sealed class IndexCompletionBind : FSharpFunc<AsyncActivation<WorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspaceSymbolIndex> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<WorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal IndexCompletionBind(FSharpAsync<WorkspaceSymbolIndex> computation, FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<WorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<WorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Binder run after the agent's StartAsync finishes; it turns the agent's Completion task into
    /// an async and chains the disposal steps onto it.
    /// </summary>
    [Serializable]
    internal sealed class AwaitIndexCompletion : FSharpFunc<Unit, FSharpAsync<WorkspaceSymbolIndex>> {
      public IWorkspaceStartupAgent indexHelper;
      public TempPackageCacheHelper cacheHelper;

      [DebuggerNonUserCode()]
      internal AwaitIndexCompletion(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper) {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(Unit _arg3) {
        // AwaitTask resumes with the task's index when Completion finishes; if the task faults or
        // is cancelled, the async fails and the binder is never run.
        FSharpAsync<WorkspaceSymbolIndex> computation = FSharpAsync.AwaitTask(indexHelper.Completion);
        FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<WorkspaceSymbolIndex>> binder = new IndexCompletionBinder(indexHelper, cacheHelper);
        return AsyncPrimitives.MakeAsync(new IndexCompletionBind(computation, binder));
      }
    }

    /// <summary>
    /// Bind step that runs the agent's StartAsync and then AwaitIndexCompletion.
    /// </summary>
    [Serializable]
    internal sealed class IndexStartBind : FSharpFunc<AsyncActivation<WorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<WorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal IndexStartBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<WorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<WorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Takes the startup pair, starts the agent and awaits its index, with both pair members
    /// disposed before the index is returned.
    /// </summary>
    [Serializable]
    internal sealed class StartAndAwaitIndex : FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<WorkspaceSymbolIndex>> {

      [DebuggerNonUserCode()]
      internal StartAndAwaitIndex() {
      }

      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper> _arg2) {
        IWorkspaceStartupAgent item = _arg2.Item1;
        TempPackageCacheHelper item2 = _arg2.Item2;
        // The start must finish before Completion is awaited, which is why StartAsync is the bound
        // computation and the await sits in the binder.
        FSharpAsync<Unit> computation = item.StartAsync();
        FSharpFunc<Unit, FSharpAsync<WorkspaceSymbolIndex>> binder = new AwaitIndexCompletion(item, item2);
        return AsyncPrimitives.MakeAsync(new IndexStartBind(computation, binder));
      }

      /// <summary>
      /// Stateless, because the agent and cache helper arrive as the argument, so one shared
      /// instance serves every call.
      /// </summary>
      internal static readonly StartAndAwaitIndex Instance = new StartAndAwaitIndex();
    }

    /// <summary>
    /// Bind step that runs the startup computation and passes the resulting pair to the index
    /// binder.
    /// </summary>
    [Serializable]
    internal sealed class StartupBindToIndex : FSharpFunc<AsyncActivation<WorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<WorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal StartupBindToIndex(FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> computation, FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<WorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<WorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Produces a plain WorkspaceSymbolIndex for a workspace source, leaving no temporary cache
    /// behind, since both helpers are disposed once the index is returned.
    /// </summary>
    [Serializable]
    internal sealed class DefaultIndexCreator : FSharpFunc<Unit, FSharpAsync<WorkspaceSymbolIndex>> {
      public WorkspaceSourceRef sourceRef;
      public ILogger logger;

      [DebuggerNonUserCode()]
      internal DefaultIndexCreator(WorkspaceSourceRef sourceRef, ILogger logger) {
        this.sourceRef = sourceRef;
        this.logger = logger;
      }

      public override FSharpAsync<WorkspaceSymbolIndex> Invoke(Unit unitVar) {
        // Every optional argument is null, that is None, so none of the optional startup settings
        // are supplied by this path.
        FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> asyncComputation = WorkspaceSymbolIndexHelper.CreateDefaultAsync(sourceRef, logger, null, null, null, null, null);
        // Using the shared StartAndAwaitIndex instance ties this path to the full-disposal
        // variant.
        FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<WorkspaceSymbolIndex>> indexComputationBinder = StartAndAwaitIndex.Instance;
        return AsyncPrimitives.MakeAsync(new StartupBindToIndex(asyncComputation, indexComputationBinder));
      }
    }

    /// <summary>
    /// Completes the temp-index async at once with the captured TempWorkspaceSymbolIndex.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexSuccessContinuation : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TempWorkspaceSymbolIndex value;

      [DebuggerNonUserCode()]
      internal TempIndexSuccessContinuation(TempWorkspaceSymbolIndex value) {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt) {
        return AsyncActivation<TempWorkspaceSymbolIndex>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Pairs the finished index with its cache helper instead of disposing the helper, so the
    /// cache's lifetime passes to whoever holds the TempWorkspaceSymbolIndex.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexWrapper : FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<TempWorkspaceSymbolIndex>> {
      public TempPackageCacheHelper cacheHelper;

      [DebuggerNonUserCode()]
      internal TempIndexWrapper(TempPackageCacheHelper cacheHelper) {
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(WorkspaceSymbolIndex symbolIndex) {
        // The cache helper is the one captured from the startup pair, the same instance the index
        // helper was configured with.
        TempWorkspaceSymbolIndex value = new TempWorkspaceSymbolIndex(symbolIndex, cacheHelper);
        return AsyncPrimitives.MakeAsync(new TempIndexSuccessContinuation(value));
      }
    }

    /// <summary>
    /// Bind step that awaits the agent's Completion and feeds the index to TempIndexWrapper.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexBind : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspaceSymbolIndex> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal TempIndexBind(FSharpAsync<WorkspaceSymbolIndex> computation, FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<TempWorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Binder run after the agent has started; it awaits the agent's Completion task and then wraps
    /// the result with the cache helper.
    /// </summary>
    [Serializable]
    internal sealed class AwaitTempIndex : FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> {
      public IWorkspaceStartupAgent indexHelper;
      public TempPackageCacheHelper cacheHelper;

      [DebuggerNonUserCode()]
      internal AwaitTempIndex(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper) {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(Unit _arg9) {
        // A faulted or cancelled Completion task fails this async, and no TempWorkspaceSymbolIndex
        // is created.
        FSharpAsync<WorkspaceSymbolIndex> computation = FSharpAsync.AwaitTask(indexHelper.Completion);
        FSharpFunc<WorkspaceSymbolIndex, FSharpAsync<TempWorkspaceSymbolIndex>> binder = new TempIndexWrapper(cacheHelper);
        return AsyncPrimitives.MakeAsync(new TempIndexBind(computation, binder));
      }
    }

    /// <summary>
    /// Bind step that runs the agent's StartAsync before AwaitTempIndex.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexStartBind : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal TempIndexStartBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Body of the agent's Using on the temporary path: it starts the agent and then awaits and
    /// wraps its index.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexStartAgent : FSharpFunc<IWorkspaceStartupAgent, FSharpAsync<TempWorkspaceSymbolIndex>> {
      public IWorkspaceStartupAgent indexHelper;
      public TempPackageCacheHelper cacheHelper;

      [DebuggerNonUserCode()]
      internal TempIndexStartAgent(IWorkspaceStartupAgent indexHelper, TempPackageCacheHelper cacheHelper) {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      /// <summary>
      /// The agent passed in by Using is the same object as the captured indexHelper, so the
      /// captured field is used.
      /// </summary>
      public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(IWorkspaceStartupAgent _arg8) {
        FSharpAsync<Unit> computation = indexHelper.StartAsync();
        FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> binder = new AwaitTempIndex(indexHelper, cacheHelper);
        return AsyncPrimitives.MakeAsync(new TempIndexStartBind(computation, binder));
      }
    }

    /// <summary>
    /// Entry binder for the temporary path. It places the whole start, await and wrap sequence
    /// inside Using on the agent, so the agent is disposed when that sequence ends, whether it
    /// succeeds or fails, while the cache helper is not disposed here.
    /// </summary>
    [Serializable]
    internal sealed class UsingStartupAgent : FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<TempWorkspaceSymbolIndex>> {

      [DebuggerNonUserCode()]
      internal UsingStartupAgent() {
      }

      public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper> _arg7) {
        IWorkspaceStartupAgent item = _arg7.Item1;
        TempPackageCacheHelper item2 = _arg7.Item2;
        // Only the agent is a Using resource; the cache helper is passed along so that
        // TempIndexWrapper can hand it to the caller.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(item, new TempIndexStartAgent(item, item2));
      }

      /// <summary>
      /// Stateless, so one instance is shared by every DefaultTempIndexCreator call.
      /// </summary>
      internal static readonly UsingStartupAgent Instance = new UsingStartupAgent();
    }

    /// <summary>
    /// Bind step that runs the startup computation and passes the pair to UsingStartupAgent.
    /// </summary>
    [Serializable]
    internal sealed class TempIndexBindToStartup : FSharpFunc<AsyncActivation<TempWorkspaceSymbolIndex>, AsyncReturn> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<TempWorkspaceSymbolIndex>> binder;

      [DebuggerNonUserCode()]
      internal TempIndexBindToStartup(FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> computation, FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<TempWorkspaceSymbolIndex>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<TempWorkspaceSymbolIndex> ctxt) {
        return AsyncPrimitives.Bind(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Produces a TempWorkspaceSymbolIndex that still owns its temporary package cache helper;
    /// unlike DefaultIndexCreator, the caller must manage that helper's lifetime.
    /// </summary>
    [Serializable]
    internal sealed class DefaultTempIndexCreator : FSharpFunc<Unit, FSharpAsync<TempWorkspaceSymbolIndex>> {
      public WorkspaceSourceRef sourceRef;
      public ILogger logger;
      public FSharpOption<bool> keepObjectsInMemory;

      [DebuggerNonUserCode()]
      internal DefaultTempIndexCreator(WorkspaceSourceRef sourceRef, ILogger logger, FSharpOption<bool> keepObjectsInMemory) {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.keepObjectsInMemory = keepObjectsInMemory;
      }

      public override FSharpAsync<TempWorkspaceSymbolIndex> Invoke(Unit unitVar) {
        // Only keepObjectsInMemory is forwarded; every other optional setting is passed as null,
        // that is None.
        FSharpAsync<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>> asyncComputation = WorkspaceSymbolIndexHelper.CreateDefaultAsync(sourceRef, logger, null, null, keepObjectsInMemory, null, null);
        FSharpFunc<Tuple<IWorkspaceStartupAgent, TempPackageCacheHelper>, FSharpAsync<TempWorkspaceSymbolIndex>> indexComputationBinder = UsingStartupAgent.Instance;
        return AsyncPrimitives.MakeAsync(new TempIndexBindToStartup(asyncComputation, indexComputationBinder));
      }
    }
  }
}
