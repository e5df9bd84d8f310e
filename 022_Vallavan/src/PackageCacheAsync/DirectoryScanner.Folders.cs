using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using DirectoryContext = Vallavan.Workspace.Recorder.DirectoryContext;
using WorkspaceRecorder = Vallavan.Workspace.Recorder.WorkspaceRecorder;
using UnitAsync = Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>;
using UnitActivation = Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>;
using UnitAsyncFunc = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;
using ActivationFunc = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>;
using FolderAsyncFunc = Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.WorkspaceFolder, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>;

namespace PackageCacheAsync
{
    internal static partial class DirectoryScanner
    {
        internal sealed partial class FolderScanComputation : UnitAsyncFunc
        {
            internal FolderScanComputation(WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace, FSharpOption<VsCodeSettings> userSettings, WorkspaceFolder folder)
            {
                this.Recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
                this.folder = folder;
            }

            /// <summary>
            /// Runs only when the delayed async built in FolderBodyComputation starts, so these
            /// attributes follow any name attribute on the same Folder element. Both are written
            /// before scanDirectoryContentsAsync is even called, so the attributes come ahead of
            /// anything the scan records.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                Recorder.writeAttr("path", folder.path);
                Recorder.writeAttr("absolutePath", folder.absolutePath.Name);
                // Packs false, the optional user settings (possibly None, passed on as is) and the
                // workspace definition into a Workspace-kind DirectoryContext for this folder's
                // scan.
                DirectoryContext scanContext = DirectoryContext.NewWorkspace(new ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>(false, userSettings, codeWorkspace));
                FilePath absolutePath = folder.absolutePath;
                UnitAsync scan = Recorder.scanDirectoryContentsAsync(absolutePath, scanContext);
                UnitAsyncFunc completion = FolderScanCompletion.Instance;
                // The scan async runs first, and its unit result is then handed to
                // FolderScanCompletion.Instance through BindSettingsWriteStep.
                return AsyncPrimitives.MakeAsync<Unit>(new BindSettingsWriteStep(scan, completion));
            }
        }


        /// <summary>
        /// Activation body that runs computation1 on the caller's activation context, so
        /// cancellation and continuations are shared. When computation1 completes, it passes the
        /// unit result to part2 and continues with the async that part2 returns.
        /// </summary>
        [Serializable]
        internal sealed class BindComputation : ActivationFunc
        {
            public UnitAsync computation1;
            public UnitAsyncFunc part2;

