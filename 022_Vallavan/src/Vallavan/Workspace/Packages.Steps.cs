/*
 * Building blocks for package caching, written as closure classes: each class keeps its inputs in
 * public fields, and its Invoke returns an FSharpAsync, so it can go wherever an F# function
 * returning an async is expected. CheckPackageAsync and FindSignature are direct helpers that
 * validate a package file and hash it. ParseManifestFromArchive chains progress reports between
 * finding, reading and parsing the manifest, and turns failures into an Error result. The commit
 * classes run the commit, delete the commit record, and catch a failure of that rollback.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    using ManifestResult = FSharpResult<Tuple<ModuleDefinition, string>, Exception>;

    public static partial class Packages
    {
        /// <summary>
        /// Opens the package file and reads its manifest; a package that cannot be read raises its error.
        /// </summary>
        internal static async Task CheckPackageAsync(FilePath path)
        {
            // path.Name is used as an OS file path. The stream is disposed when the method ends,
            // after the await, so it stays open for the whole manifest read.
            using var stream = File.OpenRead(path.Name);
            // A progress callback that ignores every status and returns an already completed
            // async.
            var noProgress = FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>>.FromConverter(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
            // Null task options and a null token are None, so the task starts with default options
            // and no cancellation.
            var result = await FSharpAsync.StartAsTask(ExtractPackageManifestFromStreamAsync(stream, noProgress), null, null);
            // Rethrows the error value with its original stack trace kept, instead of wrapping it.
            if (result.IsError)
                ExceptionDispatchInfo.Capture(result.ErrorValue).Throw();
        }

        /// <summary>
        /// The signature of a package: the SHA-256 of its bytes from the current position on. With
        /// restorePosition the stream is put back where it was.
        /// </summary>
        internal static FSharpOption<PackageSignature> FindSignature(Stream stream, bool restorePosition)
        {
            // A stream that cannot seek records 0, but that value is never used, because restoring
            // also requires CanSeek.
            var position = stream.CanSeek ? stream.Position : 0L;
            // HashData reads to the end of the stream, so afterwards the position is at the end
            // unless it is restored below.
            var hash = System.Security.Cryptography.SHA256.HashData(stream);
            if (restorePosition && stream.CanSeek)
                stream.Position = position;
            // The result is always Some. The 32-byte hash becomes 64 uppercase hex characters.
            return FSharpOption<PackageSignature>.Some(PackageSignature.NewHash(Convert.ToHexString(hash)));
        }

        internal sealed partial class ManifestResultHolder
        {
            /// <summary>
            /// A public mutable field, so code holding the same holder can read or replace the
            /// result.
            /// </summary>
            public ManifestResult result;

            internal ManifestResultHolder(ManifestResult result)
            {
                this.result = result;
            }
        }

        /// <summary>
        /// Finds NavxManifest.xml in the package archive, reads and parses it, reporting each stage; a missing or
        /// unreadable manifest becomes an error result.
        /// </summary>
        [Serializable]
        internal sealed class ParseManifestFromArchive : FSharpFunc<Unit, FSharpAsync<ManifestResult>>
        {
            /// <summary>
            /// The archive is read here but never disposed; its lifetime belongs to whoever created
            /// the step.
            /// </summary>
            public ZipArchive archive;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ParseManifestFromArchive(ZipArchive archive, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.archive = archive;
                this.progress = progress;
            }

            /// <summary>
            /// Each Bind waits for the progress callback before the next stage starts. Statuses go
            /// out in this order: searching, extracting, parsing, and then the Ok result. Every
            /// failure path returns the async from ReportManifestErrorAsync as the step's result.
            /// </summary>
            public override FSharpAsync<ManifestResult> Invoke(Unit unitVar)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Bind(progress.Invoke(PackageCachingStatus.SearchingForPackageManifestFile), FSharpFunc<Unit, FSharpAsync<ManifestResult>>.FromConverter(_ =>
                {
                    ZipArchiveEntry entry;
                    try
                    {
                        // The match is on the full entry name, ignoring case, so only an entry at
                        // the archive root matches, and the first one wins if there are
                        // duplicates. Enumerating Entries throws InvalidDataException for a
                        // corrupt central directory.
                        entry = archive.Entries.FirstOrDefault(e =>
                            string.Equals(e.FullName, PackageConstants.PackageManifestFileName, StringComparison.OrdinalIgnoreCase));
                    }
                    catch (InvalidDataException ex)
                    {
                        return ReportManifestErrorAsync(progress, ex);
                    }
                    if (entry == null)
                        return ReportManifestErrorAsync(progress, new FileNotFoundException($"The package has no {PackageConstants.PackageManifestFileName}"));
                    return builder.Bind(progress.Invoke(PackageCachingStatus.ExtracingPackageManifestFile), FSharpFunc<Unit, FSharpAsync<ManifestResult>>.FromConverter(__ =>
                    {
                        string text;
                        try
                        {
                            // Opening or inflating a corrupt entry throws InvalidDataException.
                            // Other exceptions are not turned into an Error result here.
                            using (var reader = new StreamReader(entry.Open()))
                                text = reader.ReadToEnd();
                        }
                        catch (InvalidDataException ex)
                        {
                            return ReportManifestErrorAsync(progress, ex);
                        }
                        return builder.Bind(progress.Invoke(PackageCachingStatus.ParsingPackageManifest), FSharpFunc<Unit, FSharpAsync<ManifestResult>>.FromConverter(___ =>
                        {
                            ModuleDefinition module;
                            try
                            {
                                // Unlike the earlier stages, every exception from the parser
                                // becomes an Error result.
                                module = ModuleDefinitionParser.XmlModuleParser.Parse(text);
                            }
                            catch (Exception ex)
                            {
                                return ReportManifestErrorAsync(progress, ex);
                            }
                            // Reports the parsed module to progress, then returns it together with
                            // the raw manifest text.
                            return builder.Bind(
                                progress.Invoke(PackageCachingStatus.NewParsingPackageManifestResult(FSharpResult<ModuleDefinition, Exception>.NewOk(module))),
                                FSharpFunc<Unit, FSharpAsync<ManifestResult>>.FromConverter(____ =>
                                    builder.Return(ManifestResult.NewOk(new Tuple<ModuleDefinition, string>(module, text)))));
                        }));
                    }));
                }));
            }
        }

        /// <summary>Splits the symbol reference file of a cached package into per-object files.</summary>
        [Serializable]
        internal sealed class PartitionObjectsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The arguments for PartitionObjects, kept so that the work runs only when Invoke is
            /// called.
            /// </summary>
            public IFileProvider localFileProvider;
            public FilePath globalScope;
            public string symbolFileName;
            public bool calculateProgress;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;

            internal PartitionObjectsStep(IFileProvider localFileProvider, FilePath globalScope, string symbolFileName, bool calculateProgress,
                FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
            {
                this.localFileProvider = localFileProvider;
                this.globalScope = globalScope;
                this.symbolFileName = symbolFileName;
                this.calculateProgress = calculateProgress;
                this.progress = progress;
                this.logger = logger;
            }

            /// <summary>
            /// Each Invoke builds a new PartitionObjects async from the same captured values.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) =>
                PartitionObjects(localFileProvider, globalScope, symbolFileName, calculateProgress, progress, logger);
        }

        /// <summary>Writes the commit record of the package.</summary>
        [Serializable]
        internal sealed class CommitStepBuilder : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            public CommitOptions options;
            public FileName commitFileName;

            internal CommitStepBuilder(CommitOptions options, FileName commitFileName)
            {
                this.options = options;
                this.commitFileName = commitFileName;
            }

            /// <summary>
            /// Defers DoCommit until invoked. The bool comes from DoCommit.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar) => DoCommit(options, commitFileName);
        }

        /// <summary>Rolls a failed commit back: deletes the commit record.</summary>
        [Serializable]
        internal sealed class CommitFileWriter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public CommitOptions options;
            public FileName commitFileName;

            internal CommitFileWriter(CommitOptions options, FileName commitFileName)
            {
                this.options = options;
                this.commitFileName = commitFileName;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                options.LogSink.Information("Rolling back package cache commit; deleting commit file: {directory}.", commitFileName);
                // Removes the commit record through the target provider with the Bottom recursion
                // depth.
                options.TargetProvider.Delete(commitFileName, PathRecursionDepth.Bottom);
                options.LogSink.Information("Package cache commit rolled back.");
                // Zero is a completed unit async, so the deletion above has already happened by
                // the time the caller runs it.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>Runs the rollback; a failure of the rollback itself is logged with the commit error.</summary>
        [Serializable]
        internal sealed class CommitExceptionRecovery : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public CommitOptions options;
            public FileName commitFileName;
            /// <summary>
            /// ex is the error from the commit that triggered the rollback. writeCommit is the
            /// async run under protection.
            /// </summary>
            public Exception ex;
            public FSharpAsync<Unit> writeCommit;

            internal CommitExceptionRecovery(CommitOptions options, FileName commitFileName, Exception ex, FSharpAsync<Unit> writeCommit)
            {
                this.options = options;
                this.commitFileName = commitFileName;
                this.ex = ex;
                this.writeCommit = writeCommit;
            }

            /// <summary>
            /// Runs writeCommit in the current async context. The handler returns Some for every
            /// exception, so any failure x is replaced by HandleRollbackFailure's async, which
            /// receives both the commit error ex and x.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) =>
                AsyncPrimitives.TryWith(ctxt, writeCommit, FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>.FromConverter(x =>
                    FSharpOption<FSharpAsync<Unit>>.Some(HandleRollbackFailure(options, commitFileName, ex, x))));
        }

        [Serializable]
        internal sealed class AsyncFalseFactory : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            /// <summary>
            /// The class has no state, so one shared instance serves every caller.
            /// </summary>
            internal static readonly AsyncFalseFactory FalseFactoryInstance = new AsyncFalseFactory();

            /// <summary>
            /// Each call gives an async that completes with false.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(false);
        }

        [Serializable]
        internal sealed class BoolDelayWrapper : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            public FSharpAsync<bool> computation;

            internal BoolDelayWrapper(FSharpAsync<bool> computation)
            {
                this.computation = computation;
            }

            /// <summary>
            /// Returns the same stored async each time. F# asyncs are cold, so each run of it
            /// starts the computation again.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar) => computation;
        }
    }
}
