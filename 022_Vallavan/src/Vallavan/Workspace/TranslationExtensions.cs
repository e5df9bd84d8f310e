/*
 * Loads a workspace module's XLIFF translation files from its Translations folder, as plain .xlf
 * or LZ4-compressed .xlf.lz4, and builds F# async workflows and async sequences for them from C#.
 * Workflows are composed through the small Delay, Bind, TryWith and Using wrappers over the
 * default F# async builder, so nothing runs until the caller starts the workflow or enumerates the
 * sequence. With a module cache set, only compressed files are listed, and metadata-only loads can
 * read or write a binary snapshot beside each file to skip a full parse. Per-file load failures
 * are logged and returned as error results, so one bad file does not end the sequence.
 */
using System;
using System.IO;

using FSharp.Control;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Serilog;

using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

using K4os.Compression.LZ4.Streams;

using XliffSnapshot = Vallavan.Syntax.Xliff.XliffDocumentSnapshot;

namespace Vallavan.Workspace
{
    [AutoOpen]
    public static class TranslationExtensions
    {
        /// <summary>
        /// Every wrapper below goes through this single builder, so all workflows share F#'s
        /// default async semantics.
        /// </summary>
        private static FSharpAsyncBuilder Builder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        private static FSharpAsync<T> Delay<T>(Func<FSharpAsync<T>> generator)
        {
            // The generator runs only when the workflow starts, not when Delay is called, so side
            // effects and captured variables are read at run time.
            return Builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<T>>(_ => generator()));
        }

        private static FSharpAsync<TResult> Bind<T, TResult>(FSharpAsync<T> computation, Func<T, FSharpAsync<TResult>> binder)
        {
            return Builder.Bind(computation, FuncConvert.FromFunc<T, FSharpAsync<TResult>>(binder));
        }

        private static FSharpAsync<T> TryWith<T>(FSharpAsync<T> computation, Func<Exception, FSharpAsync<T>> handler)
        {
            // The handler returns a workflow of the same type, so a failure can be turned into a
            // normal result instead of propagating.
            return Builder.TryWith(computation, FuncConvert.FromFunc<Exception, FSharpAsync<T>>(handler));
        }

        private static FSharpAsync<T> Using<TResource, T>(TResource resource, Func<TResource, FSharpAsync<T>> body)
            where TResource : IDisposable
        {
            // The resource is disposed when the body workflow finishes or fails, not when this
            // method returns.
            return Builder.Using(resource, FuncConvert.FromFunc<TResource, FSharpAsync<T>>(body));
        }

        public static Stream OpenTranslationFile(IWorkspaceModuleAgent @this, FilePath xlfPath)
        {
            // The comparison comes from the file provider, so a case-insensitive provider also
            // accepts ".XLF".
            if (xlfPath.HasExtension(".xlf", @this.FileProvider.Comparison))
            {
                return @this.FileProvider.OpenRead(FileName.NewFile(xlfPath));
            }
            else
            {
                if (xlfPath.HasExtension(".xlf.lz4", @this.FileProvider.Comparison))
                {
                    IFileProvider fileProvider = @this.FileProvider;
                    FileName file = FileName.NewFile(xlfPath);
                    Stream stream = fileProvider.OpenRead(file);

                    // The file stream is wrapped in an LZ4 decoder; with leaveOpen false,
                    // disposing the decoder also disposes the file stream.
                    return LZ4Stream.Decode(stream, (LZ4DecoderSettings)null, false, false);
                }
                else
                {
                    // For "notes.json" the message reads "Unknown translation file extension
                    // .json"; only .xlf and .xlf.lz4 are opened.
                    string extension = System.IO.Path.GetExtension(xlfPath.Name);

                    throw new Exception($"Unknown translation file extension {extension}");
                }
            }
        }

        public static IAsyncEnumerable<XliffTranslationUnitParseResult> ParseTranslationUnitsAsync(
            IWorkspaceModuleAgent @this,
            FilePath xlfPath,
            TranslationSearchOptions options)
        {
            // Delay postpones opening the file until enumeration starts, and Using closes the
            // stream once the parsed sequence is finished or abandoned.
            return AsyncSeqExtensions.asyncSeq.Delay(FuncConvert.FromFunc<Unit, IAsyncEnumerable<XliffTranslationUnitParseResult>>(_ =>
                AsyncSeqExtensions.asyncSeq.Using(
                    OpenTranslationFile(@this, xlfPath),
                    FuncConvert.FromFunc<Stream, IAsyncEnumerable<XliffTranslationUnitParseResult>>(stream =>
                        XliffStreamingParser.ParseTranslationUnitsAsyncAsync(stream, options)))));
        }