            internal BindComputation(UnitAsync computation1, UnitAsyncFunc part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class FolderBodyComputation : UnitAsyncFunc
        {
            public WorkspaceRecorder recorder;
            public WorkspaceDefinition codeWorkspace;
            public FSharpOption<VsCodeSettings> userSettings;
            public WorkspaceFolder folder;

            internal FolderBodyComputation(WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace, FSharpOption<VsCodeSettings> userSettings, WorkspaceFolder folder)
            {
                this.recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
                this.folder = folder;
            }

            /// <summary>
            /// Runs when the Folder element's body starts. The name attribute is written only when
            /// the name has a visible character, so null, "" or "   " leave the element without
            /// one.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                if (!string.IsNullOrWhiteSpace(folder.name))
                {
                    recorder.writeAttr("name", folder.name);
                }
                // Zero completes at once with unit; the scan step is bound after it and stays
                // deferred by Delay until then.
                UnitAsync nameStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                // Delay means FolderScanComputation.Invoke, with its attribute writes, runs only
                // when this step is reached, not while the body is being assembled.
                UnitAsync scanStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FolderScanComputation(recorder, codeWorkspace, userSettings, folder));
                UnitAsyncFunc continuation = new ReturnComputation(scanStep);
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputation(nameStep, continuation));
            }
        }

        /// <summary>
        /// Ends an activation successfully with null, which is the runtime value of F# unit. It
        /// holds no state, so the one shared UnitSuccess instance serves every caller.
        /// </summary>
        [Serializable]
        internal sealed class UnitSuccessContinuation : ActivationFunc
        {
            internal UnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return UnitActivation.Success(ctxt, null);
            }

            internal static readonly UnitSuccessContinuation UnitSuccess = new UnitSuccessContinuation();
        }

        [Serializable]
        internal sealed class ReturnUnitContinuation : UnitAsyncFunc
        {
            internal ReturnUnitContinuation()
            {
            }

            /// <summary>
            /// Ignores its unit argument and returns an async that finishes with unit straight
            /// away. Here it is the last binder after each Folder element is written.
            /// </summary>
            public override UnitAsync Invoke(Unit result)
            {
                return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.UnitSuccess);
            }

            internal static readonly ReturnUnitContinuation ReturnUnit = new ReturnUnitContinuation();
        }

        /// <summary>
        /// Same bind shape as BindComputation. It runs computation on the given context, then
        /// continues with the async produced by binder.
        /// </summary>
        [Serializable]
        internal sealed class BindStepComputation : ActivationFunc
        {
            public UnitAsync computation;
            public UnitAsyncFunc binder;

            internal BindStepComputation(UnitAsync computation, UnitAsyncFunc binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class WriteFolderElement : FolderAsyncFunc
        {
            public WorkspaceRecorder recorder;
            public WorkspaceDefinition codeWorkspace;
            public FSharpOption<VsCodeSettings> userSettings;

            internal WriteFolderElement(WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace, FSharpOption<VsCodeSettings> userSettings)
            {
                this.recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }

            /// <summary>
            /// Builds the async for one folder. Delay keeps FolderBodyComputation from writing
            /// anything until the async handed to writeElementAsync is started, rather than when
            /// this step is built. The written element is then bound to ReturnUnit, so the step
            /// ends with unit.
            /// </summary>
            public override UnitAsync Invoke(WorkspaceFolder folder)
            {
                UnitAsync folderBody = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FolderBodyComputation(recorder, codeWorkspace, userSettings, folder));
                UnitAsync writeFolder = recorder.writeElementAsync("Folder", folderBody);
                UnitAsyncFunc continuation = ReturnUnitContinuation.ReturnUnit;
                return AsyncPrimitives.MakeAsync<Unit>(new BindStepComputation(writeFolder, continuation));
            }
        }

        [Serializable]
        internal sealed class ForEachFolderComputation : UnitAsyncFunc
        {
            public WorkspaceRecorder recorder;
            public WorkspaceDefinition codeWorkspace;
            public FSharpOption<VsCodeSettings> userSettings;

            internal ForEachFolderComputation(WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace, FSharpOption<VsCodeSettings> userSettings)
            {
                this.recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }

            public override UnitAsync Invoke(Unit unitVar)
            {
                // For runs WriteFolderElement on each folderList entry in turn and starts the next
                // only after the previous async completes. With two folders, there are two Folder
                // elements in list order. An empty list completes at once and writes none.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.For<WorkspaceFolder>(codeWorkspace.folderList, new WriteFolderElement(recorder, codeWorkspace, userSettings));
            }
        }

        [Serializable]
        internal sealed class UnitSuccessAfterFoldersContinuation : ActivationFunc
        {
            internal UnitSuccessAfterFoldersContinuation()
            {
            }

            /// <summary>
            /// Completes with null (unit). The PackageCacheComputation chain uses this instance
            /// through ReturnUnitAfterFolders.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return UnitActivation.Success(ctxt, null);
            }

            internal static readonly UnitSuccessAfterFoldersContinuation UnitSuccessAfterFolders = new UnitSuccessAfterFoldersContinuation();
        }

        [Serializable]
        internal sealed class ReturnUnitAfterFoldersContinuation : UnitAsyncFunc
        {
            internal ReturnUnitAfterFoldersContinuation()
            {
            }

            /// <summary>
            /// Returns an async that succeeds at once with unit, whatever result it is given. It
            /// closes the package cache scan in PackageCacheComputation.
            /// </summary>
            public override UnitAsync Invoke(Unit result)
            {
                return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessAfterFoldersContinuation.UnitSuccessAfterFolders);
            }

            internal static readonly ReturnUnitAfterFoldersContinuation ReturnUnitAfterFolders = new ReturnUnitAfterFoldersContinuation();
        }

        [Serializable]
        internal sealed class BindAfterFoldersComputation : ActivationFunc
        {
            public UnitAsync computation;
            public UnitAsyncFunc binder;

            internal BindAfterFoldersComputation(UnitAsync computation, UnitAsyncFunc binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation, then continues with binder applied to its unit result, on the same
            /// activation context.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class PackageCacheComputation : UnitAsyncFunc
        {
            public WorkspaceRecorder recorder;

            internal PackageCacheComputation(WorkspaceRecorder recorder)
            {
                this.recorder = recorder;
            }

            /// <summary>
            /// Writes the cache's name attribute synchronously, then builds the scan. Unlike
            /// folders, the path comes from recorder.options and not from the workspace definition.
            /// </summary>
            public override UnitAsync Invoke(Unit unitVar)
            {
                // The name attribute holds the cache's whole path (FilePath.Name is the full path).
                recorder.writeAttr("name", recorder.options.packageCachePath.Name);
                FilePath packageCachePath = recorder.options.packageCachePath;
                // The PrismPackageCache context carries no settings or workspace definition,
                // unlike the per-folder Workspace context built in FolderScanComputation.
                DirectoryContext scanContext = DirectoryContext.PrismPackageCache;
                UnitAsync scan = recorder.scanDirectoryContentsAsync(packageCachePath, scanContext);
                UnitAsyncFunc continuation = ReturnUnitAfterFoldersContinuation.ReturnUnitAfterFolders;
                // The scan runs first; ReturnUnitAfterFolders then finishes with unit.
                return AsyncPrimitives.MakeAsync<Unit>(new BindAfterFoldersComputation(scan, continuation));
            }
        }

        [Serializable]
        internal sealed class UnitSuccessAfterPackagesContinuation : ActivationFunc
        {
            internal UnitSuccessAfterPackagesContinuation()
            {
            }

            /// <summary>
            /// Succeeds with null, F# unit, on the given context. The single static
            /// UnitSuccessAfterPackages instance is shared because there is no per-call state.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return UnitActivation.Success(ctxt, null);
            }

            internal static readonly UnitSuccessAfterPackagesContinuation UnitSuccessAfterPackages = new UnitSuccessAfterPackagesContinuation();
        }

        [Serializable]
        internal sealed class ReturnUnitAfterPackagesContinuation : UnitAsyncFunc
        {
            internal ReturnUnitAfterPackagesContinuation()
            {
            }

            /// <summary>
            /// Yields an async that completes immediately with unit through
            /// UnitSuccessAfterPackages, whatever result it receives.
            /// </summary>
            public override UnitAsync Invoke(Unit result)
            {
                return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessAfterPackagesContinuation.UnitSuccessAfterPackages);
            }

            internal static readonly ReturnUnitAfterPackagesContinuation ReturnUnitAfterPackages = new ReturnUnitAfterPackagesContinuation();
        }

        [Serializable]
        internal sealed class BindAfterPackagesComputation : ActivationFunc
        {
            public UnitAsync computation;
            public UnitAsyncFunc binder;

            internal BindAfterPackagesComputation(UnitAsync computation, UnitAsyncFunc binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Sequences computation and then binder on one activation context; a failure or
            /// cancellation in computation skips binder.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }


        [Serializable]
        internal sealed class BindAfterPackageElementComputation : ActivationFunc
        {
            public UnitAsync computation;
            public UnitAsyncFunc binder;

            internal BindAfterPackageElementComputation(UnitAsync computation, UnitAsyncFunc binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Same sequencing: computation runs first, then the async returned by binder for its
            /// unit result.
            /// </summary>
            public override AsyncReturn Invoke(UnitActivation ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class WorkspaceBodyComputation : UnitAsyncFunc
        {
            /// <summary>
            /// Captured state for the workspace body: the recorder that receives all writes, the
            /// workspace definition with its folder list, and user settings that are None when
            /// absent.
            /// </summary>
            public WorkspaceRecorder recorder;
            public WorkspaceDefinition codeWorkspace;
            public FSharpOption<VsCodeSettings> userSettings;

            internal WorkspaceBodyComputation(WorkspaceRecorder recorder, WorkspaceDefinition codeWorkspace, FSharpOption<VsCodeSettings> userSettings)
            {
                this.recorder = recorder;
                this.codeWorkspace = codeWorkspace;
                this.userSettings = userSettings;
            }
        }
    }
}
