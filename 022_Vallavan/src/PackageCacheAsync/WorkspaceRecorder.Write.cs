/*
 * Builds the step that records one directory, and the steps that write a workspace's folders and
 * package cache paths, as hand-written F# closure classes that share one WorkspaceRecorder. The
 * directory path runs RecordDirectoryActivity, then GetSettingsStep, WriteDirectoryElement,
 * FlushAndCopyClosure and CopyTempStreamClosure. A tracing activity wraps the run, user settings
 * are fetched, a "Directory" element is written, and then the recorder's writer is flushed and its
 * temporary stream is copied to a newly created output stream. Each Bind*Step pairs an async
 * computation with the closure that consumes its result, and the Unit* singletons end a chain with
 * the unit value. Closures that hold the recorder share its writer, temporary stream and options,
 * so the copy has to come after the element is complete.
 */
namespace PackageCacheAsync;

using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

internal static partial class DirectoryScanner
{
    internal sealed partial class DirectoryBodyClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Captures the recorder, the directory being recorded and the settings fetched for it, so
        /// the delayed directory body can use all three when it is started.
        /// </summary>
        [DebuggerNonUserCode]
        internal DirectoryBodyClosure(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, FilePath directoryPath, FSharpOption<VsCodeSettings> userSettings)
        {
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
            this.userSettings = userSettings;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// An async body that completes at once with the unit value, held as one shared instance
    /// because it carries no state.
    /// </summary>
    [Serializable]
    internal sealed class UnitCompletion : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal UnitCompletion() { }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            // F# represents unit as null, so success with null is the normal way to finish a
            // unit-typed async.
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly UnitCompletion Instance = new UnitCompletion();
    }
}

internal static partial class DirectoryScanner
{
    [Serializable]
    internal sealed class CompletedAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [DebuggerNonUserCode]
        internal CompletedAsyncFactory() { }

