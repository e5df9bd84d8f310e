/*
 * Builds the asynchronous steps that write a workspace recorder's scan as nested elements, using
 * hand-built F# async closures. A Scan element's body scans a user directory and, once that scan
 * completes, writes a PackageCache element that names and scans the recorder's configured package
 * cache. After the Scan element finishes, a FileContents element writes each content held in the
 * recorder's fileContentBySha256 map. Every step is wrapped in Delay or MakeAsync, so no attribute
 * or element is written until the returned async runs, and the Bind classes make each part finish
 * before the next starts.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Vallavan.Workspace.Recorder;

namespace PackageCacheAsync{

internal static partial class DirectoryScanner{

    /// <summary>
    /// Records the exception on the activity, then rethrows it through ExceptionDispatchInfo so the
    /// original stack trace is kept. Throw never returns, so the last line exists only to give the
    /// method a path that ends in a throw, and no FSharpAsync is ever returned.
    /// </summary>
    internal static FSharpAsync<Unit> RecordAndRethrow(Activity elementActivity, Exception ex){
        OpenTelemetryExtensions.RecordException(elementActivity, ex);
        ExceptionDispatchInfo.Capture(ex).Throw();
        throw new Exception("Unreachable code detected.");
    }

    internal static FSharpAsync<Unit> ScanWithCachePath(
        WorkspaceRecorder @this,
        DirectoryContext context,
        FilePath filePath,
        FilePath source,
        string contextualPackageCachePath){
        WorkspaceRecorder recorder = @this;
        // Delay captures the recorder and arguments now, but the step's Invoke runs only when the
        // async is started, and again each time it is started.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new WriteCachePathElementStep(context, filePath, source, contextualPackageCachePath, recorder));
    }

    internal static FSharpAsync<Unit> ScanWithSetting(
        WorkspaceRecorder @this,
        DirectoryContext context,
        FilePath filePath,
        FilePath source,
        AlPackageCachePathSetting setting){
        // Same deferred pattern as ScanWithCachePath, carrying the whole setting instead of a
        // single cache path string.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new ForEachCachePathStep(@this, context, filePath, source, setting));
    }

    internal sealed partial class RecorderCapture : FSharpFunc<Unit, Unit>{
        public WorkspaceRecorder Recorder;

        internal RecorderCapture(WorkspaceRecorder recorder){
            this.Recorder = recorder;
        }

        /// <summary>Same step as WriteFileContents: the recorder's captured file contents.</summary>
        public override Unit Invoke(Unit unitVar){
            // Builds a fresh WriteFileContents over the same recorder, so invoking this has the
            // same effect as invoking that step directly.
            return new WriteFileContents(Recorder).Invoke(unitVar);
        }
    }

    internal sealed class SucceedUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        internal SucceedUnitAsync(){
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            // Completes the continuation at once with null, which is the unit value in compiled
            // F#.
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        /// <summary>
        /// The class holds no state, so one shared instance serves every chain.
        /// </summary>
        internal static readonly SucceedUnitAsync Instance = new SucceedUnitAsync();
    }

    internal sealed class EmptyUnitAsync : FSharpFunc<Unit, FSharpAsync<Unit>>{
        internal EmptyUnitAsync(){
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // Yields an async that only succeeds; used as the binder that ends a chain with a unit
            // result.
            return AsyncPrimitives.MakeAsync<Unit>(SucceedUnitAsync.Instance);
        }

        internal static readonly EmptyUnitAsync Instance = new EmptyUnitAsync();
    }

    internal sealed class BindAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            // Runs computation first; only after it succeeds is binder called with unit and its
            // async continued, so an exception or cancellation in computation skips binder.
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Same behaviour as SucceedUnitAsync; each chain below uses its own Succeed/Empty/Bind trio.
    /// </summary>
    internal sealed class SucceedUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        internal SucceedUnitStep(){
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly SucceedUnitStep Instance = new SucceedUnitStep();
    }

    internal sealed class EmptyUnitStep : FSharpFunc<Unit, FSharpAsync<Unit>>{
        internal EmptyUnitStep(){
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            return AsyncPrimitives.MakeAsync<Unit>(SucceedUnitStep.Instance);
        }

        internal static readonly EmptyUnitStep Instance = new EmptyUnitStep();
    }

    internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    internal sealed class WriteNameAndScanDirectory : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;

        internal WriteNameAndScanDirectory(WorkspaceRecorder recorder){
            this.Recorder = recorder;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // Runs only when this delayed body runs, so the name attribute is written by the body
            // passed to writeElementAsync in WritePackageCacheElement, before the scan starts.
            Recorder.writeAttr("name", Recorder.options.packageCachePath.Name);
            FilePath packageCachePath = Recorder.options.packageCachePath;
            // The fixed PrismPackageCache case is passed here, instead of the per-directory
            // context that ScanUserDirectory builds for the user directory.
            DirectoryContext context = DirectoryContext.PrismPackageCache;
            FSharpAsync<Unit> scan = Recorder.scanDirectoryContentsAsync(packageCachePath, context);
            FSharpFunc<Unit, FSharpAsync<Unit>> next = EmptyUnitStep.Instance;
            // Binding the scan to EmptyUnitStep gives an async that runs the scan and then ends
            // with unit.
            return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncStep(scan, next));
        }
    }

    internal sealed class SucceedUnitTail : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        internal SucceedUnitTail(){
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly SucceedUnitTail Instance = new SucceedUnitTail();
    }

    internal sealed class EmptyUnitTail : FSharpFunc<Unit, FSharpAsync<Unit>>{
        internal EmptyUnitTail(){
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            return AsyncPrimitives.MakeAsync<Unit>(SucceedUnitTail.Instance);
        }

        internal static readonly EmptyUnitTail Instance = new EmptyUnitTail();
    }

    internal sealed class BindAsyncTail : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindAsyncTail(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    internal sealed class WritePackageCacheElement : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;

        internal WritePackageCacheElement(WorkspaceRecorder recorder){
            this.Recorder = recorder;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // Wrapping the body in Delay means neither the name attribute nor the scan happens
            // until writeElementAsync runs this async.
            FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteNameAndScanDirectory(Recorder));
            FSharpAsync<Unit> element = Recorder.writeElementAsync("PackageCache", body);
            FSharpFunc<Unit, FSharpAsync<Unit>> next = EmptyUnitTail.Instance;
            // The PackageCache element completes before the chain ends with EmptyUnitTail's unit.
            return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncTail(element, next));
        }
    }

    internal sealed class BindAsyncFinal : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindAsyncFinal(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    internal sealed class ScanUserDirectory : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;
        public FilePath directoryPath;
        /// <summary>
        /// Optional user settings; None is passed on unchanged into the directory context.
        /// </summary>
        public FSharpOption<VsCodeSettings> userSettings;

        internal ScanUserDirectory(WorkspaceRecorder recorder, FilePath directoryPath, FSharpOption<VsCodeSettings> userSettings){
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
            this.userSettings = userSettings;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // The Directory context carries false, the directory path and the optional settings,
            // in that order.
            DirectoryContext context = DirectoryContext.NewDirectory(
                new DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>(false, directoryPath, userSettings));
            FSharpAsync<Unit> scan = Recorder.scanDirectoryContentsAsync(directoryPath, context);
            // Because this whole closure is the Scan element's body, the PackageCache element is
            // written inside Scan and only after the user directory's scan has finished.
            FSharpFunc<Unit, FSharpAsync<Unit>> next = new WritePackageCacheElement(Recorder);
            // Sequences the directory scan and then the PackageCache step, in that order.
            return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncFinal(scan, next));
        }
    }

    internal sealed class WriteFileContents : FSharpFunc<Unit, Unit>{
        public WorkspaceRecorder Recorder;

        internal WriteFileContents(WorkspaceRecorder recorder){
            this.Recorder = recorder;
        }

        public override Unit Invoke(Unit unitVar){
            // Writes one content per map value; with an empty map nothing is written here.
            foreach (WorkspaceRecorderFileContent content in Recorder.fileContentBySha256.Values){
                Recorder.writeContent(content);
            }
            // Returns unit as null, matching the compiled F# representation.
            return null;
        }
    }

    internal sealed class WriteFileContentsElement : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;

        internal WriteFileContentsElement(WorkspaceRecorder recorder){
            this.Recorder = recorder;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // Written synchronously through writeElement, then Zero returns an already completed
            // async, so this step adds no asynchronous work.
            Recorder.writeElement("FileContents", new WriteFileContents(Recorder));
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    internal sealed class BindAsyncLast : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal BindAsyncLast(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder){
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    internal sealed class WriteScanElement : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;
        public FilePath directoryPath;
        public FSharpOption<VsCodeSettings> userSettings;

        internal WriteScanElement(WorkspaceRecorder recorder, FilePath directoryPath, FSharpOption<VsCodeSettings> userSettings){
            this.Recorder = recorder;
            this.directoryPath = directoryPath;
            this.userSettings = userSettings;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            FSharpAsync<Unit> body = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                new ScanUserDirectory(Recorder, directoryPath, userSettings));
            // The Scan element's body is the delayed ScanUserDirectory, which also produces the
            // nested PackageCache element.
            FSharpAsync<Unit> element = Recorder.writeElementAsync("Scan", body);
            // FileContents is the binder, so it is written after the Scan element completes and
            // only if it succeeds.
            FSharpFunc<Unit, FSharpAsync<Unit>> next = new WriteFileContentsElement(Recorder);
            // Example order for one run: Scan opens, the directory is scanned, PackageCache is
            // named and scanned, Scan completes, then FileContents lists the stored contents.
            return AsyncPrimitives.MakeAsync<Unit>(new BindAsyncLast(element, next));
        }
    }

    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public FSharpAsync<Unit> computation2;

        internal ReturnComputation(FSharpAsync<Unit> computation2){
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // Ignores its unit argument and returns the stored async unchanged, letting an
            // existing async serve as a Bind continuation.
            return computation2;
        }
    }

    /// <summary>
    /// Generic sequencing: runs computation1, then the async produced by part2, under the caller's
    /// activation.
    /// </summary>
    internal sealed class BindParts : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>{
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        internal BindParts(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2){
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt){
            // An exception in computation1 propagates through the activation and part2 is never
            // invoked.
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
        }
    }

    internal sealed partial class DirectoryBodyClosure : FSharpFunc<Unit, FSharpAsync<Unit>>{
        public WorkspaceRecorder Recorder;
        public FilePath directoryPath;
        public FSharpOption<VsCodeSettings> userSettings;

        /// <summary>
        /// Body of the Directory element: its name, then the Scan element holding the directory's
        /// entries followed by the package cache.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Unit unitVar){
            // The name attribute is written first, before the Scan element starts.
            Recorder.writeAttr("name", directoryPath.Name);
            FSharpAsync<Unit> scanBody = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ScanUserDirectory(Recorder, directoryPath, userSettings));
            // Unlike WriteScanElement, no FileContents element follows here; the Scan element,
            // with its nested PackageCache step, is the whole result.
            return Recorder.writeElementAsync("Scan", scanBody);
        }
    }
}
}
