/*
 * Finds package manifests in a package cache and turns each one into a scan result.
 * CommitFilePathSequence is a resumable enumerator. It walks the cache's directories, finds files
 * named ".prism-commit", and yields the "NavxManifest.xml" path beside each one. It keeps its
 * enumerators and a tracing activity open across yields and releases them when it runs out or on
 * Close. The async function objects form one chain per manifest: CreateScanResultAsync opens an
 * activity, TraceManifestFunc tags it and guards the rest with TryWithScanAsync, ReadManifestAsync
 * reads the manifest text, ParseManifestFunc parses it and opens the sibling commit file,
 * LoadCommitFunc loads the commit, and BuildScanResultFunc packs everything into an Ok result.
 */
namespace Vallavan.Workspace {
  public static partial class Packages {
    internal sealed partial class CommitFilePathSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.FileSystem.FilePath> {

      /// <summary>
      /// Resumes the walk from the value saved in state and returns 1 after placing the next
      /// manifest path in current, or 0 once finished. States: 0 not started, 1 activity open, 2
      /// directory enumerator open, 3 file enumerator open, 4 a path was just yielded from the file
      /// enumerator, 5 done. Every exit sets state first, so a later call or Close knows exactly
      /// which resources are still open.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.FileSystem.FilePath> next) {
        var resumeState = this.state;
        // A finished sequence keeps returning 0 and clears current, so calls after the end simply
        // end again.
        if (resumeState == 5) {
          this.current = default;
          return 0;
        }
        // A normal return always leaves state at 4 or 5, so resuming in 1 or 2 means an earlier
        // step threw; enumeration is skipped and control falls straight to the cleanup below.
        if (resumeState != 1 && resumeState != 2) {
          if (resumeState == 3) {
            // Resuming in state 3 means a file enumerator was opened but nothing was yielded from
            // it; it is disposed and the walk moves on to the next directory.
            this.state = 2;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath>>(this.enum0);
            this.enum0 = null;
          } else if (resumeState != 4) {
            // First call (state 0): the activity is started before anything else so it spans the
            // whole walk, and state 1 records that it must be disposed even if a following step
            // throws.
            this.matchValue = global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("Packages.FindPackageManifestPaths", global::System.Diagnostics.ActivityKind.Internal);
            this.state = 1;
            // Matches files whose last path segment is ".prism-commit"; it is kept in a field
            // because every directory's file search reuses it, and it is cleared during cleanup.
            this.commitFilePattern = global::Vallavan.FileSystem.FilePathPattern.HasLastName(".prism-commit", null);
            // Outer walk over directories under the cache root, limited by DownTo(1u); state 2 is
            // set only after GetEnumerator returns, so cleanup never disposes an enumerator that
            // was not created.
            this.@enum = global::Vallavan.FileSystem.IFileProviderExtensions.EnumerateDirectories(cacheProvider, global::Vallavan.FileSystem.FilePath.Empty, global::Vallavan.FileSystem.PathRecursionDepth.NewDownTo(1u)).GetEnumerator();
            this.state = 2;
          }
          // In state 4 the previous call returned from inside the inner loop, so the outer
          // MoveNext must be skipped this once; advancing it would abandon the remaining commit
          // files of the current directory.
          var resumeInner = resumeState == 4;
          while (resumeInner || this.@enum.MoveNext()) {
            if (!resumeInner) {
              var path = this.@enum.Current;
              // Searches one directory at DownTo(0u) for the commit-file pattern; state 3 marks
              // this enumerator as owned and due for disposal.
              this.enum0 = IFileProviderExtensions.EnumerateMatchingFiles(cacheProvider, path, global::Vallavan.FileSystem.PathRecursionDepth.NewDownTo(0u), this.commitFilePattern).GetEnumerator();
              this.state = 3;
            }
            resumeInner = false;
            // Each match yields one path, built from the commit file's directory: for a commit
            // found at pkg/.prism-commit the yielded path is pkg/NavxManifest.xml. Whether that
            // manifest exists is not checked here.
            if (this.enum0.MoveNext()) {
              var commitPath = this.enum0.Current;
              var parent = commitPath.Parent;
              // State 4 is set before returning so the next call resumes inside this directory's
              // file enumerator.
              this.state = 4;
              this.current = parent.Combine(new[] { "NavxManifest.xml" });
              return 1;
            }
            // This directory has no more commit files. Its enumerator is released and state drops
            // back to 2 before the outer walk advances.
            this.state = 2;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath>>(this.enum0);
            this.enum0 = null;
          }
        }
        // Reached when the outer walk is exhausted or when resuming after a failure in state 2. In
        // state 1 no directory enumerator exists, so only the activity is left to release.
        if (resumeState != 1) {
          this.state = 1;
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath>>(this.@enum);
          this.@enum = null;
          this.commitFilePattern = null;
        }
        // State 5 is set before the activity is disposed, so a throwing Dispose still leaves the
        // sequence finished instead of repeating cleanup.
        this.state = 5;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Diagnostics.Activity>(this.matchValue);
        this.matchValue = null;
        this.current = default;
        return 0;
      }

