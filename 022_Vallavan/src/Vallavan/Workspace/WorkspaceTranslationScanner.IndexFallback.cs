/*
 * Builds the F# async workflows that load translation-file metadata through an index and handle
 * failures around it. CachedMetadataLoader picks the path: metadata already held in the shared
 * `indexed` ref cell is returned as is. Otherwise loadMetadataSlow runs, SaveAndReloadMetadata
 * saves the result through SaveIndexAsync, and the same metadata is returned. TryWithLogging
 * routes index-save exceptions to LogIndexSaveFailureAsync, and TryWithIndexFallback routes a
 * failing computation's exception to HandleIndexLoadFailureAsync. RethrowStrictModeError rethrows
 * a captured exception only under LoadKind.MetadataStrict and otherwise completes with unit; the
 * other classes are small Bind, Delay and Success steps that hold their captured values in fields
 * set by their constructors.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

public static partial class WorkspaceTranslationScanner
{
    /// <summary>
    /// Runs `computation` and, if it throws, hands both the earlier exception and the new one to
    /// LogExceptionRecovery, which decides how the workflow recovers.
    /// </summary>
    internal sealed class ExceptionLoggingAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public ILogger logger;

        /// <summary>
        /// Exception captured before this step was built; it is passed alongside the exception
        /// raised by `computation`, so the log can relate both failures.
        /// </summary>
        public Exception ex;

        public FSharpAsync<Unit> computation;

        [DebuggerNonUserCode]
        internal ExceptionLoggingAsync(
            ILogger logger,
            Exception ex,
            FSharpAsync<Unit> computation)
        {
            this.logger = logger;
            this.ex = ex;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<Unit> ctxt)
        {
            // Under F# async try-with rules, a Some from LogExceptionRecovery makes that async
            // replace the failed computation, while None lets the new exception keep propagating.
            return AsyncPrimitives.TryWith<Unit>(
                ctxt,
                computation,
                FuncConvert.FromFunc<Exception, FSharpOption<FSharpAsync<Unit>>>(x => LogExceptionRecovery(
                    logger,
                    ex, x)));
        }
    }

    /// <summary>
    /// Failure step for a load: under strict metadata loading the captured exception ends the
    /// workflow; under any other LoadKind the workflow carries on with unit.
    /// </summary>
    internal sealed class RethrowStrictModeError : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public LoadKind loadKind;

        public Exception ex;

        [DebuggerNonUserCode]
        internal RethrowStrictModeError(LoadKind loadKind, Exception ex)
        {
            this.loadKind = loadKind;
            this.ex = ex;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            LoadKind a = LoadKind.MetadataStrict;

            // LoadKind is compared through F# generic structural equality, so a LoadKind value
            // with equal contents matches, not only the same instance.
            if (loadKind.Equals(
                    a,
                    LanguagePrimitives.GenericEqualityComparer))
            {
                // The flag is set on the exception's Data before rethrowing, so code that catches
                // it further up can tell a strict-mode failure from others.
                ex.Data["IsStrictMode"] = true;
                // ExceptionDispatchInfo keeps the exception's original stack trace; `throw ex`
                // would reset it to this line.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }

            // A completed unit async, so non-strict callers continue as if the failure had been
            // handled.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Ignores its unit argument and returns the same stored async on every call; F# asyncs start
    /// only when run, so each use runs that workflow afresh.
    /// </summary>
    internal sealed class PrecomputedUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public FSharpAsync<Unit> computation2;

        [DebuggerNonUserCode]
        internal PrecomputedUnitAsync(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 to completion, then calls part2 with unit and continues with the async it
    /// returns; if computation1 throws, part2 is never called.
    /// </summary>
    internal sealed class BindUnitAsync3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;

        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        [DebuggerNonUserCode]
        internal BindUnitAsync3(FSharpAsync<Unit> computation1,
            FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind(
                ctxt,
                computation1,
                part2);
        }
    }

    /// <summary>
    /// Exception filter that returns Some for every exception, so every load failure is treated as
    /// handled and the fallback's outcome becomes the result.
    /// </summary>
    internal sealed class IndexFallbackHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
        public IFileProvider fileProvider;

        public LoadKind loadKind;

        public LocationKind locationKind;

        public ILogger logger;

        public FileName indexFileName;

        [DebuggerNonUserCode]
        internal IndexFallbackHandler(IFileProvider fileProvider,
            LoadKind loadKind,
            LocationKind locationKind,
            ILogger logger,
            FileName indexFileName)
        {
            this.fileProvider = fileProvider;
            this.loadKind = loadKind;
            this.locationKind = locationKind;
            this.logger = logger;
            this.indexFileName = indexFileName;
        }

        public override FSharpOption<
            FSharpAsync<Unit>
        > Invoke(Exception x)
        {
            // The fallback async is built only when an exception arrives.
            // HandleIndexLoadFailureAsync takes its arguments in a different order from this
            // constructor, so keep the order when changing either.
            return FSharpOption<FSharpAsync<Unit>>.Some(HandleIndexLoadFailureAsync(
                logger,
                locationKind,
                loadKind,
                fileProvider,
                indexFileName,
                x));
        }
    }

    /// <summary>
    /// Runs `computation` inside an async try-with whose handler sends any exception to
    /// HandleIndexLoadFailureAsync with the captured provider, kinds, logger and index file name.
    /// </summary>
    internal sealed class TryWithIndexFallback : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public IFileProvider fileProvider;

        public LoadKind loadKind;

        public LocationKind locationKind;

        public ILogger logger;

        public FileName indexFileName;

        public FSharpAsync<Unit> computation;

        [DebuggerNonUserCode]
        internal TryWithIndexFallback(IFileProvider fileProvider,
            LoadKind loadKind,
            LocationKind locationKind,
            ILogger logger,
            FileName indexFileName,
            FSharpAsync<Unit> computation)
        {
            this.fileProvider = fileProvider;
            this.loadKind = loadKind;
            this.locationKind = locationKind;
            this.logger = logger;
            this.indexFileName = indexFileName;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<Unit> ctxt)
        {
            // A new handler is built on each invocation from the same captured fields, so repeated
            // runs share no handler state.
            return AsyncPrimitives.TryWith<Unit>(
                ctxt,
                computation,
                new IndexFallbackHandler(
                    fileProvider,
                    loadKind,
                    locationKind,
                    logger,
                    indexFileName));
        }
    }

    /// <summary>
    /// Completes an async activation with unit. It is stateless, so the single static Instance is
    /// shared.
    /// </summary>
    internal sealed class ReturnUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal ReturnUnitActivation()
        {
        }

        public override AsyncReturn Invoke(
            AsyncActivation<Unit> ctxt)
        {
            // F# represents the unit value as null, so null is the unit result here.
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly ReturnUnitActivation Instance = new ReturnUnitActivation();
    }

    /// <summary>
    /// Returns an async that succeeds with unit at once; it is used as the continuation after the
    /// index save.
    /// </summary>
    internal sealed class ReturnUnitAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [DebuggerNonUserCode]
        internal ReturnUnitAsyncFunc()
        {
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg9)
        {
            return AsyncPrimitives.MakeAsync<Unit>(
                ReturnUnitActivation.Instance);
        }

        internal static readonly ReturnUnitAsyncFunc Instance = new ReturnUnitAsyncFunc();
    }

    /// <summary>
    /// Runs `computation`, then passes its unit result to `binder` and continues with the async the
    /// binder returns.
    /// </summary>
    internal sealed class BindUnitWithBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;

        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [DebuggerNonUserCode]
        internal BindUnitWithBinder(FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind(
                ctxt,
                computation,
                binder);
        }
    }

    /// <summary>
    /// Body of a delayed index save: Delay calls Invoke only when the workflow starts, so
    /// SaveIndexAsync is not even called until then.
    /// </summary>
    internal sealed class SaveIndexDelayed : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public IFileProvider fileProvider;

        public LocationKind locationKind;

        public TranslationFileMetadata metadata;

        [DebuggerNonUserCode]
        internal SaveIndexDelayed(IFileProvider fileProvider, LocationKind locationKind,
            TranslationFileMetadata metadata)
        {
            this.fileProvider = fileProvider;
            this.locationKind = locationKind;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(
            Unit unitVar)
        {

            // SaveIndexAsync takes metadata before locationKind, which is the reverse of this
            // class's constructor order.
            FSharpAsync<Unit> a = WorkspaceTranslationScanner.SaveIndexAsync(
                fileProvider,
                metadata,
                locationKind);

            FSharpFunc<Unit, FSharpAsync<Unit>> b = ReturnUnitAsyncFunc.Instance;

            // The save is bound to a unit return; if the save throws, the bind is skipped and the
            // exception reaches the enclosing TryWithLogging.
            return AsyncPrimitives.MakeAsync<Unit>(
                new BindUnitWithBinder(
                    a,
                    b));
        }
    }

    /// <summary>
    /// Handler used around the index save; any exception is passed to LogIndexSaveFailureAsync with the logger.
    /// </summary>
    internal sealed class LogExceptionHandler : FSharpFunc<
        Exception, FSharpOption<FSharpAsync<Unit>>>
    {
        public ILogger logger;

        [DebuggerNonUserCode]
        internal LogExceptionHandler(ILogger logger)
        {
            this.logger = logger;
        }

        public override FSharpOption<FSharpAsync<Unit>> Invoke(
            Exception x)
        {
            return FSharpOption<FSharpAsync<Unit>>.Some(LogIndexSaveFailureAsync(logger, x));
        }
    }

    /// <summary>
    /// Runs `computation` in an async try-with whose LogExceptionHandler turns any exception into
    /// LogIndexSaveFailureAsync's async, so a failed save does not stop the metadata result from
    /// flowing on.
    /// </summary>
    internal sealed class TryWithLogging : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public ILogger logger;

        public FSharpAsync<Unit> computation;

        [DebuggerNonUserCode]
        internal TryWithLogging(ILogger logger, FSharpAsync<Unit> computation)
        {
            this.logger = logger;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.TryWith<Unit>(
                ctxt,
                computation,
                new LogExceptionHandler(logger));
        }
    }

    /// <summary>
    /// Completes an activation with the captured metadata as its result.
    /// </summary>
    internal sealed class MetadataSuccessRunner : FSharpFunc<
        AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public TranslationFileMetadata metadata;

        [DebuggerNonUserCode]
        internal MetadataSuccessRunner(TranslationFileMetadata metadata)
        {
            this.metadata = metadata;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncActivation<TranslationFileMetadata>.Success(
                ctxt,
                metadata);
        }
    }

    /// <summary>
    /// Builds, on each call, an async that yields the captured metadata with no further work.
    /// </summary>
    internal sealed class MetadataAsyncFunc : FSharpFunc<
        Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public TranslationFileMetadata metadata;

        [DebuggerNonUserCode]
        internal MetadataAsyncFunc(TranslationFileMetadata metadata)
        {
            this.metadata = metadata;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(
            Unit unitVar)
        {
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(
                new MetadataSuccessRunner(metadata));
        }
    }

    /// <summary>
    /// Ignores its unit argument and returns the stored metadata async unchanged.
    /// </summary>
    internal sealed class MetadataPrecomputedAsync : FSharpFunc<
        Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public FSharpAsync<TranslationFileMetadata> computation2;

        [DebuggerNonUserCode]
        internal MetadataPrecomputedAsync(FSharpAsync<TranslationFileMetadata> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(
            Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs the unit step computation1 first, then continues with part2's async; the metadata
    /// result is therefore produced only after that step finishes.
    /// </summary>
    internal sealed class BindMetadataAsync : FSharpFunc<
        AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;

        public FSharpFunc<
            Unit, FSharpAsync<TranslationFileMetadata>> part2;

        [DebuggerNonUserCode]
        internal BindMetadataAsync(
            FSharpAsync<Unit> computation1,
            FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind(
                ctxt,
                computation1,
                part2);
        }
    }

    /// <summary>
    /// Continuation after the slow load: given loaded metadata, it saves it as index with failures
    /// logged, then yields the same metadata object.
    /// </summary>
    internal sealed class SaveAndReloadMetadata : FSharpFunc<
        TranslationFileMetadata, FSharpAsync<TranslationFileMetadata>>
    {
        public IFileProvider fileProvider;

        public LocationKind locationKind;

        public ILogger logger;

        [DebuggerNonUserCode]
        internal SaveAndReloadMetadata(IFileProvider fileProvider, LocationKind locationKind,
            ILogger logger)
        {
            this.fileProvider = fileProvider;
            this.locationKind = locationKind;
            this.logger = logger;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(
            TranslationFileMetadata metadata)
        {
            FSharpAsync<Unit> a;

            // Delay keeps SaveIndexAsync from being called until the wrapped save actually runs
            // inside the try-with below.
            FSharpAsync<Unit> b = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                new SaveIndexDelayed(
                    fileProvider,
                    locationKind,
                    metadata));

            // Wrapping the save in TryWithLogging means a save exception is logged instead of
            // failing the whole load.
            a = AsyncPrimitives.MakeAsync<Unit>(
                new TryWithLogging(
                    logger,
                    b));

            // Example trace: the slow load yields metadata M, SaveIndexAsync throws,
            // LogIndexSaveFailureAsync handles it, and the workflow still yields M through this
            // step.
            FSharpAsync<TranslationFileMetadata> c = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(
                new MetadataAsyncFunc(
                    metadata));

            FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> d = new MetadataPrecomputedAsync(
                    c);

            // The save step runs to completion before the metadata is returned.
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(
                new BindMetadataAsync(a, d));
        }
    }

    /// <summary>
    /// Binds the slow metadata load to `binder`; if the slow load throws, the binder is not called
    /// and no index save is attempted.
    /// </summary>
    internal sealed class BindSlowMetadataLoad : FSharpFunc<
        AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<TranslationFileMetadata> loadMetadataSlow;

        public FSharpFunc<
            TranslationFileMetadata, FSharpAsync<TranslationFileMetadata>> binder;

        [DebuggerNonUserCode]
        internal BindSlowMetadataLoad(
            FSharpAsync<TranslationFileMetadata> loadMetadataSlow,
            FSharpFunc<
                TranslationFileMetadata,
                FSharpAsync<TranslationFileMetadata>> binder)
        {
            this.loadMetadataSlow = loadMetadataSlow;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind(
                ctxt,
                loadMetadataSlow,
                binder);
        }
    }

    /// <summary>
    /// Completes an activation with metadata read from the index.
    /// </summary>
    internal sealed class IndexedMetadataSuccess : FSharpFunc<
        AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public TranslationFileMetadata indexedMetadata;

        [DebuggerNonUserCode]
        internal IndexedMetadataSuccess(TranslationFileMetadata indexedMetadata)
        {
            this.indexedMetadata = indexedMetadata;
        }

        public override AsyncReturn Invoke(
            AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncActivation<TranslationFileMetadata>.Success(
                ctxt,
                indexedMetadata);
        }
    }

    /// <summary>
    /// Chooses between indexed metadata and a slow load with index save, deciding at the moment the
    /// delayed workflow starts.
    /// </summary>
    internal sealed class CachedMetadataLoader : FSharpFunc<
        Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public IFileProvider fileProvider;

        public LocationKind locationKind;

        public ILogger logger;

        public FSharpAsync<
            TranslationFileMetadata
        > loadMetadataSlow;

        /// <summary>
        /// Ref cell shared with the code that built this closure; a Some holds metadata already
        /// taken from the index, None means none is available.
        /// </summary>
        public FSharpRef<FSharpOption<TranslationFileMetadata>> indexed;

        [DebuggerNonUserCode]
        internal CachedMetadataLoader(
            IFileProvider fileProvider,
            LocationKind locationKind,
            ILogger logger,
            FSharpAsync<TranslationFileMetadata> loadMetadataSlow,
            FSharpRef<FSharpOption<TranslationFileMetadata>> indexed)
        {
            this.fileProvider = fileProvider;
            this.locationKind = locationKind;
            this.logger = logger;
            this.loadMetadataSlow = loadMetadataSlow;
            this.indexed = indexed;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(
            Unit unitVar)
        {

            // The cell is read when Invoke runs, not at construction, so a value stored before the
            // workflow starts is still seen.
            FSharpOption<TranslationFileMetadata> a = indexed.contents;

            FSharpFunc<TranslationFileMetadata, FSharpAsync<
                TranslationFileMetadata
            >> b;

            // F# encodes None as null, so a non-null option means Some and the fast path applies.
            if (a != null)
            {
                FSharpOption<TranslationFileMetadata> c = a;

                TranslationFileMetadata d = c.Value;

                // Fast path: the indexed metadata is returned directly, with no slow load and no
                // index save.
                return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(
                    new IndexedMetadataSuccess(d));
            }
            else
            {
                // Slow path: the binder built here saves whatever loadMetadataSlow produces before
                // returning it.
                b = new SaveAndReloadMetadata(
                    fileProvider,
                    locationKind,
                    logger);

                return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(
                    new BindSlowMetadataLoad(loadMetadataSlow, b));
            }
        }
    }

    internal sealed partial class DeferredComputation : FSharpFunc<
        Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public FSharpAsync<TranslationFileMetadata> computation2;
    }
}
