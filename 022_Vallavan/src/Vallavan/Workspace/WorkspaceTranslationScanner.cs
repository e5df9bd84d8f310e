/*
 * Builds F# async workflows and async sequences for finding, indexing and loading XLIFF
 * translation files, plus the failure paths used around them. Most public entry points only wrap a
 * closure object in Delay, so the file and telemetry work happens each time the returned async is
 * run, not when the method is called. The failure handlers record the exception on the Activity
 * where one is passed, log it, and then either rethrow, clean up or return error metadata.
 * LoadKind and LocationKind are tag-based unions: LoadKind selects how strictly a file is loaded,
 * and LocationKind decides whether an index file applies at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text.Json;
using System.Threading.Channels;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.IO;
using PackageCacheAsync;
using Serilog;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using static Vallavan.Basis.OpenTelemetryExtensions;

namespace Vallavan.Workspace;

public static partial class WorkspaceTranslationScanner
{
    /// <summary>
    /// Forwards to TranslationDefaults, as do the other default members below, so the values can be
    /// changed in one place.
    /// </summary>
    public static PathRecursionDepth DefaultScanDepth => TranslationDefaults.ScanDepth;

    internal static TranslationScannerOptions<IndexFileMode, LZ4StreamMode, bool, Lazy<RecyclableMemoryStreamManager>, SaveKind> DefaultOptions => TranslationDefaults.WriteOptions;

    internal static IndexFileMode DefaultIndexFileMode => TranslationDefaults.DefaultIndexFileMode;

    internal static LZ4StreamMode DefaultLZ4StreamMode => TranslationDefaults.DefaultLz4Mode;

    internal static SaveKind DefaultSaveKind => TranslationDefaults.DefaultSaveKind;

    /// <summary>
    /// The exception is recorded on the activity before the stream is handed to the builder's
    /// Using. Using disposes memoryStream once the body built from ex finishes or throws, so the
    /// stream does not outlive the failure.
    /// </summary>
    internal static FSharpAsync<Unit> HandleStreamFailureAsync(Activity activity, Stream memoryStream, Exception ex)
    {
        OpenTelemetryExtensions.RecordException(activity, ex);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(memoryStream, new RethrowStreamFunc(ex));
    }

    public static FSharpAsync<Stream> OpenReadTranslationStreamAsync(IFileProvider fileProvider, FilePath xlfPath)
    {
        // Delay means a new stream is opened on every run of the returned async; calling this
        // method opens nothing.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Stream>(new UsingActivityStream(fileProvider, xlfPath));
    }

    public static FSharpOption<FileName> TryGetIndexFileName(IFileProvider fileProvider, FilePath xlfFilePath, LocationKind locationKind)
    {
        // A null FSharpOption is F# None, so workspace locations never get an index file name;
        // only package-cache files do.
        if (!locationKind.IsPackageCache)
        {
            return null;
        }

        // ChangeExtension replaces only the last extension, so "de.xlf.lz4" becomes "de.xlf.snapshot"
        // and "de.xlf" becomes "de.snapshot", never the translation file itself; an index name
        // ("de.xlf.snapshot") stays as it is.
        FilePath indexPath = xlfFilePath.ChangeExtension(".snapshot");
        // The changed path is wrapped as the FileName.File case.
        return FSharpOption<FileName>.Some(FileName.NewFile(indexPath));
    }

    public static FSharpAsync<Unit> SaveIndexAsync(IFileProvider fileProvider, TranslationFileMetadata metadata, LocationKind locationKind)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FileActivityScope(fileProvider, metadata, locationKind));
    }

    public static FSharpAsync<FSharpOption<TranslationFileMetadata>> TryLoadIndexAsync(Guid moduleId, IFileProvider fileProvider, FilePath filePath, LocationKind locationKind, ILogger logger)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<TranslationFileMetadata>>(new LoadMetadataScope(moduleId, fileProvider, filePath, locationKind, logger));
    }

    /// <summary>
    /// Returns the enumerator object directly; the trailing nulls, zero and default path are the
    /// starting state handed to its constructor.
    /// </summary>
    public static IEnumerable<FilePath> ScanTranslationFilesAsync(IFileProvider fileProvider, FilePath translationsPath, LocationKind locationKind, FSharpOption<PathRecursionDepth> overrideDepth)
    {
        return new TranslationFileEnumerator(fileProvider, translationsPath, locationKind, overrideDepth, null, null, 0, default(FilePath));
    }

    public static FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult> LoadTranslationUnitsAsync(IFileProvider fileProvider, FilePath xlfPath, TranslationSearchOptions options)
    {
        // Passes the arguments unchanged to ParseTranslationUntiAsyncFromFile.
        return ParseTranslationUntiAsyncFromFile(fileProvider, xlfPath, options);
    }

    internal static FSharpAsync<Unit> HandleIndexLoadFailureAsync(ILogger logger, LocationKind locationKind, LoadKind loadKind, IFileProvider fileProvider, FileName indexFileName, Exception ex)
    {
        // A failed index load is logged only at Debug, because loading can carry on without the
        // index at lower speed.
        logger.Debug(ex, "Could not load translation index - performance degradation.");
        FSharpAsync<Unit> deleteIndex = DeleteIndexFileComputation(locationKind, fileProvider, indexFileName);
        // The delete step is wrapped together with the logger and the original exception so that a
        // failure while deleting is handled inside that wrapper.
        FSharpAsync<Unit> guardedDelete = AsyncPrimitives.MakeAsync<Unit>(new ExceptionLoggingAsync(logger, ex, deleteIndex));
        // Strict-mode handling is built from loadKind and ex but delayed, so whether to rethrow is
        // decided only when this step runs.
        FSharpAsync<Unit> rethrowIfStrict = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new RethrowStrictModeError(loadKind, ex));
        FSharpFunc<Unit, FSharpAsync<Unit>> continuation = new PrecomputedUnitAsync(rethrowIfStrict);
        // Runs the guarded delete first and then the strict check, so the bad index is removed
        // before any rethrow reaches the caller.
        return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync3(guardedDelete, continuation));
    }

    internal static FSharpAsync<TranslationFileMetadata> HandleTranslationFileFailureAsync(Guid moduleId, ILogger logger, LoadKind loadKind, FilePath filePath, Activity activity, Exception ex)
    {
        OpenTelemetryExtensions.RecordException(activity, ex);
        FSharpAsync<Unit> logAsync;
        // An empty translation stream is expected often enough that it is logged at Verbose rather
        // than Error. The IsEnabled check skips building the message when Verbose is off.
        if (ex is EmptyTranslationStreamException emptyStream)
        {
            if (logger.IsEnabled(LogEventLevel.Verbose))
            {
                logger.Verbose<string, LoadKind>(emptyStream, "Empty translation file {FileName} ({LoadKind}).", filePath.Name, loadKind);
            }
            // Logging has already happened synchronously, so both branches use a Zero async only
            // to keep the bind shape below.
            logAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
            ILoggerExtensions.LogError(logger, ex, "Error loading translation file {FileName} ({LoadKind}).", new object[] { filePath.Name, loadKind });
            logAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        // The caller gets metadata built from moduleId, filePath and ex instead of an exception,
        // so one bad file produces an error entry rather than stopping the load.
        FSharpAsync<TranslationFileMetadata> errorMetadata = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(new CreateErrorMetadata(moduleId, filePath, ex));
        FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>> continuation = new DeferredMetadata(errorMetadata);
        return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new BindUnitThenMetadata(logAsync, continuation));
    }

    public static FSharpAsync<TranslationFileMetadata> LoadTranslationFileAsync(Guid moduleId, IFileProvider fileProvider, FilePath filePath, LoadKind loadKind, LocationKind locationKind, IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, ILogger logger)
    {
        // All loading logic lives in LoadTranslationFileWorkflow and is deferred by Delay until
        // the async runs.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(new LoadTranslationFileWorkflow(moduleId, fileProvider, filePath, loadKind, locationKind, indexFileMode, sources, targets, logger));
    }

    public static FSharp.Control.IAsyncEnumerable<TranslationFileMetadata> LoadTranslationFilesAsync(Guid moduleId, IFileProvider fileProvider, FilePath translationsPath, LoadKind loadKind, LocationKind locationKind, IndexFileMode indexFileMode, AcceptedLanguages sources, AcceptedLanguages targets, FSharpOption<PathRecursionDepth> overrideScanDepth, ILogger logger)
    {
        // asyncSeq.Delay rebuilds the sequence each time it is enumerated, so every enumeration
        // scans and loads afresh.
        return AsyncSeqExtensions.asyncSeq.Delay<TranslationFileMetadata>(new LoadTranslationFilesWorkflow(moduleId, fileProvider, translationsPath, loadKind, locationKind, indexFileMode, sources, targets, overrideScanDepth, logger));
    }

    /// <summary>
    /// Three-case union with shared singleton instances: Full is tag 0, Metadata is tag 1 and
    /// MetadataStrict is tag 2. Equality, hashing and ordering all use only the tag.
    /// </summary>
    [Serializable]
    public sealed class LoadKind : IEquatable<LoadKind>, IStructuralEquatable, IComparable<LoadKind>, IComparable, IStructuralComparable
    {
        internal readonly int _tag;

        internal static readonly LoadKind _unique_Full = new LoadKind(0);

        internal static readonly LoadKind _unique_Metadata = new LoadKind(1);

        internal static readonly LoadKind _unique_MetadataStrict = new LoadKind(2);

        /// <summary>
        /// The constructor is internal, so outside code can only use the three static instances.
        /// Equals compares tags, not references.
        /// </summary>
        internal LoadKind(int tag)
        {
            _tag = tag;
        }

        public static LoadKind Full => _unique_Full;

        public bool IsFull => Tag == 0;

        public static LoadKind Metadata => _unique_Metadata;

        public bool IsMetadata => Tag == 1;

        public static LoadKind MetadataStrict => _unique_MetadataStrict;

        public bool IsMetadataStrict => Tag == 2;

        public int Tag => _tag;

        public override string ToString()
        {
            // Any tag other than 0 or 1 prints as MetadataStrict.
            return _tag switch
            {
                0 => "Full",
                1 => "Metadata",
                _ => "MetadataStrict",
            };
        }

        /// <summary>
        /// Order follows the tags. MetadataStrict.CompareTo(Full) gives 2 - 0 = 2, and any instance
        /// compared with null gives 1.
        /// </summary>
        public int CompareTo(LoadKind obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object that is not a LoadKind. A null
            // argument casts to null and so returns 1.
            return CompareTo((LoadKind)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((LoadKind)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so the three cases hash to 0, 1 and 2, and the comparer
            // argument is ignored.
            return _tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(LoadKind obj, IEqualityComparer comp)
        {
            return obj != null && _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is LoadKind other && Equals(other, comp);
        }

        public bool Equals(LoadKind obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is LoadKind other && Equals(other);
        }
    }

    [Serializable]
    public sealed partial class LocationKind : IEquatable<LocationKind>, IStructuralEquatable, IComparable<LocationKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 is Workspace and tag 1 is PackageCache. TryGetIndexFileName checks IsPackageCache
        /// to decide whether a location has an index name at all.
        /// </summary>
        internal readonly int _tag;

        internal static readonly LocationKind _unique_Workspace = new LocationKind(0);

        internal static readonly LocationKind _unique_PackageCache = new LocationKind(1);

        internal LocationKind(int tag)
        {
            _tag = tag;
        }

        public static LocationKind Workspace => _unique_Workspace;

        public bool IsWorkspace => Tag == 0;

        public static LocationKind PackageCache => _unique_PackageCache;

        public bool IsPackageCache => Tag == 1;

        public int Tag => _tag;
    }
}
