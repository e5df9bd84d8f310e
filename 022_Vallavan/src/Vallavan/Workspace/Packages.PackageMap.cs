/*
 * Builds, asynchronously, a map from module id to (package path, module definition) for every
 * package file a file provider exposes, using small function objects chained with F# async
 * primitives. CreatePackageMapWorkflow opens a telemetry activity and runs CreatePackageMapBody,
 * which counts the matching package files and then loops over them with PackageFileVisitor. Each
 * visit reports progress, reads the package manifest through
 * ExtractPackageManifestFromAccessorAsync, and hands the result to PackageMapAdder, which records
 * a successful read and then advances and reports the progress counter. The map and that counter
 * are mutable state shared by every visit, and the async For loop runs the visits one after
 * another. Once the loop finishes, the filled map is the workflow's result.
 */
namespace Vallavan.Workspace
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;

  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;

  using Vallavan.Basis;
  using Vallavan.FileSystem;
  using Vallavan.SymbolReference.Parser;

  public static partial class Packages
  {
    internal sealed partial class DeferredSignedRead :
      FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
    {
      /// <summary>
      /// Wraps the signed-package read in a Using block, so the telemetry activity stays open for
      /// the whole read and is disposed when the read's async completes, whether it ends in Ok or
      /// Error.
      /// </summary>
      public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> Invoke(Unit unitVar) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(
          PrismTelemetry.activitySource.StartActivity("Packages.ExtractPackageManifestFromAccessorAsync", ActivityKind.Internal),
          new ReadSignedPackageTraced(packageAccessor, progress));
    }

    /// <summary>
    /// Completes at once with unit; one shared instance serves every caller because it holds no
    /// state.
    /// </summary>
    [Serializable]
    internal sealed class EmptyAsyncUnit : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      internal EmptyAsyncUnit()
      {
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

      internal static readonly EmptyAsyncUnit Instance = new EmptyAsyncUnit();
    }

    /// <summary>
    /// Status callback handed to the manifest extraction so that caching status updates are
    /// accepted and dropped.
    /// </summary>
    [Serializable]
    internal sealed class IgnoreStatusHandler : FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>>
    {
      internal IgnoreStatusHandler()
      {
      }

      /// <summary>
      /// Delay defers running the empty computation until the returned async is awaited, so the
      /// handler does no work when it is called.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(PackageCachingStatus _arg1) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(EmptyAsyncUnit.Instance);

      internal static readonly IgnoreStatusHandler Instance = new IgnoreStatusHandler();
    }

    /// <summary>
    /// Runs after a package has been read, so the reported value counts packages already finished
    /// rather than the one in progress.
    /// </summary>
    [Serializable]
    internal sealed class ProgressReporter : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public IProgress<Tuple<FilePath, ProgressIndex>> progress;

      /// <summary>
      /// The same ref cell is shared with PackageFileVisitor and PackageMapAdder for every package,
      /// so each update here is seen by all later visits.
      /// </summary>
      public FSharpRef<ProgressIndex> progressCounter;

      public FilePath packagePath;

      internal ProgressReporter(IProgress<Tuple<FilePath, ProgressIndex>> progress, FSharpRef<ProgressIndex> progressCounter, FilePath packagePath)
      {
        this.progress = progress;
        this.progressCounter = progressCounter;
        this.packagePath = packagePath;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // The counter is advanced before the report, so the listener receives the new value, not
        // the one PackageFileVisitor reported before the read.
        progressCounter.contents = progressCounter.contents.Increment;
        progress.Report(new Tuple<FilePath, ProgressIndex>(packagePath, progressCounter.contents));
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Second half of a sequence: it ignores the unit left by the first computation and yields the
    /// stored one.
    /// </summary>
    [Serializable]
    internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      internal ContinueWithComputation(FSharpAsync<Unit> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => computation2;
    }

    /// <summary>
    /// Runs computation1 to completion within the caller's activation, then passes its unit result
    /// to part2 and continues with the async that part2 returns.
    /// </summary>
    [Serializable]
    internal sealed class BindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      internal BindComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
    }

    /// <summary>
    /// Receives the outcome of one package's manifest read; it records successes and reports
    /// progress for every package, including packages whose read failed.
    /// </summary>
    [Serializable]
    internal sealed class PackageMapAdder :
      FSharpFunc<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>, FSharpAsync<Unit>>
    {
      public IProgress<Tuple<FilePath, ProgressIndex>> progress;

      public IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map;

      public FSharpRef<ProgressIndex> progressCounter;

      public FilePath packagePath;

      internal PackageMapAdder(
        IProgress<Tuple<FilePath, ProgressIndex>> progress,
        IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map,
        FSharpRef<ProgressIndex> progressCounter,
        FilePath packagePath)
      {
        this.progress = progress;
        this.map = map;
        this.progressCounter = progressCounter;
        this.packagePath = packagePath;
      }

      /// <summary>
      /// The map is updated right here, when the bound read delivers its result, so the entry
      /// exists before the progress report that follows.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception> result)
      {
        FSharpAsync<Unit> addition;
        if (result.IsOk)
        {
          var moduleDefinition = result.ResultValue.Item1;
          // The key is the module id taken from the manifest, and the value pairs it with the path
          // it was read from, so a lookup can find the module definition and the package file it
          // came from.
          map.Add(moduleDefinition.moduleId, new Tuple<FilePath, ModuleDefinition>(packagePath, moduleDefinition));
          addition = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
          // A failed read adds nothing and its exception goes no further; the only trace is that
          // the counter still moves past this package.
          addition = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        var reportProgress = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ProgressReporter(progress, progressCounter, packagePath));
        // Sequences the (already finished) map update before the progress report, so listeners see
        // the count rise only after the package is handled.
        return AsyncPrimitives.MakeAsync<Unit>(new BindComputation(addition, new ContinueWithComputation(reportProgress)));
      }
    }

    /// <summary>
    /// Awaits the manifest read, then passes its Ok or Error result to the binder, which decides
    /// what to record.
    /// </summary>
    [Serializable]
    internal sealed class BindManifestResult2 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>, FSharpAsync<Unit>> binder;

      internal BindManifestResult2(
        FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> computation,
        FSharpFunc<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>, FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
        AsyncPrimitives.Bind<Unit, FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(ctxt, computation, binder);
    }

    /// <summary>
    /// Loop body run once per package path by the async For loop.
    /// </summary>
    [Serializable]
    internal sealed class PackageFileVisitor : FSharpFunc<FilePath, FSharpAsync<Unit>>
    {
      public IFileProvider fileProvider;

      public IProgress<Tuple<FilePath, ProgressIndex>> progress;

      public IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map;

      public FSharpRef<ProgressIndex> progressCounter;

      internal PackageFileVisitor(
        IFileProvider fileProvider,
        IProgress<Tuple<FilePath, ProgressIndex>> progress,
        IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map,
        FSharpRef<ProgressIndex> progressCounter)
      {
        this.fileProvider = fileProvider;
        this.progress = progress;
        this.map = map;
        this.progressCounter = progressCounter;
      }

      public override FSharpAsync<Unit> Invoke(FilePath packagePath)
      {
        // Reports the counter's current value before the read, so a listener learns which package
        // is starting and how many have finished.
        progress.Report(new Tuple<FilePath, ProgressIndex>(packagePath, progressCounter.contents));
        IFileAccessor packageAccessor = new FileProviderFileAccessor(fileProvider, packagePath);
        // IgnoreStatusHandler discards caching status, so the only progress reported is the
        // per-package reports made here and in PackageMapAdder.
        var manifest = Packages.ExtractPackageManifestFromAccessorAsync(packageAccessor, IgnoreStatusHandler.Instance);
        var binder = new PackageMapAdder(progress, map, progressCounter, packagePath);
        // The returned async reads the manifest and then runs PackageMapAdder; nothing runs until
        // the loop awaits it.
        return AsyncPrimitives.MakeAsync<Unit>(new BindManifestResult2(manifest, binder));
      }
    }

    /// <summary>
    /// Finishes the activation by handing the map to the success continuation; it completes
    /// immediately and does no other work.
    /// </summary>
    [Serializable]
    internal sealed class MapSuccessReturn : FSharpFunc<AsyncActivation<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>, AsyncReturn>
    {
      public IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map;

      internal MapSuccessReturn(IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map)
      {
        this.map = map;
      }

      public override AsyncReturn Invoke(AsyncActivation<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> ctxt) =>
        AsyncActivation<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>.Success(ctxt, map);
    }

    /// <summary>
    /// Turns the already-built map into an async result once the package loop has finished filling
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class MapAsyncProvider : FSharpFunc<Unit, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>>
    {
      public IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map;

      internal MapAsyncProvider(IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map)
      {
        this.map = map;
      }

      public override FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> Invoke(Unit unitVar) =>
        AsyncPrimitives.MakeAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>(new MapSuccessReturn(map));
    }

    /// <summary>
    /// Ignores the unit left by the loop and returns the stored async that yields the map.
    /// </summary>
    [Serializable]
    internal sealed class MapComputationReturner : FSharpFunc<Unit, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> computation2;

      internal MapComputationReturner(FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> Invoke(Unit unitVar0) => computation2;
    }

    /// <summary>
    /// Runs the package loop first, then the step that returns the map, so the caller gets the map
    /// only after every package has been visited.
    /// </summary>
    [Serializable]
    internal sealed class BindMapResult : FSharpFunc<AsyncActivation<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>> part2;

      internal BindMapResult(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> ctxt) =>
        AsyncPrimitives.Bind<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>, Unit>(ctxt, computation1, part2);
    }

    [Serializable]
    internal sealed class CreatePackageMapBody : FSharpFunc<Activity, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>>
    {
      public IFileProvider fileProvider;

      public IProgress<Tuple<FilePath, ProgressIndex>> progress;

      internal CreatePackageMapBody(IFileProvider fileProvider, IProgress<Tuple<FilePath, ProgressIndex>> progress)
      {
        this.fileProvider = fileProvider;
        this.progress = progress;
      }

      /// <summary>
      /// The activity argument is not used; it exists only so that Using can dispose it after this
      /// body completes.
      /// </summary>
      public override FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> Invoke(Activity _arg41)
      {
        // Entries are keyed by Guid with default equality, so two packages that declare the same
        // module id land under the same key.
        IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> map =
          new MultiMap<Guid, Tuple<FilePath, ModuleDefinition>>(EqualityComparer<Guid>.Default);
        // This first enumeration only fixes the total count; the loop below starts its own
        // enumeration with the same root, depth and pattern.
        var packagePaths = SeqModule.ToList<FilePath>(
          IFileProviderExtensions.EnumerateMatchingFiles(
            fileProvider,
            FilePath.Empty,
            PathRecursionDepth.Bottom,
            WorkspaceFilePatterns.PackageFilePathPattern));
        var totalCount = (uint)packagePaths.Length;
        // Progress starts at zero with the total attached; for three package files it is
        // ProgressIndex(0, ValueSome 3). With no matching files the total is 0, the loop runs no
        // visits, and an empty map is returned.
        var progressCounter = new FSharpRef<ProgressIndex>(new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(totalCount)));
        // The async For loop awaits each visitor's computation before moving to the next path, so
        // updates to the map and counter happen strictly in sequence.
        var visitPackages = ExtraTopLevelOperators.DefaultAsyncBuilder.For<FilePath>(
          IFileProviderExtensions.EnumerateMatchingFiles(
            fileProvider,
            FilePath.Empty,
            PathRecursionDepth.Bottom,
            WorkspaceFilePatterns.PackageFilePathPattern),
          new PackageFileVisitor(fileProvider, progress, map, progressCounter));
        var returnMap = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>(new MapAsyncProvider(map));
        return AsyncPrimitives.MakeAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>(
          new BindMapResult(visitPackages, new MapComputationReturner(returnMap)));
      }
    }

    /// <summary>
    /// Entry workflow: it starts an activity named "Packages.CreatePackageMapAsync" and disposes it
    /// when the body's async finishes, so the activity spans the whole scan.
    /// </summary>
    [Serializable]
    internal sealed class CreatePackageMapWorkflow : FSharpFunc<Unit, FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>>
    {
      public IFileProvider fileProvider;

      public IProgress<Tuple<FilePath, ProgressIndex>> progress;

      internal CreatePackageMapWorkflow(IFileProvider fileProvider, IProgress<Tuple<FilePath, ProgressIndex>> progress)
      {
        this.fileProvider = fileProvider;
        this.progress = progress;
      }

      public override FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> Invoke(Unit unitVar) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>>(
          PrismTelemetry.activitySource.StartActivity("Packages.CreatePackageMapAsync", ActivityKind.Internal),
          new CreatePackageMapBody(fileProvider, progress));
    }

    /// <summary>
    /// Filter that keeps only symbol structures for which IsObject is true; it holds no state, so
    /// one instance is shared.
    /// </summary>
    [Serializable]
    internal sealed class ObjectSymbolPredicate : FSharpFunc<SymbolStructure, bool>
    {
      internal ObjectSymbolPredicate()
      {
      }

      public override bool Invoke(SymbolStructure x) => x.IsObject;

      internal static readonly ObjectSymbolPredicate Instance = new ObjectSymbolPredicate();
    }

    [Serializable]
    internal sealed partial class CharPredicate : FSharpFunc<char, bool>
    {
      internal CharPredicate()
      {
      }

      /// <summary>
      /// A character is safe in a file name when no file system rejects it: no control
      /// characters, no path separators, no drive colon, nothing the platform forbids.
      /// </summary>
      public override bool Invoke(char c) =>
        !char.IsControl(c) && c != '/' && c != '\\' && c != ':' && System.Array.IndexOf(System.IO.Path.GetInvalidFileNameChars(), c) < 0;

      /// <summary>
      /// Shared instance; the predicate holds no state, so every caller can reuse it.
      /// </summary>
      internal static readonly CharPredicate Instance = new CharPredicate();
    }
  }
}
