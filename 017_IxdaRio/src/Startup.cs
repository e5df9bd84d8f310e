/*
 * Drives and shows a workspace startup run for a WPF view, and tracks how that run ended.
 * WorkspaceStartupViewModel.RunAsync subscribes to module discovery, new-module and 0.1 s tick
 * streams, starts the clock and the startup agent, and then awaits the agent's completion. The
 * outcome becomes a WorkflowState: Result with the final stage text, Cancelled when the agent's
 * completion ends with a cancellation exception, or Exception. The Exception state stops the
 * clock, builds diagnostics and waits for the OK command. Every change of WorkflowState raises
 * notifications for the commands and visibility properties so the view re-reads them. StartAsync
 * parses all compilation units and then marks the run as Result, and disposing the view model ends
 * the subscriptions.
 */
namespace IxdaRio
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Data;
    using System.Windows.Input;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Serilog;
    using Serilog.Events;
    using Vallavan.Basis;
    using Vallavan.Index;
    using Vallavan.Workspace;

    /// <summary>
    /// A closed set of four cases identified by tag: 0 Working, 1 Result and 2 Cancelled share
    /// singleton instances, while 3 is the nested Exception subclass carrying the failure. Equality
    /// compares tags first and, for two Exception cases, then compares the carried exceptions.
    /// </summary>
    [Serializable]
    public class WorkflowState : IEquatable<WorkflowState>, IStructuralEquatable
    {
        /// <summary>
        /// The Is* properties test this tag; it ranges over 0 to 3 for the instances made in this
        /// file.
        /// </summary>
        internal readonly int tag;

        internal static readonly WorkflowState uniqueWorking = new WorkflowState(0);

        internal static readonly WorkflowState uniqueResult = new WorkflowState(1);

        internal static readonly WorkflowState uniqueCancelled = new WorkflowState(2);

        internal WorkflowState(int tag)
        {
            this.tag = tag;
        }

        public static WorkflowState Working => uniqueWorking;

        public bool IsWorking => Tag == 0;

        public static WorkflowState Result => uniqueResult;

        public bool IsResult => Tag == 1;

        public static WorkflowState Cancelled => uniqueCancelled;

        public bool IsCancelled => Tag == 2;

        /// <summary>
        /// Each call makes a new instance. Two such instances are equal when their exceptions
        /// compare equal under generic equality.
        /// </summary>
        public static WorkflowState NewException(System.Exception item) => new Exception(item);

        public bool IsException => Tag == 3;

        public int Tag => tag;

        /// <summary>
        /// The Exception case is matched by type first. For the others, the last return covers tag
        /// 2.
        /// </summary>
        public override string ToString()
        {
            switch (this)
            {
                case Exception exception:
                    return $"Exception {exception.Item}";
                default:
                    if (IsWorking) return "Working";
                    if (IsResult) return "Result";
                    return "Cancelled";
            }
        }

        /// <summary>
        /// A payload-free case hashes to its tag (0, 1 or 2). An Exception mixes the seed 3 with
        /// the item's hash: (3 &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0, so the result is -1640531527
        /// + itemHash + 192.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is Exception exception)
            {
                int hash = 3;
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, exception.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            return tag;
        }

        /// <summary>
        /// Uses the generic equality comparer, matching the hashing above to the default Equals.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Structural equality. A null or non-WorkflowState argument and a different tag both give
        /// false. Equal tags give true unless both values are Exception cases, in which case the
        /// carried exceptions are compared with comp.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is WorkflowState other)
            {
                if (tag == other.tag)
                {
                    if (this is Exception exception && other is Exception otherException)
                    {
                        return LanguagePrimitives.GenericEqualityWithComparer(comp, exception.item, otherException.item);
                    }

                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Same rules as the comparer overload, but the Exception payloads are compared with
        /// GenericEqualityER. Null gives false.
        /// </summary>
        public bool Equals(WorkflowState obj)
        {
            if (obj != null)
            {
                if (tag == obj.tag)
                {
                    if (this is Exception exception && obj is Exception otherException)
                    {
                        return LanguagePrimitives.GenericEqualityER(exception.item, otherException.item);
                    }

                    return true;
                }

                return false;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is WorkflowState other)
            {
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// The tag-3 case. Its constructor is internal, so outside code gets instances through
        /// NewException.
        /// </summary>
        [Serializable]
        public class Exception : WorkflowState
        {
            internal readonly System.Exception item;

            internal Exception(System.Exception item) : base(3)
            {
                this.item = item;
            }

            public System.Exception Item => item;
        }
    }

    [Serializable]
    public class WorkspaceStartupViewModel : IxdaRio.ViewModel.ViewModel, IDisposable
    {
        internal string title;

        internal IWorkspaceStartupAgent startupAgent;

        internal ILogger logger;

        /// <summary>
        /// Twelve clockface frames; Clockface shows one per whole elapsed second.
        /// </summary>
        internal string[] clockfaces;

        /// <summary>
        /// Started in runTaskAsync before the agent starts; the WorkflowState setter stops it on
        /// entering the Exception state.
        /// </summary>
        internal Stopwatch clock;

        /// <summary>
        /// Prefix for every log line from this instance: the title plus the object's hash as eight
        /// hex digits. For example, title "Main" with hash 255 gives "Main-000000ff".
        /// </summary>
        internal string descriptor;

        /// <summary>
        /// Holds the three subscriptions made by subscribe and is disposed in Dispose.
        /// </summary>
        internal System.Reactive.Disposables.CompositeDisposable disposables;

        internal ObservableCollection<object> diagnostics;

        internal ObservableCollection<WorkspaceDiscoveryViewModel> discoveries;

        internal bool isParserVisible;

        /// <summary>
        /// Completed by OkCommand; both branches of runTaskAsync await it after an exception, so
        /// the run does not return until the user confirms.
        /// </summary>
        internal SafeTaskCompletionSource<Unit> ok;

        internal WorkflowState workflowState;

        /// <summary>
        /// Initial text, shown by Stage once IsFinalStage is true.
        /// </summary>
        internal string finalStage;

        internal bool isFinalStage;

        internal bool discoveriesVisible;

        internal bool modulesVisible;

        internal bool moduleRefreshRequested;

        /// <summary>
        /// Counts ticks, including failed ones, and is reported in the failure log.
        /// </summary>
        internal int updateCounter;

        internal int updateUIFailureCount;

        internal ObservableCollection<ModuleStatusViewModel> modules;

        /// <summary>
        /// A view over modules; onNewModule refreshes it after each add.
        /// </summary>
        internal ListCollectionView modulesView;

        /// The UI context the view model was made on; the discovery, new-module and tick handlers run on it.
        internal SynchronizationContext uiCtx = SynchronizationContext.Current;

        public WorkspaceStartupViewModel(
            string title,
            IWorkspaceStartupAgent startupAgent,
            ILogger logger
        )
        {
            this.title = title;
            this.startupAgent = startupAgent;
            this.logger = logger;

            clockfaces = new[]
            {
                "≡",
                "∷",
                "⦙",
                "⧷",
                "⧸",
                "⧹",
                "⧺",
                "⦰",
                "⦯",
                "⦮",
                "⧹",
                "⧸"
            };

            clock = new Stopwatch();

            descriptor = $"{title}-{GetHashCode():x8}";

            disposables = new System.Reactive.Disposables.CompositeDisposable();

            diagnostics = new ObservableCollection<object>();

            discoveries =
                new ObservableCollection<WorkspaceDiscoveryViewModel>();

            isParserVisible = false;

            ok = new SafeTaskCompletionSource<Unit>();

            workflowState = WorkflowState.Working;

            finalStage = "Indexing successfully completed!";

            isFinalStage = false;

            discoveriesVisible = true;

            modulesVisible = true;

            moduleRefreshRequested = false;

            updateCounter = 0;

            updateUIFailureCount = 0;

            modules =
                new ObservableCollection<ModuleStatusViewModel>();

            modulesView = new ListCollectionView(modules);
        }

        /// <summary>
        /// Re-read from the agent on each get; UpdateUI raises its change every tick.
        /// </summary>
        public ProgressIndex Progress =>
            startupAgent.Progress;

        /// The startup agent as the process whose result is the workspace's symbol index.
        internal IProcessAgent<DisposableReference<WorkspaceSymbolIndex>> Process => startupAgent;

        /// <summary>
        /// Hidden in the Cancelled and Exception states.
        /// </summary>
        public bool ProgressVisible =>
            workflowState.IsWorking || workflowState.IsResult;

        public ObservableCollection<object> Diagnostics => diagnostics;

        public bool DiagnosticsVisible =>
            workflowState.IsException;

        /// <summary>
        /// Whole elapsed seconds modulo the 12 frames. For example, 13.7 s gives 13 % 12 = 1, which
        /// is the second frame.
        /// </summary>
        public string Clockface => clockfaces[(int)clock.Elapsed.TotalSeconds % clockfaces.Length];

        /// <summary>
        /// Precision depends on context: Verbose logging shows 4 decimals, a running clock shows 2,
        /// a stopped clock under a second shows 1, and anything else shows whole seconds truncated
        /// (2.96 s gives "2s"). The decimal forms use the invariant culture.
        /// </summary>
        public string Elapsed
        {
            get
            {
                var time = clock.Elapsed.TotalSeconds;

                if (logger.IsEnabled(LogEventLevel.Verbose))
                    return FormattableString.Invariant($"{time:F4}s");
                else if (clock.IsRunning)
                    return FormattableString.Invariant($"{time:F2}s");
                else if (time < 1.0)
                    return FormattableString.Invariant($"{time:F1}s");
                else
                    return $"{(int)time}s";
            }
        }

        /// <summary>
        /// IsFinalStage overrides everything else. Otherwise the text follows the agent's stage
        /// and, during indexing, the symbols agent's stage, where a Resolve stage shows its own
        /// description. Any other stage reads as "Initializing...".
        /// </summary>
        public string Stage
        {
            get
            {
                if (IsFinalStage)
                    return FinalStage;

                var stage = startupAgent.Stage;

                if (stage.IsDiscovery)
                    return "Discovering modules...";

                if (stage.IsIndexing)
                {
                    var symbolsStage = startupAgent.Symbols.Stage;

                    if (symbolsStage is WorkspaceSymbolsAgentStage.Resolve resolve)
                        return $"{resolve.Item.Description}...";

                    if (symbolsStage.IsCompleted)
                        return "Symbol indexing completed...";

                    // During indexing, the text distinguishes whether the workspace itself has
                    // finished loading.
                    if (startupAgent.Workspace.Completion.IsCompleted)
                        return "Indexing symbols...";
                    else
                        return "Loading and indexing symbols...";
                }

                if (stage.IsCompleted)
                    return "Symbol indexing completed...";

                return "Initializing...";
            }
        }

        public string FinalStage
        {
            get => finalStage;

            // When SetAndThen returns true, the setter raises FinalStage and also Stage, because
            // Stage reads this text. It then sets IsFinalStage so Stage switches to it.
            set
            {
                if (SetAndThen(ref finalStage, value, "FinalStage"))
                {
                    if (logger.IsEnabled(LogEventLevel.Debug))
                        logger.Debug("{descriptor:l} FinalStage={value}", descriptor, value);

                    OnPropertyChanged("FinalStage");

                    OnPropertyChanged("Stage");

                    IsFinalStage = true;
                }
            }
        }

        public bool IsFinalStage
        {
            get => isFinalStage;

            // Set by startTaskAsync and by a successful run. The setter does not raise Stage
            // itself; the next 0.1 s tick does.
            internal set
            {
                if (SetAndThen(ref isFinalStage, value, "IsFinalStage"))
                {
                    if (logger.IsEnabled(LogEventLevel.Debug))
                        logger.Debug("{descriptor:l} IsFinalStage={value}", descriptor, value);
                }
            }
        }

        /// <summary>
        /// Each read creates a new wrapper around the agent's parser.
        /// </summary>
        public IxdaRio.ViewModel.CompilationUnitParserAgentViewModel Parser =>
            new IxdaRio.ViewModel.CompilationUnitParserAgentViewModel(startupAgent.Parser);

        public bool IsParserVisible =>
            isParserVisible;

        public ObservableCollection<WorkspaceDiscoveryViewModel> Discoveries => discoveries;

        public bool DiscoveriesVisible
        {
            get => discoveriesVisible;

            set
            {
                if (value != discoveriesVisible)
                {
                    discoveriesVisible = value;
                    OnPropertyChanged("DiscoveriesVisible");
                }
            }
        }

        public ListCollectionView Modules =>
            modulesView;

        public bool ModulesVisible
        {
            get => modulesVisible;

            set
            {
                if (value != modulesVisible)
                {
                    modulesVisible = value;
                    OnPropertyChanged("ModulesVisible");
                }
            }
        }

        public string Title => title;

        /// <summary>
        /// Delay defers building the task until the async runs, so each run starts a fresh
        /// startTaskAsync.
        /// </summary>
        public FSharpAsync<Unit> StartAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => FSharpAsync.AwaitTask(startTaskAsync())));

        private async Task startTaskAsync()
        {
            try
            {
                // With no parsed expression yet, the method runs the parse-all command; otherwise
                // it awaits the completion of that command.
                if (OptionModule.IsNone(Parser.Expression))
                    await FSharpAsync.StartAsTask(
                        Parser.ParseAllCommand.ExecuteAsync(null, CancellationToken.None),
                        FSharpOption<TaskCreationOptions>.None,
                        FSharpOption<CancellationToken>.None);
                else
                    await Parser.ParseAllCommand.Completion;
            }
            finally
            {
                WorkflowState = WorkflowState.Result;
                IsFinalStage = true;
            }
        }

        /// <summary>
        /// Delay defers the work the same way StartAsync does. The result is Some(index) on success
        /// and None after cancellation or failure.
        /// </summary>
        public FSharpAsync<FSharpOption<WorkspaceSymbolIndex>> RunAsync() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<FSharpOption<WorkspaceSymbolIndex>>>(_ => FSharpAsync.AwaitTask(runTaskAsync())));

        private async Task<FSharpOption<WorkspaceSymbolIndex>> runTaskAsync()
        {
            // Subscribed before the agent starts, so no discovery or new module is missed.
            subscribe();
            clock.Start();


            // Under a debugger, this branch registers no stop callback. Any exception,
            // cancellation included, becomes the Exception state and waits for OK.
            if (Debugger.IsAttached)
            {
                WorkflowState = WorkflowState.Working;

                await FSharpAsync.StartAsTask(Process.StartAsync(), null, null);

                logger.Debug("{descriptor:l} Debugger attached.", descriptor);

                try
                {
                    var result = (await startupAgent.Completion).Value;
                    return FSharpOption<WorkspaceSymbolIndex>.Some(result);
                }
                catch (Exception exn)
                {
                    WorkflowState = WorkflowState.NewException(exn);
                    await ok.Task;
                    return FSharpOption<WorkspaceSymbolIndex>.None;
                }
            }
            else
            {
                await FSharpAsync.StartAsTask(Process.StartAsync(), null, null);

                // Disposing this source also disposes the registration below; both end with the
                // method, so stopping the startup agent is reachable through this token only while the
                // run is awaited.
                using var cancellationSource = new CancellationTokenSource();

                using var _ = cancellationSource.Token.Register(
                    () => FSharpAsync.Start(startupAgent.StopAsync(), null)
                );

                // Set again after the process has started, so the Working state follows a
                // successful start.
                WorkflowState = WorkflowState.Working;

                logger.Debug("{descriptor:l} Starting startup agent...", descriptor);

                try
                {
                    var result = (await startupAgent.Completion).Value;

                    logger.Debug("{descriptor:l} Startup agent completed normally...", descriptor);
                    WorkflowState = WorkflowState.Result;
                    IsFinalStage = true;
                    return FSharpOption<WorkspaceSymbolIndex>.Some(result);
                }
                catch (Exception exn)
                {
                    logger.Debug("{descriptor:l} Startup agent exception...", descriptor);

                    // Either cancellation exception type ends the run as Cancelled without waiting
                    // for OK.
                    if (exn is TaskCanceledException || exn is OperationCanceledException)
                    {
                        logger.Debug("{descriptor:l} Startup agent completed normally...", descriptor);
                        WorkflowState = WorkflowState.Cancelled;
                        return FSharpOption<WorkspaceSymbolIndex>.None;
                    }

                    // The setter stops the clock and fills Diagnostics from this exception before
                    // the view is notified.
                    WorkflowState = WorkflowState.NewException(exn);

                    // The diagnostics stay on screen until the user presses OK.
                    logger.Information("{descriptor:l} Waiting for user to press ok.", descriptor);
                    await ok.Task;
                    logger.Information("{descriptor:l} User pressed ok.", descriptor);
                    return FSharpOption<WorkspaceSymbolIndex>.None;
                }
            }
        }

        /// <summary>
        /// Lists each discovered module and each new module as it comes (on the UI context), and refreshes the stage,
        /// clock and progress every 0.1 s; disposing the view model ends the subscriptions.
        /// </summary>
        internal void subscribe()
        {
            // The casts expose the agent's events as IObservable so Rx can marshal them onto
            // uiCtx, letting the collections change on the UI context.
            disposables.Add(ObservableExtensions.Subscribe(
                System.Reactive.Linq.Observable.ObserveOn((IObservable<WorkspaceDiscovery>)startupAgent.Discovery.OnDiscovery, uiCtx),
                discovery =>
                {
                    // Only the discovered modules are listed; the completion events are not rows.
                    if (discovery.IsWorkspaceModule || discovery.IsPackageModule)
                        discoveries.Add(new WorkspaceDiscoveryViewModel { discovery = discovery });
                }));
            disposables.Add(ObservableExtensions.Subscribe(
                System.Reactive.Linq.Observable.ObserveOn((IObservable<IWorkspaceModuleAgent>)startupAgent.Workspace.OnNewModule, uiCtx),
                onNewModule));
            // An Rx interval ticks every 0.1 s and is observed on uiCtx.
            disposables.Add(ObservableExtensions.Subscribe(
                System.Reactive.Linq.Observable.ObserveOn(System.Reactive.Linq.Observable.Interval(TimeSpan.FromSeconds(0.1)), uiCtx),
                _ => UpdateUI()));
            logger.Verbose("{descriptor:l} subscribed to UI update event.", descriptor);
        }

        /// <summary>
        /// Lists a module that has a resolution; after the first, the module list replaces the discovery list.
        /// </summary>
        internal void onNewModule(IWorkspaceModuleAgent newModuleAgent)
        {
            try
            {
                // A module whose resolution is the empty value is not listed.
                if (newModuleAgent.Module.Resolution.IsValueNone)
                    return;
                modules.Add(new ModuleStatusViewModel(ModuleDataModel.NewAgent(newModuleAgent), logger));
                modulesView.Refresh();
                ModulesVisible = true;
                DiscoveriesVisible = false;
            }
            catch (Exception ex)
            {
                // The exception is logged and kept inside the handler.
                logger.Error(ex, "{object:l} raised an exception while handling a workspace new module event.", descriptor);
            }
        }

        /// <summary>
        /// The 0.1 s tick: raises the stage, clock and progress again and refreshes each listed module's progress.
        /// </summary>
        internal void UpdateUI()
        {
            // Incremented before the try, so failed ticks are numbered too.
            updateCounter++;
            try
            {
                OnPropertyChanged("Stage");
                OnPropertyChanged("Elapsed");
                OnPropertyChanged("Clockface");
                OnPropertyChanged("Progress");
                foreach (var module in modules)
                    module.CheckProgressUpdate();
            }
            catch (Exception ex)
            {
                // A failed tick is counted and logged; the next interval tries again.
                updateUIFailureCount++;
                logger.Error(ex, "{descriptor:l} UI update {updateCounter} failed ({updateUIFailureCount} failures).", descriptor, updateCounter, updateUIFailureCount);
            }
        }

        /// <summary>
        /// Uses Equals, so setting the current state again does nothing, and neither does a new
        /// Exception carrying an equal exception. On entering Exception, the clock stops, Elapsed
        /// is raised and diagnostics are built before Diagnostics is announced. The commands are
        /// raised too because their enabled state depends on the state and each read builds a new
        /// command.
        /// </summary>
        public WorkflowState WorkflowState
        {
            get => workflowState;

            set
            {
                var previousValue = workflowState;

                if (!value.Equals(previousValue))
                {
                    workflowState = value;

                    if (logger.IsEnabled(LogEventLevel.Debug))
                        logger.Debug("{descriptor:l} WorkflowState={workflowState}", descriptor, workflowState);

                    if (workflowState is IxdaRio.WorkflowState.Exception exceptionState)
                    {
                        var ex = exceptionState.Item;

                        clock.Stop();
                        OnPropertyChanged("Elapsed");

                        createDiagnosticViewModels(ex);
                    }

                    OnPropertyChanged("WorkflowState");
                    OnPropertyChanged("OkCommand");
                    OnPropertyChanged("OkCommandText");
                    OnPropertyChanged("CancelCommand");
                    OnPropertyChanged("CancelCommandText");
                    OnPropertyChanged("ProgressVisible");
                    OnPropertyChanged("Diagnostics");
                    OnPropertyChanged("DiagnosticsVisible");
                }
            }
        }

        /// <summary>
        /// A new command on each read. It is enabled outside Working, and the execute step repeats
        /// that check before completing ok.
        /// </summary>
        public ICommand OkCommand =>
            new IxdaRio.ViewModel.FuncCommand(
                FuncConvert.FromFunc<object, bool>(_ => !workflowState.IsWorking),
                FuncConvert.FromAction<object>(_ =>
                {
                    if (!workflowState.IsWorking)
                        ok.SetResult(null);
                })
            );

        public string OkCommandText => "Ok";

        /// <summary>
        /// Enabled only while Working; asks the agent to stop. The run then ends through the
        /// agent's Completion.
        /// </summary>
        public ICommand CancelCommand =>
            IxdaRio.ViewModel.FuncCommand.New(
                FuncConvert.FromFunc<object, bool>(_ => workflowState.IsWorking),
                FuncConvert.FromAction<object>(_ =>
                    FSharpAsync.Start(startupAgent.StopAsync(), null))
            );

        /// <summary>
        /// Reads "Cancelling" in the Cancelled state and is empty for Result and Exception.
        /// </summary>
        public string CancelCommandText
        {
            get
            {
                if (workflowState.IsWorking)
                    return "Cancel";
                if (workflowState.IsCancelled)
                    return "Cancelling";
                return "";
            }
        }

        /// <summary>
        /// Explicit implementation, so callers must go through IDisposable. Disposing ends the
        /// discovery, module and tick subscriptions.
        /// </summary>
        void IDisposable.Dispose()
        {
            disposables.Dispose();

            logger.Debug(
                "{descriptor:l} disposed resources.",
                descriptor
            );
        }

        /// <summary>
        /// Walks the exception's tree against the discovery's critical module errors and adds the
        /// results to diagnostics. A fresh, empty list reference is passed on each call.
        /// </summary>
        internal void createDiagnosticViewModels(Exception ex)
        {
            var workspaceErrors = new FSharpRef<FSharpList<CriticalModuleError>>(FSharpList<CriticalModuleError>.Empty);

            WorkspaceStartupDiagnostics.WalkExceptionTreeVisit(startupAgent.Discovery.CriticalModuleErrors, workspaceErrors, ex, diagnostics);
        }
    }
}