      /// <summary>
      /// Releases whatever the current state says is open, innermost first: file enumerator, then
      /// directory enumerator, then activity. State is lowered before each Dispose. If one throws,
      /// the exception is recorded, the loop comes round again and the next outer resource is still
      /// released; only the last exception caught is rethrown.
      /// </summary>
      public override void Close() {
        global::System.Exception error = null;
        // The loop ends only at state 5. Each pass either reaches it directly or, after a throw,
        // starts again one level further out.
        while (this.state != 5) {
          try {
            if (this.state == 3 || this.state == 4) {
              this.state = 2;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath>>(this.enum0);
            }
            if (this.state == 2) {
              this.state = 1;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath>>(this.@enum);
            }
            if (this.state == 1) {
              this.state = 5;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Diagnostics.Activity>(this.matchValue);
            }
            // State 0 has nothing open and lands here directly; current is cleared so
            // LastGenerated no longer returns a stale path.
            this.state = 5;
            this.current = default;
          } catch (global::System.Exception ex) {
            error = ex;
          }
        }
        // Rethrown only after the loop has attempted every remaining Dispose.
        if (error != null) throw error;
      }

      /// <summary>
      /// True in states 1 through 4, where an enumerator or the activity may still be open and
      /// Close must run. A sequence never started (0) or already finished (5) holds nothing.
      /// </summary>
      public override bool CheckClose {
        get {
          switch (this.state) {
            case 0:
            case 5:
              return false;
          }
          return true;
        }
      }

      /// <summary>
      /// The path stored by the latest GenerateNext that returned 1; default before the first value
      /// and after the end.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override global::Vallavan.FileSystem.FilePath LastGenerated {
        get {
          return this.current;
        }
      }

