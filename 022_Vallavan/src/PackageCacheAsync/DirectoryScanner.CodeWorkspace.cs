/*
 * Builds the asynchronous pipeline that records a code workspace: once the optional user settings
 * are known, it writes a CodeWorkspace element through the recorder, then flushes, rewinds the
 * recorder's temporary stream and copies it into a stream from the recorder's options. Inside
 * CodeWorkspace, the workspace file is read as a file entry and recorded, then followed in order
 * by the Definition, Scan and FileContents elements. Scan gets a Folders element only when the
 * workspace lists at least one folder. Each closure class captures the recorder and whatever path,
 * definition or settings the next step needs. The small binding classes chain one async step to
 * the next through AsyncPrimitives.Bind, so each step starts only after the previous one
 * completes. The recorder is the state every step shares: its writer, temporary stream, content
 * dictionary and options are used by different steps, so the steps must keep this order.
 */
namespace PackageCacheAsync {
    internal static partial class DirectoryScanner {
        internal sealed partial class WorkspaceBodyComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            /// <summary>
            /// Produces the body of the Scan element. With a non-empty folderList it returns
            /// Folders followed by the step from WritePackageCacheElement. With an empty list it
            /// returns Zero, so neither Folders nor that step is written. Example: a folderList of
            /// length 2 takes the first branch, and length 0 takes the second.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                if (codeWorkspace.folderList.Length > 0) {
                    // Delay keeps ForEachFolderComputation from running until this async is
                    // started, so the folder children are not produced when this line executes.
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> arg_1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.ForEachFolderComputation(recorder, codeWorkspace, userSettings));
                    // writeElementAsync receives the delayed body and returns a computation that
                    // does nothing until it is bound and run below.
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = recorder.writeElementAsync("Folders", arg_1);
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::PackageCacheAsync.DirectoryScanner.WritePackageCacheElement(recorder);
                    // Runs computation first and then calls binder with its unit result. The
                    // WritePackageCacheElement step therefore follows the Folders element, and it
                    // is skipped if that computation fails.
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.BindAfterPackageElementComputation(computation, binder));
                }

                // Zero completes at once with unit, so the Scan element gets no children from this
                // branch.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Synchronous body for the FileContents element. It passes every value held in
        /// recorder.fileContentBySha256 to recorder.writeContent.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileContentsWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// Shared recorder whose content dictionary is read and whose writeContent is called
            /// for each entry.
            /// </summary>
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FileContentsWriter(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder) {
                this.recorder = recorder;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
                // Enumerates the dictionary's live ValueCollection, so writeContent must not add
                // or remove dictionary entries during the loop, or enumeration throws
                // InvalidOperationException. The order follows Dictionary enumeration and is not
                // sorted by hash key.
                global::System.Collections.Generic.Dictionary<string, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileContent>.ValueCollection enumerable = recorder.fileContentBySha256.Values;
                // With an empty dictionary, the loop body never runs and writeContent is not
                // called.
                foreach (global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileContent item in enumerable) {
                    recorder.writeContent(item);
                }

                // null is the runtime value of F# unit, which is the declared return type.
                return null;
            }
        }

        /// <summary>
        /// Binder that runs after the Scan element's computation completes. It writes FileContents
        /// at that point, so the dictionary is read only after Scan has finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileContentsElementWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FileContentsElementWriter(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder) {
                this.recorder = recorder;
            }

            /// <summary>
            /// The unit argument is Scan's result and is not used.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg46) {
                recorder.writeElement("FileContents", new global::PackageCacheAsync.DirectoryScanner.FileContentsWriter(recorder));
                // The FileContents write has already happened when Invoke returns, so the returned
                // Zero only signals completion to the chain.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async body of the computation returned by ScanElementWriter. It binds the Scan element
        /// computation to FileContentsElementWriter in the caller's activation context.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal BindContinuation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                // Bind starts computation with ctxt and invokes binder on success. A failure or
                // cancellation goes to ctxt's continuations and skips binder.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Binder that receives the workspace file entry once it has been read. It lays out the
        /// CodeWorkspace element's content in a fixed order: the file entry, then Definition, then
        /// Scan, then FileContents.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ScanElementWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            public global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace;

            /// <summary>
            /// Optional VS Code user settings. This class does not inspect them; it only passes
            /// them to WorkspaceBodyComputation.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ScanElementWriter(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings) {
                this.recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry workspaceFileEntry) {
                // The entry is written first, with the flag false, so it comes before the
                // Definition, Scan and FileContents elements.
                recorder.writeFileEntry(workspaceFileEntry, false);
                // Definition is written by a direct call during this Invoke, before the Scan
                // computation is even built, so it is placed ahead of Scan.
                recorder.writeElement("Definition", new global::PackageCacheAsync.DirectoryScanner.WriteWorkspaceBody(recorder, codeWorkspace));
                // Only the Scan body receives userSettings; the Definition writer above is given
                // just the recorder and the workspace definition.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> arg_1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.WorkspaceBodyComputation(recorder, codeWorkspace, userSettings));
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = recorder.writeElementAsync("Scan", arg_1);
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::PackageCacheAsync.DirectoryScanner.FileContentsElementWriter(recorder);
                // Returns the bound async instead of running it, so Scan and then FileContents are
                // written only when the outer chain runs this result.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.BindContinuation(computation, binder));
            }
        }

        /// <summary>
        /// Async body that binds the file-entry read to ScanElementWriter. Here the first
        /// computation yields a WorkspaceRecorderFileEntry, which becomes the binder's argument.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReadFileEntryBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReadFileEntryBinding(global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                // The type arguments are the final result (unit) and the intermediate value passed
                // to binder (the file entry).
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Produces the children of the CodeWorkspace element. It reads the file at
        /// codeWorkspacePath as a VsCodeWorkspace entry and hands that entry to ScanElementWriter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReadCodeWorkspaceFile : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            public global::Vallavan.FileSystem.FilePath codeWorkspacePath;

            public global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace;

            /// <summary>
            /// Optional settings, carried unchanged down to WorkspaceBodyComputation.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReadCodeWorkspaceFile(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, global::Vallavan.FileSystem.FilePath codeWorkspacePath, global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings) {
                this.recorder = recorder;
                this.codeWorkspacePath = codeWorkspacePath;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                // AwaitTask turns the Task from ReadFileEntryAsync into an async. If the task
                // faults, the chain fails and ScanElementWriter is never called, so nothing inside
                // CodeWorkspace is written by this step.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry> computation = global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry>(global::Vallavan.Workspace.Recorder.WorkspaceRecorderUtils.ReadFileEntryAsync(codeWorkspacePath, global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileKind.VsCodeWorkspace));
                global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.Recorder.WorkspaceRecorderFileEntry, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::PackageCacheAsync.DirectoryScanner.ScanElementWriter(recorder, codeWorkspace, userSettings);
                // Invoke itself writes nothing; all recorder writes happen when the returned async
                // runs.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.ReadFileEntryBinding(computation, binder));
            }
        }

        /// <summary>
        /// Adapts an already-built async into a unit function. Invoke ignores its argument and
        /// returns the same computation2 instance on every call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnComputation2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReturnComputation2(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2) {
                this.computation2 = computation2;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
                return computation2;
            }
        }

        /// <summary>
        /// Async body that runs computation1 and then the async that part2 returns for its unit
        /// result. This is the shape of two sequential unit steps.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SequenceBinding(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation1, part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class CodeWorkspaceElementState : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            /// <summary>
            /// Holds the four values captured by CodeWorkspaceSettingsHandler, so the CodeWorkspace
            /// element body can be built lazily under Delay with the settings that arrived.
            /// </summary>
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            public global::Vallavan.FileSystem.FilePath codeWorkspacePath;

            public global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace;

            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CodeWorkspaceElementState(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, global::Vallavan.FileSystem.FilePath codeWorkspacePath, global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings) {
                this.recorder = recorder;
                this.codeWorkspacePath = codeWorkspacePath;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }

            /// <summary>Same step as ReadCodeWorkspaceFile: the CodeWorkspace element's children.</summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                // A new ReadCodeWorkspaceFile is created and invoked on each call. Its async is
                // therefore built when Delay runs this body, not when the handler runs.
                return new ReadCodeWorkspaceFile(recorder, codeWorkspacePath, codeWorkspace, userSettings).Invoke(unitVar);
            }
        }

        /// <summary>
        /// Async body that completes immediately. It reports success to ctxt with the unit value
        /// null and does no other work.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SuccessContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SuccessContinuation() {
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// The class has no state, so one shared instance serves every use.
            /// </summary>
            internal static readonly global::PackageCacheAsync.DirectoryScanner.SuccessContinuation Instance = new global::PackageCacheAsync.DirectoryScanner.SuccessContinuation();
        }

        /// <summary>
        /// Binder used after the stream copy. It ignores its unit argument and returns an async
        /// built from SuccessContinuation, which ends the chain with unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitAsyncFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal UnitAsyncFunction() {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg49) {
                // MakeAsync wraps the shared continuation, so each call returns a new async object
                // around the same body.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(global::PackageCacheAsync.DirectoryScanner.SuccessContinuation.Instance);
            }

            internal static readonly global::PackageCacheAsync.DirectoryScanner.UnitAsyncFunction Instance = new global::PackageCacheAsync.DirectoryScanner.UnitAsyncFunction();
        }

        /// <summary>
        /// Async body that binds the copy task to UnitAsyncFunction. The Using body therefore
        /// completes only after CopyToAsync has finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CopyStreamBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CopyStreamBinding(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Using body for the output stream. It copies the recorder's temporary stream into
        /// outputStream.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CopyTempStreamToOutput : global::Microsoft.FSharp.Core.FSharpFunc<global::System.IO.Stream, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CopyTempStreamToOutput(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder) {
                this.recorder = recorder;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.IO.Stream outputStream) {
                // The CopyToAsync Task is awaited through AwaitTask. A fault in the copy fails the
                // chain before UnitAsyncFunction runs.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask(recorder.tempOutputStream.CopyToAsync(outputStream));
                // The copy yields unit, so the binder only needs to finish the step; it uses the
                // shared instance.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = global::PackageCacheAsync.DirectoryScanner.UnitAsyncFunction.Instance;
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.CopyStreamBinding(computation, binder));
            }
        }

        /// <summary>
        /// Binder that runs after the CodeWorkspace element has been written. It flushes the
        /// recorder's writer, rewinds tempOutputStream and hands off to Using with the output
        /// stream.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FlushAndRewind : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FlushAndRewind(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder) {
                this.recorder = recorder;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg47) {
                // Flush runs first so that output still buffered in the writer reaches its
                // underlying stream before the temporary stream is rewound and read.
                recorder.writer.Flush();
                // CopyToAsync reads from the current position, so Position is set to 0 to copy the
                // whole stream. Example: if 4096 bytes were written and Position stayed at 4096,
                // the copy would transfer nothing.
                recorder.tempOutputStream.Position = 0L;
                // The destination stream comes from options.createOutputStream and is wrapped in Using, so it is
                // disposed once the copy finishes or fails. It is opened only after the whole
                // CodeWorkspace element has been written and flushed.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IO.Stream, global::Microsoft.FSharp.Core.Unit>(recorder.options.createOutputStream.Invoke(null), new global::PackageCacheAsync.DirectoryScanner.CopyTempStreamToOutput(recorder));
            }
        }

        /// <summary>
        /// Async body that binds the CodeWorkspace element computation to FlushAndRewind. If
        /// writing the element fails, FlushAndRewind never runs and createOutputStream is not
        /// called.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CodeWorkspaceElementBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CodeWorkspaceElementBinding(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Binder that receives the optional VS Code user settings and builds the rest of the
        /// pipeline: write CodeWorkspace, then flush, rewind and copy to the output stream.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CodeWorkspaceSettingsHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder;

            public global::Vallavan.FileSystem.FilePath codeWorkspacePath;

            public global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CodeWorkspaceSettingsHandler(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, global::Vallavan.FileSystem.FilePath codeWorkspacePath, global::Vallavan.Workspace.WorkspaceDefinition codeWorkspace) {
                this.recorder = recorder;
                this.codeWorkspacePath = codeWorkspacePath;
                this.codeWorkspace = codeWorkspace;
            }

            /// <summary>
            /// userSettings may be None. It is only passed along, so None needs no branch here and
            /// reaches WorkspaceBodyComputation unchanged.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings> userSettings) {
                // Delay means that CodeWorkspaceElementState.Invoke, and with it the workspace
                // file read, runs only when this async is started.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> arg_1 = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.CodeWorkspaceElementState(recorder, codeWorkspacePath, codeWorkspace, userSettings));
                // The element name is fixed; everything written by the steps below lands inside
                // CodeWorkspace.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = recorder.writeElementAsync("CodeWorkspace", arg_1);
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::PackageCacheAsync.DirectoryScanner.FlushAndRewind(recorder);
                // Returns the pipeline without running it; the caller's async chain decides when
                // it starts.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::PackageCacheAsync.DirectoryScanner.CodeWorkspaceElementBinding(computation, binder));
            }
        }

        /// <summary>
        /// Async body that binds a computation yielding the optional user settings to a binder. Its
        /// binder has the same signature as CodeWorkspaceSettingsHandler, with
        /// FSharpOption&lt;VsCodeSettings&gt; as the passed value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SettingsOptionBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SettingsOptionBinding(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
                // The type arguments are the final result (unit) and the settings option handed to
                // binder.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.VsCodeSettings>>(ctxt, computation, binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ActivityTraceClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Diagnostics.Activity, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
            /// <summary>
            /// Closure over a System.Diagnostics.Activity argument. It carries Recorder and
            /// codeWorkspacePath, as set by the constructor.
            /// </summary>
            public global::Vallavan.Workspace.Recorder.WorkspaceRecorder Recorder;

            public global::Vallavan.FileSystem.FilePath codeWorkspacePath;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ActivityTraceClosure(global::Vallavan.Workspace.Recorder.WorkspaceRecorder recorder, global::Vallavan.FileSystem.FilePath codeWorkspacePath) {
                this.Recorder = recorder;
                this.codeWorkspacePath = codeWorkspacePath;
            }
        }
    }
}
