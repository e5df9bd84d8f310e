/*
 * Walks a directory tree and records matching workspace files, with each step expressed as a small
 * F# function object chained through async binds. ScanDirectoryContentsAsync opens a telemetry
 * activity and hands it to ScanDirectoryActivity. That step first runs FileKindTupleHandler over
 * the directory's top-level files matched by the recorder's file-kind filter; each file is read
 * into an entry and written by FileEntryWriter. It then runs DirectoryContextScan, which updates
 * the DirectoryContext and recurses into subdirectories through SubdirectoryScanner and the
 * recorder's scanDirectoryAsync. The recorder instance and the context travel down by field
 * capture, and the remaining classes sequence steps with AsyncPrimitives.Bind or finish with a
 * completed unit async.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Vallavan;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Vallavan.Workspace.Recorder;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace PackageCacheAsync {
internal static partial class DirectoryScanner {
  internal sealed partial class DeferredUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// Ignores its unit argument and wraps the shared CleanupSuccessActivation instance in an
    /// async. FileEntryWriter uses it as the continuation after a package cache scan that is based
    /// on the workspace path.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg16) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)global::PackageCacheAsync.DirectoryScanner.CleanupSuccessActivation.SharedInstance);
    }

    /// <summary>
    /// The class has no fields, so one shared instance serves every file and no object is allocated
    /// per call.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsync Singleton = new global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsync();
  }

  /// <summary>
  /// Runs computation and then continues with the async that binder returns. It is used to follow a
  /// workspace-path ScanWithSetting with the DeferredUnitAsync continuation.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SequenceUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    /// <summary>
    /// The unit-returning step that must finish before binder is called.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    /// <summary>
    /// The continuation that receives computation's unit result and supplies the async that follows
    /// it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    /// <summary>
    /// Only stores the two steps; nothing runs until Invoke is called with an activation context.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SequenceUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// Bind starts computation on ctxt and calls binder only when computation succeeds. A failure
    /// or a cancellation goes to ctxt's own continuations, so binder's async is never built in that
    /// case.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }

  [global::System.Serializable]
  internal sealed partial class FileEntryWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The context of the directory that holds the file; only the Workspace case can lead to a
    /// package cache scan or a settings load.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    /// <summary>
    /// The kind detected from the name of the file's parent directory, or ValueNone when the
    /// directory has no parent.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind> directoryKind;
    /// <summary>
    /// Path of the matched file; it is passed on to settings deserialization and to
    /// ScanWithSetting.
    /// </summary>
    public global::Vallavan.FileSystem.FilePath filePath;
    /// <summary>
    /// Kind reported by ScanFilesTop for this file; it decides which of the branches in Invoke
    /// applies.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind fileKind;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FileEntryWriter(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.Recorder.DirectoryContext context, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind> directoryKind, global::Vallavan.FileSystem.FilePath filePath, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind fileKind)
    {
        this.@this = @this;
        this.context = context;
        this.directoryKind = directoryKind;
        this.filePath = filePath;
        this.fileKind = fileKind;
    }
    /// <summary>
    /// Writes the entry first, so it is recorded whatever happens later. Three cases follow. A
    /// settings file whose parent is a workspace-kind directory loads and applies the settings, but
    /// only in Workspace context. A workspace file in Workspace context may start a package cache
    /// scan. Every other file finishes right after the write.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry fileEntry) {
      // Read at the moment each entry is written, so the relative-path choice follows the
      // recorder's options as they stand now.
      var rw = this.@this.options.useRelativePaths;
      this.@this.writeFileEntry(fileEntry, rw);
      // All three conditions are needed. For example, a VsCodeSettings file under a directory
      // detected as VsCodeWorkspace qualifies, while the same file under an ordinary directory
      // falls through to the later test and finishes there.
      if (directoryKind.IsValueSome && directoryKind.Item.Tag == global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind.Tags.VsCodeWorkspace && fileKind.Tag == global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind.Tags.VsCodeSettings) {
        // The settings are loaded only when the scan is already inside a workspace; in a Directory
        // context the file is just written.
        if (context.Tag == global::Vallavan.Workspace.Recorder.DirectoryContext.Tags.Workspace) {
          // The deserialize call is made here, while the async is being built, and its result is
          // bound below so that SettingsApplier receives it.
          var settingsJson = global::Vallavan.Workspace.VsCodeSettingsSerializer.DeserializeAsync(filePath);
          var func = new global::PackageCacheAsync.DirectoryScanner.SettingsApplier(this.@this, context, filePath);
          return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.BindSettingsAsync(settingsJson, func));
        }
        // A settings file outside Workspace context finishes as an empty async once its entry has
        // been written.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
      // Only a VsCodeWorkspace file scanned inside a Workspace context goes past this point; every
      // other kind finishes after the write.
      if (fileKind.Tag != global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind.Tags.VsCodeWorkspace || context.Tag != global::Vallavan.Workspace.Recorder.DirectoryContext.Tags.Workspace) {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
      // The cast cannot fail, because the test above has already rejected every tag other than
      // Workspace.
      var item = (global::Vallavan.Workspace.Recorder.DirectoryContext.Workspace)context;
      var tupledArg0 = item.item;
      // An FSharpOption, where null means None. It comes from the workspace definition that the
      // context carries.
      var cacheSetting = tupledArg0.Workspace.packageCachePathSetting;
      global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      // The settings carried by the context, also an option where null means None. It is consulted
      // only when the workspace sets no cache path.
      global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> voption = context.Settings;

      // The workspace's own setting takes priority. The value from the settings is used only when
      // the workspace has none. If both are present, the branch below runs and the settings value
      // is ignored.
      if (cacheSetting is null) {
        if (voption is null) {
          // With no workspace setting and no settings, there is no cache path, so the file only
          // gets its entry written.
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        var setting = voption;
        // The settings exist but leave alPackageCachePathValue unset, so there is still no cache
        // path to scan.
        if (setting.Value.alPackageCachePathValue is null) {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        var setting0 = setting.Value.alPackageCachePathValue.Value;
        // Passes the recorder's UserSettingsPath as the base argument, where the workspace branch
        // passes workspacePath, because the path comes from the settings rather than from the
        // workspace.
        computation = global::PackageCacheAsync.DirectoryScanner.ScanWithSetting(this.@this, context, filePath, this.@this.options.UserSettingsPath, setting0);
        // The shared DefaultUnitStep continuation is sequenced after the scan through
        // AsyncBindCleanupStep.
        var func0 = global::PackageCacheAsync.DirectoryScanner.DefaultUnitStep.SharedInstance;
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.AsyncBindCleanupStep(computation, func0));
      }
      // The workspace defines the cache path, so it is used together with the workspace's own
      // workspacePath.
      var setting1 = cacheSetting.Value;
      computation = global::PackageCacheAsync.DirectoryScanner.ScanWithSetting(this.@this, context, filePath, tupledArg0.Workspace.workspacePath, setting1);
      // The continuation is shared, so each workspace file reuses it instead of allocating a new
      // one.
      var func1 = global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsync.Singleton;
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.SequenceUnitAsync(computation, func1));
    }
  }

  /// <summary>
  /// Binds the read of a file entry to FileEntryWriter. The entry produced by computation becomes
  /// binder's argument, and the combined async yields unit.
  /// </summary>
  [global::System.Serializable]
  internal sealed class BindFileEntryAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    /// <summary>
    /// The async that reads and yields the WorkspaceRecorderFileEntry for one file.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation;
    /// <summary>
    /// The FileEntryWriter built for the same file, invoked with the entry once the read succeeds.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal BindFileEntryAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// The type arguments are Unit for the final result and WorkspaceRecorderFileEntry for the
    /// value passed from computation to binder. If the read fails, the writer never runs.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry>(ctxt, computation, binder);
    }
  }

  [global::System.Serializable]
  internal sealed partial class FileKindTupleHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind, global::Vallavan.FileSystem.FilePath>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// The loop body for each (kind, path) tuple that ScanFilesTop yields. The three fields are the
    /// same for every file of one directory and are copied into each FileEntryWriter.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// Context of the directory being scanned, before DirectoryContextScan updates it for the
    /// children.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    /// <summary>
    /// The parent-directory kind that ScanDirectoryActivity computed once for the whole directory.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind> directoryKind;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FileKindTupleHandler(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.Recorder.DirectoryContext context, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind> directoryKind)
    {
        this.@this = @this;
        this.context = context;
        this.directoryKind = directoryKind;
    }
    /// <summary>
    /// Item1 is the detected kind and Item2 is the file's path.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Tuple<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind, global::Vallavan.FileSystem.FilePath> _arg7) {
      var filePath = _arg7.Item2;
      var fileKind = _arg7.Item1;
      // ReadFileEntryAsync is called when this handler runs. The async For calls the handler for
      // the next tuple only after the previous body has finished, so the files of a directory are
      // read and written one after another.
      global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation = global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask(global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ReadFileEntryAsync(filePath, fileKind));
      // A fresh writer is built for each file, because kind and path differ from file to file.
      var func = new global::PackageCacheAsync.DirectoryScanner.FileEntryWriter(this.@this, context, directoryKind, filePath, fileKind);
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.BindFileEntryAsync(computation, func));
    }
  }

  /// <summary>
  /// Completes the activation at once with unit. null is how F# represents the unit value at
  /// runtime.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SuccessUnitActivation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SuccessUnitActivation() {
    }

    /// <summary>
    /// Signals success directly on ctxt, with no further work.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
    }

    /// <summary>
    /// Stateless, so one instance is reused everywhere.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation Singleton = new global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation();
  }

  /// <summary>
  /// Produces an async that just returns unit. It is used as the step after a subdirectory's
  /// recursive scan, so the loop body yields unit.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReturnUnitAsync2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReturnUnitAsync2() {
    }

    /// <summary>
    /// The unit argument is ignored; the result wraps the shared SuccessUnitActivation.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg18) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)global::PackageCacheAsync.DirectoryScanner.SuccessUnitActivation.Singleton);
    }

    /// <summary>
    /// One shared instance; SubdirectoryScanner reuses it for every subdirectory it scans.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.ReturnUnitAsync2 Singleton = new global::PackageCacheAsync.DirectoryScanner.ReturnUnitAsync2();
  }

  /// <summary>
  /// Same sequencing as SequenceUnitAsync. SubdirectoryScanner uses it to follow a recursive
  /// directory scan with ReturnUnitAsync2.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SequenceUnitAsyncStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    /// <summary>
    /// The recursive scan of one subdirectory.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
    /// <summary>
    /// The step that runs after the recursive scan has finished.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SequenceUnitAsyncStep(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// The subdirectory's scan must succeed before binder runs; a failure goes straight to ctxt.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
    }
  }

  [global::System.Serializable]
  internal sealed partial class SubdirectoryScanner : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The context that DirectoryContextScan already updated, shared by all children of one
    /// directory.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext subcontext;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SubdirectoryScanner(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.Workspace.Recorder.DirectoryContext subcontext)
    {
        this.@this = @this;
        this.subcontext = subcontext;
    }
    /// <summary>
    /// Recurses only into subdirectories that contain, somewhere beneath them, a file matching the
    /// recorder's filter. A subtree with no such file costs one check and gets no scan of its own.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(string subdir) {
      // The string from EnumerateDirectories is used as the only segment, so the new path is that
      // enumerated path as it stands.
      var subdirPath = global::Vallavan.FileSystem.FilePath.New(new string[] { subdir });
      // The check is recursive. A directory whose only matching file sits several levels down is
      // still entered, and each level repeats the check for its own children.
      if (global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ContainsFileKindsRecurse(subdirPath, this.@this.options.fileKindFilter)) {
        // The recursion passes subcontext, so the child starts with the IsAppJsonContext flag that
        // was accumulated for it.
        var computation = this.@this.scanDirectoryAsync(subdirPath, subcontext);
        var func = global::PackageCacheAsync.DirectoryScanner.ReturnUnitAsync2.Singleton;
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.SequenceUnitAsyncStep(computation, func));
      }
      else {
        // A pruned subtree contributes an empty async, so the loop moves straight on to the next
        // sibling.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
  }

  [global::System.Serializable]
  internal sealed partial class DirectoryContextScan : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// Runs after the directory's files have been handled. It builds the context for the children
    /// and then walks the subdirectories.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// Its Name is the path string passed to Directory.EnumerateDirectories.
    /// </summary>
    public global::Vallavan.FileSystem.FilePath directoryPath;
    /// <summary>
    /// The incoming context of this directory; it is never changed, and a new value is built from
    /// it.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    /// <summary>
    /// Whether this directory's top level holds a file of the kinds in FileKindFilters.Instance.
    /// The value is computed before the files are processed.
    /// </summary>
    public bool directoryContainsAppJson;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DirectoryContextScan(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context, bool directoryContainsAppJson)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
        this.directoryContainsAppJson = directoryContainsAppJson;
    }
    /// <summary>
    /// IsAppJsonContext is sticky, because it is ORed with the existing value. For example, if the
    /// parent had false and this directory has a match, the children get true, and the
    /// grandchildren keep true even when they have no match themselves.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
      global::Vallavan.Workspace.Recorder.DirectoryContext context;
      int tag;
      // The tag decides how to rebuild the context; a case without the flag is passed on
      // unchanged.
      tag = this.context.Tag;
      switch (tag) {
        case global::Vallavan.Workspace.Recorder.DirectoryContext.Tags.Directory: {
            var item1 = (global::Vallavan.Workspace.Recorder.DirectoryContext.Directory)this.context;
            var tupledArg1 = item1.item;
            var isAppJsonContext = tupledArg1.IsAppJsonContext || this.directoryContainsAppJson;
            // Path and Settings are carried over unchanged; only the flag may change, from false
            // to true.
            context = global::Vallavan.Workspace.Recorder.DirectoryContext.NewDirectory(new global::DirectoryItem<bool, global::Vallavan.FileSystem.FilePath, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>>(isAppJsonContext, tupledArg1.Path, tupledArg1.Settings));
            break;
          }
        case global::Vallavan.Workspace.Recorder.DirectoryContext.Tags.Workspace: {
            var item0 = (global::Vallavan.Workspace.Recorder.DirectoryContext.Workspace)this.context;
            var tupledArg0 = item0.item;
            var workspace = tupledArg0.Workspace;
            var isAppJsonContext0 = tupledArg0.IsAppJsonContext || this.directoryContainsAppJson;
            // The workspace definition and the settings stay the same, so workspace files deeper
            // in the tree still see this workspace's package cache settings.
            context = global::Vallavan.Workspace.Recorder.DirectoryContext.NewWorkspace(new global::ScanOptions<bool, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>, global::Vallavan.Workspace.WorkspaceDefinition>(isAppJsonContext0, tupledArg0.Settings, workspace));
            break;
          }
        default:
          // Any other context case has no IsAppJsonContext flag, so the children receive it
          // exactly as it is.
          context = this.context;
          break;
      }
      // Because this async is delayed and sequenced after the file loop, every file of a directory
      // is recorded before any of its subdirectories is scanned. The subdirectories are then
      // scanned one at a time, in the order the enumeration yields them.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<string>(System.IO.Directory.EnumerateDirectories(this.directoryPath.Name), (global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)new global::PackageCacheAsync.DirectoryScanner.SubdirectoryScanner(this.@this, context));
    }
  }

  /// <summary>
  /// Turns an already-built async into a continuation that ignores its unit input. It is the bridge
  /// between the file loop and the delayed subdirectory step.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ContinueWithAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// The async that runs next: in this file, the delayed DirectoryContextScan.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ContinueWithAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2) {
      this.computation2 = computation2;
    }

    /// <summary>
    /// The same instance is returned every time. The Delay wrapped around it keeps
    /// DirectoryContextScan.Invoke from running until this async is actually started.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
      return this.computation2;
    }
  }

  /// <summary>
  /// Sequences two unit steps: computation1 runs first and part2 after it.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SequencedAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    /// <summary>
    /// The loop over the directory's top-level matched files.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;
    /// <summary>
    /// The continuation that yields the subdirectory step.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SequencedAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2) {
      this.computation1 = computation1;
      this.part2 = part2;
    }

    /// <summary>
    /// If any file in computation1 fails, part2 never runs, so none of the subdirectories are
    /// scanned.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation1, part2);
    }
  }

  [global::System.Serializable]
  internal sealed partial class ScanDirectoryActivity : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// The body of the telemetry scope for one directory: the file loop followed by the
    /// subdirectory walk.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The directory being scanned; its parent and its top-level files are both examined.
    /// </summary>
    public global::Vallavan.FileSystem.FilePath directoryPath;
    /// <summary>
    /// The context this directory inherited; it goes unchanged to the file handlers and is updated
    /// only for the children.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ScanDirectoryActivity(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
    }
    /// <summary>
    /// The Activity argument is only held so that the enclosing Using can dispose of it; the body
    /// never reads it.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Diagnostics.Activity _arg5) {
      // Uses FileKindFilters.Instance rather than the recorder's fileKindFilter, and looks only at
      // this directory's own top level.
      var directoryContainsAppJson = global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ContainsFileKindsTop(directoryPath, global::PackageCacheAsync.DirectoryScanner.FileKindFilters.Instance);
      FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind> directoryKind;

      // A directory with no parent gives None (null), so directoryKind is ValueNone and no file
      // directly inside it can take the settings branch in FileEntryWriter.
      FSharpOption<global::Vallavan.FileSystem.FilePath> option = directoryPath.TryParent;
      // Computed once per directory from the parent's Name and shared by every file handler of
      // this directory.
      directoryKind = option is null ? FSharpValueOption<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind>.ValueNone : global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.DetectFileKind(option.Value.Name);
      // Builds, but does not yet run, the sequential loop over the top-level files that the
      // recorder's fileKindFilter selects.
      var topLevelWorkspaceSetupAsync = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<global::System.Tuple<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind, global::Vallavan.FileSystem.FilePath>>(global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ScanFilesTop(this.directoryPath, this.@this.options.fileKindFilter), (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind, global::Vallavan.FileSystem.FilePath>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)new global::PackageCacheAsync.DirectoryScanner.FileKindTupleHandler(this.@this, this.context, directoryKind));
      // The Delay postpones building the context and enumerating the subdirectories until the file
      // loop has completed.
      var part2 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)new global::PackageCacheAsync.DirectoryScanner.DirectoryContextScan(this.@this, directoryPath, context, directoryContainsAppJson));
      var func = new global::PackageCacheAsync.DirectoryScanner.ContinueWithAsync(part2);
      // The file loop runs first and the subdirectory walk after it, both on the same activation.
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::PackageCacheAsync.DirectoryScanner.SequencedAsync(topLevelWorkspaceSetupAsync, func));
    }
  }

  [global::System.Serializable]
  internal sealed partial class ScanDirectoryContentsAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// Entry point for scanning one directory. It wraps all of that directory's work, recursion
    /// included, in one telemetry activity.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this;
    /// <summary>
    /// The directory whose contents are scanned; it is passed unchanged to ScanDirectoryActivity.
    /// </summary>
    public global::Vallavan.FileSystem.FilePath directoryPath;
    /// <summary>
    /// The context inherited from the caller.
    /// </summary>
    public global::Vallavan.Workspace.Recorder.DirectoryContext context;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ScanDirectoryContentsAsync(global::Vallavan.Workspace.Recorder.WorkspaceRecorder @this, global::Vallavan.FileSystem.FilePath directoryPath, global::Vallavan.Workspace.Recorder.DirectoryContext context)
    {
        this.@this = @this;
        this.directoryPath = directoryPath;
        this.context = context;
    }
    /// <summary>
    /// Using disposes of the activity when the inner async ends, whether it succeeds or fails.
    /// Child directories are scanned inside it, so their activities start while this one is still
    /// open.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Core.Unit>(PrismTelemetry.activitySource.StartActivity("WorkspaceRecorder.ScanDirectoryContents", System.Diagnostics.ActivityKind.Internal), (global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)new global::PackageCacheAsync.DirectoryScanner.ScanDirectoryActivity(this.@this, directoryPath, context));
    }
  }

  /// <summary>
  /// Completes the activation immediately with unit, in the same way as SuccessUnitActivation.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SuccessUnitAsyncActivation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SuccessUnitAsyncActivation() {
    }

    /// <summary>
    /// null stands for the F# unit value passed to the success continuation.
    /// </summary>
    public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
      return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
    }

    /// <summary>
    /// Stateless, so it is shared through a single instance.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsyncActivation Singleton = new global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsyncActivation();
  }

  /// <summary>
  /// Returns an async that yields unit at once by wrapping SuccessUnitAsyncActivation, whatever its
  /// unit argument.
  /// </summary>
  [global::System.Serializable]
  internal sealed class DeferredUnitAsyncFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DeferredUnitAsyncFactory() {
    }

    /// <summary>
    /// The argument is ignored; each call wraps the same shared activation.
    /// </summary>
    public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg20) {
      return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>)global::PackageCacheAsync.DirectoryScanner.SuccessUnitAsyncActivation.Singleton);
    }

    /// <summary>
    /// A single shared instance, since the class holds no state.
    /// </summary>
    internal static readonly global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsyncFactory Singleton = new global::PackageCacheAsync.DirectoryScanner.DeferredUnitAsyncFactory();
  }
}
}
