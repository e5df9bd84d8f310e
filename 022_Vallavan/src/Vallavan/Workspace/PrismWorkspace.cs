namespace Vallavan.Workspace
{
    static partial class Packages
    {
        internal sealed partial class ReturnOptionAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Completes the async immediately with the option captured by this instance.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Maps a per-manifest Result to an option. Errors are logged and turned into None, and
        /// successes into Some.
        /// </summary>
        [System.Serializable]
        internal sealed class ScanResultHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>>
        {
            public Serilog.ILogger logger;
            public Vallavan.FileSystem.FilePath manifestPath;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ScanResultHandler(Serilog.ILogger logger, Vallavan.FileSystem.FilePath manifestPath) : base()
            {
                this.logger = logger;
                this.manifestPath = manifestPath;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>> Invoke(Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception> scanResult)
            {
                System.Exception error;
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult> resultValue;
                if (scanResult.IsError)
                {
                    error = scanResult.ErrorValue;
                    // Only the file name is logged, not the full path. The exception is passed as
                    // the first argument so Serilog keeps the stack trace.
                    logger.Warning(error, "Found defective package manifest skipping {path}", manifestPath.Name);
                    // None here is the marker that later removes this manifest from the output.
                    resultValue = null;
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>(new Vallavan.Workspace.Packages.ReturnOptionFunc(resultValue));
                }
                else
                {
                    Vallavan.Workspace.PackageCacheScanResult item = scanResult.ResultValue;
                    resultValue = Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>.Some(item);
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>(new Vallavan.Workspace.Packages.ReturnOptionAsync(resultValue));
                }
            }
        }

        /// <summary>
        /// Runs the manifest read and then feeds its Result to the binder within the same async
        /// continuation.
        /// </summary>
        [System.Serializable]
        internal sealed class BindScanResultAsync2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindScanResultAsync2(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>> ctxt)
            {
                // Exceptions thrown by the computation itself, rather than returned as Error, are
                // not caught by the binder and propagate to the caller.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>, Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of the delayed per-manifest scan. It captures the path so a failure can be logged
        /// with the right file name.
        /// </summary>
        [System.Serializable]
        internal sealed class ManifestScanComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>>
        {
            public Vallavan.FileSystem.IFileProvider cacheProvider;
            public Serilog.ILogger logger;
            public Vallavan.FileSystem.FilePath manifestPath;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ManifestScanComputation(Vallavan.FileSystem.IFileProvider cacheProvider, Serilog.ILogger logger, Vallavan.FileSystem.FilePath manifestPath) : base()
            {
                this.cacheProvider = cacheProvider;
                this.logger = logger;
                this.manifestPath = manifestPath;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Failures come back as an Error value rather than a thrown exception, which lets
                // the handler skip the file instead of failing the whole scan.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>> computation = Vallavan.Workspace.Packages.TryCreatePackageCacheResultAsync(cacheProvider, manifestPath, logger);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<Vallavan.Workspace.PackageCacheScanResult, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>> binder = new Vallavan.Workspace.Packages.ScanResultHandler(logger, manifestPath);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>(new Vallavan.Workspace.Packages.BindScanResultAsync2(computation, binder));
            }
        }

        /// <summary>
        /// Turns one manifest path into a deferred scan that yields Some result, or None when the
        /// manifest is defective.
        /// </summary>
        [System.Serializable]
        internal sealed class ScanManifestAsync : Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>>
        {
            public Vallavan.FileSystem.IFileProvider cacheProvider;
            public Serilog.ILogger logger;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ScanManifestAsync(Vallavan.FileSystem.IFileProvider cacheProvider, Serilog.ILogger logger) : base()
            {
                this.cacheProvider = cacheProvider;
                this.logger = logger;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>> Invoke(Vallavan.FileSystem.FilePath manifestPath)
            {
                // Delay defers reading the manifest until the parallel map runs this async, so
                // building the mapper does no I/O.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>(new Vallavan.Workspace.Packages.ManifestScanComputation(cacheProvider, logger, manifestPath));
            }
        }

        /// <summary>
        /// Produces one result per valid manifest found in the cache, skipping the defective ones.
        /// </summary>
        [System.Serializable]
        internal sealed class ScanPackagesSequence : Microsoft.FSharp.Core.FSharpFunc<System.Diagnostics.Activity, FSharp.Control.IAsyncEnumerable<Vallavan.Workspace.PackageCacheScanResult>>
        {
            public Vallavan.FileSystem.IFileProvider cacheProvider;
            public Serilog.ILogger logger;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ScanPackagesSequence(Vallavan.FileSystem.IFileProvider cacheProvider, Serilog.ILogger logger) : base()
            {
                this.cacheProvider = cacheProvider;
                this.logger = logger;
            }

            public override FSharp.Control.IAsyncEnumerable<Vallavan.Workspace.PackageCacheScanResult> Invoke(System.Diagnostics.Activity activity)
            {
                // Every manifest path is scanned concurrently, and choose then drops the None
                // results, so a defective manifest never reaches the caller. The path list is
                // fully computed by FindPackageManifestPaths before any scan starts.
                return FSharp.Control.AsyncSeq.choose<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>, Vallavan.Workspace.PackageCacheScanResult>(Vallavan.Workspace.Packages.IdentityOptionFunc.Instance, FSharp.Control.AsyncSeq.mapAsyncParallel<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.PackageCacheScanResult>>(new Vallavan.Workspace.Packages.ScanManifestAsync(cacheProvider, logger), FSharp.Control.AsyncSeq.ofSeq<Vallavan.FileSystem.FilePath>(Vallavan.Workspace.Packages.FindPackageManifestPaths(cacheProvider, logger))));
            }
        }

        /// <summary>
        /// Builds the traced scan lazily: no activity is started and no file is read until the
        /// sequence is enumerated.
        /// </summary>
        [System.Serializable]
        internal sealed class ScanPackageCacheWithActivity : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Workspace.PackageCacheScanResult>>
        {
            public Vallavan.FileSystem.IFileProvider cacheProvider;
            public Serilog.ILogger logger;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ScanPackageCacheWithActivity(Vallavan.FileSystem.IFileProvider cacheProvider, Serilog.ILogger logger) : base()
            {
                this.cacheProvider = cacheProvider;
                this.logger = logger;
            }

            public override FSharp.Control.IAsyncEnumerable<Vallavan.Workspace.PackageCacheScanResult> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Binding the activity with Using ties its lifetime to the enumeration, so the
                // span is disposed when the sequence finishes or its consumer stops, not when this
                // method returns. StartActivity returns null when no listener samples the source.
                return FSharp.Control.AsyncSeqExtensions.asyncSeq.Using<System.Diagnostics.Activity, Vallavan.Workspace.PackageCacheScanResult>(Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("Packages.ScanPackageCacheAsync", System.Diagnostics.ActivityKind.Internal), new Vallavan.Workspace.Packages.ScanPackagesSequence(cacheProvider, logger));
            }
        }
    }

    /// <summary>
    /// Callers must write PrismCommitVersions.AtOrBefore_2_1. The name cannot be opened
    /// unqualified.
    /// </summary>
    [Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class PrismCommitVersions
    {

        /// <summary>
        /// Marks the version up to which the older commit format applies. It is read from
        /// PackageCommitOperations.FormatVersion on every access.
        /// </summary>
        static public System.Version AtOrBefore_2_1
        {
            get
            {
                return global::PackageCacheAsync.PackageCommitOperations.FormatVersion;
            }
        }
    }
}
