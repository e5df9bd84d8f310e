/*
 * Builds two chains of F# async steps as hand-written FSharpFunc closures, each holding its inputs
 * in public fields: the commit of a package cache, and the per-entry copy into the output. For the
 * commit, CommitSpecificPackageCacheRunner opens a tracing activity, CommitActivityBody tags it
 * and runs the commit steps under a try-with, and every exception goes to a recovery path that
 * ends by yielding false. For an entry, StreamCopier copies its stream, then SymbolStreamCloser
 * closes the output and may call SymbolReferenceWriter to partition the symbol reference file. A
 * shared FSharpRef<bool> limits that partitioning to one run per flag object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

public static partial class Packages {
    /// <summary>
    /// Runs computation1 in the caller's async context, then passes its unit result to part2, whose
    /// bool becomes the result of the whole step; CommitFailureContinuation uses it so recovery
    /// finishes before the final false is produced.
    /// </summary>
    [Serializable]
    internal sealed class BoolBindAfterUnit : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<bool>> part2;

        internal BoolBindAfterUnit(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<bool>> part2) {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) =>
            AsyncPrimitives.Bind<bool, Unit>(ctxt, computation1, part2);
    }

    /// cleans up after a failed commit and then yields false
    [Serializable]
    internal sealed class CommitFailureContinuation : FSharpFunc<Unit, FSharpAsync<bool>> {
        public CommitOptions options;
        public FileName commitFileName;
        public Exception ex;

        internal CommitFailureContinuation(CommitOptions options, FileName commitFileName, Exception ex) {
            this.options = options;
            this.commitFileName = commitFileName;
            this.ex = ex;
        }

        /// <summary>
        /// Both writeCommit and returnFalse are wrapped in Delay, so neither the commit file writer
        /// nor the false value runs when this method is called. CommitExceptionRecovery gets
        /// writeCommit together with the original exception and decides whether and when to run it.
        /// Only after recovery completes does the bind move on to returnFalse, so a handled failure
        /// reports false instead of rethrowing; an exception thrown by recovery itself still
        /// propagates through the bind.
        /// </summary>
        public override FSharpAsync<bool> Invoke(Unit _) {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            var writeCommit = builder.Delay<Unit>(new CommitFileWriter(options, commitFileName));
            var recovery = AsyncPrimitives.MakeAsync<Unit>(new CommitExceptionRecovery(options, commitFileName, ex, writeCommit));
            var returnFalse = builder.Delay<bool>(AsyncFalseFactory.FalseFactoryInstance);
            return AsyncPrimitives.MakeAsync<bool>(new BoolBindAfterUnit(recovery, new BoolDelayWrapper(returnFalse)));
        }
    }

    /// <summary>
    /// Behaves like BoolBindAfterUnit: binds a unit computation to a binder that produces the bool
    /// result of the step.
    /// </summary>
    [Serializable]
    internal sealed class BoolBindStep : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<bool>> binder;

        internal BoolBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<bool>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) =>
            AsyncPrimitives.Bind<bool, Unit>(ctxt, computation, binder);
    }

    /// <summary>
    /// Acts as the filter handed to AsyncPrimitives.TryWith. Because it returns Some for every
    /// exception, no exception type is excluded, and TryWith always continues with
    /// HandleCommitFailureAsync instead of propagating the failure.
    /// </summary>
    [Serializable]
    internal sealed class CommitExceptionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<bool>>> {
        public CommitOptions options;
        public Activity activity;
        public FileName commitFileName;

        internal CommitExceptionHandler(CommitOptions options, Activity activity, FileName commitFileName) {
            this.options = options;
            this.activity = activity;
            this.commitFileName = commitFileName;
        }

        public override FSharpOption<FSharpAsync<bool>> Invoke(Exception x) =>
            FSharpOption<FSharpAsync<bool>>.Some(HandleCommitFailureAsync(options, activity, commitFileName, x));
    }

    /// <summary>
    /// Runs the delayed commit steps under TryWith, so an exception raised anywhere in them,
    /// including inside later async binds, reaches CommitExceptionHandler. The handler is built on
    /// each invocation from the same options, activity and commit file name that the steps use.
    /// </summary>
    [Serializable]
    internal sealed class CommitTryWithBody : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
        public CommitOptions options;
        public Activity activity;
        public FileName commitFileName;
        public FSharpAsync<bool> computation;

        internal CommitTryWithBody(CommitOptions options, Activity activity, FileName commitFileName, FSharpAsync<bool> computation) {
            this.options = options;
            this.activity = activity;
            this.commitFileName = commitFileName;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) =>
            AsyncPrimitives.TryWith<bool>(ctxt, computation, new CommitExceptionHandler(options, activity, commitFileName));
    }

    [Serializable]
    internal sealed class CommitActivityBody : FSharpFunc<Activity, FSharpAsync<bool>> {
        public CommitOptions options;

        internal CommitActivityBody(CommitOptions options) {
            this.options = options;
        }

        /// <summary>
        /// Tags are attached before any commit work starts, so they are recorded even when the
        /// commit later fails.
        /// </summary>
        public override FSharpAsync<bool> Invoke(Activity activity) {
            var module = options.ManifestModule;
            OpenTelemetryExtensions.AddTag(activity, "entry_count", (object)options.Count);
            OpenTelemetryExtensions.AddTag(activity, "module.id", (object)module.Id);
            OpenTelemetryExtensions.AddTag(activity, "module.publisher", (object)module.Publisher);
            OpenTelemetryExtensions.AddTag(activity, "module.name", (object)module.Name);
            OpenTelemetryExtensions.AddTag(activity, "module.version", (object)module.Version);

            // The commit marker is TargetPath combined with ".prism-commit"; this one FileName
            // value goes to both the step builder and the exception handler, so the success path
            // and the failure path refer to the same file.
            var commitFileName = FileName.NewFile(options.TargetPath.Combine(new[] { ".prism-commit" }));
            var commit = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<bool>(new CommitStepBuilder(options, commitFileName));
            return AsyncPrimitives.MakeAsync<bool>(new CommitTryWithBody(options, activity, commitFileName, commit));
        }
    }

    /// <summary>
    /// Entry point of the commit chain. The activity is started when Invoke is called, and
    /// DefaultAsyncBuilder.Using disposes it once CommitActivityBody's async completes or fails, so
    /// the span covers recovery too. ActivitySource.StartActivity returns null when nothing listens
    /// to the source, and in that case null is what CommitActivityBody receives.
    /// </summary>
    [Serializable]
    internal sealed class CommitSpecificPackageCacheRunner : FSharpFunc<Unit, FSharpAsync<bool>> {
        public CommitOptions options;

        internal CommitSpecificPackageCacheRunner(CommitOptions options) {
            this.options = options;
        }

        public override FSharpAsync<bool> Invoke(Unit _) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, bool>(
                PrismTelemetry.activitySource.StartActivity("Packages.CommitSpecificPackageCache", ActivityKind.Internal),
                new CommitActivityBody(options)
            );
    }

    /// timer callback that logs extraction progress until it has completed
    [Serializable]
    internal sealed class ProgressReporter2 {
        public ILogger logger;
        /// <summary>
        /// Read again on every tick, so updates made through this same reference are seen without
        /// rebuilding the reporter.
        /// </summary>
        public FSharpRef<ProgressIndex> packageExtractionProgress;
        /// <summary>
        /// Passed unchanged to LogExtractionProgress as the total count.
        /// </summary>
        public int total;

        public ProgressReporter2(ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, int total) {
            this.logger = logger;
            this.packageExtractionProgress = packageExtractionProgress;
            this.total = total;
        }

        /// <summary>
        /// Has the shape of a timer callback that takes a state object, which is ignored here. Once
        /// HasCompleted is true, each later tick returns without logging.
        /// </summary>
        internal void Invoke(object delegateArg0) {
            if (packageExtractionProgress.Value.HasCompleted) return;
            LogExtractionProgress(logger, total, packageExtractionProgress, null);
        }
    }

    /// <summary>
    /// Completes at once with unit, which F# represents as null at run time. It holds no state, so
    /// one shared instance serves every caller.
    /// </summary>
    [Serializable]
    internal sealed class CompletedUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        internal CompletedUnitContinuation() {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncActivation<Unit>.Success(ctxt, null);

        internal static readonly CompletedUnitContinuation SuccessInstance = new CompletedUnitContinuation();
    }

    /// <summary>
    /// Produces an async that has already completed with unit; SymbolReferenceWriter puts it after
    /// PartitionObjectsAsync as the last step of its chain.
    /// </summary>
    [Serializable]
    internal sealed class UnitAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>> {
        internal UnitAsyncFactory() {
        }

        public override FSharpAsync<Unit> Invoke(Unit _) =>
            AsyncPrimitives.MakeAsync<Unit>(CompletedUnitContinuation.SuccessInstance);

        internal static readonly UnitAsyncFactory FactoryInstance = new UnitAsyncFactory();
    }

    /// <summary>
    /// Binds one unit computation to a unit binder; SymbolReferenceWriter uses it to chain the
    /// partition to UnitAsyncFactory.
    /// </summary>
    [Serializable]
    internal sealed class UnitBindSequence : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal UnitBindSequence(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// marks the symbol reference file as written and partitions it
    [Serializable]
    internal sealed class SymbolReferenceWriter : FSharpFunc<Unit, FSharpAsync<Unit>> {
        public IFileProvider targetFileProvider;
        public FilePath targetDirectory;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public ILogger logger;
        /// <summary>
        /// FSharpRef is a reference type, so every closure holding this same object sees the true
        /// stored below.
        /// </summary>
        public FSharpRef<bool> symbolFileWritten;

        internal SymbolReferenceWriter(IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FSharpRef<bool> symbolFileWritten) {
            this.targetFileProvider = targetFileProvider;
            this.targetDirectory = targetDirectory;
            this.progress = progress;
            this.logger = logger;
            this.symbolFileWritten = symbolFileWritten;
        }

        public override FSharpAsync<Unit> Invoke(Unit _) {
            // The flag is set before partitioning starts, so a later SymbolStreamCloser check on
            // the same reference sees true and does not start a second partition, even while this
            // one is still running or after it has failed.
            symbolFileWritten.Value = true;
            // Scopes the provider to targetDirectory; the same directory is also passed to
            // PartitionObjectsAsync.
            var provider = IFileProviderExtensions2.WithRoot(targetFileProvider, targetDirectory);
            var partition = PartitionObjectsAsync(provider, targetDirectory, "SymbolReference.json", true, progress, logger);
            return AsyncPrimitives.MakeAsync<Unit>(new UnitBindSequence(partition, UnitAsyncFactory.FactoryInstance));
        }
    }

    /// <summary>
    /// Same bind as UnitBindSequence; SymbolStreamCloser uses it so the output stream is disposed
    /// before SymbolReferenceWriter runs.
    /// </summary>
    [Serializable]
    internal sealed class UnitBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal UnitBindContinuation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// closes the output stream and partitions the symbol reference file the first time it is written
    [Serializable]
    internal sealed class SymbolStreamCloser : FSharpFunc<Unit, FSharpAsync<Unit>> {
        public IFileProvider targetFileProvider;
        public FilePath targetDirectory;
        public bool showMyCode;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public ILogger logger;
        public FSharpRef<bool> symbolFileWritten;
        public bool isSymbolReference;
        public Stream outstream;

        internal SymbolStreamCloser(IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FSharpRef<bool> symbolFileWritten, bool isSymbolReference, Stream outstream) {
            this.targetFileProvider = targetFileProvider;
            this.targetDirectory = targetDirectory;
            this.showMyCode = showMyCode;
            this.progress = progress;
            this.logger = logger;
            this.symbolFileWritten = symbolFileWritten;
            this.isSymbolReference = isSymbolReference;
            this.outstream = outstream;
        }

        public override FSharpAsync<Unit> Invoke(Unit _) {
            // All three conditions must hold: the flag is still false, this entry is the symbol
            // reference, and showMyCode is off. For example, with showMyCode true every call falls
            // through to Zero; with it false, the first symbol-reference entry starts the
            // partition, and a second one finds the flag set and does nothing.
            if (!symbolFileWritten.Value && isSymbolReference && !showMyCode) {
                // The output stream is disposed before partitioning starts, so the file has been
                // closed by the time PartitionObjectsAsync works on the directory.
                var closeOutStream = FSharpAsync.AwaitTask(outstream.DisposeAsync().AsTask());
                var writeSymbols = new SymbolReferenceWriter(targetFileProvider, targetDirectory, progress, logger, symbolFileWritten);
                return AsyncPrimitives.MakeAsync<Unit>(new UnitBindContinuation(closeOutStream, writeSymbols));
            }
            // Zero is an async that completes with unit and does no work, so the caller's bind
            // simply finishes.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Same bind again; StreamCopier uses it so SymbolStreamCloser starts only after the copy has
    /// finished.
    /// </summary>
    [Serializable]
    internal sealed class StreamCopyBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal StreamCopyBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
            AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
    }

    /// copies an entry's stream to the output file, then handles the symbol reference file
    [Serializable]
    internal sealed class StreamCopier : FSharpFunc<Stream, FSharpAsync<Unit>> {
        public IFileProvider targetFileProvider;
        public FilePath targetDirectory;
        public bool showMyCode;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public ILogger logger;
        public FSharpRef<bool> symbolFileWritten;
        public CancellationToken cancellationToken;
        public bool isSymbolReference;
        public Stream outstream;

        internal StreamCopier(IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FSharpRef<bool> symbolFileWritten, CancellationToken cancellationToken, bool isSymbolReference, Stream outstream) {
            this.targetFileProvider = targetFileProvider;
            this.targetDirectory = targetDirectory;
            this.showMyCode = showMyCode;
            this.progress = progress;
            this.logger = logger;
            this.symbolFileWritten = symbolFileWritten;
            this.cancellationToken = cancellationToken;
            this.isSymbolReference = isSymbolReference;
            this.outstream = outstream;
        }

        public override FSharpAsync<Unit> Invoke(Stream instream) {
            // Copies with a 4096-byte buffer and honours cancellationToken. If the token is
            // cancelled or the copy fails, the bind never reaches SymbolStreamCloser, so the
            // symbol flag stays unchanged and no partition starts.
            var copy = FSharpAsync.AwaitTask(instream.CopyToAsync(outstream, 4096, cancellationToken));
            // The closer gets the same outstream that the copy writes into, because it is the
            // closer that disposes the stream in the symbol-reference case.
            var closeStream = new SymbolStreamCloser(targetFileProvider, targetDirectory, showMyCode, progress, logger, symbolFileWritten, isSymbolReference, outstream);
            return AsyncPrimitives.MakeAsync<Unit>(new StreamCopyBind(copy, closeStream));
        }
    }

    [Serializable]
    internal sealed partial class PackageEntryWriter : FSharpFunc<Stream, FSharpAsync<Unit>> {
        public IFileProvider targetFileProvider;
        public FilePath targetDirectory;
        public bool showMyCode;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public ILogger logger;
        /// <summary>
        /// Holds the shared flag object itself, not a copy of its value.
        /// </summary>
        public FSharpRef<bool> symbolFileWritten;
        /// <summary>
        /// Token for work done on behalf of this entry; StreamCopier, which has a field of the same
        /// name, passes its token to CopyToAsync.
        /// </summary>
        public CancellationToken cancellationToken;
        /// <summary>
        /// Archive entry whose contents this writer handles.
        /// </summary>
        public ZipArchiveEntry entry;
        /// <summary>
        /// Marks whether this entry is the symbol reference file; in SymbolStreamCloser, a field of
        /// this name, checked together with showMyCode and the shared flag, decides whether
        /// partitioning runs.
        /// </summary>
        public bool isSymbolReference;

        internal PackageEntryWriter(IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FSharpRef<bool> symbolFileWritten, CancellationToken cancellationToken, ZipArchiveEntry entry, bool isSymbolReference) {
            this.targetFileProvider = targetFileProvider;
            this.targetDirectory = targetDirectory;
            this.showMyCode = showMyCode;
            this.progress = progress;
            this.logger = logger;
            this.symbolFileWritten = symbolFileWritten;
            this.cancellationToken = cancellationToken;
            this.entry = entry;
            this.isSymbolReference = isSymbolReference;
        }
    }
}