        /// <summary>
        /// Wraps UnitCompletion in a new async on each call; CopyTempStreamClosure uses it as the
        /// continuation after its copy, so the chain ends with unit.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            return AsyncPrimitives.MakeAsync<Unit>(UnitCompletion.Instance);
        }

        internal static readonly CompletedAsyncFactory Instance = new CompletedAsyncFactory();
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// AsyncPrimitives.Bind runs computation under the caller's activation context. When it
    /// succeeds, it passes the result to binder and continues with the async that binder returns.
    /// Failure or cancellation skips binder.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal BindUnitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// The body of the output-stream Using: it copies everything in the recorder's temporary stream
    /// into the output stream it receives.
    /// </summary>
    [Serializable]
    internal sealed class CopyTempStreamClosure : FSharpFunc<Stream, FSharpAsync<Unit>>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        [DebuggerNonUserCode]
        internal CopyTempStreamClosure(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder)
        {
            this.Recorder = recorder;
        }

        public override FSharpAsync<Unit> Invoke(Stream outputStream)
        {
            // CopyToAsync reads from the temporary stream's current position, so this step relies
            // on FlushAndCopyClosure having rewound it to 0 first. A faulted copy task surfaces
            // through AwaitTask as an exception in this async.
            FSharpAsync<Unit> copy = FSharpAsync.AwaitTask(((Stream)Recorder.tempOutputStream).CopyToAsync(outputStream));

            FSharpFunc<Unit, FSharpAsync<Unit>> continuation = CompletedAsyncFactory.Instance;

            // Binding the copy to the completed-unit factory makes this async finish only after
            // the copy task does.
            return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStep(copy, continuation));
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Runs after the "Directory" element has been written. It moves the recorded text from the
    /// temporary stream to the real output.
    /// </summary>
    [Serializable]
    internal sealed class FlushAndCopyClosure : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        [DebuggerNonUserCode]
        internal FlushAndCopyClosure(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder)
        {
            this.Recorder = recorder;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            // The flush must come first, or text still buffered in the writer would miss the copy.
            // Rewinding the temporary stream to 0 must come next, because after writing its
            // position sits at the end and the copy would move nothing.
            Recorder.writer.Flush();

            ((Stream)Recorder.tempOutputStream).Position = 0L;

            // The output stream is created only here, once the element is complete, and the Using
            // below takes ownership of it.
            Stream outputStream = Recorder.options.createOutputStream.Invoke(null);

            FSharpFunc<Stream, FSharpAsync<Unit>> copyClosure = new CopyTempStreamClosure(Recorder);

            // Using disposes the output stream when the copy async ends, whether it completes,
            // fails or is cancelled.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(outputStream, copyClosure);
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Sequences the "Directory" element write (computation) before the flush-and-copy step
    /// (binder), in the same way as BindUnitStep.
    /// </summary>
    [Serializable]
    internal sealed class BindWriteDirectoryStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal BindWriteDirectoryStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Receives the user settings once they are fetched and builds the rest of the directory
    /// recording from them.
    /// </summary>
    [Serializable]
    internal sealed class WriteDirectoryElement : FSharpFunc<FSharpOption<VsCodeSettings>, FSharpAsync<Unit>>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public FilePath directoryPath;

        [DebuggerNonUserCode]
        internal WriteDirectoryElement(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, FilePath directoryPath)
        {
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
        }

        public override FSharpAsync<Unit> Invoke(FSharpOption<VsCodeSettings> userSettings)
        {
            // Delay defers building the body's async until it is started, so DirectoryBodyClosure
            // runs only when writeElementAsync runs the body.
            FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryBodyClosure(Recorder, directoryPath, userSettings));

            FSharpAsync<Unit> writeElement = Recorder.writeElementAsync("Directory", body);

            FSharpFunc<Unit, FSharpAsync<Unit>> flushAndCopy = new FlushAndCopyClosure(Recorder);

            // The flush and copy are chained after writeElement, so they start only once the
            // element write has completed.
            return AsyncPrimitives.MakeAsync<Unit>(new BindWriteDirectoryStep(writeElement, flushAndCopy));
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Like the other Bind steps, except that the computation yields an optional VsCodeSettings,
    /// which is passed to the binder. None reaches the binder as null.
    /// </summary>
    [Serializable]
    internal sealed class BindUserSettingsStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal BindUserSettingsStep(FSharpAsync<FSharpOption<VsCodeSettings>> computation, FSharpFunc<FSharpOption<VsCodeSettings>, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpOption<VsCodeSettings>> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<FSharpOption<VsCodeSettings>, FSharpAsync<Unit>> binder;

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, FSharpOption<VsCodeSettings>>(ctxt, computation, binder);
        }
    }
}

internal static partial class DirectoryScanner
{
    [Serializable]
    internal sealed class GetSettingsStep : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public FilePath directoryPath;

        [DebuggerNonUserCode]
        internal GetSettingsStep(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, FilePath directoryPath)
        {
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
        }

        /// <summary>
        /// The activity argument is the resource that RecordDirectoryActivity's Using manages. This
        /// step does not read it.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Activity activity)
        {
            // Only the settings fetch is created here. It runs when the async built below is
            // started, and WriteDirectoryElement gets its result.
            FSharpAsync<FSharpOption<VsCodeSettings>> userSettings = Recorder.getUserSettings();

            FSharpFunc<FSharpOption<VsCodeSettings>, FSharpAsync<Unit>> writeDirectory = new WriteDirectoryElement(Recorder, directoryPath);

            return AsyncPrimitives.MakeAsync<Unit>(new BindUserSettingsStep(userSettings, writeDirectory));
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// The entry closure for recording one directory: every later step runs inside the activity
    /// started here.
    /// </summary>
    [Serializable]
    internal sealed class RecordDirectoryActivity : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public FilePath directoryPath;

        [DebuggerNonUserCode]
        internal RecordDirectoryActivity(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, FilePath directoryPath)
        {
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
        }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            ActivitySource source = PrismTelemetry.activitySource;

            // StartActivity returns null when no listener samples this source. The activity name
            // is what tracing tools see for this recording.
            Activity activity = source.StartActivity("WorkspaceRecorder.RecordDirectoryAsync", ActivityKind.Internal);

            // Using disposes the activity when the settings-fetch, write and copy chain ends, so
            // the activity spans the whole directory recording.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(activity, new GetSettingsStep(Recorder, directoryPath));
        }
    }
}

