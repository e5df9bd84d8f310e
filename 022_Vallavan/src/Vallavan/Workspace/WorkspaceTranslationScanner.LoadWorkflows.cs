/*
 * Builds the asynchronous pipeline that finds translation files under a path, loads each one into
 * TranslationFileMetadata and yields the results as an async sequence, with each stage written as
 * an F# function object that carries its arguments as fields. LoadTranslationFilesWorkflow starts
 * a telemetry activity and hands it to ScanTranslationFilesWorkflow, which tags it and, when
 * DefaultOptions.LoadTranslations is on, streams the scanned paths through TranslationFileLoader.
 * That loader defers a LogAndLoadTranslationFile, which logs and calls LoadTranslationFileAsync,
 * and SingleMetadataSeq wraps each result so collect can flatten them. LoadTranslationFileWorkflow
 * is a separate single-file path that runs a load inside its own activity through
 * TraceTranslationLoad.
 */
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using System;
using System.Diagnostics;

namespace Vallavan.Workspace
{
    public static partial class WorkspaceTranslationScanner
    {
        internal sealed partial class LoadTranslationFileWorkflow : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
        {
            /// <summary>
            /// Stores every argument so Invoke can pass them unchanged to TraceTranslationLoad.
            /// </summary>
            [DebuggerNonUserCode]
            internal LoadTranslationFileWorkflow(Guid moduleId, IFileProvider fileProvider, FilePath filePath, LoadKind loadKind, LocationKind locationKind, WorkspaceTranslationScanner.IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger)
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

            /// <summary>
            /// StartActivity may return null when no listener samples the source, so
            /// TraceTranslationLoad gets a possibly null Activity; Using disposes it, ending the
            /// span, once the async load finishes.
            /// </summary>
            public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceTranslationScanner.LoadTranslationFile", ActivityKind.Internal), new TraceTranslationLoad(moduleId, fileProvider, filePath, loadKind, locationKind, indexFileMode, sources, targets, logger));
        }

        /// <summary>
        /// Stateless step that turns one loaded metadata value into a one-element async sequence,
        /// the shape AsyncSeq.collect needs to flatten results.
        /// </summary>
        internal sealed class SingleMetadataSeq : FSharpFunc<TranslationFileMetadata, IAsyncEnumerable<TranslationFileMetadata>>
        {
            [DebuggerNonUserCode]
            internal SingleMetadataSeq() { }

            public override IAsyncEnumerable<TranslationFileMetadata> Invoke(TranslationFileMetadata result) => AsyncSeq.singleton<TranslationFileMetadata>(result);

            /// <summary>
            /// Shared instance, since the class holds no state.
            /// </summary>
            internal static readonly WorkspaceTranslationScanner.SingleMetadataSeq Instance = new WorkspaceTranslationScanner.SingleMetadataSeq();
        }

        /// <summary>
        /// Per-file closure: one instance is built for each path the scan yields, holding the
        /// shared load settings plus that file's path.
        /// </summary>
        internal sealed class LogAndLoadTranslationFile : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
        {
            public Guid moduleId;
            public IFileProvider fileProvider;
            public LoadKind loadKind;
            public LocationKind locationKind;
            public WorkspaceTranslationScanner.IndexFileMode indexFileMode;
            public AcceptedLanguages sources;
            public AcceptedLanguages targets;
            public ILogger logger;
            public FilePath translationFilePath;

            [DebuggerNonUserCode]
            internal LogAndLoadTranslationFile(Guid moduleId, IFileProvider fileProvider, LoadKind loadKind, LocationKind locationKind, WorkspaceTranslationScanner.IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger, FilePath translationFilePath)
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.loadKind = loadKind;
                this.locationKind = locationKind;
                this.indexFileMode = indexFileMode;
                this.sources = sources;
                this.targets = targets;
                this.logger = logger;
                this.translationFilePath = translationFilePath;
            }

