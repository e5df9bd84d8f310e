/*
 * Finds translation files under a directory and builds F# async computations that open, parse and
 * index them from C#. Enumeration uses the plain XLIFF pattern for workspace locations and the LZ4
 * pattern for every other location kind. The parsing helpers open a stream with
 * OpenReadTranslationStreamAsync and then either stream translation units or load document
 * metadata, tying the stream's disposal to the end of that sequence or computation.
 * LoadIndexIntoRef stores a loaded index in a shared ref cell for the caller to read after the
 * computation runs.
 */
using System.Diagnostics;
using System.IO.Compression;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Workspace;

public static partial class WorkspaceTranslationScanner
{
    /// <summary>
    /// This is an iterator, so the activity starts on the first MoveNext rather than at the call,
    /// and it stays open until enumeration ends or is disposed.
    /// </summary>
    internal static IEnumerable<FilePath> EnumerateTranslationFiles(IFileProvider fileProvider, FilePath translationsPath,
        LocationKind locationKind, PathRecursionDepth? overrideDepth = null)
    {
        // The activity is null when no listener is attached. The SetTagValue calls below are made
        // on it either way.
        using var activity = PrismTelemetry.activitySource
            ?.StartActivity(nameof(EnumerateTranslationFiles), ActivityKind.Producer);
        activity.SetTagValue("path.name", translationsPath.Name);
        activity.SetTagValue("location.kind", locationKind);

        // If the directory is missing, the sequence is empty rather than throwing.
        if (fileProvider.Exists(FileName.NewDirectory(translationsPath)))
        {
            var depth = overrideDepth ?? DefaultScanDepth;
            // ToList runs the provider's whole enumeration before the first file is yielded, so
            // consumers see a fixed snapshot of the files.
            foreach (var filePath in
                     (locationKind.IsWorkspace ? fileProvider.EnumerateFiles(translationsPath, depth, WorkspaceFilePatterns.XlfFilePathPattern) :
                         fileProvider.EnumerateFiles(translationsPath, depth, WorkspaceFilePatterns.LZ4XlfFilePathPattern)).ToList())
            {
                {
                    yield return filePath;
                }
            }
        }
    }

    /// <summary>
    /// asyncSeq.Using disposes the stream when the parsed sequence completes or is disposed, so
    /// callers must not reuse the stream.
    /// </summary>
    static FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult> ParseTranslationUnitsAsyncFromStream(Stream stream, TranslationSearchOptions options) =>
        AsyncSeqExtensions.asyncSeq.Using(stream,
            FuncConvert.FromFunc<Stream, FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult>>(s => XliffStreamingParserU8.ParseTranslationUnitsAsync(s, options)));
    
    /// <summary>
    /// Delay postpones starting the activity and opening the file until the sequence is enumerated,
    /// so each enumeration gets its own activity and stream.
    /// </summary>
    static FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult> ParseTranslationUntiAsyncFromFile(IFileProvider fileProvider, FilePath xlfPath, TranslationSearchOptions options)
    {
        return AsyncSeqExtensions.asyncSeq.Delay(FuncConvert.FromFunc(() =>
            AsyncSeqExtensions.asyncSeq.Using(
                PrismTelemetry.activitySource?.StartActivity(ActivityKind.Producer),
                FuncConvert.FromFunc<Activity, FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult>>(activity =>
                {
                    activity.SetTagValue("xlf_path.name", xlfPath.Name);   
                    // Bind awaits the stream opening, then continues with the units parsed from
                    // that stream in the same sequence.
                    return AsyncSeqExtensions.asyncSeq.Bind(OpenReadTranslationStreamAsync(fileProvider, xlfPath),
                        FuncConvert.FromFunc<Stream, FSharp.Control.IAsyncEnumerable<XliffTranslationUnitParseResult>>(stream => ParseTranslationUnitsAsyncFromStream(stream, options)));   
                }))));
    }

    /// <summary>
    /// No Error result is built here; a failure to open or parse surfaces as an exception of the
    /// async computation.
    /// </summary>
    static FSharpAsync<TranslationFileMetadata> LoadTranslationFileIndexMetadataAsync(
        IFileProvider fileProvider, FilePath filePath, AcceptedLanguages sources, AcceptedLanguages targets, Guid moduleId)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc(() =>
            builder.Bind(OpenReadTranslationStreamAsync(fileProvider, filePath), FuncConvert.FromFunc<Stream, FSharpAsync<TranslationFileMetadata>>(openedStream =>
                builder.Using(openedStream, FuncConvert.FromFunc<Stream, FSharpAsync<TranslationFileMetadata>>(stream =>
                    builder.Bind(XliffStreamingParserU8.LoadDocumentMetadataFromStreamAsync(stream, sources, targets),
                        FuncConvert.FromFunc<XliffDocument, FSharpAsync<TranslationFileMetadata>>(doc =>
                        {
                            var result = new TranslationFileMetadata(filePath, moduleId, FSharpResult<XliffDocument, Exception>.NewOk(doc));
                            return builder.Return(result);
                        }))))))));
    }

    static FSharpAsync<Unit> LoadIndexIntoRef(
        Guid moduleId,
        IFileProvider fileProvider,
        LocationKind locationKind,
        ILogger logger,
        FSharpRef<FSharpOption<TranslationFileMetadata>> indexed,
        FileName indexFileName)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc(() =>
            builder.Bind(TryLoadIndexAsync(moduleId, fileProvider, indexFileName.Path, locationKind, logger),
                FuncConvert.FromFunc<FSharpOption<TranslationFileMetadata>, FSharpAsync<Unit>>(loaded =>
                {
                    // F# represents None as null, so a missing index leaves the ref cell
                    // unchanged.
                    if (loaded is null) return builder.Zero(); 

                    indexed.contents = FSharpOption<TranslationFileMetadata>.Some(loaded.Value);
                    return builder.Zero();	
                }))));
    }
    
    static FSharpAsync<Unit> DeleteIndexFileComputation(LocationKind locationKind, IFileProvider fileProvider, FileName indexFileName)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Delay makes the deletion happen each time the computation runs, not when it is built;
        // the delete result is discarded.
        return builder.Delay(FuncConvert.FromFunc(() =>
        {
            var _ = TryDeleteIndexFile(fileProvider, indexFileName.Path, locationKind);
            return builder.Zero();
        }));
    }

    /// <summary>
    /// Returning Some means the failure is treated as handled, with the logging computation run in
    /// its place.
    /// </summary>
    static FSharpOption<FSharpAsync<Unit>> LogExceptionRecovery(ILogger logger, Exception ex, Exception x) =>
        FSharpOption<FSharpAsync<Unit>>.Some(LogOrSilenceOnIndexingFailureAsync(logger, ex, x));
}