internal static partial class DirectoryScanner
{
    [Serializable]
    internal sealed partial class RecorderHolder : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Holds the recorder for the file-contents step.
        /// </summary>
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        [DebuggerNonUserCode]
        internal RecorderHolder(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder)
        {
            this.Recorder = recorder;
        }

        /// <summary>Same step as WriteFileContents: the recorder's captured file contents.</summary>
        public override Unit Invoke(Unit unitVar)
        {
            // Each call builds a new WriteFileContents over the same recorder and returns its
            // result unchanged.
            return new WriteFileContents(Recorder).Invoke(unitVar);
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Same completion as UnitCompletion: it succeeds immediately with unit, as a shared stateless
    /// instance.
    /// </summary>
    [Serializable]
    internal sealed class UnitSuccess : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal UnitSuccess() { }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly UnitSuccess Instance = new UnitSuccess();
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Returns a fresh async over the UnitSuccess singleton on each call.
    /// </summary>
    [Serializable]
    internal sealed class UnitSuccessAsyncFactory : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [DebuggerNonUserCode]
        internal UnitSuccessAsyncFactory() { }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            return AsyncPrimitives.MakeAsync<Unit>(UnitSuccess.Instance);
        }

        internal static readonly UnitSuccessAsyncFactory Instance = new UnitSuccessAsyncFactory();
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Sequences two unit asyncs with AsyncPrimitives.Bind, like BindUnitStep: binder runs only
    /// after computation succeeds.
    /// </summary>
    [Serializable]
    internal sealed class BindRecordStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal BindRecordStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Writes the attributes of one "Folder" element, in the order name, path, absolutePath.
    /// </summary>
    [Serializable]
    internal sealed class WriteFolderAttributes : FSharpFunc<Unit, Unit>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public WorkspaceFolder folder;

        [DebuggerNonUserCode]
        internal WriteFolderAttributes(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, WorkspaceFolder folder)
        {
            this.Recorder = recorder;
            this.folder = folder;
        }

