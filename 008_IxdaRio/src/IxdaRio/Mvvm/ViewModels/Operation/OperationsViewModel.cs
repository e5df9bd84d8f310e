using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Serilog;
using Vallavan.Basis;

namespace IxdaRio.Mvvm.ViewModels.Operation;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using Serilog;

using Vallavan.Basis;


using FSharpUnit = Microsoft.FSharp.Core.Unit;



/// <summary>
/// Arguments for when the OperationsViewModel has received and will monitor an Operation.
/// </summary>
public sealed class OperationStartedEventArgs(Task task, bool isVisible) : EventArgs {
    /// <summary>
    /// This is the operation's completion task, which observers can await.
    /// </summary>
    public Task Task { get; } = task;
    public bool IsVisible { get; } = isVisible;
}

/// <summary> Handles the processing and processed lists of observable operations.
/// <para> Controls monitoring of operation completion tasks and moving them to the processed list. </para>
/// <para> Supports shutting down and waiting for monitoring to complete in preparation for closing the application. </para>
/// <para> Main responsibility: Monitor a stream of operations and move them over to be recorded as processed at completion. </para>
/// </summary>
public sealed class OperationsViewModel : ViewModel, IAsyncDisposable, IDisposable {
    public OperationsViewModel(SynchronizationContext uiContext, ILogger logger) {
        this.uiContext = uiContext;
        this.logger = logger;
    }

    /// <summary>
    /// This assumes a WPF host and that it is running on the UI thread.
    /// </summary>
    public static OperationsViewModel DesignTimeSample {
        get {
            var model = new OperationsViewModel(SynchronizationContext.Current!, Log.Logger);
            // Because the loop below runs from 0 to num inclusive, it adds 2 to 8 sample
            // operations.
            var num = Random.Shared.Next(1, 8);
            var logger = new Serilog.LoggerConfiguration().CreateLogger();
            for (var i = 0; i <= num; i++) {
                var p = Random.Shared.NextDouble() < 0.7
                    ? new OperationViewModel(logger, null, new CancellationTokenSource())
                    : new OperationViewModel(logger);
                p.Title = Random.Shared.Next(0, 5) switch {
                    1 => "Find usages of \"Invoice No.\"",
                    2 => "Found 5 usages of Customer",
                    3 => "Found 127 usages of \"No.\"",
                    _ => "Found 127 usages of \"Item No\""
                };
                p.DetailTitle = $"Processing {i}/{num}";
                var progress = ProgressIndex.ZeroOfZero;
                // Next(0, (int)total) throws when total is 0, so the increment below relies on
                // total being at least 1.
                var total = (uint)Random.Shared.Next(0, 100);
                progress = progress.AddOrSetTotal(total);
                progress = progress.IncrementBy((uint)Random.Shared.Next(0, (int)total));
                p.Progress = progress;
                model.Monitor(p);
            }
            return model;
        }
    }

    public event OperationStarted? OperationStarted;

    /// <summary>
    /// Currently processing, pending, operations.
    /// </summary>
    public ObservableCollection<OperationViewModel> Processing => processing;

    public int ProcessingCount => processing.Count;
    public int ProcessingVisibleCount => processing.Count(x => x.IsVisible);

    /// <summary>
    /// Previously processed, concluded, operations.
    /// </summary>
    public ObservableCollection<OperationViewModel> Processed => processed;

    public int ProcessedCount => processed.Count;
    public int ProcessedVisibleCount => processed.Count(x => x.IsVisible);

    /// <summary>
    /// Only operations that accept cancellation are returned. Disposal waits on just those.
    /// </summary>
    private List<OperationViewModel> CancelAll() {
        var list = new List<OperationViewModel>();
        foreach (var item in processing.ToList())
            if (item.TryCancel())
                list.Add(item);
        return list;
    }

    public bool ContainsTag(object tag) => processing.Any(x => x.Tag == tag);
    public bool TagExists(Func<object, bool> test) => processing.Any(x => test(x.Tag));

    public void Monitor(OperationViewModel op) {
        // This is fire and forget. Adding the operation to processing may finish after this
        // returns when it is called off the UI thread.
        MonitorAsync(op);
    }

