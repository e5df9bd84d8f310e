/*
 * Builds the asynchronous workflow that loads one XLIFF translation file into a
 * TranslationFileMetadata, with each step written as an FSharpFunc subclass that FSharp.Core's
 * AsyncPrimitives invoke. TraceTranslationLoad tags the tracing Activity with the request's
 * parameters. It then runs LoadTranslationFileAsync2 under a try/with whose handler passes
 * exceptions to HandleTranslationFileFailureAsync. LoadTranslationFileAsync2 either opens, parses
 * and wraps the file directly, or first tries to fill a shared ref cell from an index file and
 * then gives that cell and the slower index-metadata load to CachedMetadataLoader. Each Bind class
 * hands an activation context to AsyncPrimitives.Bind, which runs one computation and feeds its
 * result to the next continuation.
 */
namespace Vallavan.Workspace;

using System;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.IO;
using Serilog;
using Serilog.Context;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;
using System.Diagnostics;

public static partial class WorkspaceTranslationScanner
{
    internal sealed partial class DeferredComputation : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        /// <summary>
        /// Wraps an async that is already built so it can stand where a unit-taking continuation is
        /// required; Invoke ignores its argument and returns that same async on every call.
        /// </summary>
        internal DeferredComputation(FSharpAsync<TranslationFileMetadata> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 to completion, then continues with part2's async and completes ctxt with
    /// part2's result; if computation1 throws, Bind skips part2 and the exception goes to ctxt's
    /// exception path.
    /// </summary>
    [Serializable]
    internal sealed class BindComputationThenPart : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> part2;

        internal BindComputationThenPart(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, Unit>(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Completes the activation at once with a fixed metadata value; it is the last step after a
    /// document has been parsed.
    /// </summary>
    [Serializable]
    internal sealed class SucceededMetadata : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public TranslationFileMetadata result;

        internal SucceededMetadata(TranslationFileMetadata result)
        {
            this.result = result;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncActivation<TranslationFileMetadata>.Success(ctxt, result);
        }
    }

    /// <summary>
    /// Continuation after parsing that turns the parsed XliffDocument into metadata for the
    /// captured path and module.
    /// </summary>
    [Serializable]
    internal sealed class CreateMetadataFromDocument : FSharpFunc<XliffDocument, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public FilePath filePath;

        internal CreateMetadataFromDocument(Guid moduleId, FilePath filePath)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(XliffDocument doc)
        {
            // A parsed document is stored as the Ok case; CreateErrorMetadata uses the Error case
            // of the same result type for failures.
            TranslationFileMetadata metadata = new TranslationFileMetadata(filePath, moduleId, FSharpResult<XliffDocument, Exception>.NewOk(doc));
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new SucceededMetadata(metadata));
        }
    }

    /// <summary>
    /// Runs the parse computation and passes the parsed document to binder, which here is a
    /// CreateMetadataFromDocument.
    /// </summary>
    [Serializable]
    internal sealed class BindXliffDocument : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<XliffDocument> computation;
        public FSharpFunc<XliffDocument, FSharpAsync<TranslationFileMetadata>> binder;