        public override Unit Invoke(Unit unit)
        {
            // Null, empty or whitespace-only names are omitted. For example, a folder with name "
            // " gets only its path and absolutePath attributes.
            if (!string.IsNullOrWhiteSpace(folder.name))
            {
                Recorder.writeAttr("name", folder.name);
            }

            Recorder.writeAttr("path", folder.path);

            // Writes the Name of the absolutePath value, not the object itself.
            Recorder.writeAttr("absolutePath", folder.absolutePath.Name);

            return null;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Writes one "Folder" element per entry of the workspace folder list, in list order.
    /// </summary>
    [Serializable]
    internal sealed class WriteFoldersLoop : FSharpFunc<Unit, Unit>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public WorkspaceDefinition codeWorkspace;

        [DebuggerNonUserCode]
        internal WriteFoldersLoop(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace)
        {
            this.Recorder = recorder;
            this.codeWorkspace = codeWorkspace;
        }

        public override Unit Invoke(Unit unit)
        {
            FSharpList<WorkspaceFolder> folders = codeWorkspace.folderList;

            FSharpList<WorkspaceFolder> tail;

            // An F# list ends in an empty cell whose TailOrNull is null. Checking the tail instead
            // of the cell stops the loop before that empty cell is read. For [a; b], the loop
            // writes a, moves to b's cell, writes b, then sees a null tail and stops.
            tail = folders.TailOrNull;

            while (tail != null)
            {
                // Reads the head of the current cell, which is never the empty cell here because
                // the loop condition has already ruled that out.
                WorkspaceFolder item = folders.HeadOrDefault;

                Recorder.writeElement("Folder", new WriteFolderAttributes(Recorder, item));

                folders = tail;

                tail = folders.TailOrNull;
            }

            return null;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Writes the single attribute of a "Path" element. The path text goes in an attribute named
    /// "name".
    /// </summary>
    [Serializable]
    internal sealed class WritePathAttribute : FSharpFunc<Unit, Unit>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public string path;

        [DebuggerNonUserCode]
        internal WritePathAttribute(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, string path)
        {
            this.Recorder = recorder;
            this.path = path;
        }

        public override Unit Invoke(Unit unit)
        {
            Recorder.writeAttr("name", path);

            return null;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Writes one "Path" element per cache path, walking the F# list the same way as
    /// WriteFoldersLoop. An empty list has a null tail at once, so no "Path" element is written.
    /// </summary>
    [Serializable]
    internal sealed class WriteCachePathsLoop : FSharpFunc<Unit, Unit>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public AlPackageCachePathSetting setting;

        [DebuggerNonUserCode]
        internal WriteCachePathsLoop(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, AlPackageCachePathSetting setting)
        {
            this.Recorder = recorder;
            this.setting = setting;
        }

        public override Unit Invoke(Unit unit)
        {
            FSharpList<string> paths = setting.pathsValue;

            FSharpList<string> tail;

            tail = paths.TailOrNull;

            while (tail != null)
            {
                string path = paths.HeadOrDefault;

                Recorder.writeElement("Path", new WritePathAttribute(Recorder, path));

                paths = tail;

                tail = paths.TailOrNull;
            }

            return null;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Writes the workspace's child elements: "Folders" and then "AlPackageCachePaths", each only
    /// when there is something to put in it.
    /// </summary>
    [Serializable]
    internal sealed class WriteWorkspaceBody : FSharpFunc<Unit, Unit>
    {
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public WorkspaceDefinition codeWorkspace;

        [DebuggerNonUserCode]
        internal WriteWorkspaceBody(Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace)
        {
            this.Recorder = recorder;
            this.codeWorkspace = codeWorkspace;
        }

        public override Unit Invoke(Unit unit)
        {
            // An empty folder list writes no "Folders" element at all, rather than an empty one.
            if (codeWorkspace.folderList.Length > 0)
            {
                Recorder.writeElement("Folders", new WriteFoldersLoop(Recorder, codeWorkspace));
            }

            FSharpOption<AlPackageCachePathSetting> opt = codeWorkspace.packageCachePathSetting;

            // F# represents None as null, so a missing cache path setting ends the body here and
            // writes no "AlPackageCachePaths" element.
            if (opt == null)
            {
                return null;
            }

            AlPackageCachePathSetting setting = opt.Value;

            // The element is written even when the setting's path list is empty, in which case it
            // has no "Path" children.
            Recorder.writeElement("AlPackageCachePaths", new WriteCachePathsLoop(Recorder, setting));

            return null;
        }
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Another stateless unit-completion singleton, identical in behaviour to UnitCompletion and
    /// UnitSuccess.
    /// </summary>
    [Serializable]
    internal sealed class UnitDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal UnitDone() { }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly UnitDone Instance = new UnitDone();
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Returns a fresh async over UnitDone on each call, giving a continuation that finishes with
    /// unit.
    /// </summary>
    [Serializable]
    internal sealed class FolderScanCompletion : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [DebuggerNonUserCode]
        internal FolderScanCompletion() { }

        public override FSharpAsync<Unit> Invoke(Unit unit)
        {
            return AsyncPrimitives.MakeAsync<Unit>(UnitDone.Instance);
        }

        internal static readonly FolderScanCompletion Instance = new FolderScanCompletion();
    }
}

internal static partial class DirectoryScanner
{
    /// <summary>
    /// Sequences two unit asyncs through AsyncPrimitives.Bind, so binder starts only after
    /// computation succeeds.
    /// </summary>
    [Serializable]
    internal sealed class BindSettingsWriteStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal BindSettingsWriteStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }
}

internal static partial class DirectoryScanner
{
    [Serializable]
    internal sealed partial class FolderScanComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        /// <summary>
        /// The recorder shared with the other steps, which this computation writes through.
        /// </summary>
        public Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

        public WorkspaceDefinition codeWorkspace;

        /// <summary>
        /// Optional user settings: null here means None.
        /// </summary>
        public FSharpOption<VsCodeSettings> userSettings;

        public WorkspaceFolder folder;
    }
}
