/*
 * Extracts a package's zip archive into a target directory as an F# async workflow, built from
 * small function objects that each capture the arguments and hand them on to the next step. The
 * stream path starts a telemetry activity and opens the archive. If opening fails, it records the
 * error and throws; otherwise it extracts and disposes the archive afterwards. The archive path
 * starts its own activity, reports the entry count through the progress callback, then runs the
 * extraction while a one-second timer logs progress. The progress index is shared between the
 * timer's reporter and the extraction workflow, while the symbol-file flag goes to the workflow
 * only.
 */
namespace Vallavan.Workspace
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using Serilog;
    using Vallavan.Basis;
    using FilePath = Vallavan.FileSystem.FilePath;
    using FilePathPattern = Vallavan.FileSystem.FilePathPattern;
    using IFileProvider = Vallavan.FileSystem.IFileProvider;

    public static partial class Packages
    {
        internal sealed partial class ExtractionTimerCallback : FSharpFunc<Timer, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captures everything the extraction workflow needs. The two references arrive already
            /// created by PackageExtractionStart, so the timer's reporter and the workflow read and
            /// write the same progress index.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExtractionTimerCallback(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FSharpRef<ProgressIndex> packageExtractionProgress, FSharpRef<bool> symbolFileWritten, int total)
            {
                this.packageArchive = packageArchive;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.showMyCode = showMyCode;
                this.progress = progress;
                this.logger = logger;
                this.packageExtractionProgress = packageExtractionProgress;
                this.symbolFileWritten = symbolFileWritten;
                this.total = total;
            }

            /// <summary>
            /// Runs once the timer is inside its Using scope; the timer argument itself is not used
            /// here. It reads the cancellation token of the running async and binds it into
            /// PackageExtractionWorkflow, so the extraction sees the same cancellation as its
            /// caller.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Timer timer)
            {
                FSharpAsync<CancellationToken> cancellationToken = FSharpAsync.CancellationToken;
                FSharpFunc<CancellationToken, FSharpAsync<Unit>> workflow = new PackageExtractionWorkflow(packageArchive, targetFileProvider, targetDirectory, showMyCode, progress, logger, packageExtractionProgress, symbolFileWritten, total);
                return AsyncPrimitives.MakeAsync(new CancellationTokenBind(cancellationToken, workflow));
            }
        }

        /// <summary>
        /// Second stage of archive extraction, run only after the start status has been reported.
        /// It creates the per-extraction state and the periodic progress timer.
        /// </summary>
        [Serializable]
        internal sealed class PackageExtractionStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public ZipArchive packageArchive;
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public bool showMyCode;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            /// <summary>
            /// Stores the arguments unchanged; nothing runs until Invoke.
            /// </summary>
            [DebuggerNonUserCode]
            internal PackageExtractionStart(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.packageArchive = packageArchive;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.showMyCode = showMyCode;
                this.progress = progress;
                this.logger = logger;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The index starts at zero with the entry count as its upper bound. For an archive
                // with 250 entries this is ProgressIndex(0, ValueSome 250u). Entries.Count is
                // never negative, so the uint cast keeps the value.
                FSharpRef<ProgressIndex> extractionProgress;
                uint entryCount = (uint)packageArchive.Entries.Count;
                extractionProgress = new FSharpRef<ProgressIndex>(new ProgressIndex(0, FSharpValueOption<uint>.NewValueSome(entryCount)));

                // Starts false for each extraction and is handed only to the workflow, not to the
                // timer's reporter.
                FSharpRef<bool> symbolFileWritten = new FSharpRef<bool>(false);
                // The same entry count as an int, used for the log message, the reporter and the
                // workflow.
                int total = packageArchive.Entries.Count;

                logger.Information("Starting to extract package contents from package with {total} files.", total);

                // The timer first fires after 1000 ms and then every 1000 ms, calling
                // ProgressReporter2 with the shared progress index. Wrapping it in Using disposes
                // the timer when extraction ends, normally or by exception, which stops further
                // progress logs.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                        new Timer(new TimerCallback(new ProgressReporter2(logger, extractionProgress, total).Invoke), null, 1000, 1000),
                    new ExtractionTimerCallback(packageArchive, targetFileProvider, targetDirectory, showMyCode, progress, logger, extractionProgress, symbolFileWritten, total));
            }
        }

        /// <summary>
        /// Async step that runs computation and then passes its unit result to binder. On the
        /// archive path it makes the start-status report finish before extraction begins.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind runs computation first; if it throws or is cancelled, binder is never
                // called.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body run inside the archive telemetry activity; the activity itself is not used here.
        /// </summary>
        [Serializable]
        internal sealed class ExtractArchiveActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public ZipArchive packageArchive;
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public bool showMyCode;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            /// <summary>
            /// Stores the arguments unchanged for Invoke.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExtractArchiveActivity(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.packageArchive = packageArchive;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.showMyCode = showMyCode;
                this.progress = progress;
                this.logger = logger;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // Reports ExtractingPackageFiles with the archive's entry count before any file is
                // written. The bind below guarantees this report completes before
                // PackageExtractionStart runs.
                FSharpAsync<Unit> reportStart = progress.Invoke(PackageCachingStatus.NewExtractingPackageFiles(packageArchive.Entries.Count));
                FSharpFunc<Unit, FSharpAsync<Unit>> extraction = new PackageExtractionStart(packageArchive, targetFileProvider, targetDirectory, showMyCode, progress, logger);
                return AsyncPrimitives.MakeAsync(new AsyncBindComputation(reportStart, extraction));
            }
        }

        /// <summary>
        /// Entry point of archive extraction when invoked with unit.
        /// </summary>
        [Serializable]
        internal sealed class ExtractArchiveWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public ZipArchive packageArchive;
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public bool showMyCode;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            /// <summary>
            /// Stores the arguments unchanged; no activity is started until Invoke.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExtractArchiveWorkflow(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.packageArchive = packageArchive;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.showMyCode = showMyCode;
                this.progress = progress;
                this.logger = logger;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The Using scope disposes the started activity when the whole extraction finishes
                // or fails, so the activity covers the timer and all file writes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("Packages.ExtractPackageArchiveAsync"), new ExtractArchiveActivity(packageArchive, targetFileProvider, targetDirectory, showMyCode, progress, logger));
            }
        }

        /// <summary>
        /// Async step that succeeds at once. It captures nothing, so a single shared instance
        /// serves every use.
        /// </summary>
        [Serializable]
        internal sealed class CompletedAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompletedAsyncStep()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Unit is represented by null, so this completes the continuation with the unit
                // value.
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// Shared instance; the step holds no state, so reuse across calls is harmless.
            /// </summary>
            internal static readonly CompletedAsyncStep Instance = new CompletedAsyncStep();
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns the already-completed step. It
        /// gives the stream path a plain unit result after extraction.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnitAsync()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Builds a new async around the shared completed step on each call.
                return AsyncPrimitives.MakeAsync(CompletedAsyncStep.Instance);
            }

            internal static readonly ReturnUnitAsync Instance = new ReturnUnitAsync();
        }

        /// <summary>
        /// Same bind shape as AsyncBindComputation, used here to chain extraction with
        /// ReturnUnitAsync.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Runs inside the Using scope that owns the opened archive, so the archive stays open for
        /// the whole extraction and is disposed after it.
        /// </summary>
        [Serializable]
        internal sealed class ExtractArchiveContinuation : FSharpFunc<ZipArchive, FSharpAsync<Unit>>
        {
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public ZipArchive packageArchive;

            [DebuggerNonUserCode]
            internal ExtractArchiveContinuation(IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, ZipArchive packageArchive)
            {
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.progress = progress;
                this.logger = logger;
                this.packageArchive = packageArchive;
            }

            /// <summary>
            /// The archive argument and the packageArchive field are the same object, both set by
            /// OpenArchiveResultHandler, and extraction reads the field. showMyCode is always
            /// passed as true on this stream path.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(ZipArchive archive)
            {
                FSharpAsync<Unit> extraction = ExtractPackageArchiveAsync(packageArchive, targetFileProvider, targetDirectory, true, progress, logger);
                FSharpFunc<Unit, FSharpAsync<Unit>> done = ReturnUnitAsync.Instance;
                return AsyncPrimitives.MakeAsync(new AsyncBindStep(extraction, done));
            }
        }

        /// <summary>
        /// Chooses the stream path's next step after trying to open the archive: success extracts,
        /// failure raises.
        /// </summary>
        [Serializable]
        internal sealed class OpenArchiveResultHandler : FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>>
        {
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public Activity activity;

            [DebuggerNonUserCode]
            internal OpenArchiveResultHandler(IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, Activity activity)
            {
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.progress = progress;
                this.logger = logger;
                this.activity = activity;
            }

            /// <summary>
            /// The activity is held so a failed open can be recorded on the telemetry span before
            /// the exception propagates.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<ZipArchive, Exception> openResult)
            {
                ZipArchive archive;

                // On error the empty branch falls through to the code after the if, which records
                // and throws. On success the method returns from the else branch, so the error
                // code is never reached.
                if (openResult.IsError)
                {
                }
                else
                {
                    archive = openResult.ResultValue;
                    // Using disposes the archive after extraction completes or throws, so the
                    // archive is never left open on either outcome.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                        archive, new ExtractArchiveContinuation(targetFileProvider, targetDirectory, progress, logger, archive));
                }

                Exception error = openResult.ErrorValue;
                // Marks the activity as failed with the original exception before throwing, so the
                // span carries the cause even though the caller sees a new exception.
                OpenTelemetryExtensions.SetError(activity, error);
                // Wraps the original exception as the inner exception, giving callers one fixed
                // message while keeping the underlying cause.
                throw new Exception("Could not open package archive.", error);
            }
        }

        /// <summary>
        /// Bind step for the open result. It runs the open computation and hands its Result to
        /// OpenArchiveResultHandler.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<ZipArchive, Exception>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindResult(FSharpAsync<FSharpResult<ZipArchive, Exception>> computation, FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body run inside the stream telemetry activity. It passes the activity on so a failed
        /// open can be recorded on it.
        /// </summary>
        [Serializable]
        internal sealed class ExtractPackageStreamActivity : FSharpFunc<Activity, FSharpAsync<Unit>>
        {
            public Stream packageStream;
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal ExtractPackageStreamActivity(Stream packageStream, IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.packageStream = packageStream;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.progress = progress;
                this.logger = logger;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // Opening yields a Result, so a failure arrives as a value the handler can record
                // on the activity rather than skipping it.
                FSharpAsync<FSharpResult<ZipArchive, Exception>> openArchive = OpenPackageAsync(packageStream, progress);
                FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<Unit>> handler = new OpenArchiveResultHandler(targetFileProvider, targetDirectory, progress, logger, activity);
                // The handler runs only after the open computation produces its Result.
                return AsyncPrimitives.MakeAsync(new AsyncBindResult(openArchive, handler));
            }
        }

        /// <summary>
        /// Entry point of stream extraction when invoked with unit.
        /// </summary>
        [Serializable]
        internal sealed class ExtractPackageStreamStart : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Stream packageStream;
            public IFileProvider targetFileProvider;
            public FilePath targetDirectory;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal ExtractPackageStreamStart(Stream packageStream, IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.packageStream = packageStream;
                this.targetFileProvider = targetFileProvider;
                this.targetDirectory = targetDirectory;
                this.progress = progress;
                this.logger = logger;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Starts the ExtractPackageStreamAsync activity and disposes it when the whole
                // stream workflow ends, including the archive's disposal and any raised error.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("Packages.ExtractPackageStreamAsync"), new ExtractPackageStreamActivity(packageStream, targetFileProvider, targetDirectory, progress, logger));
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class CommitFilePathSequence : GeneratedSequenceBase<FilePath>
        {
            /// <summary>
            /// State of a lazily produced sequence of FilePath values. It holds the cache provider
            /// and commit-file pattern it works from, an activity, two enumerators, a state number
            /// and the current item.
            /// </summary>
            public IFileProvider cacheProvider;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Activity matchValue;

            public FilePathPattern commitFilePattern;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<FilePath> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<FilePath> enum0;

            /// <summary>
            /// Holds the position the sequence resumes from on its next step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            /// <summary>
            /// The value most recently produced by the sequence.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FilePath current;

            /// <summary>
            /// Sets every field from its arguments; nothing is derived or checked here.
            /// </summary>
            public CommitFilePathSequence(IFileProvider cacheProvider, Activity matchValue, FilePathPattern commitFilePattern, IEnumerator<FilePath> @enum, IEnumerator<FilePath> enum0, int state, FilePath current)
            {
                this.cacheProvider = cacheProvider;
                this.matchValue = matchValue;
                this.commitFilePattern = commitFilePattern;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.state = state;
                this.current = current;
            }
        }
    }
}