    private async Task MonitorAsync(OperationViewModel op) {
        // The collections are bound to the UI, so every change is made on the dispatcher thread.
        await InvokeOnUiAsync(() => {
            processing.Add(op);
            OperationStarted?.Invoke(this, new OperationStartedEventArgs(op.Completion, op.IsVisible));
            OnPropertyChanged(nameof(ProcessingCount));
            OnPropertyChanged(nameof(ProcessingVisibleCount));
        });
        try {
            // Faults and cancellations are swallowed here, so the operation still moves to
            // processed whatever the outcome.
            await op.Completion;
        } catch {
            /* do not care */
        }
        await InvokeOnUiAsync(() => {
            processing.Remove(op);
            // The newest finished operation is inserted first.
            processed.Insert(0, op);
            OnPropertyChanged(nameof(ProcessingCount));
            OnPropertyChanged(nameof(ProcessingVisibleCount));
            OnPropertyChanged(nameof(ProcessedCount));
            OnPropertyChanged(nameof(ProcessedVisibleCount));
        });
    }

    private static Task InvokeOnUiAsync(Action action) {
        var dispatcher = Application.Current?.Dispatcher;
        // With no application, for example in tests or at design time, or when already on the UI
        // thread, the action runs inline.
        if (dispatcher == null || dispatcher.CheckAccess()) {
            action();
            return Task.CompletedTask;
        }
        return dispatcher.InvokeAsync(action).Task;
    }

    /// <summary>
    /// Creates an operation view model, starts the operation and monitors its completion.
    /// </summary>
    /// <param name="createOperation">The function to create the operation(s)</param>
    /// <param name="suspendResumeTokenSource">Optional suspend/resume token source.</param>
    /// <param name="cancellationTokenSource">Optional cancellation token.</param>
    /// <returns>The view model of the started operation.</returns>
    public OperationViewModel StartAndMonitor(Func<OperationViewModel, FSharpAsync<FSharpUnit>> createOperation, SuspendResumeTokenSource? suspendResumeTokenSource = null, CancellationTokenSource? cancellationTokenSource = null, bool? isVisible = null) {
        var cts = cancellationTokenSource ?? new CancellationTokenSource();
        var op = new OperationViewModel(logger, suspendResumeTokenSource, cts, isVisible);
        // The operation's token comes from cts, so canceling the view model's source cancels the
        // F# async.
        var operation = FSharpAsync.StartAsTask(createOperation(op), null, cts.Token);
        // The view model must observe the task before Monitor, because Monitor awaits
        // op.Completion.
        op.Monitor(operation);
        Monitor(op);
        // Caller gets the visible VM to subscribe to status updates.
        return op;
    }

    /// <summary>
    /// Creates an operation view model with a suspend/resume token source, starts the operation and monitors its completion.
    /// </summary>
    /// <param name="createOperation">The function to create the operation(s), with a SuspendResumeToken as argument.</param>
    /// <param name="cancellationTokenSource">Optional cancellation token.</param>
    /// <returns>The view model of the started operation.</returns>
    public OperationViewModel StartAndMonitorWithSuspendResume(Func<OperationViewModel, FSharpAsync<FSharpUnit>, FSharpAsync<FSharpUnit>> createOperation, CancellationTokenSource? cancellationTokenSource = null, bool? isVisible = null) {
        var source = new SuspendResumeTokenSource();
        var vm = StartAndMonitor(op => createOperation(op, source.Token), source, cancellationTokenSource, isVisible);
        // The suspend/resume source lives until the operation ends, whether it succeeds, faults or
        // is canceled.
        _ = DisposeSuspendResumeWhenCompletedAsync(source, vm.Completion);
        return vm;
    }

    private static async Task DisposeSuspendResumeWhenCompletedAsync(SuspendResumeTokenSource suspendResumeTokenSource, Task completion) {
        try {
            await completion;
        } finally {
            ((IDisposable)suspendResumeTokenSource).Dispose();
        }
    }

    public async ValueTask DisposeAsync() {
        // Only the first call does any work, so repeated Dispose and DisposeAsync calls are
        // no-ops.
        if (!disposed.TrySet()) return;
        try {
            // WhenAll rethrows the first fault among the cancelled operations. It is logged rather
            // than propagated, so shutdown continues.
            await Task.WhenAll(CancelAll().Select(p => p.Completion).ToArray());
        } catch (Exception error) {
            logger.Error(error, "Error disposing {Class}", nameof(OperationsViewModel));
        }
    }

    public void Dispose() {
        // This returns without waiting, so cancelled operations may still be running after Dispose
        // returns.
        _ = DisposeAsync();
    }

    private readonly ILogger logger;
    private readonly AtomicBool disposed = new();
    private readonly ObservableCollection<OperationViewModel> processing = new();
    private readonly ObservableCollection<OperationViewModel> processed = new();
    private readonly SynchronizationContext uiContext;
}