      /// <summary>
      /// Builds a new instance from the same cacheProvider, passing null, zero and default for the
      /// rest, so each enumeration starts from the beginning instead of sharing this instance's
      /// position.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override global::System.Collections.Generic.IEnumerator<global::Vallavan.FileSystem.FilePath> GetFreshEnumerator() {
        var arg0_ = this.cacheProvider;
        var arg0_1 = 0;
        var arg0 = default(global::Vallavan.FileSystem.FilePath);
        return new Packages.CommitFilePathSequence(arg0_, null, null, null, null, arg0_1, arg0);
      }
    }

    /// <summary>
    /// Last step of the per-manifest chain: completes the async at once by passing the stored
    /// result to ctxt's success continuation, with no further work.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ReturnScanResultFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnScanResultFunc(global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception> value) {
        this.value = value;
      }
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception> value;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Continuation run after the commit has been loaded. The commit result is stored as given, so
    /// a commit that failed to load (Error) still produces an Ok scan result carrying that error;
    /// only thrown exceptions reach the failure handler.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BuildScanResultFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BuildScanResultFunc(ModuleDefinition moduleDef, global::Vallavan.FileSystem.FilePath packageDirectoryPath) {
        this.moduleDef = moduleDef;
        this.packageDirectoryPath = packageDirectoryPath;
      }
      public ModuleDefinition moduleDef;
      public global::Vallavan.FileSystem.FilePath packageDirectoryPath;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception> commit) {
        // The version comes from moduleDef.moduleVersion via Modules.TryParseVersion and is stored
        // beside the full definition, the package directory and the commit result.
        var value = new PackageCacheScanResult(moduleDef, Modules.TryParseVersion(moduleDef.moduleVersion), packageDirectoryPath, commit);
        var value2 = global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>.NewOk(value);
        // Returned as an async because Bind's binder must produce one, even though the result is
        // already known.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(new ReturnScanResultFunc(value2));
      }
    }

    /// <summary>
    /// Runs the commit load, then hands its result to binder; ctxt carries the continuation that
    /// finally receives the scan result.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BindScanResultAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindScanResultAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> binder;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>, global::Microsoft.FSharp.Core.FSharpResult<PackageCommit, global::System.Exception>>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Receives the opened commit stream inside the Using block, so the stream stays open for the
    /// whole asynchronous load and is disposed once it finishes or fails.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LoadCommitFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IO.Stream, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal LoadCommitFunc(global::Serilog.ILogger logger, ModuleDefinition moduleDef, global::Vallavan.FileSystem.FilePath packageDirectoryPath) {
        this.logger = logger;
        this.moduleDef = moduleDef;
        this.packageDirectoryPath = packageDirectoryPath;
      }
      public global::Serilog.ILogger logger;
      public ModuleDefinition moduleDef;
      public global::Vallavan.FileSystem.FilePath packageDirectoryPath;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(global::System.IO.Stream commitStream) {
        var computation = PackageCommit.TryLoadAsync(commitStream, global::Microsoft.FSharp.Core.FSharpOption<global::Serilog.ILogger>.Some(logger));
        // The binder carries the parsed module and the package directory forward so the scan
        // result can be assembled once the commit is known.
        var binder = new BuildScanResultFunc(moduleDef, packageDirectoryPath);
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(new BindScanResultAsync(computation, binder));
      }
    }

    /// <summary>
    /// Continuation run after the manifest text has been read: parses it, derives the package
    /// directory, opens the commit file and loads the commit from it.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ParseManifestFunc : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ParseManifestFunc(global::Vallavan.FileSystem.IFileProvider cacheProvider, global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger, global::Vallavan.FileSystem.FileName commitFileName) {
        this.cacheProvider = cacheProvider;
        this.manifestPath = manifestPath;
        this.logger = logger;
        this.commitFileName = commitFileName;
      }
      public global::Vallavan.FileSystem.IFileProvider cacheProvider;
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public global::Vallavan.FileSystem.FileName commitFileName;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(string manifestText) {
        // Any exception from parsing is raised inside the guarded chain, so it reaches
        // ManifestFailureHandler instead of escaping to the caller.
        var moduleDef = ModuleExtensions.WithVersionedCoreDependency(ModuleDefinitionParser.XmlModuleParser.Parse(manifestText));
        // The package directory is the manifest's parent: for pkg/NavxManifest.xml it is pkg.
        var packageDirectoryPath = manifestPath.Parent;
        // The commit stream is opened before Using takes ownership of it. If OpenRead throws,
        // there is no stream to dispose and the exception goes to the failure handler.
        var arg00 = cacheProvider.OpenRead(commitFileName);
        var arg10 = new LoadCommitFunc(logger, moduleDef, packageDirectoryPath);
        // Using disposes the stream after LoadCommitFunc's async completes, whether it succeeds or
        // fails, so the file is not held beyond the load.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IO.Stream, global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(arg00, arg10);
      }
    }

    /// <summary>
    /// Waits for the manifest text, then passes it to binder (ParseManifestFunc) and continues with
    /// ctxt.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BindManifestTextAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindManifestTextAsync(global::Microsoft.FSharp.Control.FSharpAsync<string> computation, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<string> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> binder;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>, string>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Body of the guarded computation, run only when the delayed async starts. It derives the
    /// commit file name beside the manifest and chains reading the manifest text into parsing.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ReadManifestAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReadManifestAsync(global::Vallavan.FileSystem.IFileProvider cacheProvider, global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger) {
        this.cacheProvider = cacheProvider;
        this.manifestPath = manifestPath;
        this.logger = logger;
      }
      public global::Vallavan.FileSystem.IFileProvider cacheProvider;
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        // For pkg/NavxManifest.xml the commit file is pkg/.prism-commit, matching the layout the
        // commit-path sequence relies on when it builds manifest paths.
        var commitFileName = global::Vallavan.FileSystem.FileName.NewFile(manifestPath.Parent.Combine(new[] { ".prism-commit" }));
        var arg00 = global::Vallavan.FileSystem.IFileProviderExtensions.ReadAllTextAsync(cacheProvider, manifestPath);
        var arg10 = new ParseManifestFunc(cacheProvider, manifestPath, logger, commitFileName);
        var computation = arg00;
        var binder = arg10;
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(new BindManifestTextAsync(computation, binder));
      }
    }

    /// <summary>
    /// Same shape as ReturnScanResultFunc: completes the async immediately with a stored result.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ReturnScanResultAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnScanResultAsync(global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception> value) {
        this.value = value;
      }
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception> value;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>.Success(ctxt, value);
      }
    }

    /// <summary>
    /// Hands any exception from the manifest chain to HandleManifestLoadErrorAsync, together with
    /// the manifest path, logger and activity to report against. The result is always wrapped in
    /// Some, so TryWith treats every exception type as handled instead of passing it through.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ManifestFailureHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ManifestFailureHandler(global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger, global::System.Diagnostics.Activity activity) {
        this.manifestPath = manifestPath;
        this.logger = logger;
        this.activity = activity;
      }
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public global::System.Diagnostics.Activity activity;
      public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> Invoke(global::System.Exception x) {
        return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>>.Some(Packages.HandleManifestLoadErrorAsync(manifestPath, logger, activity, x));
      }
    }

    /// <summary>
    /// Runs computation under TryWith. An exception from any step inside it, including reading,
    /// parsing, opening the commit file or loading the commit, is sent to ManifestFailureHandler,
    /// and the handler's async then continues with ctxt.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class TryWithScanAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal TryWithScanAsync(global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger, global::System.Diagnostics.Activity activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> computation) {
        this.manifestPath = manifestPath;
        this.logger = logger;
        this.activity = activity;
        this.computation = computation;
      }
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public global::System.Diagnostics.Activity activity;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> computation;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(ctxt, computation, new ManifestFailureHandler(manifestPath, logger, activity));
      }
    }

    /// <summary>
    /// Receives the activity opened by CreateScanResultAsync, tags it with the manifest's name, and
    /// builds the guarded computation around it.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class TraceManifestFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal TraceManifestFunc(global::Vallavan.FileSystem.IFileProvider cacheProvider, global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger) {
        this.cacheProvider = cacheProvider;
        this.manifestPath = manifestPath;
        this.logger = logger;
      }
      public global::Vallavan.FileSystem.IFileProvider cacheProvider;
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(global::System.Diagnostics.Activity activity) {
        // Only manifestPath.Name is recorded as the tag value, not the full path.
        global::Vallavan.Basis.OpenTelemetryExtensions.AddTag(activity, "manifest.file.path", (object)manifestPath.Name);
        // Delay postpones ReadManifestAsync until the async runs. Without it, ReadManifestAsync's
        // Invoke would run here, outside TryWith, and an exception while building its steps would
        // bypass the failure handler.
        var computation = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(new ReadManifestAsync(cacheProvider, manifestPath, logger));
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(new TryWithScanAsync(manifestPath, logger, activity, computation));
      }
    }

    /// <summary>
    /// Entry of the per-manifest chain, invoked with unit when the async starts. It starts a
    /// "Packages.TryCreatePackageCacheResult" activity and hands it to Using, so the activity is
    /// disposed when this manifest's scan ends, on success or failure.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CreateScanResultAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal CreateScanResultAsync(global::Vallavan.FileSystem.IFileProvider cacheProvider, global::Vallavan.FileSystem.FilePath manifestPath, global::Serilog.ILogger logger) {
        this.cacheProvider = cacheProvider;
        this.manifestPath = manifestPath;
        this.logger = logger;
      }
      public global::Vallavan.FileSystem.IFileProvider cacheProvider;
      public global::Vallavan.FileSystem.FilePath manifestPath;
      public global::Serilog.ILogger logger;
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        // ActivitySource.StartActivity returns null when nothing listens to the source, so
        // activity may be null in every later step.
        var arg00 = global::Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("Packages.TryCreatePackageCacheResult", global::System.Diagnostics.ActivityKind.Internal);
        var arg10 = new TraceManifestFunc(cacheProvider, manifestPath, logger);
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Core.FSharpResult<PackageCacheScanResult, global::System.Exception>>(arg00, arg10);
      }
    }

    /// <summary>
    /// Returns its argument unchanged. A single shared Instance is enough because it captures no
    /// state.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class IdentityOptionFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>, global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal IdentityOptionFunc() {
      }
      public override global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> Invoke(global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> x) {
        return x;
      }
      internal static readonly IdentityOptionFunc Instance = new IdentityOptionFunc();
    }

    /// <summary>
    /// Completes an option-returning async immediately by passing the stored value, Some result or
    /// None, to ctxt's success continuation.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ReturnOptionFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnOptionFunc(global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> value) {
        this.value = value;
      }
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> value;
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>>.Success(ctxt, value);
      }
    }

    [global::System.Serializable()]
    internal sealed partial class ReturnOptionAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnOptionAsync(global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> value) {
        this.value = value;
      }
      /// <summary>
      /// The option this async completes with, set once by the constructor; same shape as
      /// ReturnOptionFunc's value.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<PackageCacheScanResult> value;
    }
  }
}