            public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar)
            {
                // Logs at debug level just before the load; because this runs inside Delay, the
                // message appears when the async is started, not when the loader is built.
                logger.Debug<string, LoadKind, LocationKind>("Loading translation file {FileName} ({LoadKind}, {LocationKind})", translationFilePath.Name, loadKind, locationKind);
                return WorkspaceTranslationScanner.LoadTranslationFileAsync(moduleId, fileProvider, translationFilePath, loadKind, locationKind, indexFileMode, sources, targets, logger);
            }
        }

        /// <summary>
        /// Maps a file path to a deferred load; the shared settings are copied into each
        /// LogAndLoadTranslationFile it creates.
        /// </summary>
        internal sealed class TranslationFileLoader : FSharpFunc<FilePath, FSharpAsync<TranslationFileMetadata>>
        {
            public Guid moduleId;
            public IFileProvider fileProvider;
            public LoadKind loadKind;
            public LocationKind locationKind;
            public WorkspaceTranslationScanner.IndexFileMode indexFileMode;
            public AcceptedLanguages sources;
            public AcceptedLanguages targets;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal TranslationFileLoader(Guid moduleId, IFileProvider fileProvider, LoadKind loadKind, LocationKind locationKind, WorkspaceTranslationScanner.IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger)
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.loadKind = loadKind;
                this.locationKind = locationKind;
                this.indexFileMode = indexFileMode;
                this.sources = sources;
                this.targets = targets;
                this.logger = logger;
            }

            /// <summary>
            /// Delay defers both the log line and the LoadTranslationFileAsync call until mapAsync
            /// runs this async.
            /// </summary>
            public override FSharpAsync<TranslationFileMetadata> Invoke(FilePath translationFilePath) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LogAndLoadTranslationFile(moduleId, fileProvider, loadKind, locationKind, indexFileMode, sources, targets, logger, translationFilePath));
        }

        /// <summary>
        /// Body of the LoadTranslationFiles activity: receives the activity from Using and returns
        /// the metadata sequence.
        /// </summary>
        internal sealed class ScanTranslationFilesWorkflow : FSharpFunc<Activity, IAsyncEnumerable<TranslationFileMetadata>>
        {
            public Guid moduleId;
            public IFileProvider fileProvider;
            public FilePath translationsPath;
            public LoadKind loadKind;
            public LocationKind locationKind;
            public WorkspaceTranslationScanner.IndexFileMode indexFileMode;
            public AcceptedLanguages sources;
            public AcceptedLanguages targets;
            public FSharpOption<PathRecursionDepth> overrideScanDepth;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal ScanTranslationFilesWorkflow(Guid moduleId, IFileProvider fileProvider, FilePath translationsPath, LoadKind loadKind, LocationKind locationKind, WorkspaceTranslationScanner.IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, FSharpOption<PathRecursionDepth> overrideScanDepth, ILogger logger)
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.translationsPath = translationsPath;
                this.loadKind = loadKind;
                this.locationKind = locationKind;
                this.indexFileMode = indexFileMode;
                this.sources = sources;
                this.targets = targets;
                this.overrideScanDepth = overrideScanDepth;
                this.logger = logger;
            }

            public override IAsyncEnumerable<TranslationFileMetadata> Invoke(Activity activity)
            {
                // Tags go on before the LoadTranslations check, so the activity carries the inputs
                // even when nothing is loaded.
                OpenTelemetryExtensions.SetOrDrop(activity, "module.id", moduleId);
                OpenTelemetryExtensions.SetOrDrop(activity, "path.name", translationsPath.Name);
                OpenTelemetryExtensions.SetOrDrop(activity, "load_kind", loadKind);
                OpenTelemetryExtensions.SetOrDrop(activity, "location.kind", locationKind);
                OpenTelemetryExtensions.SetOrDrop(activity, "index_file.mode", indexFileMode);
                OpenTelemetryExtensions.SetOrDrop(activity, "accepted_sources", sources);
                OpenTelemetryExtensions.SetOrDrop(activity, "accepted_targets", targets);
                // When LoadTranslations is off, ScanTranslationFilesAsync is never called and no
                // file is touched.
                if (DefaultOptions.LoadTranslations)
                {
                    // ScanTranslationFilesAsync lists the paths, ofSeq lifts them into an async
                    // sequence, mapAsync awaits each load one after another in path order, and
                    // collect with SingleMetadataSeq flattens them one-for-one; three scanned
                    // paths give three metadata items in the same order.
                    return AsyncSeq.collect(SingleMetadataSeq.Instance, AsyncSeq.mapAsync(new TranslationFileLoader(moduleId, fileProvider, loadKind, locationKind, indexFileMode, sources, targets, logger), AsyncSeq.ofSeq(WorkspaceTranslationScanner.ScanTranslationFilesAsync(fileProvider, translationsPath, locationKind, overrideScanDepth))));
                }
                // Empty result when loading is disabled by DefaultOptions.
                return AsyncSeq.empty<TranslationFileMetadata>();
            }
        }

        /// <summary>
        /// Entry workflow for loading all translation files under translationsPath, with an
        /// optional override of the scan depth.
        /// </summary>
        internal sealed class LoadTranslationFilesWorkflow : FSharpFunc<Unit, IAsyncEnumerable<TranslationFileMetadata>>
        {
            public Guid moduleId;
            public IFileProvider fileProvider;
            public FilePath translationsPath;
            public LoadKind loadKind;
            public LocationKind locationKind;
            public WorkspaceTranslationScanner.IndexFileMode indexFileMode;
            public AcceptedLanguages sources;
            public AcceptedLanguages targets;
            public FSharpOption<PathRecursionDepth> overrideScanDepth;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal LoadTranslationFilesWorkflow(Guid moduleId, IFileProvider fileProvider, FilePath translationsPath, LoadKind loadKind, LocationKind locationKind, WorkspaceTranslationScanner.IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, FSharpOption<PathRecursionDepth> overrideScanDepth, ILogger logger)
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.translationsPath = translationsPath;
                this.loadKind = loadKind;
                this.locationKind = locationKind;
                this.indexFileMode = indexFileMode;
                this.sources = sources;
                this.targets = targets;
                this.overrideScanDepth = overrideScanDepth;
                this.logger = logger;
            }

            /// <summary>
            /// StartActivity runs when Invoke is called, and asyncSeq.Using disposes the activity
            /// when enumeration of the returned sequence finishes, so the span covers the whole
            /// scan and every load.
            /// </summary>
            public override IAsyncEnumerable<TranslationFileMetadata> Invoke(Unit unitVar) => AsyncSeqExtensions.asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("WorkspaceTranslationScanner.LoadTranslationFiles", ActivityKind.Internal), new ScanTranslationFilesWorkflow(moduleId, fileProvider, translationsPath, loadKind, locationKind, indexFileMode, sources, targets, overrideScanDepth, logger));
        }
    }
}
