/*
 * Tracks one operation for display: it mirrors progress and titles and exposes a Completion task
 * that ends successfully, faulted or canceled. Monitor awaits a caller's task and maps its outcome
 * onto completion through TryComplete, TryFail or TryCancel; success goes indirectly, by setting
 * Progress to a completed value whose change handler calls FinalizeCompletion. An optional
 * cancellation source is wired once in the constructor so that its token callback marks completion
 * canceled. An optional suspend/resume source drives the Suspend and Resume commands. Dispose
 * drops the subscriptions and the token callback before cancelling, so disposal sets the canceled
 * state itself.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Vallavan.Basis;
using System.Threading;

namespace IxdaRio.Mvvm.ViewModels.Operation;

public partial class OperationViewModel : ViewModel, IDisposable {
    private const string Descriptor = "OperationViewModel";
    private readonly Serilog.ILogger logger;
    private readonly CancellationTokenSource? cancellationTokenSource;
    private readonly SuspendResumeTokenSource? suspendResumeTokenSource;
    /// <summary>
    /// Subscriptions to the Suspended and Resumed streams; both stay null when no suspend/resume
    /// source is given.
    /// </summary>
    private readonly IDisposable? suspendRegistration;
    private readonly IDisposable? resumeRegistration;
    /// <summary>
    /// Stays default when no cancellation source is given; disposing a default registration does
    /// nothing, so FinalizeCompletion and Dispose need no null check.
    /// </summary>
    private readonly CancellationTokenRegistration cancelRegistration;

    public OperationViewModel(Serilog.ILogger logger,
                              SuspendResumeTokenSource? suspendResumeTokenSource = null,
                              CancellationTokenSource? cancellationTokenSource = null,
                              bool? isVisible = null) {
        this.logger = logger;
        this.cancellationTokenSource = cancellationTokenSource;
        this.suspendResumeTokenSource = suspendResumeTokenSource;
        // Only an explicit value overrides the property's default of true.
        if (isVisible != null) IsVisible = isVisible.Value;

        // Subscription bookkeeping
        suspendRegistration = suspendResumeTokenSource?.Suspended.Subscribe(new ActionObserver<Microsoft.FSharp.Core.Unit>(_ =>
                Application.Current.Dispatcher.Invoke(NotifySuspendResumeChanged)));
        // Each signal is forwarded synchronously through the application dispatcher, so the
        // property notifications and CanExecute re-queries run on the UI thread whichever thread
        // signals.
        resumeRegistration = suspendResumeTokenSource?.Resumed.Subscribe(new ActionObserver<Microsoft.FSharp.Core.Unit>(_ =>
                Application.Current.Dispatcher.Invoke(NotifySuspendResumeChanged)));

        // Register once in ctor (avoid re-registering on every TryCancel call)
        if (cancellationTokenSource != null) {
            var cancellationTokenSourceTemp = cancellationTokenSource;
            // When the token is canceled, completion becomes canceled unless it already ended;
            // TrySetCanceled then returns false, and that flag is what gets logged.
            cancelRegistration = cancellationTokenSourceTemp.Token.Register(() => {
                // Suspend and resume signals stop being forwarded once the token is canceled.
                suspendRegistration?.Dispose();
                resumeRegistration?.Dispose();
                var flag = completion.TrySetCanceled();
                logger.Debug("{Descriptor:l} {Title} token canceled event (cts.TryCancel={Result})", Descriptor, Title, flag);
                Application.Current.Dispatcher.Invoke(() => {
                    OnPropertyChanged(nameof(Completion));
                    CancelCommand.NotifyCanExecuteChanged();
                });
            });
        }
    }

    /// <summary>
    /// Creates an operation with no suspend/resume or cancellation source, visible by default.
    /// </summary>
    public OperationViewModel(Serilog.ILogger logger) :
        this(logger, null, null, null) {
    }

    #region Observable properties

    [ObservableProperty] public partial bool IsVisible { get; set; } = true;
    [ObservableProperty] public partial string Title { get; set; }
    [ObservableProperty] public partial string GeneralTitle { get; set; }
    [ObservableProperty] public partial string DetailTitle { get; set; }
    [ObservableProperty] public partial ICommand TitleCommand { get; set; } = null!;
    [ObservableProperty] public partial string TitleCommandToolTip { get; set; }
    [ObservableProperty] public partial string CancelCommandToolTip { get; set; } = "Cancel operation.";
    /// <summary>
    /// Changing AllowCancel refreshes both IsCancelable and the Cancel command's enabled state.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(IsCancelable))]
    [NotifyCanExecuteChangedFor(nameof(CancelCommand))]
    [ObservableProperty] public partial bool AllowCancel { get; set; } = true;
    [ObservableProperty] public partial object? Tag { get; set; }
    /// <summary>
    /// When and how the operation ended (Choice1Of2 on success, Choice2Of2 with the error or the
    /// cancellation), recorded by the operations list that monitors it; null while it runs.
    /// </summary>
    [ObservableProperty] public partial Tuple<DateTimeOffset, Microsoft.FSharp.Core.FSharpChoice<Microsoft.FSharp.Core.Unit, Exception>>? Outcome { get; set; }

    #region Obsolete members

    /// <summary>
    /// Alias of Progress; its change notification is raised from OnProgressChanged.
    /// </summary>
    [Obsolete("Use Progress instead")]
    public ProgressIndex Value {
        get => Progress;
        set => Progress = value;
    }

    #endregion

    #endregion

    #region Suspend and resume implementation

    /// <summary>
    /// Refreshes the suspend-related properties and re-queries both commands' CanExecute after the
    /// source reports a state change.
    /// </summary>
    private void NotifySuspendResumeChanged() {
        OnPropertyChanged(nameof(SuspendCommand));
        OnPropertyChanged(nameof(ResumeCommand));
        OnPropertyChanged(nameof(IsSuspended));
        SuspendCommand.NotifyCanExecuteChanged();
        ResumeCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Gets a Task object when the operation has completed. 
    /// </summary>
    public Task Completion => completion.Task;

    /// <summary>
    /// Gets an equivalent of the Title property to be used when task completed.
    /// </summary>
    /// <remarks>
    /// Returns string similar to &quot;(Task not completed)&quot; if the Completion task is not yet completed.
    /// Operation modifies to Title property during the task execution, and in the case where there is no title, the result become an empty string. 
    /// CompletedTask property returns non empty string in the case the task completed. 
    /// </remarks>
    public string CompletedTitle {
        get {
            // Prefers GeneralTitle, then Title, then DetailTitle, taking the first that is not
            // blank; for example, blank GeneralTitle with Title "Load" gives "Load". Before
            // completion the placeholder is returned instead.
            var title = IsTaskCompleted ? (string.IsNullOrWhiteSpace(GeneralTitle) ? (string.IsNullOrWhiteSpace(Title) ? DetailTitle : Title) : GeneralTitle) : "(Task not completed)";
            // All three titles blank yields "(Untitled)".
            return string.IsNullOrWhiteSpace(title) ? "(Untitled)" : title;
        }
    }

    /// <summary>
    /// Dispose proceeds only when TrySet succeeds, and State gates the Try methods.
    /// </summary>
    private readonly AtomicBool disposed = new ();

    /// <summary>
    /// Completion can be set only once: the first of TrySetResult, TrySetException or
    /// TrySetCanceled wins, and later calls return false.
    /// </summary>
    private readonly TaskCompletionSource completion = new ();

    /// <summary>
    /// Notifications and removal of the token callback happen only for the call that actually set
    /// the result, so a later cancel of the source no longer changes completion.
    /// </summary>
    private bool FinalizeCompletion() {
        var result = completion.TrySetResult();
        logger.Debug("{Descriptor:l} {Title} completed (cts.TrySetResult={Result})", Descriptor, Title, result);
        if (result) {
            OnPropertyChanged(nameof(Completion));
            CancelCommand.NotifyCanExecuteChanged();
            cancelRegistration.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Does not touch completion directly: setting Progress to Completed runs OnProgressChanged,
    /// which calls FinalizeCompletion. Returns false after disposal or once completion has ended.
    /// </summary>
    public bool TryComplete() {
        if (disposed.State || completion.Task.IsCompleted) return false;
        Progress = Progress.Completed; 
        return true;
    }

    /// <summary>
    /// Unlike TryComplete, throws ObjectDisposedException after disposal; the result of TryComplete
    /// is discarded.
    /// </summary>
    public void Complete() {
        CheckDisposed();
        TryComplete();
    }

    /// <summary>
    /// Completion that already ended makes TrySetException return false, but the error is still
    /// logged and Progress is left unchanged.
    /// </summary>
    public bool TryFail(Exception ex) {
        if (disposed.State) return false;
        var result = completion.TrySetException(ex);
        logger.Error(ex, "{Descriptor:l} {Title} failed (cts.TrySetException={Result})", Descriptor, Title, result);
        if (result) OnPropertyChanged(nameof(Completion));
        return result;
    }

    /// <summary>
    /// These computed properties raise no notifications of their own; UpdateTaskProperties raises
    /// them after monitoring ends.
    /// </summary>
    public bool IsTaskCompleted => completion.Task.IsCompleted;
    public bool IsTaskCompletedSuccessfully => completion.Task.IsCompletedSuccessfully;
    public bool IsTaskCanceled => completion.Task.IsCanceled;
    public bool IsTaskFaulted => completion.Task.IsFaulted;
    public Exception? TaskException => completion.Task.Exception;

    private void UpdateTaskProperties() {
        OnPropertyChanged(nameof(IsTaskCompleted));
        OnPropertyChanged(nameof(IsTaskCompletedSuccessfully));
        OnPropertyChanged(nameof(IsTaskCanceled));
        OnPropertyChanged(nameof(IsTaskFaulted));
        OnPropertyChanged(nameof(TaskException));
        OnPropertyChanged(nameof(CompletedTitle));
    }

    /// <summary>
    /// A normal end completes through Progress. Exceptions for which Ex.isCancel returns true go to
    /// TryCancel and all others to TryFail. Without a cancellation source, TryCancel returns false
    /// and completion is left as it was. Either way, the task properties are refreshed on the
    /// dispatcher.
    /// </summary>
    private async Task MonitorAsync(Task task) {
        try {
            logger.Debug("{Descriptor:l} {Title} started monitoring new task", Descriptor, Title);
            await task;
            TryComplete();
            await Application.Current.Dispatcher.InvokeAsync(UpdateTaskProperties);
        }
        catch (Exception ex) {
            if (Ex.isCancel(ex)) TryCancel(); else TryFail(ex);
            await Application.Current.Dispatcher.InvokeAsync(UpdateTaskProperties);
        }
    }

    /// <summary>
    /// Starts monitoring without awaiting it; the returned task is dropped, so callers observe the
    /// outcome through Completion.
    /// </summary>
    public void Monitor(Task task) {
        MonitorAsync(task);
    }

    #endregion

    #region Cooperative

    /// <summary>
    /// Each read creates a new Progress&lt;T&gt;, which captures the synchronization context
    /// current at that moment, so reports run on the reading thread's context when it has one.
    /// </summary>
    public IProgress<ProgressInfo> ProgressHandler => new Progress<ProgressInfo>(x => {
        Title = x.Title;
        Progress = x.Progress;
    });

    public IProgress<string> TitleProgressHandler => new Progress<string>(x => Title = x);

    public SuspendResumeTokenSource? SuspendResumeTokenSource => suspendResumeTokenSource;

    public bool SupportsSuspension => suspendResumeTokenSource != null;

    /// <summary>
    /// Both states read as false when no suspend/resume source is given.
    /// </summary>
    public bool IsActive => suspendResumeTokenSource?.IsActive ?? false;
    public bool IsSuspended => suspendResumeTokenSource?.IsSuspended ?? false;

    /// <summary>
    /// Enabled only while the source reports it is active.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanSuspend))]
    public void Suspend() {
        suspendResumeTokenSource?.Suspend();
    }

    public bool CanSuspend => IsActive;

    /// <summary>
    /// Enabled only while the source reports it is suspended.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanResume))]
    public void Resume() {
        suspendResumeTokenSource?.Resume();
    }

    public bool CanResume => IsSuspended;

    /// <summary>
    /// Gets or sets a value indicating whether the operation can be canceled. 
    /// true if the task can be canceled; otherwise, false. 
    /// </summary>
    /// <remarks>
    /// If the CancellationTokenSource was specified in the constructor and this property is true, then this property become true, otherwise false. 
    /// </remarks>
    public bool IsCancelable => !disposed.State && AllowCancel && cancellationTokenSource != null && !completion.Task.IsCanceled;

    /// <summary>
    /// Returns false without a source, after disposal unless called from Dispose, or once
    /// completion is canceled. Otherwise it cancels the source; normally the constructor's token
    /// callback then marks completion canceled. Dispose removes that callback first, so when
    /// disposing the canceled state is set here instead. Any exception thrown by Cancel or the
    /// dispatcher call yields false.
    /// </summary>
    private bool TryCancelImpl(bool disposing) {
        var token = cancellationTokenSource;
        if (token == null) return false;
        if (!disposing && disposed.State) return false;
        if (completion.Task.IsCanceled) return false;

        try {
            token.Cancel();
            if (disposing) completion.TrySetCanceled();
            Application.Current.Dispatcher.Invoke(() => {
                OnPropertyChanged(nameof(Completion));
                CancelCommand.NotifyCanExecuteChanged();
            });
            return true;
        } catch {
            return false;
        }
    }

    /// <summary>
    /// The public path refuses to act after disposal.
    /// </summary>
    public bool TryCancel() => TryCancelImpl(false);

    /// <summary>
    /// Enabled according to IsCancelable, which also turns false after disposal or cancellation.
    /// </summary>
    [RelayCommand(CanExecute = nameof(IsCancelable))]
    public void Cancel() { TryCancel(); }

    #endregion

    #region Progress

    /// <summary>
    /// Starts at ZeroOfUnknown; a value whose HasCompleted is true ends the operation successfully
    /// through OnProgressChanged.
    /// </summary>
    [ObservableProperty]
    public partial ProgressIndex Progress { get; set; } = ProgressIndex.ZeroOfUnknown;

    #endregion

    #region Disposing implementation

    /// <summary>
    /// Only Complete uses this guard; the Try methods return false instead of throwing.
    /// </summary>
    private void CheckDisposed() {
        if (disposed.State) throw new ObjectDisposedException("Operations");
    }

    /// <summary>
    /// Releases all resources consumed by this instance by cancelling the acting asynchronous operation. 
    /// </summary>
    /// <remarks>
    /// Dispose finally calls the Cancel method. 
    /// </remarks>
    public void Dispose() {
        // Only the first call gets past this check.
        if (!disposed.TrySet()) return;
        logger.Debug("{Descriptor:l} {Title} disposing", Descriptor, Title);
        suspendRegistration?.Dispose();
        resumeRegistration?.Dispose();
        // Removed before cancelling so disposal does not run the token callback; TryCancelImpl
        // sets completion to canceled itself when disposing.
        cancelRegistration.Dispose();
        // Runs after the disposed flag is set, which is why TryCancelImpl takes a disposing flag
        // to bypass its disposal check.
        TryCancelImpl(true);
    }

    /// <summary>
    /// Forwards each value to a delegate and ignores errors and stream completion.
    /// </summary>
    private sealed class ActionObserver<T> : IObserver<T> {
        private readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) => this.onNext = onNext;
        public void OnNext(T value) => onNext(value);
        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }

    #endregion

    #region Indexing

    /// <summary>
    /// A new general title fills Title only while Title is blank, so a title already set, for
    /// example by a progress report, is kept.
    /// </summary>
    partial void OnGeneralTitleChanged(string value) {
        if (string.IsNullOrWhiteSpace(Title)) Title = value;
    }

    /// <summary>
    /// Also raises the notification for the obsolete Value alias. Reaching a completed progress
    /// value is the only path to successful completion, and FinalizeCompletion does nothing after
    /// the first success.
    /// </summary>
    partial void OnProgressChanged(ProgressIndex value) {
        OnPropertyChanged(nameof(Value));
        
        if (value.HasCompleted) {
            FinalizeCompletion();
        }
    }

    #endregion
}
