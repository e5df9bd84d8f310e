/*
 * Builds the command predicates, command actions and async workflows behind the package-cache,
 * version-constraint, resolved-module and task view models, each as a small function object. A
 * workflow is a chain of steps. One object yields an async computation, and a bind object runs it
 * and passes control to the next, so a flow is read by following constructor arguments down from
 * its entry point. The package-cache flows call the agent off the UI thread and switch to the
 * captured uiCtx before changing the packages collection, the selection, the progress view model
 * or the window. Single-package wipe failures and task-await failures are swallowed, while a
 * failed wipe-all falls back to wiping the whole cache and reloading the list.
 */
using System;
using System.ComponentModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.FileSystem;

namespace IxdaRio.ViewModel {
  using Diagnostics = System.Diagnostics;

  internal static partial class Diagnostic {
    /// <summary>
    /// The factories taking a type parameter T each return a function object that ignores its T
    /// argument, so the captured view model alone decides the result. This lets the same predicate
    /// or action serve a command whatever parameter type the command binding passes.
    /// </summary>
    internal static FSharpFunc<T,bool> CanWipeSelectedPackage<T>(PackageCacheAgentViewModel @this) {
      return new Diagnostic.CanWipeSelectedPackageFunc<T>(@this);
    }
    /// <summary>
    /// Returns an action that starts the single-package wipe in the background and returns at once;
    /// the steps it sets off begin in WipeSelectedPackageFunc and end in RemoveSelectedPackage on
    /// the UI context.
    /// </summary>
    internal static FSharpFunc<T,Unit> WipeSelectedPackage<T>(PackageCacheAgentViewModel @this) {
      return new Diagnostic.WipeSelectedPackageFunc<T>(@this);
    }
    /// <summary>
    /// The predicate asks the agent's Packages array, not the view model's packages collection, so
    /// the two can briefly disagree while a wipe is updating the list.
    /// </summary>
    internal static FSharpFunc<T,bool> CanWipeAllPackages<T>(PackageCacheAgentViewModel @this) {
      return new Diagnostic.CanWipeAllPackagesFunc<T>(@this);
    }
    /// <summary>
    /// Recovery flow for a failed wipe-all. On the thread pool it asks the agent to wipe the whole
    /// cache and swallows any error from that. It then switches to the UI context and rebuilds the
    /// package list. The reset is bound after the guarded wipe, so it runs whether that wipe
    /// succeeded or threw.
    /// </summary>
    internal static FSharpAsync<Unit> WipeCleanAfterFailure(PackageCacheAgentViewModel @this, Exception exn) {
      // Delay defers building the thread-pool step until the returned async is actually run, so
      // calling this method has no side effects by itself.
      var wipeClean = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.WipeCleanOnThreadPool(@this));
      // The try/with wrapper turns any exception from the wipe into a normal unit result through
      // IgnoreWipeCleanFailure, which is what lets the reset below always follow.
      var guardedWipeClean = AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeCleanTryWith(wipeClean));
      var reset = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.ResetPackagesOnUi(@this));
      FSharpFunc<Unit,FSharpAsync<Unit>> continuation = new Diagnostic.ResetPackagesContinuation(reset);
      // Bind runs the guarded wipe first. When it completes, the continuation ignores the unit
      // result and hands back the delayed reset, which then runs in the same workflow.
      return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeCleanAfterFailureBind(guardedWipeClean, continuation));
    }
    /// <summary>
    /// Returns the wipe-all action. It opens a progress window and starts a cancellable workflow;
    /// see WipeAllPackagesFunc and WipeAllPackagesWithProgress.
    /// </summary>
    internal static FSharpFunc<T,Unit> WipeAllPackages<T>(PackageCacheAgentViewModel @this) {
      return new Diagnostic.WipeAllPackagesFunc<T>(@this);
    }
    /// <summary>
    /// The returned predicate enables revealing only when physicalPath holds a non-whitespace
    /// string, so null, empty and blank paths all disable it.
    /// </summary>
    internal static FSharpFunc<T,bool> CanRevealPhysicalPath<T>(TraceableVersionConstraintViewModel @this) {
      return new Diagnostic.CanRevealPhysicalPathFunc<T>(@this);
    }
    /// <summary>
    /// The returned action hands physicalPath to the shell reveal helper. It relies on
    /// CanRevealPhysicalPath having gated it, because it does no check of its own.
    /// </summary>
    internal static FSharpFunc<T,Unit> RevealPhysicalPath<T>(TraceableVersionConstraintViewModel @this) {
      return new Diagnostic.RevealPhysicalPathFunc<T>(@this);
    }
    /// <summary>
    /// Adds a node with the given id to the graph and styles it as a circle with a label margin of
    /// 4. It returns the node so the caller can set further attributes such as the label text.
    /// </summary>
    internal static Microsoft.Msagl.Drawing.Node AddGraphNode(Microsoft.Msagl.Drawing.Graph graph, string id) {
      var node = graph.AddNode(id);
      node.Attr.LabelMargin = 4;
      node.Attr.Shape = Microsoft.Msagl.Drawing.Shape.Circle;
      return node;
    }
    /// <summary>
    /// Runs once, before the first use of a static member of Diagnostic, and fills the shared
    /// PackageResolutionDepthViewModel instances. initCount is set to 1 through 4 after each
    /// instance is stored and to 5 once the list is built, so its value shows how far this setup
    /// got.
    /// </summary>
    static Diagnostic() {
      PackageResolutionDepthViewModel.workspace = new PackageResolutionDepthViewModel(Vallavan.Workspace.PackageResolutionDepth.Workspace);
      PackageResolutionDepthViewModel.initCount = 1;
      PackageResolutionDepthViewModel.workspaceToPackage = new PackageResolutionDepthViewModel(Vallavan.Workspace.PackageResolutionDepth.WorkspaceToPackage);
      PackageResolutionDepthViewModel.initCount = 2;
      PackageResolutionDepthViewModel.workspaceToPackageAndPropagated = new PackageResolutionDepthViewModel(Vallavan.Workspace.PackageResolutionDepth.WorkspaceToPackageAndPropagated);
      PackageResolutionDepthViewModel.initCount = 3;
      PackageResolutionDepthViewModel.transitive = new PackageResolutionDepthViewModel(Vallavan.Workspace.PackageResolutionDepth.Transitive);
      PackageResolutionDepthViewModel.initCount = 4;
      // The list is built from the tail inward, so it holds workspace, workspaceToPackage,
      // workspaceToPackageAndPropagated and transitive in that order, and anything showing or
      // walking items sees them in that sequence.
      PackageResolutionDepthViewModel.items =
        FSharpList<PackageResolutionDepthViewModel>.Cons(PackageResolutionDepthViewModel.workspace,
        FSharpList<PackageResolutionDepthViewModel>.Cons(PackageResolutionDepthViewModel.workspaceToPackage,
        FSharpList<PackageResolutionDepthViewModel>.Cons(PackageResolutionDepthViewModel.workspaceToPackageAndPropagated,
        FSharpList<PackageResolutionDepthViewModel>.Cons(PackageResolutionDepthViewModel.transitive,
        FSharpList<PackageResolutionDepthViewModel>.Empty))));
      PackageResolutionDepthViewModel.initCount = 5;
    }

    /// <summary>
    /// Loop body for the size sum in CalculateTotalSizeBody. It adds one package's cached length to
    /// the shared ref cell and completes at once without awaiting anything.
    /// </summary>
    [System.Serializable]
    internal sealed class AddCachedSize : FSharpFunc<PackageCacheModuleAgentViewModel,FSharpAsync<Unit>> {
      /// <summary>
      /// Ref cell shared with AssignTotalSize through CalculateTotalSizeBody. The loop writes it
      /// and the UI step later reads the final value, so both must hold the same cell instance.
      /// </summary>
      public FSharpRef<long> totalSizeInBytes;
      [Diagnostics.DebuggerNonUserCode()]
      internal AddCachedSize(FSharpRef<long> totalSizeInBytes) {
        this.totalSizeInBytes = totalSizeInBytes;
      }
      public override FSharpAsync<Unit> Invoke(PackageCacheModuleAgentViewModel pack) {
        // Example: the cell holds 100, and a package with CachedSize.LengthInBytes of 250 moves it
        // to 350. The packages are visited one at a time, so there is no concurrent write to the
        // cell.
        this.totalSizeInBytes.contents = this.totalSizeInBytes.contents + pack.CachedSize.LengthInBytes;
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
    [System.Serializable]
    internal sealed partial class AssignTotalSize : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public FSharpRef<long> totalSizeInBytes;
      /// <summary>
      /// Final step of the size update, running on the UI context after the switch in
      /// UpdateTotalSizeOnUi. It wraps the summed byte count in a new DataLengthViewModel and
      /// assigns TotalSize, which the UI binds to.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg2) {
        this.@this.TotalSize = new DataLengthViewModel(this.totalSizeInBytes.contents);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
        internal AssignTotalSize(PackageCacheAgentViewModel @this, FSharpRef<long> totalSizeInBytes)
        {
            this.@this = @this;
            this.totalSizeInBytes = totalSizeInBytes;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then the size assignment. The unit result of the
    /// switch is passed to the binder, so the assignment only starts once execution is on the UI
    /// context.
    /// </summary>
    [System.Serializable]
    internal sealed class AssignTotalSizeBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal AssignTotalSizeBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class UpdateTotalSizeOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public FSharpRef<long> totalSizeInBytes;
      /// <summary>
      /// Builds the switch-then-assign pair. The ref cell is passed through by reference, so the
      /// assignment sees every addition the loop made before this step runs.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> assign = new Diagnostic.AssignTotalSize(this.@this, this.totalSizeInBytes);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.AssignTotalSizeBind(switchToUi, assign));
      }
        internal UpdateTotalSizeOnUi(PackageCacheAgentViewModel @this, FSharpRef<long> totalSizeInBytes)
        {
            this.@this = @this;
            this.totalSizeInBytes = totalSizeInBytes;
        }
    }
    /// <summary>
    /// Continuation that ignores its unit argument and returns the stored, already-delayed UI
    /// update. This makes the update the second half of CalculateTotalSizeBind.
    /// </summary>
    [System.Serializable]
    internal sealed class UpdateTotalSizeContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [Diagnostics.DebuggerNonUserCode()]
      internal UpdateTotalSizeContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }
    /// <summary>
    /// Runs the size-summing loop to completion before starting the UI update, so TotalSize is
    /// assigned only once every package has been added.
    /// </summary>
    [System.Serializable]
    internal sealed class CalculateTotalSizeBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> part2;
      [Diagnostics.DebuggerNonUserCode()]
      internal CalculateTotalSizeBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit,FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation1, this.part2);
      }
    }
    [System.Serializable]
    internal sealed partial class CalculateTotalSizeBody : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Creates a fresh ref cell starting at 0 on every run, so repeated recalculations never add
      /// onto an older total. It sums the packages in order, then posts the result to the UI.
      /// Example: cached sizes of 100, 250 and 0 bytes give 350, and an empty packages collection
      /// gives 0.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var totalSizeInBytes = new FSharpRef<long>(0L);
        // The loop enumerates packages on whichever thread runs this async, before any switch to
        // the UI context, and For visits the items strictly one after another.
        var sumSizes = ExtraTopLevelOperators.DefaultAsyncBuilder.For<PackageCacheModuleAgentViewModel>(this.@this.packages, new Diagnostic.AddCachedSize(totalSizeInBytes));
        // The UI step is delayed so that its body, and its read of the ref cell, happens only
        // after the loop above has finished.
        var updateTotal = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.UpdateTotalSizeOnUi(this.@this, totalSizeInBytes));
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = new Diagnostic.UpdateTotalSizeContinuation(updateTotal);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.CalculateTotalSizeBind(sumSizes, continuation));
      }
    }
    [System.Serializable]
    internal sealed partial class CanWipeSelectedPackageFunc<T> : FSharpFunc<T,bool> {
      public PackageCacheAgentViewModel @this;
      public override bool Invoke(T _arg3) {
        // Returns false only when nothing is selected, so any selected package enables the
        // single-wipe command whatever its state.
        if (this.@this.selectedPackage == null)
          return false;
        return true;
      }
        internal CanWipeSelectedPackageFunc(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    [System.Serializable]
    internal sealed partial class RemoveSelectedPackage : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// UI-context step after the agent finished wiping. It removes whichever package is selected
      /// at this moment, then raises a change for WipeAllPackagesCommand so its enabled state can
      /// be read again with one package fewer. Finally it sets SelectedPackage to null, after which
      /// CanWipeSelectedPackage returns false.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg6) {
        var removed = this.@this.packages.Remove(this.@this.selectedPackage);
        this.@this.OnPropertiesChanged(new string[]{"WipeAllPackagesCommand"});
        this.@this.SelectedPackage = null;
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
        internal RemoveSelectedPackage(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then RemoveSelectedPackage, so the collection and
    /// selection are changed only on the UI context.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveSelectedPackageBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal RemoveSelectedPackageBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class RemoveSelectedPackageOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Switches to the captured UI context before touching the packages collection and the
      /// selection. This step follows an agent call and cannot assume which thread that call
      /// resumed on.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg5) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> remove = new Diagnostic.RemoveSelectedPackage(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.RemoveSelectedPackageBind(switchToUi, remove));
      }
        internal RemoveSelectedPackageOnUi(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Runs the agent's package wipe and, only when it completes without an exception, the UI
    /// removal. If the wipe throws, the binder never runs, so the list and the selection stay as
    /// they were.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeSelectedPackageBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeSelectedPackageBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeSelectedPackageAsync : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public FilePath localPath;
      /// <summary>
      /// Asks the agent to wipe the package at the path captured in WipeSelectedPackageBody, then
      /// binds the UI removal after it.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var wipe = this.@this.agent.WipeCleanPackageAsync(this.localPath);
        FSharpFunc<Unit,FSharpAsync<Unit>> removeOnUi = new Diagnostic.RemoveSelectedPackageOnUi(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeSelectedPackageBind(wipe, removeOnUi));
      }
        internal WipeSelectedPackageAsync(PackageCacheAgentViewModel @this, FilePath localPath)
        {
            this.@this = @this;
            this.localPath = localPath;
        }
    }
    /// <summary>
    /// Exception handler that returns Some of an empty computation for any exception. Returning
    /// Some marks the failure as handled, so the single-package wipe ends quietly with no change
    /// and no message.
    /// </summary>
    [System.Serializable]
    internal sealed class IgnoreWipeSelectedFailure : FSharpFunc<Exception,FSharpOption<FSharpAsync<Unit>>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal IgnoreWipeSelectedFailure() {
      }
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) {
        return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
      /// <summary>
      /// Shared instance. The handler holds no state, so one object serves every wipe.
      /// </summary>
      internal static readonly Diagnostic.IgnoreWipeSelectedFailure Instance = new Diagnostic.IgnoreWipeSelectedFailure();
    }
    /// <summary>
    /// Wraps the whole wipe-then-remove sequence, so an exception from the agent call or from the
    /// UI update is caught by IgnoreWipeSelectedFailure.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeSelectedPackageTryWith : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeSelectedPackageTryWith(FSharpAsync<Unit> computation) {
        this.computation = computation;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, Diagnostic.IgnoreWipeSelectedFailure.Instance);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeSelectedPackageBody : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Reads the selected package's local path when the async starts. It needs a selected
      /// package, which CanWipeSelectedPackage checks before the command can run. Capturing the
      /// path here fixes which files the agent wipes, even if the selection changes during the
      /// wipe.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var localPath = FilePath.New(new string[]{this.@this.selectedPackage.LocalPath});
        // Delay keeps the agent call from starting until the try/with below is running it, so its
        // exceptions land in that handler.
        var wipe = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.WipeSelectedPackageAsync(this.@this, localPath));
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeSelectedPackageTryWith(wipe));
      }
        internal WipeSelectedPackageBody(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    [System.Serializable]
    internal sealed partial class WipeSelectedPackageFunc<T> : FSharpFunc<T,Unit> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Starts the wipe and returns to the command at once. No cancellation token is passed, so
      /// FSharpAsync.Start uses the default token and nothing in this flow cancels the wipe.
      /// </summary>
      public override Unit Invoke(T _arg4) {
        var wipe = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.WipeSelectedPackageBody(this.@this));
        FSharpAsync.Start(wipe, null);
        return null;
      }
        internal WipeSelectedPackageFunc(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    [System.Serializable]
    internal sealed partial class CanWipeAllPackagesFunc<T> : FSharpFunc<T,bool> {
      public PackageCacheAgentViewModel @this;
      public override bool Invoke(T _arg8) {
        // Enabled when the agent reports at least one package. The Length of 0 case disables
        // wipe-all.
        return this.@this.agent.Packages.Length > 0;
      }
        internal CanWipeAllPackagesFunc(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Subscribes a CancelEventHandler to the window's Closing event. With RemoveClosingHandler and
    /// CreateClosingHandler it forms the add, remove and create trio needed to treat that event as
    /// an F# event.
    /// </summary>
    [System.Serializable]
    internal sealed class AddClosingHandler : FSharpFunc<CancelEventHandler,Unit> {
      public System.Windows.Window progressWindow;
      [Diagnostics.DebuggerNonUserCode()]
      internal AddClosingHandler(System.Windows.Window progressWindow) {
        this.progressWindow = progressWindow;
      }
      public override Unit Invoke(CancelEventHandler eventDelegate) {
        this.progressWindow.Closing += eventDelegate;
        return null;
      }
    }
    /// <summary>
    /// Removes a previously added handler from the window's Closing event. The same delegate
    /// instance must be passed for the removal to take effect.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveClosingHandler : FSharpFunc<CancelEventHandler,Unit> {
      public System.Windows.Window progressWindow;
      [Diagnostics.DebuggerNonUserCode()]
      internal RemoveClosingHandler(System.Windows.Window progressWindow) {
        this.progressWindow = progressWindow;
      }
      public override Unit Invoke(CancelEventHandler eventDelegate) {
        this.progressWindow.Closing -= eventDelegate;
        return null;
      }
    }
    /// <summary>
    /// Holds a curried callback that takes the sender and then the event args, and exposes it as a
    /// method with the CancelEventHandler signature.
    /// </summary>
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ClosingHandlerInvoker {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<object,FSharpFunc<CancelEventArgs,Unit>> callback;
      public ClosingHandlerInvoker(FSharpFunc<object,FSharpFunc<CancelEventArgs,Unit>> callback) {
        this.callback = callback;
      }
      internal void Invoke(object delegateArg0, CancelEventArgs delegateArg1) {
        // InvokeFast applies both arguments in one call when the callback supports it, instead of
        // building the partial application first.
        FSharpFunc<object,CancelEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
      }
    }
    /// <summary>
    /// Turns a curried F# callback into a CancelEventHandler by binding
    /// ClosingHandlerInvoker.Invoke. Each call creates a new delegate, so removal needs the
    /// delegate returned here.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateClosingHandler : FSharpFunc<FSharpFunc<object,FSharpFunc<CancelEventArgs,Unit>>,CancelEventHandler> {
      [Diagnostics.DebuggerNonUserCode()]
      internal CreateClosingHandler() {
      }
      public override CancelEventHandler Invoke(FSharpFunc<object,FSharpFunc<CancelEventArgs,Unit>> callback) {
        return new CancelEventHandler(new Diagnostic.ClosingHandlerInvoker(callback).Invoke);
      }
      /// <summary>
      /// Shared instance; the converter holds no state.
      /// </summary>
      internal static readonly Diagnostic.CreateClosingHandler Instance = new Diagnostic.CreateClosingHandler();
    }
    /// <summary>
    /// Closing-time hook for the wipe-all progress window. It holds the workflow's cancellation
    /// source and the progress view model, whose completion state decides whether closing cancels
    /// the work.
    /// </summary>
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CancelOnClosing {
      public System.Threading.CancellationTokenSource cts;
      public ProgressDialogViewModel progressViewModel;
      public CancelOnClosing(System.Threading.CancellationTokenSource cts, ProgressDialogViewModel progressViewModel) {
        this.cts = cts;
        this.progressViewModel = progressViewModel;
      }
      /// <summary>
      /// If the progress has not completed when the window closes, it cancels the token the
      /// wipe-all workflow was started with. Whether or not it cancelled, it then disposes the
      /// source.
      /// </summary>
      internal void Invoke(CancelEventArgs _arg1) {
        var progress = this.progressViewModel.Progress;
        if (!progress.HasCompleted) {
          this.cts.Cancel();
        }
        this.cts.Dispose();
      }
    }
    /// <summary>
    /// Callback registered with FSharpAsync.OnCancel in WipeAllPackagesOnUi. It closes the progress
    /// window when the workflow's token is cancelled while that registration is still held.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseProgressWindow : FSharpFunc<Unit,Unit> {
      public System.Windows.Window progressWindow;
      [Diagnostics.DebuggerNonUserCode()]
      internal CloseProgressWindow(System.Windows.Window progressWindow) {
        this.progressWindow = progressWindow;
      }
      public override Unit Invoke(Unit unitVar0) {
        this.progressWindow.Close();
        return null;
      }
    }
    [System.Serializable]
    internal sealed partial class RemoveWipedPackage : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      public PackageCacheModuleAgentViewModel packageToWipe;
      /// <summary>
      /// UI-context step after one package was wiped. It drops the package from the list,
      /// recalculates the total size so the display shrinks, and advances the progress by one.
      /// Example: with 3 packages, after the second finishes the progress has counted 2 of the
      /// total of 3 set in WipeAllPackagesLoop.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg17) {
        var removed = this.@this.packages.Remove(this.packageToWipe);
        this.@this.CalculateTotalSize();
        this.progressViewModel.Increment();
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
        internal RemoveWipedPackage(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel, PackageCacheModuleAgentViewModel packageToWipe)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
            this.packageToWipe = packageToWipe;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then RemoveWipedPackage for the same package.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveWipedPackageBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal RemoveWipedPackageBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class RemoveWipedPackageOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      public PackageCacheModuleAgentViewModel packageToWipe;
      /// <summary>
      /// Switches back to the UI context after the thread-pool agent call, because the removal, the
      /// size recalculation and the progress update all belong there.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg16) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> remove = new Diagnostic.RemoveWipedPackage(this.@this, this.progressViewModel, this.packageToWipe);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.RemoveWipedPackageBind(switchToUi, remove));
      }
        internal RemoveWipedPackageOnUi(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel, PackageCacheModuleAgentViewModel packageToWipe)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
            this.packageToWipe = packageToWipe;
        }
    }
    /// <summary>
    /// Runs the agent's wipe of one package and then its UI bookkeeping. If the wipe throws, the
    /// package stays in the list and the exception leaves the loop, reaching HandleWipeAllFailure.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveWipedPackageOnUiBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal RemoveWipedPackageOnUiBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipePackageOnThreadPool : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      public PackageCacheModuleAgentViewModel packageToWipe;
      public FilePath localPath;
      /// <summary>
      /// Runs on the thread pool after StartWipingPackage switched there, so the agent's file work
      /// does not hold up the UI thread.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg15) {
        var wipe = this.@this.agent.WipeCleanPackageAsync(this.localPath);
        FSharpFunc<Unit,FSharpAsync<Unit>> removeOnUi = new Diagnostic.RemoveWipedPackageOnUi(this.@this, this.progressViewModel, this.packageToWipe);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.RemoveWipedPackageOnUiBind(wipe, removeOnUi));
      }
        internal WipePackageOnThreadPool(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel, PackageCacheModuleAgentViewModel packageToWipe, FilePath localPath)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
            this.packageToWipe = packageToWipe;
            this.localPath = localPath;
        }
    }
    /// <summary>
    /// Runs the switch to the thread pool and then the agent call, so the call always starts off
    /// the UI thread.
    /// </summary>
    [System.Serializable]
    internal sealed class WipePackageOnThreadPoolBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipePackageOnThreadPoolBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class StartWipingPackage : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      public PackageCacheModuleAgentViewModel packageToWipe;
      public FilePath localPath;
      /// <summary>
      /// First UI-context step for one package. It selects the package, so the list shows which one
      /// is being wiped, and updates the progress label. It then hands off to the thread pool for
      /// the agent call.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg14) {
        this.@this.SelectedPackage = this.packageToWipe;
        // The placeholder is filled with localPath.Name, so the label reads "Wiping " followed by
        // that name and three dots.
        this.progressViewModel.Label = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string,Unit,string,string,string>("Wiping %P()...", new object[]{this.localPath.Name}, null));
        var switchToThreadPool = FSharpAsync.SwitchToThreadPool();
        FSharpFunc<Unit,FSharpAsync<Unit>> wipe = new Diagnostic.WipePackageOnThreadPool(this.@this, this.progressViewModel, this.packageToWipe, this.localPath);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipePackageOnThreadPoolBind(switchToThreadPool, wipe));
      }
        internal StartWipingPackage(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel, PackageCacheModuleAgentViewModel packageToWipe, FilePath localPath)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
            this.packageToWipe = packageToWipe;
            this.localPath = localPath;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then StartWipingPackage, so the selection and the
    /// label change on the UI context.
    /// </summary>
    [System.Serializable]
    internal sealed class StartWipingPackageBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal StartWipingPackageBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipePackage : FSharpFunc<PackageCacheModuleAgentViewModel,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// Loop body for one package. The local path is taken from the package before any switch, and
      /// the rest of the per-package work is chained from the UI context.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(PackageCacheModuleAgentViewModel packageToWipe) {
        var localPath = FilePath.New(new string[]{packageToWipe.LocalPath});
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> start = new Diagnostic.StartWipingPackage(this.@this, this.progressViewModel, packageToWipe, localPath);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.StartWipingPackageBind(switchToUi, start));
      }
        internal WipePackage(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
        }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesLoop : FSharpFunc<IDisposable,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// Runs on the UI context inside the Using block, whose resource is the OnCancel registration
      /// passed in here. It starts the progress and then takes a snapshot list of the packages. The
      /// snapshot keeps the loop stable while RemoveWipedPackage removes items from the live
      /// collection. Example: an empty collection sets a total of 0 and the loop does nothing.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable _arg12) {
        this.progressViewModel.Start();
        var packagesToWipe = SeqModule.ToList<PackageCacheModuleAgentViewModel>(this.@this.packages);
        // The count of an F# list is never negative, so the cast to uint keeps its value.
        this.progressViewModel.SetTotal((uint)packagesToWipe.Length);
        // For runs one package fully, through its UI update, before starting the next. The
        // packages are therefore wiped one after another and never in parallel.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.For<PackageCacheModuleAgentViewModel>(packagesToWipe, new Diagnostic.WipePackage(this.@this, this.progressViewModel));
      }
        internal WipeAllPackagesLoop(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
        }
    }
    [System.Serializable]
    internal sealed partial class UseCancellationRegistration : FSharpFunc<IDisposable,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// Using disposes the cancel registration when the loop ends, normally or with an exception.
      /// After that a cancel no longer closes the window through CloseProgressWindow.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(IDisposable cleanup) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable,Unit>(cleanup, new Diagnostic.WipeAllPackagesLoop(this.@this, this.progressViewModel));
      }
        internal UseCancellationRegistration(PackageCacheAgentViewModel @this, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressViewModel = progressViewModel;
        }
    }
    /// <summary>
    /// Binds the IDisposable produced by OnCancel to the loop. The registration is therefore active
    /// before the first package is touched.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeAllPackagesBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<IDisposable> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<IDisposable,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeAllPackagesBind(FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,IDisposable>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public System.Windows.Window progressWindow;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// OnCancel registers CloseProgressWindow with the running workflow's cancellation token and
      /// returns a registration that the following Using step owns.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg10) {
        var onCancel = FSharpAsync.OnCancel(new Diagnostic.CloseProgressWindow(this.progressWindow));
        FSharpFunc<IDisposable,FSharpAsync<Unit>> wipeAll = new Diagnostic.UseCancellationRegistration(this.@this, this.progressViewModel);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeAllPackagesBind(onCancel, wipeAll));
      }
        internal WipeAllPackagesOnUi(PackageCacheAgentViewModel @this, System.Windows.Window progressWindow, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressWindow = progressWindow;
            this.progressViewModel = progressViewModel;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then WipeAllPackagesOnUi.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeAllPackagesOnUiBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeAllPackagesOnUiBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesBody : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public System.Windows.Window progressWindow;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// Entry to the wipe-all body. FSharpAsync.Start runs the workflow on the thread pool, so it
      /// first switches to the UI context, where the progress view model, the window and the
      /// packages are handled.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> wipeAll = new Diagnostic.WipeAllPackagesOnUi(this.@this, this.progressWindow, this.progressViewModel);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeAllPackagesOnUiBind(switchToUi, wipeAll));
      }
        internal WipeAllPackagesBody(PackageCacheAgentViewModel @this, System.Windows.Window progressWindow, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressWindow = progressWindow;
            this.progressViewModel = progressViewModel;
        }
    }
    /// <summary>
    /// Async body that completes at once with unit. It lets a bind end with a plain return value.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnit : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerNonUserCode()]
      internal ReturnUnit() {
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }
      internal static readonly Diagnostic.ReturnUnit Instance = new Diagnostic.ReturnUnit();
    }
    /// <summary>
    /// Continuation that ignores the preceding result and returns the immediate unit completion, so
    /// the bound step's own result becomes the workflow's result.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal ReturnUnitContinuation() {
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg20) {
        return AsyncPrimitives.MakeAsync<Unit>(Diagnostic.ReturnUnit.Instance);
      }
      internal static readonly Diagnostic.ReturnUnitContinuation Instance = new Diagnostic.ReturnUnitContinuation();
    }
    /// <summary>
    /// Runs the agent's full cache wipe and then the unit return from ReturnUnitContinuation.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeCleanBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeCleanBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeCleanAll : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Already on the thread pool; asks the agent to wipe the entire cache, not one package.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg19) {
        var wipeClean = this.@this.agent.WipeCleanAsync();
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = Diagnostic.ReturnUnitContinuation.Instance;
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeCleanBind(wipeClean, continuation));
      }
        internal WipeCleanAll(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Runs the switch to the thread pool and then WipeCleanAll.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeCleanAllBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeCleanAllBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeCleanOnThreadPool : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Moves off the UI context before the full wipe, because the recovery flow may start while
      /// the failed wipe-all was on the UI context.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var switchToThreadPool = FSharpAsync.SwitchToThreadPool();
        FSharpFunc<Unit,FSharpAsync<Unit>> wipeClean = new Diagnostic.WipeCleanAll(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeCleanAllBind(switchToThreadPool, wipeClean));
      }
        internal WipeCleanOnThreadPool(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Handler for the recovery wipe. It returns Some of an empty computation for any exception, so
    /// a failing full wipe still lets ResetPackages run.
    /// </summary>
    [System.Serializable]
    internal sealed class IgnoreWipeCleanFailure : FSharpFunc<Exception,FSharpOption<FSharpAsync<Unit>>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal IgnoreWipeCleanFailure() {
      }
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) {
        return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
      internal static readonly Diagnostic.IgnoreWipeCleanFailure Instance = new Diagnostic.IgnoreWipeCleanFailure();
    }
    /// <summary>
    /// Wraps the thread-pool full wipe so that its exceptions are caught by IgnoreWipeCleanFailure
    /// instead of ending WipeCleanAfterFailure.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeCleanTryWith : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeCleanTryWith(FSharpAsync<Unit> computation) {
        this.computation = computation;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, Diagnostic.IgnoreWipeCleanFailure.Instance);
      }
    }
    [System.Serializable]
    internal sealed partial class ResetPackages : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// UI-context reset after a failed wipe-all. It clears the list and recalculates the total
      /// against the cleared list before populatePackages fills it again. It then raises changes
      /// for both wipe commands so their enabled states are read again, and finally clears the
      /// selection.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit _arg22) {
        this.@this.packages.Clear();
        this.@this.CalculateTotalSize();
        this.@this.populatePackages();
        this.@this.OnPropertiesChanged(new string[]{"WipeSelectedPackageCommand", "WipeAllPackagesCommand"});
        this.@this.SelectedPackage = null;
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
        internal ResetPackages(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Runs the switch to the UI context and then ResetPackages.
    /// </summary>
    [System.Serializable]
    internal sealed class ResetPackagesBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal ResetPackagesBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class ResetPackagesOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Switches to the UI context because the reset follows a thread-pool wipe and changes the
      /// collection and the selection.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> reset = new Diagnostic.ResetPackages(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.ResetPackagesBind(switchToUi, reset));
      }
        internal ResetPackagesOnUi(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Continuation that ignores its unit argument and returns the delayed UI reset, making the
    /// reset the second half of WipeCleanAfterFailureBind.
    /// </summary>
    [System.Serializable]
    internal sealed class ResetPackagesContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [Diagnostics.DebuggerNonUserCode()]
      internal ResetPackagesContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }
    /// <summary>
    /// Runs the guarded full wipe, then the reset; the reset starts only after the wipe has
    /// finished or its error was swallowed.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeCleanAfterFailureBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> part2;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeCleanAfterFailureBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit,FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation1, this.part2);
      }
    }
    [System.Serializable]
    internal sealed partial class HandleWipeAllFailure : FSharpFunc<Exception,FSharpOption<FSharpAsync<Unit>>> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Handles any exception from the wipe-all body by returning Some of the recovery flow. The
      /// try/with then completes normally once that flow finishes, so StopProgressOnUi still runs
      /// afterward.
      /// </summary>
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) {
        return FSharpOption<FSharpAsync<Unit>>.Some(Diagnostic.WipeCleanAfterFailure(this.@this, exn));
      }
        internal HandleWipeAllFailure(PackageCacheAgentViewModel @this)
        {
            this.@this = @this;
        }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesTryWith : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      public PackageCacheAgentViewModel @this;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      /// <summary>
      /// A new handler object is made on each run and captures the view model the recovery must
      /// reset.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, new Diagnostic.HandleWipeAllFailure(this.@this));
      }
        internal WipeAllPackagesTryWith(PackageCacheAgentViewModel @this, FSharpAsync<Unit> computation)
        {
            this.@this = @this;
            this.computation = computation;
        }
    }
    /// <summary>
    /// Final UI step of the wipe-all. It stops the progress before closing the window, so the
    /// Closing handler in CancelOnClosing reads the progress state after Stop.
    /// </summary>
    [System.Serializable]
    internal sealed class StopProgress : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public System.Windows.Window progressWindow;
      public ProgressDialogViewModel progressViewModel;
      [Diagnostics.DebuggerNonUserCode()]
      internal StopProgress(System.Windows.Window progressWindow, ProgressDialogViewModel progressViewModel) {
        this.progressWindow = progressWindow;
        this.progressViewModel = progressViewModel;
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg23) {
        this.progressViewModel.Stop();
        this.progressWindow.Close();
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }
    /// <summary>
    /// Runs the switch to the UI context and then StopProgress.
    /// </summary>
    [System.Serializable]
    internal sealed class StopProgressBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal StopProgressBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class StopProgressOnUi : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public System.Windows.Window progressWindow;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// Switches to the UI context, since the step before it may have ended on the thread pool,
      /// and the window must be closed on the UI context.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var switchToUi = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit,FSharpAsync<Unit>> stop = new Diagnostic.StopProgress(this.progressWindow, this.progressViewModel);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.StopProgressBind(switchToUi, stop));
      }
        internal StopProgressOnUi(PackageCacheAgentViewModel @this, System.Windows.Window progressWindow, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressWindow = progressWindow;
            this.progressViewModel = progressViewModel;
        }
    }
    /// <summary>
    /// Continuation that ignores its unit argument and returns the delayed stop step, which makes
    /// it the tail of WipeAllPackagesThenStopBind.
    /// </summary>
    [System.Serializable]
    internal sealed class StopProgressContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [Diagnostics.DebuggerNonUserCode()]
      internal StopProgressContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }
    /// <summary>
    /// Runs the guarded wipe-all first and the stop step second, so the window closes only after
    /// the wipe or its recovery has finished.
    /// </summary>
    [System.Serializable]
    internal sealed class WipeAllPackagesThenStopBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> part2;
      [Diagnostics.DebuggerNonUserCode()]
      internal WipeAllPackagesThenStopBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit,FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation1, this.part2);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesWithProgress : FSharpFunc<Unit,FSharpAsync<Unit>> {
      public PackageCacheAgentViewModel @this;
      public System.Windows.Window progressWindow;
      public ProgressDialogViewModel progressViewModel;
      /// <summary>
      /// The whole wipe-all in shape: try the body, recover with a full wipe on failure, then stop
      /// the progress and close the window. Cancellation is not an exception to an F# async
      /// try/with, so a cancelled run skips the recovery and this stop step.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var wipeAll = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.WipeAllPackagesBody(this.@this, this.progressWindow, this.progressViewModel));
        var guardedWipeAll = AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeAllPackagesTryWith(this.@this, wipeAll));
        var stop = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.StopProgressOnUi(this.@this, this.progressWindow, this.progressViewModel));
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = new Diagnostic.StopProgressContinuation(stop);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.WipeAllPackagesThenStopBind(guardedWipeAll, continuation));
      }
        internal WipeAllPackagesWithProgress(PackageCacheAgentViewModel @this, System.Windows.Window progressWindow, ProgressDialogViewModel progressViewModel)
        {
            this.@this = @this;
            this.progressWindow = progressWindow;
            this.progressViewModel = progressViewModel;
        }
    }
    [System.Serializable]
    internal sealed partial class CopyWindowsDefenderScript : FSharpFunc<object,Unit> {
      public PackageCacheAgentViewModel @this;
      /// <summary>
      /// Ignores the command argument and delegates to the context's method that copies the script
      /// text to the clipboard.
      /// </summary>
      public override Unit Invoke(object _arg2) {
        this.@this.context.CopyWindowsDefenderScriptToClipboard();
        return null;
      }
    }
    /// <summary>
    /// Projects a cache-module agent to a tuple of publisher, name and version. Tuples compare by
    /// value, so two agents for the same module give equal keys.
    /// </summary>
    [System.Serializable]
    internal sealed class ModuleIdentity : FSharpFunc<Vallavan.Workspace.IPackageCacheModuleAgent,Tuple<string,string,string>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal ModuleIdentity() {
      }
      public override Tuple<string,string,string> Invoke(Vallavan.Workspace.IPackageCacheModuleAgent p) {
        var module = p.Module;
        return new Tuple<string,string,string>(module.Publisher, module.Name, module.Version);
      }
      /// <summary>
      /// Shared instance; the projection holds no state.
      /// </summary>
      internal static readonly Diagnostic.ModuleIdentity Instance = new Diagnostic.ModuleIdentity();
    }
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class RaiseWorkStateChanged {
      public FSharpRef<PackageCacheModuleAgentViewModel> @this;
      /// <summary>
      /// Ignores the new state value and raises a change for WorkState so bindings read it again.
      /// CheckThis guards against using the instance through the ref cell before its construction
      /// has finished.
      /// </summary>
      internal void Invoke(Vallavan.Workspace.PackageCacheModuleAgentState state) {
        LanguagePrimitives.IntrinsicFunctions.CheckThis<PackageCacheModuleAgentViewModel>(this.@this.contents).OnPropertyChanged("WorkState");
      }
    }
    [System.Serializable]
    internal sealed partial class CanRevealPhysicalPathFunc<T> : FSharpFunc<T,bool> {
      public TraceableVersionConstraintViewModel @this;
      public override bool Invoke(T _arg26) {
        // IsNullOrWhiteSpace covers null, empty and blank text, so only a path with real
        // characters enables the command.
        return !string.IsNullOrWhiteSpace(this.@this.physicalPath);
      }
        internal CanRevealPhysicalPathFunc(TraceableVersionConstraintViewModel @this)
        {
            this.@this = @this;
        }
    }
    [System.Serializable]
    internal sealed partial class RevealPhysicalPathFunc<T> : FSharpFunc<T,Unit> {
      public TraceableVersionConstraintViewModel @this;
      /// <summary>
      /// Passes physicalPath straight to the shell reveal helper, after CanRevealPhysicalPath has
      /// checked it.
      /// </summary>
      public override Unit Invoke(T _arg27) {
        Vallavan.Basis.Shell.RevealInFileExplorer(this.@this.physicalPath);
        return null;
      }
        internal RevealPhysicalPathFunc(TraceableVersionConstraintViewModel @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Maps each traceable version constraint to a view model with the captured discovery agent,
    /// always passing false as the third argument to Create.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateTraceableVersionConstraintViewModel : FSharpFunc<Vallavan.Workspace.TraceableVersionConstraint,TraceableVersionConstraintViewModel> {
      public Vallavan.Workspace.IWorkspaceDiscoveryAgent agent;
      [Diagnostics.DebuggerNonUserCode()]
      internal CreateTraceableVersionConstraintViewModel(Vallavan.Workspace.IWorkspaceDiscoveryAgent agent) {
        this.agent = agent;
      }
      public override TraceableVersionConstraintViewModel Invoke(Vallavan.Workspace.TraceableVersionConstraint item) {
        return TraceableVersionConstraintViewModel.Create(this.agent, item, false);
      }
    }
    /// <summary>
    /// Second stage of a two-argument string format. It applies the remaining argument to the
    /// partly applied formatter and returns the finished string.
    /// </summary>
    [System.Serializable]
    internal sealed class ApplyFormatArgument : FSharpFunc<string,string> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<string,string> clo2;
      [Diagnostics.DebuggerNonUserCode()]
      internal ApplyFormatArgument(FSharpFunc<string,string> clo2) {
        this.clo2 = clo2;
      }
      public override string Invoke(string arg20) {
        return this.clo2.Invoke(arg20);
      }
    }
    /// <summary>
    /// First stage of a two-argument string format. For a format with two string holes, applying
    /// "a" here and then "b" to the returned function gives the fully formatted text.
    /// </summary>
    [System.Serializable]
    internal sealed class ApplyFirstFormatArgument : FSharpFunc<string,FSharpFunc<string,string>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<string,FSharpFunc<string,string>> clo1;
      [Diagnostics.DebuggerNonUserCode()]
      internal ApplyFirstFormatArgument(FSharpFunc<string,FSharpFunc<string,string>> clo1) {
        this.clo1 = clo1;
      }
      public override FSharpFunc<string,string> Invoke(string arg10) {
        var clo2 = this.clo1.Invoke(arg10);
        return new Diagnostic.ApplyFormatArgument(clo2);
      }
    }
    /// <summary>
    /// Formatter that passes any value through SafeOut to get its text for a format hole.
    /// </summary>
    [System.Serializable]
    internal sealed class SafeOutFormatter : FSharpFunc<object,string> {
      [Diagnostics.DebuggerNonUserCode()]
      internal SafeOutFormatter() {
      }
      public override string Invoke(object x) {
        return Vallavan.Basis.StringTypeExtensions.SafeOut<object>(x);
      }
      internal static readonly Diagnostic.SafeOutFormatter Instance = new Diagnostic.SafeOutFormatter();
    }
    /// <summary>
    /// Same conversion as SafeOutFormatter, kept as a separate instance for a second format
    /// argument.
    /// </summary>
    [System.Serializable]
    internal sealed class SecondSafeOutFormatter : FSharpFunc<object,string> {
      [Diagnostics.DebuggerNonUserCode()]
      internal SecondSafeOutFormatter() {
      }
      public override string Invoke(object x) {
        return Vallavan.Basis.StringTypeExtensions.SafeOut<object>(x);
      }
      internal static readonly Diagnostic.SecondSafeOutFormatter Instance = new Diagnostic.SecondSafeOutFormatter();
    }
    [System.Serializable]
    internal sealed partial class RevealResolvedModule : FSharpFunc<object,Unit> {
      public ResolvedModuleViewModel @this;
      /// <summary>
      /// Reveals the resolved module in the file explorer. It prefers the resolution's physical
      /// path when present and otherwise asks the file provider to reveal the resolution's Path.
      /// </summary>
      public override Unit Invoke(object _arg3) {
        // An F# option is null when empty, so this test picks the physical-path branch only when a
        // value is present.
        if ((object)this.@this.resolution.PhysicalPath != null) {
          var physicalPath = this.@this.resolution.PhysicalPath.Value;
          // Passes the Name of the physical path to the shell helper.
          Vallavan.Basis.Shell.RevealInFileExplorer(physicalPath.Name);
          return null;
        }
        // Without a physical path, the file provider is responsible for locating and revealing the
        // logical Path.
        IFileProviderExtensions.RevealInFileExplorer(this.@this.fileProvider, this.@this.resolution.Path);
        return null;
      }
    }
    [System.Serializable]
    internal sealed class SelectFilePath : FSharpFunc<Tuple<FilePath,long,DateTimeOffset,Vallavan.Workspace.ModuleDefinition>,FSharpOption<FilePath>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal SelectFilePath() {
      }
      /// <summary>
      /// Takes the file path from a tuple of path, length, timestamp and module definition and
      /// always wraps it in Some. Used as a chooser, it therefore keeps every entry and just
      /// projects its path.
      /// </summary>
      public override FSharpOption<FilePath> Invoke(Tuple<FilePath,long,DateTimeOffset,Vallavan.Workspace.ModuleDefinition> tupledArg) {
        var path = tupledArg.Item1;
        return FSharpOption<FilePath>.Some(path);
      }
      internal static readonly Diagnostic.SelectFilePath Instance = new Diagnostic.SelectFilePath();
    }
    /// <summary>
    /// Async body that completes at once with unit; it closes the task-await chain.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitAfterTask : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerNonUserCode()]
      internal ReturnUnitAfterTask() {
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }
      internal static readonly Diagnostic.ReturnUnitAfterTask Instance = new Diagnostic.ReturnUnitAfterTask();
    }
    /// <summary>
    /// Continuation that ignores the awaited result and returns the immediate unit completion.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitAfterTaskContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal ReturnUnitAfterTaskContinuation() {
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg28) {
        return AsyncPrimitives.MakeAsync<Unit>(Diagnostic.ReturnUnitAfterTask.Instance);
      }
      internal static readonly Diagnostic.ReturnUnitAfterTaskContinuation Instance = new Diagnostic.ReturnUnitAfterTaskContinuation();
    }
    /// <summary>
    /// Runs the task await and then the unit return.
    /// </summary>
    [System.Serializable]
    internal sealed class AwaitTaskBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> binder;
      [Diagnostics.DebuggerNonUserCode()]
      internal AwaitTaskBind(FSharpAsync<Unit> computation, FSharpFunc<Unit,FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation, this.binder);
      }
    }
    [System.Serializable]
    internal sealed partial class AwaitObservedTask<TResult> : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public TaskViewModel<TResult> @this;
      /// <summary>
      /// Waits for the observed task and discards its result; only its completion matters here, and
      /// the results are reported through property changes later.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var awaitTask = FSharpAsync.Ignore<TResult>(FSharpAsync.AwaitTask<TResult>(this.@this.task));
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = Diagnostic.ReturnUnitAfterTaskContinuation.Instance;
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.AwaitTaskBind(awaitTask, continuation));
      }
        internal AwaitObservedTask(TaskViewModel<TResult> @this)
        {
            this.@this = @this;
        }
    }
    /// <summary>
    /// Returns Some of an empty computation for any exception, so a faulted task does not end the
    /// observer; its fault is reported afterward through RaiseCompletionProperties.
    /// </summary>
    [System.Serializable]
    internal sealed class IgnoreTaskFailure : FSharpFunc<Exception,FSharpOption<FSharpAsync<Unit>>> {
      [Diagnostics.DebuggerNonUserCode()]
      internal IgnoreTaskFailure() {
      }
      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) {
        return FSharpOption<FSharpAsync<Unit>>.Some(ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
      internal static readonly Diagnostic.IgnoreTaskFailure Instance = new Diagnostic.IgnoreTaskFailure();
    }
    /// <summary>
    /// Wraps the task await so that its exceptions are caught by IgnoreTaskFailure and the
    /// notification steps still follow.
    /// </summary>
    [System.Serializable]
    internal sealed class AwaitTaskTryWith : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;
      [Diagnostics.DebuggerNonUserCode()]
      internal AwaitTaskTryWith(FSharpAsync<Unit> computation) {
        this.computation = computation;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, Diagnostic.IgnoreTaskFailure.Instance);
      }
    }
    [System.Serializable]
    internal sealed partial class RaiseCompletionProperties<TResult> : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public TaskViewModel<TResult> @this;
      public FSharpRef<TaskViewModel<TResult>> this0;
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        if (this.@this.task.IsFaulted) {
          LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("IsFaulted");
          LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("Exception");
          LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("InnerException");
          LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("ErrorMessage");
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("IsSuccessfullyCompleted");
        LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("Result");
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
        internal RaiseCompletionProperties(TaskViewModel<TResult> @this, FSharpRef<TaskViewModel<TResult>> this0)
        {
            this.@this = @this;
            this.this0 = this0;
        }
    }
    /// <summary>
    /// Continuation that ignores its unit argument and returns the delayed completion
    /// notifications.
    /// </summary>
    [System.Serializable]
    internal sealed class RaiseCompletionContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [Diagnostics.DebuggerNonUserCode()]
      internal RaiseCompletionContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }
    /// <summary>
    /// Runs the cancel step and then the completion notifications, so IsCanceled is raised before
    /// the result or fault properties.
    /// </summary>
    [System.Serializable]
    internal sealed class RaiseStatusBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> part2;
      [Diagnostics.DebuggerNonUserCode()]
      internal RaiseStatusBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit,FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation1, this.part2);
      }
    }
    [System.Serializable]
    internal sealed partial class RaiseStatusProperties<TResult> : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public TaskViewModel<TResult> @this;
      public FSharpRef<TaskViewModel<TResult>> this0;
      /// <summary>
      /// Always raises Status, IsCompleted and IsNotCompleted first, then IsCanceled only for a
      /// cancelled task, then the completion properties. Both branches of the cancel test end in an
      /// empty computation, so the bind below only orders the notifications.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("Status");
        LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("IsCompleted");
        LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("IsNotCompleted");
        FSharpAsync<Unit> canceled;
        if (this.@this.task.IsCanceled) {
          LanguagePrimitives.IntrinsicFunctions.CheckThis<TaskViewModel<TResult>>(this.this0.contents).OnPropertyChanged("IsCanceled");
          canceled = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else {
          canceled = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        var completion = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.RaiseCompletionProperties<TResult>(this.@this, this.this0));
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = new Diagnostic.RaiseCompletionContinuation(completion);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.RaiseStatusBind(canceled, continuation));
      }
        internal RaiseStatusProperties(TaskViewModel<TResult> @this, FSharpRef<TaskViewModel<TResult>> this0)
        {
            this.@this = @this;
            this.this0 = this0;
        }
    }
    /// <summary>
    /// Continuation that ignores its unit argument and returns the delayed status notifications.
    /// </summary>
    [System.Serializable]
    internal sealed class RaiseStatusContinuation : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;
      [Diagnostics.DebuggerNonUserCode()]
      internal RaiseStatusContinuation(FSharpAsync<Unit> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }
    /// <summary>
    /// Runs the guarded await and then the status notifications, so no property change is raised
    /// before the task has finished.
    /// </summary>
    [System.Serializable]
    internal sealed class ObserveTaskBind : FSharpFunc<AsyncActivation<Unit>,AsyncReturn> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit,FSharpAsync<Unit>> part2;
      [Diagnostics.DebuggerNonUserCode()]
      internal ObserveTaskBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit,FSharpAsync<Unit>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit,Unit>(ctxt, this.computation1, this.part2);
      }
    }
    [System.Serializable]
    internal sealed partial class ObserveTask<TResult> : FSharpFunc<Unit,FSharpAsync<Unit>> {
      [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
      public TaskViewModel<TResult> @this;
      public FSharpRef<TaskViewModel<TResult>> this0;
      /// <summary>
      /// Observes one task. It awaits it with failures swallowed and then raises the status and
      /// completion property changes, so the bindings update once the task has succeeded or
      /// faulted.
      /// </summary>
      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        var awaitTask = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.AwaitObservedTask<TResult>(this.@this));
        var guardedAwait = AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.AwaitTaskTryWith(awaitTask));
        var raiseStatus = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.RaiseStatusProperties<TResult>(this.@this, this.this0));
        FSharpFunc<Unit,FSharpAsync<Unit>> continuation = new Diagnostic.RaiseStatusContinuation(raiseStatus);
        return AsyncPrimitives.MakeAsync<Unit>(new Diagnostic.ObserveTaskBind(guardedAwait, continuation));
      }
    }
    /// <summary>
    /// Predicate that compares a view model's depth with the captured depth by generic equality.
    /// Example: with Transitive captured, only the transitive instance from the static list
    /// matches.
    /// </summary>
    [System.Serializable]
    internal sealed class MatchesDepth : FSharpFunc<PackageResolutionDepthViewModel,bool> {
      public Vallavan.Workspace.PackageResolutionDepth depth;
      [Diagnostics.DebuggerNonUserCode()]
      internal MatchesDepth(Vallavan.Workspace.PackageResolutionDepth depth) {
        this.depth = depth;
      }
      public override bool Invoke(PackageResolutionDepthViewModel x) {
        return x.GetDepth().Equals(this.depth, LanguagePrimitives.GenericEqualityComparer);
      }
    }
    [System.Serializable]
    internal sealed partial class WipeAllPackagesFunc<T> : FSharpFunc<T,Unit> {
      public PackageCacheAgentViewModel @this;
      internal WipeAllPackagesFunc(PackageCacheAgentViewModel @this) {
        this.@this = @this;
      }
      /// <summary>
      /// Shows a progress window and wipes the packages one by one in the background; closing the
      /// window before the end cancels the wipe.
      /// </summary>
      public override Unit Invoke(T _arg9) {
        // The source stays alive until the progress window closes, when CancelOnClosing cancels it
        // if needed and disposes it.
        var cts = new System.Threading.CancellationTokenSource();
        var progressViewModel = new ProgressDialogViewModel();
        // Owner is null when there is no current Application, and the window is then unowned.
        // DataContext is the same progress view model that the workflow updates.
        var progressWindow = new System.Windows.Window {
          Title = "Wiping package cache",
          Width = 420,
          SizeToContent = System.Windows.SizeToContent.Height,
          WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
          Owner = System.Windows.Application.Current?.MainWindow,
          DataContext = progressViewModel,
          Content = new System.Windows.Controls.ProgressBar { IsIndeterminate = true, Height = 16, Margin = new System.Windows.Thickness(16) },
        };
        // The hook shares this source and progress view model with the workflow started below.
        var cancelOnClosing = new Diagnostic.CancelOnClosing(cts, progressViewModel);
        // Subscribed before Show, so every close of the window goes through the hook, including
        // the close in StopProgress.
        progressWindow.Closing += (sender, e) => cancelOnClosing.Invoke(e);
        // Show, unlike ShowDialog, returns at once, which leaves the UI thread free for the
        // workflow's UI-context steps.
        progressWindow.Show();
        var wipeAll = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Diagnostic.WipeAllPackagesWithProgress(this.@this, progressWindow, progressViewModel));
        // Passing the source's token ties cancellation of the workflow to the window's Closing
        // hook. Start runs the workflow on the thread pool, and its first step switches to the UI
        // context.
        FSharpAsync.Start(wipeAll, FSharpOption<System.Threading.CancellationToken>.Some(cts.Token));
        return null;
      }
    }
  }
}