        /// <summary>
        /// The logging helpers return empty or ready workflows, so they can be passed straight to
        /// TryWith as handlers.
        /// </summary>
        internal static FSharpAsync<Unit> LogSnapshotLoadError(ILogger logger, bool onlyMetadata, FilePath fn, Exception ex)
        {
            logger.Error<string, bool>(ex, "Error loading translation snapshot for file {Filename} (OnlyMetadata={OnlyMetadata})", fn.Name, onlyMetadata);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal static FSharpAsync<Unit> LogSnapshotSaveError(ILogger logger, bool onlyMetadata, FilePath fn, Exception ex)
        {
            logger.Error<string, bool>(ex, "Error saving translation snapshot for file {Filename} (OnlyMetadata={OnlyMetadata})", fn.Name, onlyMetadata);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal static FSharpAsync<TranslationFileMetadata> LogLoadError(IWorkspaceModuleAgent @this, ILogger logger, bool onlyMetadata, FilePath fn, Exception ex)
        {
            logger.Error<string, bool>(ex, "Error loading translation file {FileName} (OnlyMetadata={OnlyMetadata})", fn.Name, onlyMetadata);

            // The failure is kept in the Error case of the result, so callers still get one
            // metadata item for this file.
            TranslationFileMetadata result = new TranslationFileMetadata(fn, @this.Id, FSharpResult<XliffDocument, Exception>.NewError(ex));

            return Builder.Return(result);
        }

        public static IAsyncEnumerable<TranslationFileMetadata> LoadTranslationFilesAsync(
            IWorkspaceModuleAgent @this,
            AcceptedLanguages sources,
            AcceptedLanguages targets,
            ILogger logger,
            [OptionalArgument] FSharpOption<bool> onlyMetadata)
        {
            // Checking for the directory and listing files are deferred until the sequence is
            // enumerated, so the listing reflects the folder at that time.
            return AsyncSeqExtensions.asyncSeq.Delay(FuncConvert.FromFunc<Unit, IAsyncEnumerable<TranslationFileMetadata>>(_ =>
            {
                // A missing optional argument arrives as null and means a full load.
                bool metadataOnly = onlyMetadata != null ? onlyMetadata.Value : false;

                FilePath translationsPath = ((IWorkspaceFileScope)@this).Path.Combine(new string[1]
                {
                    "Translations"
                });

                if (((IWorkspaceFileScope)@this).FileProvider.Exists(FileName.NewDirectory(translationsPath)))
                {
                    FSharpList<FilePath> files;

                    if (@this.Cache != null)
                    {
                        // With a cache present only .xlf.lz4 files are listed; otherwise only
                        // plain .xlf files, so one mode never reads the other's files.
                        files = SeqModule.ToList(IFileProviderExtensions.EnumerateFiles(((IWorkspaceFileScope)@this).FileProvider, translationsPath, PathRecursionDepth.NewDownTo(0u), WorkspaceFilePatterns.LZ4XlfFilePathPattern));
                    }
                    else
                    {
                        files = SeqModule.ToList(IFileProviderExtensions.EnumerateFiles(((IWorkspaceFileScope)@this).FileProvider, translationsPath, PathRecursionDepth.NewDownTo(0u), WorkspaceFilePatterns.XlfFilePathPattern));
                    }

                    // Files are loaded one after another in listing order, each yielding exactly
                    // one metadata item, either loaded or failed.
                    return AsyncSeq.mapAsync(
                        FuncConvert.FromFunc<FilePath, FSharpAsync<TranslationFileMetadata>>(fn =>
                            LoadTranslationFileAsync(@this, sources, targets, logger, metadataOnly, fn)),
                        AsyncSeq.ofSeq(files));
                }

                // A module without a Translations folder yields an empty sequence rather than an
                // error.
                return AsyncSeq.empty<TranslationFileMetadata>();
            }));
        }

        private static FSharpAsync<TranslationFileMetadata> LoadTranslationFileAsync(
            IWorkspaceModuleAgent @this,
            AcceptedLanguages sources,
            AcceptedLanguages targets,
            ILogger logger,
            bool onlyMetadata,
            FilePath fn)
        {
            return Delay(() =>
            {
                logger.Information<string, bool>("Loading translation file {FileName} (OnlyMetadata={OnlyMetadata})", fn.Name, onlyMetadata);

                // The stream stays open for the whole load; TryWith covers the parse, so a parse
                // failure becomes an Error result through LogLoadError.
                return Using(OpenTranslationFile(@this, fn), stream =>
                    TryWith(
                        Delay(() => LoadTranslationFileFromStreamAsync(@this, sources, targets, logger, onlyMetadata, fn, stream)),
                        exn => LogLoadError(@this, logger, onlyMetadata, fn, exn)));
            });
        }

        private static FSharpAsync<TranslationFileMetadata> LoadTranslationFileFromStreamAsync(
            IWorkspaceModuleAgent @this,
            AcceptedLanguages sources,
            AcceptedLanguages targets,
            ILogger logger,
            bool onlyMetadata,
            FilePath fn,
            Stream stream)
        {
            if (onlyMetadata)
            {
                // This mutable capture carries the cached snapshot from the load step to the
                // metadata step; a None option is null at run time.
                FSharpOption<XliffSnapshot> snapshot = FSharpOption<XliffSnapshot>.None;

                FSharpAsync<Unit> loadSnapshot;

                if (@this.Cache != null)
                {
                    loadSnapshot = TryWith(
                        Delay(() => Bind(TryLoadSnapshotAsync(@this, fn), (FSharpOption<XliffSnapshot> loaded) =>
                        {
                            snapshot = loaded;

                            return Builder.Zero();
                        })),
                        exn => LogSnapshotLoadError(logger, onlyMetadata, fn, exn));
                }
                else
                {
                    loadSnapshot = Builder.Zero();
                }

                // Combine runs loadSnapshot first, and Delay makes this closure read snapshot only
                // after that step has assigned it.
                FSharpAsync<TranslationFileMetadata> loadMetadata = Delay(() =>
                    Bind(Xliff.LoadDocumentMetadataFromStreamAsync(stream, sources, targets, snapshot), (XliffDocument doc) =>
                    {
                        TranslationFileMetadata result = new TranslationFileMetadata(fn, @this.Id, FSharpResult<XliffDocument, Exception>.NewOk(doc));

                        FSharpAsync<Unit> saveSnapshot;

                        // A snapshot is written only when none was loaded, so a file that already
                        // has one is not rewritten on every metadata load.
                        if (@this.Cache != null && snapshot == null)
                        {
                            // A failed snapshot write is logged and ignored; the loaded metadata
                            // is still returned.
                            saveSnapshot = TryWith(
                                Delay(() => SaveSnapshotAsync(@this, result)),
                                exn => LogSnapshotSaveError(logger, onlyMetadata, fn, exn));
                        }
                        else
                        {
                            saveSnapshot = Builder.Zero();
                        }

                        return Builder.Combine(saveSnapshot, Delay(() => Builder.Return(result)));
                    }));

                return Builder.Combine(loadSnapshot, loadMetadata);
            }
            else
            {
                // A full load ignores snapshots entirely and parses the whole document.
                return Bind(Xliff.LoadDocumentFromStreamAsync(stream, sources, targets), (XliffDocument doc) =>
                {
                    TranslationFileMetadata result = new TranslationFileMetadata(fn, @this.Id, FSharpResult<XliffDocument, Exception>.NewOk(doc));

                    return Builder.Return(result);
                });
            }
        }

        public static FSharpAsync<Unit> SaveSnapshotAsync(IWorkspaceModuleAgent @this, TranslationFileMetadata metadata)
        {
            return Delay(() =>
            {
                if (@this.Cache != null)
                {
                    // The snapshot sits beside the translation file, named by swapping its
                    // extension.
                    FilePath snapshotPath = metadata.FilePath.ChangeExtension(".xlf.snapshot");

                    FileName snapshotFile = FileName.NewFile(snapshotPath);

                    // An existing snapshot is never overwritten, so a changed translation file
                    // keeps its older snapshot until that file is removed.
                    if (!((IWorkspaceFileScope)@this).FileProvider.Exists(snapshotFile))
                    {
                        XliffSnapshot snapshot = XliffDocumentSnapshot.Of(metadata);

                        return Using(((IWorkspaceFileScope)@this).FileProvider.OpenWrite(snapshotFile), snapshotStream =>
                            Bind(XliffDocumentSnapshotModule.SaveAsync(snapshotStream, snapshot), (Unit _) => Builder.Zero()));
                    }

                    return Builder.Zero();
                }

                return Builder.Zero();
            });
        }

        public static FSharpAsync<FSharpOption<XliffSnapshot>> TryLoadSnapshotAsync(IWorkspaceModuleAgent @this, FilePath filePath)
        {
            return Delay(() =>
            {
                if (@this.Cache != null)
                {
                    FilePath snapshotPath;

                    // Only .xlf.lz4 paths are mapped to a .xlf.snapshot path; any other path is
                    // checked as given.
                    if (filePath.HasExtension(".xlf.lz4", ((IWorkspaceFileScope)@this).FileProvider.Comparison))
                    {
                        snapshotPath = filePath.ChangeExtension(".xlf.snapshot");
                    }
                    else
                    {
                        snapshotPath = filePath;
                    }

                    FileName snapshotFile = FileName.NewFile(snapshotPath);

                    if (((IWorkspaceFileScope)@this).FileProvider.Exists(snapshotFile))
                    {
                        return Using(((IWorkspaceFileScope)@this).FileProvider.OpenRead(snapshotFile), snapshotStream =>
                            Bind(XliffDocumentSnapshotModule.LoadAsync(snapshotStream), (XliffSnapshot snapshot) =>
                                Builder.Return(FSharpOption<XliffSnapshot>.Some(snapshot))));
                    }

                    // A missing snapshot is the normal None case, not an error; read failures
                    // propagate to the caller's TryWith.
                    return Builder.Return(FSharpOption<XliffSnapshot>.None);
                }

                return Builder.Return(FSharpOption<XliffSnapshot>.None);
            });
        }
    }
}
