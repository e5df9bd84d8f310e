using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    [RequireQualifiedAccess]
    public static partial class Packages
    {
        public static FSharpOption<long> PackageZipheaderSearchOffsetOption =>
            global::PackageCacheAsync.PackageCommitOperations.DefaultLimit;

        /// Generates a unique, shortened file path for a module based on its publisher, name and
        /// version.
        public static FilePath GenerateShortUniqueModuleFilePath(ModuleDefinition moduleDef, IFileProvider fileProvider)
        {
            // The first candidate carries no suffix. On each clash the counter rises by one and
            // the suffix moves to "_1", "_2" and so on, until the file provider reports the name
            // as free.
            int counter = 0;
            FileName name =
                FileName.FromDirectoryName(
                    $"{moduleDef.modulePublisher}-{moduleDef.moduleName}-{moduleDef.moduleVersion}");
            // The loop ends only when a free name is found, so the result never names an existing
            // entry at the time of the check. Another writer can still take the name before it is
            // used.
            while (fileProvider.Exists(name))
            {
                counter = counter + 1;
                name =
                    FileName.FromDirectoryName(
                        $"{moduleDef.modulePublisher}-{moduleDef.moduleName}-{moduleDef.moduleVersion}_{counter}");
            }
            return name.Path;
        }

        public static FilePath GenerateUniqueModuleFilePath(ModuleDefinition moduleDef)
        {
            // Adding the module id keeps modules with the same publisher, name and version apart
            // without checking the file system, at the cost of a longer path.
            string name = $"{moduleDef.modulePublisher}-{moduleDef.moduleName}-{moduleDef.moduleVersion}-{moduleDef.moduleId}";
            return FilePath.New(new string[] { name });
        }

        /// Decodes a URL or URL-encoded string to its original, unicode representation.
        public static string DecodeUrlString(string url)
        {
            // Unescaping repeats until a pass leaves the string unchanged, so multiply encoded
            // input ends fully decoded. For example "%2541" becomes "%41" after one pass and "A"
            // after the second. A string with no escapes returns after a single pass.
            string current = url;
            bool continueDecoding = true;
            while (continueDecoding)
            {
                string decodedUrl = Uri.UnescapeDataString(current);
                // Ordinal comparison makes the loop stop only when no character changed, with no
                // culture-specific equality ending it early.
                if (string.Equals(current, decodedUrl, StringComparison.Ordinal))
                {
                    continueDecoding = false;
                }
                else
                {
                    current = decodedUrl;
                }
            }
            return current;
        }

        public static void CheckPackage(FilePath path)
        {
            // This blocks the calling thread until the asynchronous check finishes, and any
            // exception from the check is rethrown on the caller.
            CheckPackageAsync(path).GetAwaiter().GetResult();
        }

        public static FSharpAsync<FSharpResult<ZipArchive, Exception>> OpenPackageAsync(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            // Delay defers all work until the returned async runs, so nothing is read from the
            // stream at call time.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new OpenPackageTelemetryScope(packageStream, progress));
        }

        internal static FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ReportManifestErrorAsync(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, Exception ex)
        {
            // The error is reported through the progress callback first. The error result is
            // returned only after that report has finished.
            FSharpAsync<Unit> reportError = progress.Invoke(PackageCachingStatus.NewParsingPackageManifestResult(FSharpResult<ModuleDefinition, Exception>.NewError(ex)));
            FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> returnError = new ManifestErrorReturn(ex);
            return AsyncPrimitives.MakeAsync(new BindManifestFallback(reportError, returnError));
        }

        /// <summary>
        /// Parses a package manifest and unprocessed module from the provided package archive.
        /// </summary>
        /// <param name="archive">
        /// The prism package to parse.
        /// </param>
        public static FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ParsePackageManifestFromArchiveAsync(ZipArchive archive, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ParseManifestFromArchive(archive, progress));
        }

        public static FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ExtractPackageManifestFromStreamAsync(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ExtractManifestFromStreamTraced(packageStream, progress));
        }

        /// <summary>
        /// Extracts an embedded package manifest using the provided file accessor.
        /// </summary>
        /// <param name="packageAccessor">
        /// The file accessor to use to access the archive containing the manifest.
        /// </param>
        public static FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> ExtractPackageManifestFromAccessorAsync(IFileAccessor packageAccessor, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DeferredSignedRead(packageAccessor, progress));
        }

        /// <summary>
        /// Constructs a package map from the specified file provider.
        /// </summary>
        /// <param name="fileProvider">
        /// The file provider to build the package map from.
        /// </param>
        public static FSharpAsync<IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>>> CreatePackageMapAsync(IFileProvider fileProvider, IProgress<Tuple<FilePath, ProgressIndex>> progress)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreatePackageMapWorkflow(fileProvider, progress));
        }

        internal static string FormatProgressSymbolName(FSharpRef<ProgressIndex> progressIndex, Unit unit)
        {
            // The symbol file name is the current progress index followed by the fixed
            // ".prism-symbol" extension, so the order of processing decides the name.
            return progressIndex.Value.Index.ToString() + ".prism-symbol";
        }

        /// Determines whether the given name is safe to use as a file name.
        internal static bool IsSafePackageName(string name)
        {
            // Every character must pass the predicate and the name must not contain "..", so a
            // name made only of allowed characters is still rejected when it would name a parent
            // directory.
            if (SeqModule.ForAll<char>(CharPredicate.Instance, name))
            {
                return !name.Contains("..");
            }
            return false;
        }

        /// Determines the indexed file name of the specified symbol.
        internal static string GetUniqueSymbolName(IDictionary<string, int> usedNames, string objectTypeName, string name)
        {
            // The dictionary key joins the object type name and the symbol name, so equal names
            // under different object types are counted apart, while the file name itself uses only
            // the name.
            string safeObjectName = objectTypeName + name;
            string indexedName;
            if (usedNames.ContainsKey(safeObjectName))
            {
                // The stored count is the highest index handed out for this key so far. The first
                // use stores 1 and keeps the bare name, the second yields "name_2", the third
                // "name_3", so a "_1" suffix is never produced.
                int toIncrement = usedNames[safeObjectName];
                int indexed = toIncrement + 1;
                usedNames[safeObjectName] = indexed;
                indexedName = $"{name}_{indexed}";
            }
            else
            {
                usedNames[safeObjectName] = 1;
                indexedName = name;
            }
            // Collapsing ".." to "." stops a name ending in a dot from forming ".." before the
            // extension. For example "a." becomes "a.prism-symbol" in place of "a..prism-symbol".
            // Only one pass is made, so a run of three dots still leaves a "..".
            return (indexedName + ".prism-symbol").Replace("..", ".");
        }

        /// <summary>
        /// Iterates through the specified file provider searching for individual symbol files.
        /// </summary>
        /// <param name="localFileProvider">
        /// The file provider to search through.
        /// </param>
        /// <param name="symbolFileName">
        /// The file name to scan for.
        /// </param>
        public static FSharpAsync<Unit> PartitionObjectsAsync(IFileProvider localFileProvider, FilePath globalScope, string symbolFileName, bool calculateProgress, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PartitionObjectsStep(localFileProvider, globalScope, symbolFileName, calculateProgress, progress, logger));
        }

        internal static FSharpAsync<bool> HandleCommitFailureAsync(CommitOptions options, Activity activity, FileName commitFileName, Exception ex)
        {
            // The failure is recorded on the activity and logged before progress is reported, so
            // tracing and logs hold it even if the progress callback throws.
            activity.RecordException(ex);
            options.LogSink.LogError(ex, "Could not commit package to package cache.", System.Array.Empty<object>());
            // The progress callback receives the failed commit as an error result. The
            // continuation then decides the returned bool.
            FSharpAsync<Unit> reportFailure = options.ProgressCallback.Invoke(PackageCachingStatus.NewPackageTransactionCommit(FSharpResult<PackageCommit, Exception>.NewError(ex)));
            FSharpFunc<Unit, FSharpAsync<bool>> continuation = new CommitFailureContinuation(options, commitFileName, ex);
            return AsyncPrimitives.MakeAsync(new BoolBindStep(reportFailure, continuation));
        }

        /// <summary>
        /// Asynchronously commits a specific package to the local package cache via the given
        /// commit options configuration.
        /// </summary>
        /// <param name="options">
        /// The commit options configuration to use when committing to the local package cache.
        /// </param>
        public static FSharpAsync<bool> CommitSpecificPackageCacheAsync(CommitOptions options)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CommitSpecificPackageCacheRunner(options));
        }

        internal static void LogExtractionProgress(ILogger logger, int total, FSharpRef<ProgressIndex> packageExtractionProgress, Unit unit)
        {
            double percent;
            // A total of zero reports 0% and avoids dividing by zero, which would give NaN or
            // infinity.
            if (total == 0)
            {
                percent = 0d;
            }
            else
            {
                // The index is divided by the total and scaled to a percentage. For example index
                // 25 of total 200 gives 12.5, which the "n0" format prints as a whole number.
                percent = (double)packageExtractionProgress.Value.Index / (double)total * 100d;
            }
            logger.Verbose(
                "Processed {fileCount} embedded files from package archive ({percent}% complete).",
                packageExtractionProgress.Value.TotalOrZero,
                percent.ToString("n0"));
        }

        /// <summary>
        /// Extracts an entire package archive to the specified file provider.
        /// </summary>
        /// <param name="packageArchive">
        /// The package archive to read embedded files off of.
        /// </param>
        /// <param name="targetFileProvider">
        /// The file provider to extract the files to.
        /// </param>
        /// <param name="targetDirectory">
        /// The target directory within the file provider to extract to.
        /// </param>
        /// <param name="progress">
        /// The client progress handler.
        /// </param>
        public static FSharpAsync<Unit> ExtractPackageArchiveAsync(ZipArchive packageArchive, IFileProvider targetFileProvider, FilePath targetDirectory, bool showMyCode, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ExtractArchiveWorkflow(packageArchive, targetFileProvider, targetDirectory, showMyCode, progress, logger));
        }

        /// Extracts the package stream into the target file provider.
        public static FSharpAsync<Unit> ExtractPackageStreamAsync(Stream packageStream, IFileProvider targetFileProvider, FilePath targetDirectory, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ExtractPackageStreamStart(packageStream, targetFileProvider, targetDirectory, progress, logger));
        }

        /// <summary>
        /// Finds the package manifest paths in the local package cache.
        /// </summary>
        /// <param name="cacheProvider">
        /// The file provider to use in managing the local package cache.
        /// </param>
        public static IEnumerable<FilePath> FindPackageManifestPaths(IFileProvider cacheProvider, ILogger logger)
        {
            // The logger argument is not passed on, so enumerating this sequence writes no log
            // entries of its own.
            return new CommitFilePathSequence(cacheProvider, null, null, null, null, 0, default(FilePath));
        }

        internal static FSharpAsync<FSharpResult<PackageCacheScanResult, Exception>> HandleManifestLoadErrorAsync(FilePath manifestPath, ILogger logger, Activity activity, Exception ex)
        {
            // A manifest that fails to load or parse becomes an error result after it is recorded
            // and logged, so a cache scan can go on past a bad manifest.
            activity.RecordException(ex);
            logger.LogError(ex, "Error loading or parsing package manifest from package cache: {path}", new object[] { manifestPath.Name });
            FSharpResult<PackageCacheScanResult, Exception> result = FSharpResult<PackageCacheScanResult, Exception>.NewError(ex);
            return AsyncPrimitives.MakeAsync(new ReturnScanResultAsync(result));
        }

        /// <summary>
        /// Opens the specified package from the local package cache and creates an instance of
        /// <c>PackageCacheScanResult</c> that represents it.
        /// </summary>
        /// <param name="cacheProvider">
        /// The file provider used to find files in the local package cache.
        /// </param>
        /// <param name="manifestPath">
        /// The manifest file that needs to be opened and parsed.
        /// </param>
        public static FSharpAsync<FSharpResult<PackageCacheScanResult, Exception>> TryCreatePackageCacheResultAsync(IFileProvider cacheProvider, FilePath manifestPath, ILogger logger)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CreateScanResultAsync(cacheProvider, manifestPath, logger));
        }

        /// <summary>
        /// Scans the package cache and instantiates an AsyncSeq of package cache scan results.
        /// </summary>
        /// <param name="cacheProvider">
        /// The file provider to use for obtaining contents of the package cache.
        /// </param>
        public static global::FSharp.Control.IAsyncEnumerable<PackageCacheScanResult> ScanPackageCacheAsync(IFileProvider cacheProvider, ILogger logger)
        {
            return global::FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay(new ScanPackageCacheWithActivity(cacheProvider, logger));
        }

        /// <summary>
        /// The three continuation classes below complete the async with the stored result and never
        /// fail.
        /// </summary>
        [Serializable]
        internal sealed class SuccessZipArchiveContinuation : FSharpFunc<AsyncActivation<FSharpResult<ZipArchive, Exception>>, AsyncReturn>
        {
            public FSharpResult<ZipArchive, Exception> value;

            internal SuccessZipArchiveContinuation(FSharpResult<ZipArchive, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ZipArchive, Exception>> ctxt)
            {
                return AsyncActivation<FSharpResult<ZipArchive, Exception>>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal sealed class SuccessZipArchiveReturn : FSharpFunc<AsyncActivation<FSharpResult<ZipArchive, Exception>>, AsyncReturn>
        {
            public FSharpResult<ZipArchive, Exception> value;

            internal SuccessZipArchiveReturn(FSharpResult<ZipArchive, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ZipArchive, Exception>> ctxt)
            {
                return AsyncActivation<FSharpResult<ZipArchive, Exception>>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal sealed class SuccessZipArchiveActivation : FSharpFunc<AsyncActivation<FSharpResult<ZipArchive, Exception>>, AsyncReturn>
        {
            public FSharpResult<ZipArchive, Exception> value;

            internal SuccessZipArchiveActivation(FSharpResult<ZipArchive, Exception> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ZipArchive, Exception>> ctxt)
            {
                return AsyncActivation<FSharpResult<ZipArchive, Exception>>.Success(ctxt, value);
            }
        }

        [Serializable]
        internal sealed partial class OpenPackageStreamFunc : FSharpFunc<Unit, FSharpAsync<FSharpResult<ZipArchive, Exception>>>
        {
            public Stream packageStream;

            internal OpenPackageStreamFunc(Stream packageStream)
            {
                this.packageStream = packageStream;
            }
        }
    }
}