        internal BindXliffDocument(FSharpAsync<XliffDocument> computation, FSharpFunc<XliffDocument, FSharpAsync<TranslationFileMetadata>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, XliffDocument>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Parses an open stream as XLIFF, restricted by the accepted source and target languages, and
    /// maps the resulting document to metadata.
    /// </summary>
    [Serializable]
    internal sealed class LoadDocumentFromStream : FSharpFunc<Stream, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public FilePath filePath;
        public AcceptedLanguages sources;
        public AcceptedLanguages targets;

        internal LoadDocumentFromStream(Guid moduleId, FilePath filePath, AcceptedLanguages sources, AcceptedLanguages targets)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
            this.sources = sources;
            this.targets = targets;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Stream stream)
        {
            FSharpAsync<XliffDocument> loadDocument = XliffDomParser.LoadDocumentFromStreamAsync(stream, sources, targets);
            FSharpFunc<XliffDocument, FSharpAsync<TranslationFileMetadata>> createMetadata = new CreateMetadataFromDocument(moduleId, filePath);
            // MakeAsync defers the bind until an activation runs it, so parsing happens only when
            // this async is started and only after the stream has been supplied.
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new BindXliffDocument(loadDocument, createMetadata));
        }
    }

    /// <summary>
    /// Owns the stream for the length of the parse. The builder's Using disposes it when the inner
    /// load completes or throws, so LoadDocumentFromStream must neither dispose the stream nor keep
    /// it past that point.
    /// </summary>
    [Serializable]
    internal sealed class UseTranslationStream : FSharpFunc<Stream, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public FilePath filePath;
        public AcceptedLanguages sources;
        public AcceptedLanguages targets;

        internal UseTranslationStream(Guid moduleId, FilePath filePath, AcceptedLanguages sources, AcceptedLanguages targets)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
            this.sources = sources;
            this.targets = targets;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Stream stream)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, TranslationFileMetadata>(stream, new LoadDocumentFromStream(moduleId, filePath, sources, targets));
        }
    }

    /// <summary>
    /// Runs the stream-opening async and passes the opened stream to binder, which here is
    /// UseTranslationStream. If opening throws, no stream reaches Using, and the exception goes
    /// straight to ctxt.
    /// </summary>
    [Serializable]
    internal sealed class BindStream : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<Stream> computation;
        public FSharpFunc<Stream, FSharpAsync<TranslationFileMetadata>> binder;

        internal BindStream(FSharpAsync<Stream> computation, FSharpFunc<Stream, FSharpAsync<TranslationFileMetadata>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, Stream>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Chooses between a direct parse and an index-assisted load. TraceTranslationLoad wraps it in
    /// Delay, so the choice and the building of the inner asyncs happen only when the traced
    /// workflow starts running.
    /// </summary>
    [Serializable]
    internal sealed class LoadTranslationFileAsync2 : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public IFileProvider fileProvider;
        public FilePath filePath;
        public LoadKind loadKind;
        public LocationKind locationKind;
        /// <summary>
        /// Consulted only on the non-full path; only the Use case leads to an index file being
        /// read.
        /// </summary>
        public IndexFileMode indexFileMode;
        public AcceptedLanguages sources;
        public AcceptedLanguages targets;
        public ILogger logger;

        internal LoadTranslationFileAsync2(Guid moduleId, IFileProvider fileProvider, FilePath filePath, LoadKind loadKind, LocationKind locationKind, IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger)
        {
            this.moduleId = moduleId;
            this.fileProvider = fileProvider;
            this.filePath = filePath;
            this.loadKind = loadKind;
            this.locationKind = locationKind;
            this.indexFileMode = indexFileMode;
            this.sources = sources;
            this.targets = targets;
            this.logger = logger;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar)
        {
            // Full loads skip the index entirely: they open the translation file, parse it and
            // wrap the document as an Ok result, with no shared cell and no index lookup.
            if (loadKind.IsFull)
            {
                // Chains open, Using, parse and wrap in that order. An exception at any step
                // propagates out to the try/with built in TryLoadWithHandler.
                FSharpAsync<Stream> openStream = OpenReadTranslationStreamAsync(fileProvider, filePath);
                FSharpFunc<Stream, FSharpAsync<TranslationFileMetadata>> useStream = new UseTranslationStream(moduleId, filePath, sources, targets);
                return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new BindStream(openStream, useStream));
            }

            // Built here but not started; it is only handed to CachedMetadataLoader, so whether
            // and when it runs is decided there.
            FSharpAsync<TranslationFileMetadata> slowLoad = LoadTranslationFileIndexMetadataAsync(fileProvider, filePath, sources, targets, moduleId);
            // Shared mutable cell that starts as None, since null is F#'s representation of None.
            // LoadIndexIntoRef receives it to write into, and CachedMetadataLoader receives the
            // same instance afterwards, which is why the index step is bound before the loader.
            FSharpRef<FSharpOption<TranslationFileMetadata>> cachedMetadata = new FSharpRef<FSharpOption<TranslationFileMetadata>>(null);

            FSharpAsync<Unit> loadIndex;
            // In any mode other than Use, or when no index file name is found for this path and
            // location kind, the index step is the builder's Zero. That step does nothing and
            // leaves the cell as None.
            if (indexFileMode.IsUse)
            {
                FSharpOption<FileName> indexFileName = TryGetIndexFileName(fileProvider, filePath, locationKind);
                if (indexFileName != null)
                {
                    FileName fileName = indexFileName.Value;
                    FSharpAsync<Unit> readIndex = LoadIndexIntoRef(moduleId, fileProvider, locationKind, logger, cachedMetadata, fileName);
                    // The index read is not bound directly. It goes through TryWithIndexFallback
                    // together with the index file name, load kind and logger, so that wrapper
                    // governs how a failing index read affects this load.
                    loadIndex = AsyncPrimitives.MakeAsync<Unit>(new TryWithIndexFallback(fileProvider, loadKind, locationKind, logger, fileName, readIndex));
                }
                else
                {
                    loadIndex = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
            else
            {
                loadIndex = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            // Delay means CachedMetadataLoader is invoked only when loadMetadata starts, which is
            // after loadIndex has finished. It therefore sees whatever the index step stored in
            // the cell, rather than the initial None.
            FSharpAsync<TranslationFileMetadata> loadMetadata = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(new CachedMetadataLoader(fileProvider, locationKind, logger, slowLoad, cachedMetadata));
            FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> continuation = new DeferredComputation(loadMetadata);
            // The result is to run loadIndex, then continue through DeferredComputation with
            // loadMetadata, whose result becomes this file's metadata.
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new BindComputationThenPart(loadIndex, continuation));
        }
    }

    /// <summary>
    /// Completes the activation with a prepared metadata value; CreateErrorMetadata uses it so that
    /// failure metadata is returned as an ordinary result.
    /// </summary>
    [Serializable]
    internal sealed class ReturnMetadata : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public TranslationFileMetadata result;

        internal ReturnMetadata(TranslationFileMetadata result)
        {
            this.result = result;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncActivation<TranslationFileMetadata>.Success(ctxt, result);
        }
    }

    /// <summary>
    /// Builds metadata that records a failure. The exception is stored as the Error case, so the
    /// consumer receives a metadata value for the file instead of an exception.
    /// </summary>
    [Serializable]
    internal sealed class CreateErrorMetadata : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public FilePath filePath;
        public Exception ex;

        internal CreateErrorMetadata(Guid moduleId, FilePath filePath, Exception ex)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
            this.ex = ex;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar)
        {
            // The path and module id are kept alongside the error, so a failed file can still be
            // matched to its module and location.
            TranslationFileMetadata metadata = new TranslationFileMetadata(filePath, moduleId, FSharpResult<XliffDocument, Exception>.NewError(ex));
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new ReturnMetadata(metadata));
        }
    }

    /// <summary>
    /// Same role as DeferredComputation: a unit continuation that returns one fixed async each time
    /// it is invoked.
    /// </summary>
    [Serializable]
    internal sealed class DeferredMetadata : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public FSharpAsync<TranslationFileMetadata> computation2;

        internal DeferredMetadata(FSharpAsync<TranslationFileMetadata> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs a unit-returning async first, then the metadata-producing continuation, through
    /// AsyncPrimitives.Bind; an exception in the first step skips the second.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitThenMetadata : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> part2;

        internal BindUnitThenMetadata(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, Unit>(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Exception filter for TryWith. Returning Some means the given async handles the exception;
    /// returning None would rethrow it.
    /// </summary>
    [Serializable]
    internal sealed class HandleLoadException : FSharpFunc<Exception, FSharpOption<FSharpAsync<TranslationFileMetadata>>>
    {
        public Guid moduleId;
        public FilePath filePath;
        public LoadKind loadKind;
        public ILogger logger;
        public Activity activity;

        internal HandleLoadException(Guid moduleId, FilePath filePath, LoadKind loadKind, ILogger logger, Activity activity)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
            this.loadKind = loadKind;
            this.logger = logger;
            this.activity = activity;
        }

        public override FSharpOption<FSharpAsync<TranslationFileMetadata>> Invoke(Exception x)
        {
            // Because Invoke returns Some for every exception, each exception that reaches this
            // filter is handled by HandleTranslationFileFailureAsync. That call receives the same
            // activity that was tagged, plus the load kind and logger.
            return FSharpOption<FSharpAsync<TranslationFileMetadata>>.Some(HandleTranslationFileFailureAsync(moduleId, logger, loadKind, filePath, activity, x));
        }
    }

    /// <summary>
    /// Runs the delayed load under try/with. Exceptions from opening, parsing or the index steps
    /// are all routed to HandleLoadException, because they all happen inside computation.
    /// </summary>
    [Serializable]
    internal sealed class TryLoadWithHandler : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public Guid moduleId;
        public FilePath filePath;
        public LoadKind loadKind;
        public ILogger logger;
        public Activity activity;
        public FSharpAsync<TranslationFileMetadata> computation;

        internal TryLoadWithHandler(Guid moduleId, FilePath filePath, LoadKind loadKind, ILogger logger, Activity activity, FSharpAsync<TranslationFileMetadata> computation)
        {
            this.moduleId = moduleId;
            this.filePath = filePath;
            this.loadKind = loadKind;
            this.logger = logger;
            this.activity = activity;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.TryWith<TranslationFileMetadata>(ctxt, computation, new HandleLoadException(moduleId, filePath, loadKind, logger, activity));
        }
    }

    /// <summary>
    /// Entry step that receives the tracing activity, records the request parameters on it as tags,
    /// and then runs the guarded load.
    /// </summary>
    [Serializable]
    internal sealed class TraceTranslationLoad : FSharpFunc<Activity, FSharpAsync<TranslationFileMetadata>>
    {
        public Guid moduleId;
        public IFileProvider fileProvider;
        public FilePath filePath;
        public LoadKind loadKind;
        public LocationKind locationKind;
        public IndexFileMode indexFileMode;
        public AcceptedLanguages sources;
        public AcceptedLanguages targets;
        public ILogger logger;

        internal TraceTranslationLoad(Guid moduleId, IFileProvider fileProvider, FilePath filePath, LoadKind loadKind, LocationKind locationKind, IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger)
        {
            this.moduleId = moduleId;
            this.fileProvider = fileProvider;
            this.filePath = filePath;
            this.loadKind = loadKind;
            this.locationKind = locationKind;
            this.indexFileMode = indexFileMode;
            this.sources = sources;
            this.targets = targets;
            this.logger = logger;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Activity activity)
        {
            // Tags are added while Invoke runs, before the load starts, so they are already on the
            // activity when the failure handler later receives it.
            OpenTelemetryExtensions.AddTag(activity, "module.id", moduleId);
            OpenTelemetryExtensions.AddTag(activity, "file.name", filePath.Name);
            OpenTelemetryExtensions.AddTag(activity, "load_kind", loadKind);
            OpenTelemetryExtensions.AddTag(activity, "location.kind", locationKind);
            OpenTelemetryExtensions.AddTag(activity, "index_file.mode", indexFileMode);
            OpenTelemetryExtensions.AddTag(activity, "accepted_sources", sources);
            OpenTelemetryExtensions.AddTag(activity, "accepted_targets", targets);
            // Delay keeps exceptions thrown while LoadTranslationFileAsync2 builds its workflow
            // inside the async. The try/with created on the next line can then catch them as well.
            FSharpAsync<TranslationFileMetadata> load = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(new LoadTranslationFileAsync2(moduleId, fileProvider, filePath, loadKind, locationKind, indexFileMode, sources, targets, logger));
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new TryLoadWithHandler(moduleId, filePath, loadKind, logger, activity, load));
        }
    }

    [Serializable]
    internal sealed partial class LoadTranslationFileWorkflow : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        /// <summary>
        /// Same parameter set that TraceTranslationLoad and LoadTranslationFileAsync2 carry through
        /// the workflow; moduleId and filePath end up in every metadata value, whether it holds a
        /// document or an error.
        /// </summary>
        public Guid moduleId;
        public IFileProvider fileProvider;
        public FilePath filePath;
        public LoadKind loadKind;
        public LocationKind locationKind;
        public IndexFileMode indexFileMode;
        public AcceptedLanguages sources;
        public AcceptedLanguages targets;
        public ILogger logger;
    }
}
