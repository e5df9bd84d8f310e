/*
 * Drives the workspace startup screen as a chain of F# async steps built from small function
 * objects. Run first awaits the view model's StartAsync, then moves to the thread pool and awaits
 * the startup agent's Completion. On success, the chain logs, returns to the UI context, sets the
 * Result state and yields Some index. Any exception instead goes through HandleStartupFailure,
 * which may wait for the user's OK and then always yields None. Startup subscribes the discovery,
 * new-module and 0.1-second tick streams on the UI context and keeps them, with the agent, in the
 * view model's disposables. The other members back the OK and Cancel commands, diagnostic
 * de-duplication, package-cache status text, and per-module publisher text, brushes and progress
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using IxdaRio.ViewModel;
using Vallavan.Workspace;

namespace IxdaRio.Startup
{
  using UnitAsync = FSharpAsync<Unit>;
  using IndexAsync = FSharpAsync<FSharpOption<WorkspaceSymbolIndex>>;

  internal static partial class WorkspaceStartup
  {
    /// <summary>
    /// Builds the async that runs when awaiting the agent's completion throws; FailureHandler
    /// returns it from the try/with in TryAwaitCompletion. It always ends in None, so a failed
    /// startup never yields an index.
    /// </summary>
    internal static IndexAsync HandleStartupFailure(WorkspaceStartupViewModel @this, Exception ex)
    {
      // Returns to the UI context first, so HandleFailure reads and writes WorkflowState there
      // rather than on the thread pool where the exception was caught.
      UnitAsync computation = FSharpAsync.SwitchToContext(@this.uiCtx);
      FSharpFunc<Unit, IndexAsync> binder = new HandleFailure(@this, ex);
      return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindHandleFailure(computation, binder));
    }

    /// <summary>
    /// Each command factory wraps the view model in a function object that is called later with the
    /// command argument. The argument itself is ignored; only the view model's state is read.
    /// </summary>
    internal static FSharpFunc<TArg, bool> OkCanExecute<TArg>(WorkspaceStartupViewModel @this) => new OkCanExecuteFunc<TArg>(@this);

    internal static FSharpFunc<TArg, Unit> OkExecute<TArg>(WorkspaceStartupViewModel @this) => new OkExecuteFunc<TArg>(@this);

    internal static FSharpFunc<TArg, bool> CancelCanExecute<TArg>(WorkspaceStartupViewModel @this) => new CancelCanExecuteFunc<TArg>(@this);

    internal static FSharpFunc<TArg, UnitAsync> CancelExecute<TArg>(WorkspaceStartupViewModel @this) => new CancelExecuteFunc<TArg>(@this);

    /// <summary>
    /// Scans the diagnostics collection in order with F# generic equality, so structurally equal F#
    /// values count as already present even when they are different instances.
    /// </summary>
    internal static bool HasDiagnostic(WorkspaceStartupViewModel @this, object o)
    {
      WorkspaceStartupViewModel viewModel = @this;
      // For a collection of n items this is a linear scan, and it stops at the first match.
      return SeqModule.Exists<object>(new DiagnosticEquals(o), (IEnumerable<object>) viewModel.diagnostics);
    }

    /// <summary>
    /// Adds o only when no equal diagnostic is already in the collection. For example, adding the
    /// same record value twice leaves one entry, and the second call returns before Add.
    /// </summary>
    internal static void AddDiagnostic<T>(WorkspaceStartupViewModel @this, T o)
    {
      WorkspaceStartupViewModel viewModel = @this;
      if (HasDiagnostic(@this, (object) o))
        return;
      ((Collection<object>) viewModel.diagnostics).Add((object) o);
    }

    /// <summary>
    /// Maps the agent's current work state to one line of status text. The Unit parameter is never
    /// read.
    /// </summary>
    internal static string PackageCacheStatusText(FSharpOption<IPackageCacheModuleAgent> matchValue, Unit unit)
    {
      FSharpOption<IPackageCacheModuleAgent> option = matchValue;
      // The option must be Some; a None option is null, and reading Value from it has no agent to
      // return.
      IPackageCacheModuleAgent agent = option.Value;
      PackageCacheModuleAgentState workState = agent.WorkState;
      // Outer tags map to text: 0 gives "Initial", 1 gives a detailed processing step, 2 gives
      // "Ready", 3 gives the failure's exception message and 4 gives "Stopped". Any other tag also
      // falls back to "Initial".
      switch (workState.Tag)
      {
        case 0:
          return "Initial";
        case 1:
          PackageCacheModuleAgentState.ProcessingPackage processingPackage = (PackageCacheModuleAgentState.ProcessingPackage) workState;
          PackageCachingStatus item1 = processingPackage.Item;
          switch (item1.Tag)
          {
            case 0:
              return "Starting";
            case 1:
              return "Seeking zip header";
            case 2:
              return "Searching for package manifest file";
            case 3:
              return "Extracting package manifest file";
            case 4:
              return "Parsing package manifest";
            case 5:
              PackageCachingStatus.ParsingPackageManifestResult parsingPackageManifestResult = (PackageCachingStatus.ParsingPackageManifestResult) item1;
              FSharpResult<ModuleDefinition, Exception> result = parsingPackageManifestResult.Item;
              // FSharpResult tag 1 is Error, so a failed manifest parse reports the error text and
              // an Ok result reports success. The commit case at tag 6 follows the same rule.
              return result.Tag == 1 ? "Package manifest parse error" : "Package manifest ok";
            case 6:
              PackageCachingStatus.PackageTransactionCommit transactionCommit = (PackageCachingStatus.PackageTransactionCommit) item1;
              FSharpResult<PackageCommit, Exception> result2 = transactionCommit.Item;
              return result2.Tag == 1 ? "Package cache commit failed" : "Package cache commit succeeded";
            case 7:
              PackageCachingStatus.ExtractingPackageFiles extractingPackageFiles = (PackageCachingStatus.ExtractingPackageFiles) item1;
              int count = extractingPackageFiles.Item;
              // Formats the count with %i. For example, 12 gives "Extracting 12 package files".
              return PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("Extracting %i package files")).Invoke(count);
            case 8:
              PackageCachingStatus.ExtractingPackageFile extractingPackageFile = (PackageCachingStatus.ExtractingPackageFile) item1;
              FilePath path1 = extractingPackageFile.Item1;
              // Shows only the Name of the file being extracted, not its full path. The
              // partitioning case at tag 9 does the same with objectPath.
              return path1.Name;
            case 9:
              PackageCachingStatus.PartitioningSymbolFile partitioningSymbolFile = (PackageCachingStatus.PartitioningSymbolFile) item1;
              FilePath objectPath = partitioningSymbolFile.objectPath;
              return objectPath.Name;
            case 10:
              return "Package successfully added to package cache";
            // Unrecognised processing tags show "Starting", the same text as tag 0.
            default:
              return "Starting";
          }
        case 2:
          return "Ready";
        case 3:
          PackageCacheModuleAgentState.Failed failed = (PackageCacheModuleAgentState.Failed) workState;
          PackageCacheModuleAgentFailure failure = failed.Item;
          // Surfaces the raw exception message as the status text, so its wording depends entirely
          // on whatever threw.
          return failure.Exception.Message;
        case 4:
          return "Stopped";
        default:
          return "Initial";
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class NewModuleHandler
    {
      /// <summary>
      /// The startup view model that this handler updates when the workspace reports a new module
      /// agent.
      /// </summary>
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Runs on the UI context, because SubscribeAndStartAgent observes OnNewModule there. It may
      /// therefore touch the modules collection and view directly.
      /// </summary>
      internal void Invoke(IWorkspaceModuleAgent newModuleAgent)
      {
        try
        {
          FSharpValueOption<ResolvedModule> resolution = newModuleAgent.Module.Resolution;
          // ValueOption tag 1 is ValueSome. Agents whose module has no resolution are ignored and
          // never listed.
          if (resolution.Tag != 1)
            return;
          ModuleDataModel withAgent = ModuleDataModel.NewAgent(newModuleAgent);
          // The new status row is appended to modules and the view is then refreshed, so its
          // sorting and grouping take in the added row.
          ModuleStatusViewModel statusViewModel = new ModuleStatusViewModel(withAgent, this.@this.logger);
          ((Collection<ModuleStatusViewModel>) this.@this.modules).Add(statusViewModel);
          ((CollectionView) this.@this.modulesView).Refresh();
          // After the first resolved module arrives, the module list is shown in place of the
          // discoveries list. Both flags are set again for every later module as well.
          LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspaceStartupViewModel>(this.@this.self.contents).ModulesVisible = true;
          LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspaceStartupViewModel>(this.@this.self.contents).DiscoveriesVisible = false;
        }
        catch (Exception ex1)
        {
          // Unwraps a RuntimeWrappedException so the inner thrown object is the one logged.
          object caught = ex1 is RuntimeWrappedException runtimeWrappedException ? runtimeWrappedException.WrappedException : ex1;
          Exception ex2 = (Exception) caught;
          // The exception is caught and passed to the logger with the descriptor, so a failure
          // while handling one module does not escape into the OnNewModule subscription.
          ILoggerExtensions.__n53029882100f748671efe218(this.@this.logger, ex2, "{object:l} raised an exception while handling a workspace new module event.", new object[] { this.@this.descriptor });
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class UiUpdateTick
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Called on the UI context every 0.1 seconds. The tick count is ignored; each tick simply
      /// asks the view model to refresh its UI through the self reference, which CheckThis verifies
      /// is set.
      /// </summary>
      internal void Invoke(long tick) => LanguagePrimitives.IntrinsicFunctions.CheckThis<WorkspaceStartupViewModel>(this.@this.self.contents).UpdateUI();
    }

    [Serializable]
    internal sealed partial class StartedUp : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Runs after the agent's StartAsync finishes. It logs that startup is done and returns an
      /// empty async.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        this.@this.logger.Information<string>("{descriptor:l} started up.", this.@this.descriptor);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Runs StartAsync on the startup agent and then passes its unit result to StartedUp.
    /// </summary>
    [Serializable]
    internal sealed class BindStartAgent : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindStartAgent(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class SubscribeAndStartAgent : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Runs on the UI context, because StartUp switches there first. Each subscription is added
      /// to disposables, so disposing the view model ends them together with the agent.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        // ObserveOn marshals discovery events to the UI context before the handler runs, because
        // the handler updates bound collections.
        this.@this.disposables.Add(ObservableExtensions.Subscribe<WorkspaceDiscovery>(global::System.Reactive.Linq.Observable.ObserveOn<WorkspaceDiscovery>((IObservable<WorkspaceDiscovery>) this.@this.startupAgent.Discovery.OnDiscovery, this.@this.uiCtx), new Action<WorkspaceDiscovery>(new dxd(this.@this).Invoke)));
        this.@this.disposables.Add(ObservableExtensions.Subscribe<IWorkspaceModuleAgent>(global::System.Reactive.Linq.Observable.ObserveOn<IWorkspaceModuleAgent>((IObservable<IWorkspaceModuleAgent>) this.@this.startupAgent.Workspace.OnNewModule, this.@this.uiCtx), new Action<IWorkspaceModuleAgent>(new NewModuleHandler(this.@this).Invoke)));
        // The startup agent is put in the same disposables, so it is released along with the
        // subscriptions.
        this.@this.disposables.Add((IDisposable) this.@this.startupAgent);
        // Creates a 100 ms timer, marshalled to the UI context, that drives UiUpdateTick. This
        // keeps progress properties moving without any per-event UI calls.
        this.@this.disposables.Add(ObservableExtensions.Subscribe<long>(global::System.Reactive.Linq.Observable.ObserveOn<long>(global::System.Reactive.Linq.Observable.Interval(TimeSpan.FromSeconds(0.1)), this.@this.uiCtx), new Action<long>(new UiUpdateTick(this.@this).Invoke)));
        this.@this.logger.Verbose<string>("{descriptor:l} subscribed to UI update event.", this.@this.descriptor);
        // The agent is started only after every subscription is in place, so discovery and
        // new-module events raised during start are not missed.
        UnitAsync computation = ((IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>) this.@this.startupAgent).StartAsync();
        FSharpFunc<Unit, UnitAsync> binder = new StartedUp(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new BindStartAgent(computation, binder));
      }
    }

    /// <summary>
    /// Runs the switch to the UI context, then the subscribe-and-start step.
    /// </summary>
    [Serializable]
    internal sealed class BindSubscribe : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindSubscribe(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class StartUp : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Entry step of startup. It logs, switches to the UI context and then subscribes and starts
      /// the agent.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        this.@this.logger.Verbose<string>("{descriptor:l} starting up...", this.@this.descriptor);
        // The later subscription code needs the UI context, because ObserveOn is given uiCtx and
        // the handlers update UI-bound state.
        UnitAsync computation = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit, UnitAsync> binder = new SubscribeAndStartAgent(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new BindSubscribe(computation, binder));
      }
    }

    /// <summary>
    /// Completes the async at once with the stored Some index.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSome : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<WorkspaceSymbolIndex> value;

      [DebuggerNonUserCode]
      internal ReturnSome(FSharpOption<WorkspaceSymbolIndex> value) => this.value = value;

      public override AsyncReturn Invoke(
        AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt)
      {
        return AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>.Success(ctxt, this.value);
      }
    }

    [Serializable]
    internal sealed partial class SetResultState : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;
      public WorkspaceSymbolIndex result;

      /// <summary>
      /// Runs on the UI context after the agent completed. It sets the Result workflow state and
      /// then yields the index wrapped in Some.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        // This state change happens before the value is returned, so anything bound to
        // WorkflowState already shows the result when the caller resumes.
        this.@this.WorkflowState = WorkflowState.Result;
        FSharpOption<WorkspaceSymbolIndex> some = FSharpOption<WorkspaceSymbolIndex>.Some(this.result);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new ReturnSome(some));
      }
    }

    /// <summary>
    /// Runs the switch to the UI context, then SetResultState.
    /// </summary>
    [Serializable]
    internal sealed class BindSetResultState : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, IndexAsync> binder;

      [DebuggerNonUserCode]
      internal BindSetResultState(UnitAsync computation, FSharpFunc<Unit, IndexAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class OnCompleted : FSharpFunc<WorkspaceSymbolIndex, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Receives the finished index from the agent's Completion task, logs completion and hands
      /// over to the UI context to record the result.
      /// </summary>
      public override IndexAsync Invoke(WorkspaceSymbolIndex result)
      {
        this.@this.logger.Information<string>("{descriptor:l} completed.", this.@this.descriptor);
        // Completion is awaited on the thread pool, so the chain must return to the UI context
        // before it sets WorkflowState.
        UnitAsync computation = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit, IndexAsync> binder = new SetResultState(this.@this, result);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindSetResultState(computation, binder));
      }
    }

    /// <summary>
    /// Awaits the completion computation and then feeds the resulting index to OnCompleted.
    /// </summary>
    [Serializable]
    internal sealed class BindOnCompleted : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<WorkspaceSymbolIndex> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<WorkspaceSymbolIndex, IndexAsync> binder;

      [DebuggerNonUserCode]
      internal BindOnCompleted(FSharpAsync<WorkspaceSymbolIndex> computation, FSharpFunc<WorkspaceSymbolIndex, IndexAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, WorkspaceSymbolIndex>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class AwaitCompletion : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Turns the startup agent's Completion task into an F# async. If that task faults or is
      /// cancelled, the exception surfaces in the TryWith set up by TryAwaitCompletion.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        // Completion is read through the IProcessAgent of WorkspaceSymbolIndex view, while
        // StartAsync and StopAsync use the DisposableReference view of the same agent.
        FSharpAsync<WorkspaceSymbolIndex> computation = FSharpAsync.AwaitTask<WorkspaceSymbolIndex>(((IProcessAgent<WorkspaceSymbolIndex>) this.@this.startupAgent).Completion);
        FSharpFunc<WorkspaceSymbolIndex, IndexAsync> binder = new OnCompleted(this.@this);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindOnCompleted(computation, binder));
      }
    }

    /// <summary>
    /// Shared instance that completes a Unit async at once. It ends the OK wait path.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitAfterOk : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly ReturnUnitAfterOk Instance = new ReturnUnitAfterOk();

      [DebuggerNonUserCode]
      internal ReturnUnitAfterOk()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
    }

    /// <summary>
    /// Continuation after the switch to the UI context in UserPressedOk. It finishes with unit.
    /// </summary>
    [Serializable]
    internal sealed class OkFinished : FSharpFunc<Unit, UnitAsync>
    {
      internal static readonly OkFinished Instance = new OkFinished();

      [DebuggerNonUserCode]
      internal OkFinished()
      {
      }

      public override UnitAsync Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(ReturnUnitAfterOk.Instance);
    }

    /// <summary>
    /// Runs the switch to the UI context, then OkFinished.
    /// </summary>
    [Serializable]
    internal sealed class BindOkFinished : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindOkFinished(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class UserPressedOk : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Resumes once the ok task completes. It logs the OK press and returns to the UI context
      /// before the failure path goes on to yield None.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        this.@this.logger.Information<string>("{descriptor:l} User pressed ok.", this.@this.descriptor);
        UnitAsync computation = FSharpAsync.SwitchToContext(this.@this.uiCtx);
        FSharpFunc<Unit, UnitAsync> binder = OkFinished.Instance;
        return AsyncPrimitives.MakeAsync<Unit>(new BindOkFinished(computation, binder));
      }
    }

    /// <summary>
    /// Awaits the ok task, then runs UserPressedOk.
    /// </summary>
    [Serializable]
    internal sealed class BindUserPressedOk : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindUserPressedOk(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class WaitForOk : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Used only on the failure path while the state was Working. It holds the workflow open
      /// until OkExecute completes the ok task.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        this.@this.logger.Information<string>("{descriptor:l} Waiting for user to press ok.", this.@this.descriptor);
        // Waiting on ok.Task does not block a thread. The chain resumes only after SetResult is
        // called on ok.
        UnitAsync computation = FSharpAsync.AwaitTask<Unit>(this.@this.ok.Task);
        FSharpFunc<Unit, UnitAsync> binder = new UserPressedOk(this.@this);
        return AsyncPrimitives.MakeAsync<Unit>(new BindUserPressedOk(computation, binder));
      }
    }

    /// <summary>
    /// Switches to the thread pool and then runs WaitForOk.
    /// </summary>
    [Serializable]
    internal sealed class BindWaitForOk : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindWaitForOk(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    /// <summary>
    /// Completes the async with its stored value. HandleFailure always constructs it with null,
    /// which is F#'s None.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNone : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<WorkspaceSymbolIndex> value;

      [DebuggerNonUserCode]
      internal ReturnNone(FSharpOption<WorkspaceSymbolIndex> value) => this.value = value;

      public override AsyncReturn Invoke(
        AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt)
      {
        return AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>.Success(ctxt, this.value);
      }
    }

    /// <summary>
    /// Shared instance that builds the None-returning async. HandleFailure runs it after the
    /// failure handling is done.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNoneBody : FSharpFunc<Unit, IndexAsync>
    {
      internal static readonly ReturnNoneBody Instance = new ReturnNoneBody();

      [DebuggerNonUserCode]
      internal ReturnNoneBody()
      {
      }

      public override IndexAsync Invoke(Unit unit) => AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new ReturnNone((FSharpOption<WorkspaceSymbolIndex>) null));
    }

    /// <summary>
    /// Ignores its unit argument and returns the stored computation, so a ready-built async can act
    /// as the second half of a bind.
    /// </summary>
    [Serializable]
    internal sealed class Continuation : FSharpFunc<Unit, IndexAsync>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IndexAsync computation2;

      [DebuggerNonUserCode]
      internal Continuation(IndexAsync computation2) => this.computation2 = computation2;

      public override IndexAsync Invoke(Unit unit) => this.computation2;
    }

    /// <summary>
    /// Runs the failure-handling async, then its continuation, which yields None.
    /// </summary>
    [Serializable]
    internal sealed class BindFailureContinuation : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, IndexAsync> part2;

      [DebuggerNonUserCode]
      internal BindFailureContinuation(UnitAsync computation1, FSharpFunc<Unit, IndexAsync> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, Unit>(ctxt, this.computation1, this.part2);
    }

    [Serializable]
    internal sealed partial class HandleFailure : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;
      public Exception ex;

      /// <summary>
      /// Runs on the UI context. It decides from the current workflow state whether the failure
      /// needs the user to acknowledge it before the result is returned.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        UnitAsync computation1;
        WorkflowState workflowState = this.@this.WorkflowState;
        WorkflowState working = WorkflowState.Working;
        UnitAsync handling;

        // The Working state means the agent failed without being cancelled. The failure is then
        // logged, stored as the exception state for display, and the chain waits for OK.
        if (workflowState.Equals((object) working, LanguagePrimitives.GenericEqualityComparer))
        {
          ILoggerExtensions.__n53029882100f748671efe218(this.@this.logger, this.ex, "{descriptor:l} failed.", new object[] { this.@this.descriptor });
          this.@this.WorkflowState = WorkflowState.NewException(this.ex);
          // Moves off the UI context before awaiting OK, so the wait and the later log run on the
          // thread pool until UserPressedOk switches back.
          UnitAsync computation2 = FSharpAsync.SwitchToThreadPool();
          FSharpFunc<Unit, UnitAsync> binder = new WaitForOk(this.@this);
          handling = AsyncPrimitives.MakeAsync<Unit>(new BindWaitForOk(computation2, binder));
        }
        else
        {
          // In any other state, for example after CancelBody has set Cancelled, no OK is awaited.
          // Ex.isCancel decides whether the exception is logged, and the handling step is an empty
          // async.
          if (!Ex.isCancel(this.ex))
            ILoggerExtensions.__n53029882100f748671efe218(this.@this.logger, this.ex, "{descriptor:l} cancelled.", new object[] { this.@this.descriptor });
          handling = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        computation1 = handling;
        // Both branches end here, so the failure path always produces None once its handling step
        // finishes.
        IndexAsync none = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<WorkspaceSymbolIndex>>(ReturnNoneBody.Instance);
        FSharpFunc<Unit, IndexAsync> part2 = new Continuation(none);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindFailureContinuation(computation1, part2));
      }
    }

    /// <summary>
    /// Runs the switch to the UI context, then HandleFailure with the captured exception.
    /// </summary>
    [Serializable]
    internal sealed class BindHandleFailure : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, IndexAsync> binder;

      [DebuggerNonUserCode]
      internal BindHandleFailure(UnitAsync computation, FSharpFunc<Unit, IndexAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class FailureHandler : FSharpFunc<Exception, FSharpOption<IndexAsync>>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Handles every exception, because it always returns Some, and replaces the failed
      /// computation with the HandleStartupFailure async.
      /// </summary>
      public override FSharpOption<IndexAsync> Invoke(Exception exn) => FSharpOption<IndexAsync>.Some(WorkspaceStartup.HandleStartupFailure(this.@this, exn));
    }

    [Serializable]
    internal sealed partial class TryAwaitCompletion : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      public WorkspaceStartupViewModel @this;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IndexAsync computation;

      /// <summary>
      /// Runs the delayed completion await inside try/with. Exceptions from awaiting the agent are
      /// routed to FailureHandler instead of failing the outer async.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.TryWith<FSharpOption<WorkspaceSymbolIndex>>(ctxt, this.computation, new FailureHandler(this.@this));
    }

    [Serializable]
    internal sealed partial class GuardedCompletion : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Wraps AwaitCompletion in Delay so that building it runs inside the try/with. Failures that
      /// happen while starting the await are then caught as well.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        IndexAsync computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<WorkspaceSymbolIndex>>(new AwaitCompletion(this.@this));
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new TryAwaitCompletion(this.@this, computation));
      }
    }

    /// <summary>
    /// Runs the thread-pool switch, then the guarded completion await.
    /// </summary>
    [Serializable]
    internal sealed class BindGuardedCompletion : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, IndexAsync> binder;

      [DebuggerNonUserCode]
      internal BindGuardedCompletion(UnitAsync computation, FSharpFunc<Unit, IndexAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class RunOnThreadPool : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Moves to the thread pool before waiting on the agent, so the wait and its logging do not
      /// occupy the UI context.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        UnitAsync computation = FSharpAsync.SwitchToThreadPool();
        FSharpFunc<Unit, IndexAsync> binder = new GuardedCompletion(this.@this);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindGuardedCompletion(computation, binder));
      }
    }

    /// <summary>
    /// Awaits the view model's StartAsync, then runs RunOnThreadPool.
    /// </summary>
    [Serializable]
    internal sealed class BindStartUp : FSharpFunc<AsyncActivation<FSharpOption<WorkspaceSymbolIndex>>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, IndexAsync> binder;

      [DebuggerNonUserCode]
      internal BindStartUp(UnitAsync computation, FSharpFunc<Unit, IndexAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<WorkspaceSymbolIndex>> ctxt) => AsyncPrimitives.Bind<FSharpOption<WorkspaceSymbolIndex>, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class Run : FSharpFunc<Unit, IndexAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Top of the workflow. If StartAsync throws, the exception is not caught by the try/with,
      /// because that wraps only the later completion await.
      /// </summary>
      public override IndexAsync Invoke(Unit unit)
      {
        UnitAsync computation = this.@this.StartAsync();
        FSharpFunc<Unit, IndexAsync> binder = new RunOnThreadPool(this.@this);
        return AsyncPrimitives.MakeAsync<FSharpOption<WorkspaceSymbolIndex>>(new BindStartUp(computation, binder));
      }
    }

    [Serializable]
    internal sealed partial class OkCanExecuteFunc<TArg> : FSharpFunc<TArg, bool>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Enables OK only while workflowState has case tag 3. It reads the backing field directly
      /// rather than the property.
      /// </summary>
      public override bool Invoke(TArg arg)
      {
        if (this.@this.workflowState.Tag == 3)
          return true;
        return false;
      }
    }

    [Serializable]
    internal sealed partial class OkExecuteFunc<TArg> : FSharpFunc<TArg, Unit>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Logs the command and sets the Cancelled state. It then completes ok, which releases
      /// WaitForOk on the failure path.
      /// </summary>
      public override Unit Invoke(TArg arg)
      {
        this.@this.logger.Debug<string>("{descriptor:l} OkCommand was invoked.", this.@this.descriptor);
        this.@this.WorkflowState = WorkflowState.Cancelled;
        // The state change comes before SetResult, so the state is already updated when the
        // waiting workflow is released.
        this.@this.ok.SetResult((Unit) null);
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed partial class CancelCanExecuteFunc<TArg> : FSharpFunc<TArg, bool>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Enables Cancel only while workflowState has case tag 0.
      /// </summary>
      public override bool Invoke(TArg arg)
      {
        if (this.@this.workflowState.Tag == 0)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Shared instance that completes a Unit async at once. It ends the cancel path.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitAfterCancel : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      internal static readonly ReturnUnitAfterCancel Instance = new ReturnUnitAfterCancel();

      [DebuggerNonUserCode]
      internal ReturnUnitAfterCancel()
      {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit) null);
    }

    /// <summary>
    /// Continuation after StopAsync in CancelBody. It finishes with unit.
    /// </summary>
    [Serializable]
    internal sealed class CancelFinished : FSharpFunc<Unit, UnitAsync>
    {
      internal static readonly CancelFinished Instance = new CancelFinished();

      [DebuggerNonUserCode]
      internal CancelFinished()
      {
      }

      public override UnitAsync Invoke(Unit unit) => AsyncPrimitives.MakeAsync<Unit>(ReturnUnitAfterCancel.Instance);
    }

    /// <summary>
    /// Runs the agent's StopAsync, then CancelFinished.
    /// </summary>
    [Serializable]
    internal sealed class BindCancelFinished : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public UnitAsync computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, UnitAsync> binder;

      [DebuggerNonUserCode]
      internal BindCancelFinished(UnitAsync computation, FSharpFunc<Unit, UnitAsync> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
    }

    [Serializable]
    internal sealed partial class CancelBody : FSharpFunc<Unit, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Sets Cancelled before stopping the agent. If the awaited completion then fails,
      /// HandleFailure finds the state is no longer Working and does not wait for OK.
      /// </summary>
      public override UnitAsync Invoke(Unit unit)
      {
        this.@this.logger.Debug<string>("{descriptor:l} CancelCommand was invoked.", this.@this.descriptor);
        this.@this.WorkflowState = WorkflowState.Cancelled;
        UnitAsync computation = ((IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>) this.@this.startupAgent).StopAsync();
        FSharpFunc<Unit, UnitAsync> binder = CancelFinished.Instance;
        return AsyncPrimitives.MakeAsync<Unit>(new BindCancelFinished(computation, binder));
      }
    }

    [Serializable]
    internal sealed partial class CancelExecuteFunc<TArg> : FSharpFunc<TArg, UnitAsync>
    {
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Delay means nothing is logged, no state changes and the agent is not stopped until the
      /// returned async is actually started.
      /// </summary>
      public override UnitAsync Invoke(TArg arg) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CancelBody(this.@this));
    }

    /// <summary>
    /// Predicate used by HasDiagnostic. It compares the captured object with each item using F#
    /// generic equality.
    /// </summary>
    [Serializable]
    internal sealed class DiagnosticEquals : FSharpFunc<object, bool>
    {
      public object o;

      [DebuggerNonUserCode]
      internal DiagnosticEquals(object o) => this.o = o;

      public override bool Invoke(object a) => LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<object>(this.o, a);
    }

    /// <summary>
    /// Predicate that matches any critical error its EquivalentTo method accepts as equivalent to
    /// the captured one. This can be a looser match than equality.
    /// </summary>
    [Serializable]
    internal sealed class CriticalErrorEquivalent : FSharpFunc<CriticalModuleError, bool>
    {
      public CriticalModuleError criticalError;

      [DebuggerNonUserCode]
      internal CriticalErrorEquivalent(CriticalModuleError criticalError) => this.criticalError = criticalError;

      public override bool Invoke(CriticalModuleError x) => this.criticalError.EquivalentTo(x);
    }

    [Serializable]
    internal sealed partial class ToResolvedModuleViewModelFlagged : FSharpFunc<ResolvedModule, ResolvedModuleViewModel>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Builds a resolved-module view model with the workspace's file provider and the flag set to
      /// true. The unflagged variant below differs only in passing false.
      /// </summary>
      public override ResolvedModuleViewModel Invoke(ResolvedModule r) => new ResolvedModuleViewModel(r, ((IWorkspaceFileScope) this.@this.startupAgent.Workspace).FileProvider, true);
    }

    /// <summary>
    /// Sort key for required modules. A resolved module uses its ResolutionOrder, and an unresolved
    /// one uses 1000.
    /// </summary>
    [Serializable]
    internal sealed class ResolutionOrderOf : FSharpFunc<RequiredModuleStatus, uint>
    {
      internal static readonly ResolutionOrderOf Instance = new ResolutionOrderOf();

      [DebuggerNonUserCode]
      internal ResolutionOrderOf()
      {
      }

      public override uint Invoke(RequiredModuleStatus ms)
      {
        FSharpValueOption<ResolvedModule> resolution = ms.Resolution;
        // For example, resolved modules with orders 0, 1 and 2 sort before any unresolved module,
        // which gets 1000. A resolved order above 1000 would sort after the unresolved ones.
        return resolution.Tag != 1 ? 1000U : resolution.Item.ResolutionOrder;
      }
    }

    /// <summary>
    /// Projects a dictionary entry to its RequiredModuleStatus value, discarding the ModuleRef key.
    /// </summary>
    [Serializable]
    internal sealed class StatusOfEntry : FSharpFunc<KeyValuePair<ModuleRef, RequiredModuleStatus>, RequiredModuleStatus>
    {
      internal static readonly StatusOfEntry Instance = new StatusOfEntry();

      [DebuggerNonUserCode]
      internal StatusOfEntry()
      {
      }

      public override RequiredModuleStatus Invoke(KeyValuePair<ModuleRef, RequiredModuleStatus> kv) => kv.Value;
    }

    [Serializable]
    internal sealed partial class ToResolvedModuleViewModelUnflagged : FSharpFunc<ResolvedModule, ResolvedModuleViewModel>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public WorkspaceStartupViewModel @this;

      /// <summary>
      /// Same as the flagged variant, but passes false as the third argument.
      /// </summary>
      public override ResolvedModuleViewModel Invoke(ResolvedModule r) => new ResolvedModuleViewModel(r, ((IWorkspaceFileScope) this.@this.startupAgent.Workspace).FileProvider, false);
    }

    [Serializable]
    internal sealed partial class PublisherText : FSharpFunc<Unit, string>
    {
      public ModuleStatusViewModel @this;

      /// <summary>
      /// Builds the publisher text for a module row. A live agent reads it from its resolved
      /// module, and an unresolved entry derives it from its first version constraint.
      /// </summary>
      public override string Invoke(Unit unit)
      {
        ModuleDataModel data = this.@this.data;
        if (!(data is ModuleDataModel.Unresolved))
        {
          ModuleDataModel.Agent agent = (ModuleDataModel.Agent) data;
          IWorkspaceModuleAgent moduleAgent = agent._agent;
          FSharpValueOption<ResolvedModule> resolution = moduleAgent.Module.Resolution;
          // Reading Value on a ValueNone resolution throws. Rows reach this path from
          // NewModuleHandler only after their resolution was checked to be ValueSome.
          return resolution.Value.Module.Publisher;
        }

        ModuleDataModel.Unresolved unresolved = (ModuleDataModel.Unresolved) data;
        RequiredModuleStatus status = unresolved._status;
        ResolvableVersionConstraints versionConstraints1 = status.VersionConstraints;
        IImmutableSet<TraceableVersionConstraint> immutableSet = versionConstraints1.Item;
        // Only the first constraint in the set's enumeration order is used, even when the set
        // holds several constraints from different sources.
        FSharpOption<TraceableVersionConstraint> head = SeqModule.TryHead<TraceableVersionConstraint>((IEnumerable<TraceableVersionConstraint>) immutableSet);
        // An empty constraint set gives "Unknown".
        if (head == null)
          return "Unknown";
        TraceableVersionConstraint source = head.Value;
        TraceableVersionConstraint traceableVersionConstraint = source;
        // An Application constraint always reports the same fixed publisher name, regardless of
        // the module.
        if (traceableVersionConstraint is TraceableVersionConstraint.Application)
          return "Microsoft";
        if (traceableVersionConstraint is TraceableVersionConstraint.Dependency)
        {
          TraceableVersionConstraint.Dependency dependency = (TraceableVersionConstraint.Dependency) source;
          return dependency.Item3.Publisher;
        }

        // Any constraint that is neither Application nor Dependency is treated as Intrinsic, and
        // the publisher comes from its second item.
        TraceableVersionConstraint.Intrinsic intrinsic = (TraceableVersionConstraint.Intrinsic) source;
        return intrinsic.Item2.Publisher;
      }
    }

    [Serializable]
    internal sealed partial class ConstraintBrush : FSharpFunc<Unit, SolidColorBrush>
    {
      public ModuleStatusViewModel @this;

      /// <summary>
      /// Agent rows are always black. An unresolved row is gray when it has no version constraints
      /// and black otherwise.
      /// </summary>
      public override SolidColorBrush Invoke(Unit unit)
      {
        ModuleDataModel data = this.@this.data;
        if (!(data is ModuleDataModel.Unresolved))
          return Brushes.Black;
        ModuleDataModel.Unresolved unresolved = (ModuleDataModel.Unresolved) data;
        RequiredModuleStatus status = unresolved._status;
        ResolvableVersionConstraints versionConstraints = status.VersionConstraints;
        IImmutableSet<TraceableVersionConstraint> immutableSet1 = versionConstraints.Item;
        if (SeqModule.TryHead<TraceableVersionConstraint>((IEnumerable<TraceableVersionConstraint>) immutableSet1) == null)
          return Brushes.Gray;
        return Brushes.Black;
      }
    }

    [Serializable]
    internal sealed partial class ModuleRefBrush : FSharpFunc<Unit, SolidColorBrush>
    {
      public ModuleStatusViewModel @this;

      /// <summary>
      /// Gives the same result as ConstraintBrush, with the test written the other way round: black
      /// when at least one constraint exists, gray when the set is empty.
      /// </summary>
      public override SolidColorBrush Invoke(Unit unit)
      {
        ModuleDataModel data = this.@this.data;
        if (!(data is ModuleDataModel.Unresolved))
          return Brushes.Black;
        ModuleDataModel.Unresolved unresolved = (ModuleDataModel.Unresolved) data;
        RequiredModuleStatus status = unresolved._status;
        ResolvableVersionConstraints versionConstraints = status.VersionConstraints;
        IImmutableSet<TraceableVersionConstraint> immutableSet = versionConstraints.Item;
        if (SeqModule.TryHead<TraceableVersionConstraint>((IEnumerable<TraceableVersionConstraint>) immutableSet) != null)
          return Brushes.Black;
        return Brushes.Gray;
      }
    }

    [Serializable]
    internal sealed partial class ResolutionBrush : FSharpFunc<Unit, SolidColorBrush>
    {
      public ModuleStatusViewModel @this;

      /// <summary>
      /// Agent rows, and unresolved rows whose constraints resolve (Ok), are black. Red or purple
      /// marks a resolution conflict.
      /// </summary>
      public override SolidColorBrush Invoke(Unit unit)
      {
        ModuleDataModel data = this.@this.data;
        if (!(data is ModuleDataModel.Unresolved))
          return Brushes.Black;
        ModuleDataModel.Unresolved unresolved = (ModuleDataModel.Unresolved) data;
        RequiredModuleStatus status = unresolved._status;
        FSharpResult<VersionConstraint, VersionConstraintsConflict> resolve = status.VersionConstraints.Resolve;
        if (resolve.Tag != 1)
          return Brushes.Black;

        VersionConstraintsConflict errorValue = resolve.ErrorValue;
        // Purple only for an unconstrained conflict that is not MultipleExactVersions. For
        // example, a MultipleExactVersions conflict is red even when IsUnconstrained is true, and
        // any other constrained conflict is also red.
        if (!(errorValue is VersionConstraintsConflict.MultipleExactVersions) && errorValue.IsUnconstrained)
          return Brushes.Purple;
        return Brushes.Red;
      }
    }

    [Serializable]
    internal sealed partial class RefreshProgress : FSharpFunc<Unit, Unit>
    {
      public ModuleStatusViewModel @this;

      /// <summary>
      /// Called to refresh a module row from its agent. It updates the cached progress values and
      /// raises change notifications only for values that moved; rows that are not agents are left
      /// alone.
      /// </summary>
      public override Unit Invoke(Unit unit)
      {
        ModuleDataModel data = this.@this.data;
        if (!(data is ModuleDataModel.Agent))
          return (Unit) null;
        ModuleDataModel.Agent agent = (ModuleDataModel.Agent) data;
        IWorkspaceModuleAgent moduleAgent = agent._agent;
        ProgressIndex progress = ((IProcessAgent<Unit>) moduleAgent).Progress;
        ProgressIndex previous = this.@this.progress;
        // ProgressIndex is compared structurally, so unchanged progress raises no notifications on
        // a tick.
        if (!previous.Equals((object) progress, LanguagePrimitives.GenericEqualityComparer))
        {
          this.@this.progress = progress;
          this.@this.OnPropertyChanged("Progress");
          this.@this.OnPropertyChanged("HasWorkingProgress");
        }
        // Group and sort properties are raised only when the completion flag flips, so the row
        // moves group or position once and not on every tick.
        if (previous.HasCompleted != progress.HasCompleted)
        {
          this.@this.OnPropertyChanged("Group");
          this.@this.OnPropertyChanged("Sort1");
          this.@this.OnPropertyChanged("Sort2");
        }

        // Cache is an F# option, and null means None. Without a cache, the extraction and
        // partitioning values keep their last values.
        if (moduleAgent.Cache != null)
        {
          FSharpValueOption<ProgressIndex> newValueSome = FSharpValueOption<ProgressIndex>.NewValueSome(moduleAgent.Cache.Value.PackageExtractionProgress);
          FSharpValueOption<ProgressIndex> extractionProgress = this.@this.extractionProgress;
          if (!newValueSome.Equals((object) extractionProgress, LanguagePrimitives.GenericEqualityComparer))
          {
            this.@this.extractionProgress = newValueSome;
            this.@this.OnPropertyChanged("ExtractionProgress");
            this.@this.OnPropertyChanged("HasExtractionProgress");
            this.@this.OnPropertyChanged("HasWorkingExtractionProgress");
          }
          FSharpValueOption<ProgressIndex> symbolPartitionProgress = moduleAgent.Cache.Value.SymbolPartitionProgress;
          FSharpValueOption<ProgressIndex> symbolPartitioningProgress = this.@this.symbolPartitioningProgress;
          if (!symbolPartitionProgress.Equals((object) symbolPartitioningProgress, LanguagePrimitives.GenericEqualityComparer))
          {
            this.@this.symbolPartitioningProgress = symbolPartitionProgress;
            this.@this.OnPropertyChanged("SymbolPartitioningProgress");
            this.@this.OnPropertyChanged("HasSymbolPartitioningProgress");
            this.@this.OnPropertyChanged("HasWorkingSymbolPartitioningProgress");
          }
          // These three cache text notifications are raised on every call while a cache exists,
          // whether or not anything changed.
          this.@this.OnPropertyChanged("CacheText");
          this.@this.OnPropertyChanged("IsCacheTextVisible");
          this.@this.OnPropertyChanged("CacheProgressBarHeight");
          return (Unit) null;
        }

        return (Unit) null;
      }
    }
  }
}
