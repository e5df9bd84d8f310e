/*
 * Builds workspace symbol indexes as F# async workflows written out as closure classes. Each
 * closure either builds the next step or passes an AsyncActivation to AsyncPrimitives.Bind.
 * PrepareStartupAgent creates a temporary package cache helper, grants it write and create access
 * and starts its agent; CreateStartupAgentAsync then builds a WorkspaceSymbolIndexHelper from
 * options with defaults filled in and returns it paired with that cache helper.
 * CreateDefaultIndexAsync and CreateTempIndexAsync take such a pair from
 * WorkspaceSymbolIndexHelper.CreateDefaultAsync, start the index helper, await its Completion task
 * and scope resources with DefaultAsyncBuilder.Using.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace App.WorkspaceIndexing
{
  /// <summary>
  /// Groups the closure classes. Those that capture nothing expose one shared static Instance, and
  /// the rest are built per call with the values they capture in public fields.
  /// </summary>
  static class WorkspaceIndexFactories
  {
    /// <summary>
    /// Projection passed to OptionModule.Map in PrepareStartupAgent; it reads PackageCachePaths
    /// from a parsed workspace definition and keeps no state, so the single Instance serves every
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class PackageCachePathsSelector : FSharpFunc<Vallavan.Workspace.WorkspaceDefinition, FSharpList<string>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PackageCachePathsSelector()
      {
      }

      public override FSharpList<string> Invoke(Vallavan.Workspace.WorkspaceDefinition wd)
      {
        return wd.PackageCachePaths;
      }

      internal static readonly PackageCachePathsSelector Instance = new PackageCachePathsSelector();
    }

    /// <summary>
    /// Adapts PackageCachePathResolvers.Default to an FSharpFunc so it can be stored in
    /// WorkspaceSymbolIndexHelperOptions as the package cache path resolver; each module path is
    /// mapped to the list of resolutions that the default resolver returns.
    /// </summary>
    [Serializable]
    internal sealed class DefaultPackageCachePathResolver : FSharpFunc<Vallavan.FileSystem.FilePath, FSharpList<Vallavan.Workspace.PackageCachePathResolution>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DefaultPackageCachePathResolver()
      {
      }

      public override FSharpList<Vallavan.Workspace.PackageCachePathResolution> Invoke(Vallavan.FileSystem.FilePath modulePath)
      {
        return Vallavan.Workspace.PackageCachePathResolvers.Default(modulePath);
      }

      internal static readonly DefaultPackageCachePathResolver Instance = new DefaultPackageCachePathResolver();
    }

    /// <summary>
    /// Tupled adapter stored in WorkspaceSymbolIndexHelperOptions as the compilation unit parser;
    /// each invocation takes one tuple of source file info, preprocessor symbols and compiler
    /// directives and forwards it with the captured comparison and logger to
    /// CompilationUnitParsers.Default.
    /// </summary>
    [Serializable]
    internal sealed class CompilationUnitParser : FSharpFunc<Tuple<Vallavan.Workspace.SourceFileInfo, FSharpSet<Vallavan.Syntax.PreprocessorSymbol>, FSharpList<Vallavan.Syntax.CompilerDirective>>, Vallavan.Workspace.CompilationUnitFile>
    {
      /// <summary>
      /// The caller's logger from CreateStartupAgentAsync, forwarded unchanged to every parse.
      /// </summary>
      public Serilog.ILogger logger;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Vallavan.FileSystem.PathComparison comparison;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CompilationUnitParser(Serilog.ILogger logger, Vallavan.FileSystem.PathComparison comparison)
      {
        this.logger = logger;
        this.comparison = comparison;
      }

      public override Vallavan.Workspace.CompilationUnitFile Invoke(Tuple<Vallavan.Workspace.SourceFileInfo, FSharpSet<Vallavan.Syntax.PreprocessorSymbol>, FSharpList<Vallavan.Syntax.CompilerDirective>> tupledArg)
      {
        var sourceFileInfo = tupledArg.Item1;

        var preprocessorSymbols = tupledArg.Item2;

        var directives = tupledArg.Item3;

        // Argument order differs from the tuple: comparison and logger come first, then the three
        // tuple items in their original order.
        return Vallavan.Workspace.CompilationUnitParsers.Default(comparison, logger, sourceFileInfo, preprocessorSymbols, directives);
      }
    }

    /// <summary>
    /// Plays the part of return in an async block: the activation completes at once with the
    /// captured tuple and does no work of its own.
    /// </summary>
    [Serializable]
    internal sealed class ReturnStartupTupleAsync : FSharpFunc<AsyncActivation<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper> value;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnStartupTupleAsync(Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper> value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> ctxt)
      {
        // Success passes the value to the continuation held by ctxt, so the same agent and cache
        // helper instances that were captured reach the next step.
        return AsyncActivation<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>.Success(ctxt, this.value);
      }
    }

    /// <summary>
    /// Continuation that runs after the cache agent's start has completed; it builds the index
    /// helper inside Invoke and wraps the result in an async that only returns it.
    /// </summary>
    [Serializable]
    internal sealed class CreateStartupAgentAsync : FSharpFunc<Unit, FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>>
    {
      /// <summary>
      /// Used twice: to build the file provider and again as the source reference stored in the
      /// options.
      /// </summary>
      public Vallavan.Workspace.WorkspaceSourceRef sourceRef;

      public Serilog.ILogger logger;

      /// <summary>
      /// None is replaced by PrismReactors.Noop when the options are built, so the helper always
      /// receives a reactor.
      /// </summary>
      public FSharpOption<FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, FSharpAsync<Unit>>> reactor;

      public FSharpOption<Vallavan.Workspace.PackageResolutionDepth> packageResolutionDepth;

      public FSharpOption<bool> keepObjectsInMemory;

      public FSharpOption<Vallavan.Workspace.Synchronicity> loading;

      public FSharpOption<bool> isResolvingModulesUsingPackageCache;

      /// <summary>
      /// Created and started by PrepareStartupAgent; this one instance goes both into the options
      /// and into the returned tuple.
      /// </summary>
      public Vallavan.Workspace.TempPackageCacheHelper packageCacheHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CreateStartupAgentAsync(Vallavan.Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger, FSharpOption<FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, FSharpAsync<Unit>>> reactor, FSharpOption<Vallavan.Workspace.PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> keepObjectsInMemory, FSharpOption<Vallavan.Workspace.Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache, Vallavan.Workspace.TempPackageCacheHelper packageCacheHelper)
      {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.reactor = reactor;
        this.packageResolutionDepth = packageResolutionDepth;
        this.keepObjectsInMemory = keepObjectsInMemory;
        this.loading = loading;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
        this.packageCacheHelper = packageCacheHelper;
      }

      /// <summary>
      /// The unit argument is the result of the cache agent's StartAsync and carries no data.
      /// </summary>
      public override FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> Invoke(Unit _arg1)
      {
        // The provider is built from the source reference and logger with two null optional
        // arguments and Some(true); it serves as the options' source and supplies the Comparison
        // used by the parser below.
        var fileProvider = Vallavan.Workspace.WorkspaceSourceRefExtensions.__n1d952c8997728c5b8b981144(this.sourceRef, this.logger, null, null, FSharpOption<bool>.Some(true));

        var source = fileProvider;

        var sourceRef = this.sourceRef;

        FSharpOption<Vallavan.Workspace.PackageResolutionDepth> option = this.packageResolutionDepth;

        FSharpOption<bool> option2 = this.isResolvingModulesUsingPackageCache;

        var packageCachePathsResolver = WorkspaceIndexFactories.DefaultPackageCachePathResolver.Instance;

        var tempPackageCacheHelper = this.packageCacheHelper;

        FSharpOption<bool> option3 = this.keepObjectsInMemory;

        FSharpOption<Vallavan.Workspace.Synchronicity> option4 = this.loading;

        Vallavan.Index.IWorkspaceStartupAgent value;

        Vallavan.Index.WorkspaceSymbolIndexHelperOptions options;

        // Despite its name, this local holds the provider's path comparison, not a logger; it
        // becomes the comparison argument of CompilationUnitParser, while this.logger is passed as
        // the logger.
        var logger = fileProvider.Comparison;

        // Unset options fall back to fixed defaults: resolution depth Transitive, module
        // resolution through the package cache false, keep objects in memory false, loading
        // Synchronous and reactor Noop. For example, with packageResolutionDepth None and
        // keepObjectsInMemory Some(true), the options carry Transitive and true. Several arguments
        // share the bool type, so their positions must stay in this order.
        options = new Vallavan.Index.WorkspaceSymbolIndexHelperOptions(source, sourceRef, OptionModule.DefaultValue(Vallavan.Workspace.PackageResolutionDepth.Transitive, option), OptionModule.DefaultValue(false, option2), packageCachePathsResolver, tempPackageCacheHelper, OptionModule.DefaultValue(false, option3), OptionModule.DefaultValue(Vallavan.Workspace.Synchronicity.Synchronous, option4), new WorkspaceIndexFactories.CompilationUnitParser(this.logger, logger), this.logger, OptionModule.DefaultValue(Vallavan.Basis.PrismReactors.Noop, this.reactor));

        // The helper is handed on as its IWorkspaceStartupAgent interface, the type that the
        // start-and-await closures in this class work with.
        value = new Vallavan.Index.WorkspaceSymbolIndexHelper(options);

        Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper> arg = new Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>(value, this.packageCacheHelper);

        // By this point the helper already exists, so the async only hands the finished tuple to
        // its continuation.
        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.ReturnStartupTupleAsync(arg));
      }
    }

    /// <summary>
    /// Activation for a let! step: AsyncPrimitives.Bind runs computation, which here is the cache
    /// agent start, then calls binder with its unit result and continues with the async that binder
    /// returns. An exception in computation ends the chain before binder runs.
    /// </summary>
    [Serializable]
    internal sealed class BindStartupTupleAsync : FSharpFunc<AsyncActivation<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindStartupTupleAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Entry step of the startup chain. It does its setup at once when invoked and returns an async
    /// that must be run to start the cache agent and build the index helper.
    /// </summary>
    [Serializable]
    internal sealed class PrepareStartupAgent : FSharpFunc<Unit, FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>>
    {
      public Vallavan.Workspace.WorkspaceSourceRef sourceRef;

      public Serilog.ILogger logger;

      public FSharpOption<FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, FSharpAsync<Unit>>> reactor;

      public FSharpOption<Vallavan.Workspace.PackageResolutionDepth> packageResolutionDepth;

      public FSharpOption<bool> keepObjectsInMemory;

      public FSharpOption<Vallavan.Workspace.Synchronicity> loading;

      public FSharpOption<bool> isResolvingModulesUsingPackageCache;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrepareStartupAgent(Vallavan.Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger, FSharpOption<FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, FSharpAsync<Unit>>> reactor, FSharpOption<Vallavan.Workspace.PackageResolutionDepth> packageResolutionDepth, FSharpOption<bool> keepObjectsInMemory, FSharpOption<Vallavan.Workspace.Synchronicity> loading, FSharpOption<bool> isResolvingModulesUsingPackageCache)
      {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.reactor = reactor;
        this.packageResolutionDepth = packageResolutionDepth;
        this.keepObjectsInMemory = keepObjectsInMemory;
        this.loading = loading;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
      }

      public override FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> Invoke(Unit unitVar)
      {
        // TryParseWorkspaceDefinition yields an option, which the next line maps rather than
        // unwraps.
        var definition = this.sourceRef.TryParseWorkspaceDefinition();

        // Some definition gives its PackageCachePaths and None gives the empty list, so the value
        // is a list in both cases.
        FSharpList<string> arg = OptionModule.DefaultValue(FSharpList<string>.Empty, OptionModule.Map(WorkspaceIndexFactories.PackageCachePathsSelector.Instance, definition));

        // Created with two null optional arguments on every invocation, so each run of this
        // closure gets its own temporary cache helper.
        var packageCacheHelper = Vallavan.Workspace.TempPackageCacheHelper.FromTempDirectory(this.logger, null, null);

        // Write and Create (for package folders) access is granted before the cache agent is started. The grant is therefore in
        // place from the agent's first operation.
        packageCacheHelper.AccessControl.Grant(ListModule.OfArray(new[] { Vallavan.Basis.AccessControl.Write, Vallavan.Basis.AccessControl.Create }));

        // The returned async runs as the first half of the bind below, and the binder runs only
        // after it completes.
        FSharpAsync<Unit> computation = packageCacheHelper.Agent.StartAsync();

        // The binder captures the same cache helper, so the agent started above is the one placed
        // into the options and into the returned tuple.
        FSharpFunc<Unit, FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>>> binder = new WorkspaceIndexFactories.CreateStartupAgentAsync(this.sourceRef, this.logger, this.reactor, this.packageResolutionDepth, this.keepObjectsInMemory, this.loading, this.isResolvingModulesUsingPackageCache, packageCacheHelper);

        // The result is an async that starts the cache agent, then builds the index helper, and
        // finishes with the pair (index helper, cache helper).
        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindStartupTupleAsync(computation, binder));
      }
    }

    /// <summary>
    /// Second half of start-then-await: once StartAsync has finished, it turns the helper's
    /// Completion task into an async so the workflow resumes with the finished
    /// WorkspaceSymbolIndex. A faulted task surfaces as an exception in the async.
    /// </summary>
    [Serializable]
    internal sealed class AwaitIndexCompletion : FSharpFunc<Unit, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>>
    {
      public Vallavan.Index.IWorkspaceStartupAgent indexHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AwaitIndexCompletion(Vallavan.Index.IWorkspaceStartupAgent indexHelper)
      {
        this.indexHelper = indexHelper;
      }

      public override FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> Invoke(Unit _arg5)
      {
        // Completion is read only when this runs, which is after StartAsync has completed.
        return FSharpAsync.AwaitTask(this.indexHelper.Completion);
      }
    }

    /// <summary>
    /// Binds the helper's StartAsync to AwaitIndexCompletion so that awaiting Completion begins
    /// only after starting has finished.
    /// </summary>
    [Serializable]
    internal sealed class BindIndexCompletion : FSharpFunc<AsyncActivation<Vallavan.Index.WorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindIndexCompletion(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.WorkspaceSymbolIndex> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body of the inner use over the cache helper. Its argument is that cache helper, which it
    /// ignores, and it works on the captured index helper instead.
    /// </summary>
    [Serializable]
    internal sealed class StartIndexAndAwait : FSharpFunc<Vallavan.Workspace.TempPackageCacheHelper, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>>
    {
      public Vallavan.Index.IWorkspaceStartupAgent indexHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StartIndexAndAwait(Vallavan.Index.IWorkspaceStartupAgent indexHelper)
      {
        this.indexHelper = indexHelper;
      }

      public override FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> Invoke(Vallavan.Workspace.TempPackageCacheHelper _arg4)
      {
        var start = this.indexHelper.StartAsync();

        var binder = new WorkspaceIndexFactories.AwaitIndexCompletion(this.indexHelper);

        // Starting must come before awaiting Completion; the bind enforces that order.
        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindIndexCompletion(start, binder));
      }
    }

    /// <summary>
    /// Body of the outer use over the index helper. It nests a second use over the cache helper, so
    /// when the workflow ends, whether normally or by exception, the cache helper is disposed first
    /// and then the index helper.
    /// </summary>
    [Serializable]
    internal sealed class UsingCacheHelperIndex : FSharpFunc<Vallavan.Index.IWorkspaceStartupAgent, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>>
    {
      public Vallavan.Index.IWorkspaceStartupAgent indexHelper;

      public Vallavan.Workspace.TempPackageCacheHelper cacheHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal UsingCacheHelperIndex(Vallavan.Index.IWorkspaceStartupAgent indexHelper, Vallavan.Workspace.TempPackageCacheHelper cacheHelper)
      {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> Invoke(Vallavan.Index.IWorkspaceStartupAgent _arg3)
      {
        return DefaultAsyncBuilder.Using(this.cacheHelper, new WorkspaceIndexFactories.StartIndexAndAwait(this.indexHelper));
      }
    }

    /// <summary>
    /// Unpacks the pair produced by CreateDefaultAsync and scopes the index helper with use; it
    /// captures nothing, so the shared Instance is used.
    /// </summary>
    [Serializable]
    internal sealed class UsingStartupAgent : FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal UsingStartupAgent()
      {
      }

      public override FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> Invoke(Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper> _arg2)
      {
        var indexHelper = _arg2.Item1;

        var cacheHelper = _arg2.Item2;

        // The index helper is the resource here. The continuation receives it again as its
        // argument, but UsingCacheHelperIndex uses its own captured copy.
        return DefaultAsyncBuilder.Using(indexHelper, new WorkspaceIndexFactories.UsingCacheHelperIndex(indexHelper, cacheHelper));
      }

      internal static readonly UsingStartupAgent Instance = new UsingStartupAgent();
    }

    /// <summary>
    /// Binds the creation of the pair to UsingStartupAgent, so resource scoping starts only after
    /// creation succeeds; if creation fails, this chain disposes nothing.
    /// </summary>
    [Serializable]
    internal sealed class BindIndexToStartup : FSharpFunc<AsyncActivation<Vallavan.Index.WorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindIndexToStartup(FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> computation, FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.WorkspaceSymbolIndex> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Produces a finished WorkspaceSymbolIndex with every optional setting left to
    /// CreateDefaultAsync; once it completes, the index helper and cache helper have both been
    /// disposed, and the index is the only result.
    /// </summary>
    [Serializable]
    internal sealed class CreateDefaultIndexAsync : FSharpFunc<Unit, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>>
    {
      public Vallavan.Workspace.WorkspaceSourceRef sourceRef;

      public Serilog.ILogger logger;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CreateDefaultIndexAsync(Vallavan.Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger)
      {
        this.sourceRef = sourceRef;
        this.logger = logger;
      }

      public override FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> Invoke(Unit unitVar)
      {
        // Each null passes None for one optional argument of CreateDefaultAsync.
        var create = Vallavan.Index.WorkspaceSymbolIndexHelper.CreateDefaultAsync(this.sourceRef, this.logger, null, null, null, null, null);

        FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex>> binder = UsingStartupAgent.Instance;

        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindIndexToStartup(create, binder));
      }
    }

    /// <summary>
    /// Immediate return for the temp chain; it delivers the already-built TempWorkspaceSymbolIndex
    /// to the continuation.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTempIndexAsync : FSharpFunc<AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Vallavan.Index.TempWorkspaceSymbolIndex value;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnTempIndexAsync(Vallavan.Index.TempWorkspaceSymbolIndex value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex> ctxt)
      {
        return AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex>.Success(ctxt, this.value);
      }
    }

    /// <summary>
    /// Runs once Completion yields the index and pairs that index with the captured cache helper,
    /// so the caller receives both together.
    /// </summary>
    [Serializable]
    internal sealed class WrapWithTempCache : FSharpFunc<Vallavan.Index.WorkspaceSymbolIndex, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>>
    {
      public Vallavan.Workspace.TempPackageCacheHelper cacheHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal WrapWithTempCache(Vallavan.Workspace.TempPackageCacheHelper cacheHelper)
      {
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex> Invoke(Vallavan.Index.WorkspaceSymbolIndex symbolIndex)
      {
        var tuple = new Vallavan.Index.TempWorkspaceSymbolIndex(symbolIndex, this.cacheHelper);

        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.ReturnTempIndexAsync(tuple));
      }
    }

    [Serializable]
    internal sealed class BindTempIndex : FSharpFunc<AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Vallavan.Index.WorkspaceSymbolIndex, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindTempIndex(FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> computation, FSharpFunc<Vallavan.Index.WorkspaceSymbolIndex, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Runs after StartAsync finishes. The local named binder is the awaited Completion
    /// computation, and binder2 is the wrapping continuation that follows it.
    /// </summary>
    [Serializable]
    internal sealed class AwaitTempIndex : FSharpFunc<Unit, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>>
    {
      public Vallavan.Index.IWorkspaceStartupAgent indexHelper;

      public Vallavan.Workspace.TempPackageCacheHelper cacheHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AwaitTempIndex(Vallavan.Index.IWorkspaceStartupAgent indexHelper, Vallavan.Workspace.TempPackageCacheHelper cacheHelper)
      {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex> Invoke(Unit _arg8)
      {
        FSharpAsync<Vallavan.Index.WorkspaceSymbolIndex> binder = FSharpAsync.AwaitTask(this.indexHelper.Completion);

        FSharpFunc<Vallavan.Index.WorkspaceSymbolIndex, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder2 = new WorkspaceIndexFactories.WrapWithTempCache(this.cacheHelper);

        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindTempIndex(binder, binder2));
      }
    }

    /// <summary>
    /// Orders StartAsync before AwaitTempIndex within the temp chain.
    /// </summary>
    [Serializable]
    internal sealed class BindTempIndexCompletion : FSharpFunc<AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindTempIndexCompletion(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body of the single use in the temp chain. Unlike the default chain, nothing scopes the cache
    /// helper, so it is not disposed here and reaches the caller inside TempWorkspaceSymbolIndex.
    /// </summary>
    [Serializable]
    internal sealed class StartTempIndex : FSharpFunc<Vallavan.Index.IWorkspaceStartupAgent, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>>
    {
      public Vallavan.Index.IWorkspaceStartupAgent indexHelper;

      public Vallavan.Workspace.TempPackageCacheHelper cacheHelper;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StartTempIndex(Vallavan.Index.IWorkspaceStartupAgent indexHelper, Vallavan.Workspace.TempPackageCacheHelper cacheHelper)
      {
        this.indexHelper = indexHelper;
        this.cacheHelper = cacheHelper;
      }

      public override FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex> Invoke(Vallavan.Index.IWorkspaceStartupAgent _arg7)
      {
        var start = this.indexHelper.StartAsync();

        var binder = new WorkspaceIndexFactories.AwaitTempIndex(this.indexHelper, this.cacheHelper);

        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindTempIndexCompletion(start, binder));
      }
    }

    /// <summary>
    /// Scopes only the index helper, which is disposed after the wrapped index has been produced,
    /// while the cache helper passes through untouched.
    /// </summary>
    [Serializable]
    internal sealed class UsingStartupAgentTemp : FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal UsingStartupAgentTemp()
      {
      }

      public override FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex> Invoke(Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper> _arg6)
      {
        var indexHelper = _arg6.Item1;

        var cacheHelper = _arg6.Item2;

        return DefaultAsyncBuilder.Using(indexHelper, new WorkspaceIndexFactories.StartTempIndex(indexHelper, cacheHelper));
      }

      internal static readonly UsingStartupAgentTemp Instance = new UsingStartupAgentTemp();
    }

    /// <summary>
    /// Runs CreateDefaultAsync and then hands its pair to UsingStartupAgentTemp.
    /// </summary>
    [Serializable]
    internal sealed class BindTempIndexToStartup : FSharpFunc<AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex>, AsyncReturn>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> computation;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindTempIndexToStartup(FSharpAsync<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>> computation, FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Vallavan.Index.TempWorkspaceSymbolIndex> ctxt)
      {
        return AsyncPrimitives.Bind(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Variant that forwards keepObjectsInMemory and returns the index together with its cache
    /// helper; this chain does not dispose the cache helper.
    /// </summary>
    [Serializable]
    internal sealed class CreateTempIndexAsync : FSharpFunc<Unit, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>>
    {
      public Vallavan.Workspace.WorkspaceSourceRef sourceRef;

      public Serilog.ILogger logger;

      public FSharpOption<bool> keepObjectsInMemory;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CreateTempIndexAsync(Vallavan.Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger, FSharpOption<bool> keepObjectsInMemory)
      {
        this.sourceRef = sourceRef;
        this.logger = logger;
        this.keepObjectsInMemory = keepObjectsInMemory;
      }

      public override FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex> Invoke(Unit unitVar)
      {
        // keepObjectsInMemory fills the third optional argument, and the other four stay None.
        var create = Vallavan.Index.WorkspaceSymbolIndexHelper.CreateDefaultAsync(this.sourceRef, this.logger, null, null, this.keepObjectsInMemory, null, null);

        FSharpFunc<Tuple<Vallavan.Index.IWorkspaceStartupAgent, Vallavan.Workspace.TempPackageCacheHelper>, FSharpAsync<Vallavan.Index.TempWorkspaceSymbolIndex>> binder = UsingStartupAgentTemp.Instance;

        // MakeAsync wraps the bind activation, so nothing after CreateDefaultAsync runs until the
        // returned async is started.
        return AsyncPrimitives.MakeAsync(new WorkspaceIndexFactories.BindTempIndexToStartup(create, binder));
      }
    }
  }
}
