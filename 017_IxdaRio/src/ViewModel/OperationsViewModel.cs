using IxdaRio.Mvvm.ViewModels.Operation;
using Vallavan.Basis;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{

[Serializable]
public partial class OperationsViewModel : ViewModel, IAsyncDisposable, IDisposable
{
    internal Serilog.ILogger logger;
    internal AtomicBool disposed;
    internal ObservableCollection<OperationViewModel> processing = new ObservableCollection<OperationViewModel>();
    internal ObservableCollection<OperationViewModel> processed = new ObservableCollection<OperationViewModel>();
    internal SynchronizationContext uiContext;

    /// <summary>
    /// List changes are posted to uiContext; without one (no UI thread) a default context runs them
    /// on the thread pool.
    /// </summary>
    public OperationsViewModel(SynchronizationContext uiContext, Serilog.ILogger logger)
    {
        this.uiContext = uiContext ?? new SynchronizationContext();
        this.logger = logger;
        this.disposed = new AtomicBool(false);
    }

    public ObservableCollection<OperationViewModel> Processing => this.processing;

    public ObservableCollection<OperationViewModel> Processed => this.processed;

    /// Design-time sample
    public static OperationsViewModel DesignTimeSample
    {
        get
        { 
            OperationsViewModel sample = new OperationsViewModel(SynchronizationContext.Current, Serilog.Log.Logger);


            int count = Random.Shared.Next(minValue: 1, maxValue: 8);
            var log = new Serilog.LoggerConfiguration().CreateLogger();

            var i = 0;
            // Runs count + 1 times because the bound is inclusive, so a sample always holds at
            // least two operations.
            while (i <= count)
            {
                // About seven in ten samples get a cancellation source, so the designer shows both
                // cancellable and non-cancellable operations.
                var op = 
                    StatisticalActivePatterns.WithProbability(0.7) != null
                        ? new OperationViewModel(log, null, new CancellationTokenSource(), null)
                        : new OperationViewModel(log);

                // The value ranges from -1 to 3; only 0, 1 and 2 pick their own titles, and -1 and
                // 3 both fall to the default.
                switch (Random.Shared.Next(minValue: 0, maxValue: 5) - 1)
                {
                    case 0:
                        op.Title = "Find usages of \"Invoice No.\"";
                        break;
                    case 1:
                        op.Title = "Found 5 usages of Customer";
                        break;
                    case 2:
                        op.Title = "Found 127 usages of \"No.\"";
                        break;
                    default:
                        op.Title = "Found 127 usages of \"Item No\"";
                        break;
                }

                op.DetailTitle = $"Processing {i}/{count}";

                var pi =
                    new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome(0u));
                var total = Random.Shared.Next(minValue: 0, maxValue: 100);
                // The total is set before the increment, and the increment is drawn below the
                // total, so the index never passes the total; a total of zero fails at Next, since
                // maxValue must not be below minValue.
                pi = pi.AddOrSetTotal((uint)total);
                pi = pi.IncrementBy((uint)Random.Shared.Next(minValue: 0, maxValue: total));

                op.Progress = pi;

                sample.Monitor(op);
                i = i + 1;
            }

            return sample;
        }
    }

    public int ProcessingVisibleCount =>
        this.processing
            .Where(op => op.IsVisible)
            .Count();

    public int ProcessedVisibleCount =>
        this.processed
            .Where(op => op.IsVisible)
            .Count();

    /// Returns a value indicating whether a given tag exists within a operation view-model that is being processed.
    public bool ContainsTag(object tag) =>
        this.processing
            .Any(op => Equals(op.Tag, tag));

    public bool TagExists(FSharpFunc<object, bool> test) =>
        this.processing
            .Any(op => test.Invoke(op.Tag));


    /// Monitors the specified operation until it completes or terminates, and records its outcome.
    public void Monitor(OperationViewModel op)
    {
        // The operation is listed as processing on the UI context before it is awaited.
        uiContext.Post(_ =>
        {
            this.processing.Add(op);
            OnPropertyChanged(nameof(ProcessingVisibleCount));
        }, null);

        Task.Run(async () =>
        {
            FSharpChoice<Unit, Exception> result;
            try
            {
                // A faulted or cancelled task ends up in the catch, so every outcome is recorded,
                // not thrown.
                await op.Completion;
                result = FSharpChoice<Unit, Exception>.NewChoice1Of2(null);
            }
            catch (Exception ex)
            {
                result = FSharpChoice<Unit, Exception>.NewChoice2Of2(ex);
                // A cancelled operation is logged at Debug; a failed one is an error.
                if (Ex.isCancel(ex))
                    logger?.Debug(ex, "Operation {Title} was cancelled", op.Title);
                else
                    logger?.Error(ex, "Operation {Title} failed", op.Title);
            }
            var outcome = Tuple.Create(DateTimeOffset.Now, result);

            // Record the outcome and move the operation to the list of completed operations on the
            // UI context.
            uiContext.Post(_ =>
            {
                op.Outcome = outcome;
                this.processing.Remove(op);
                this.processed.Add(op);
                OnPropertyChanged(nameof(ProcessingVisibleCount));
                OnPropertyChanged(nameof(ProcessedVisibleCount));
            }, null);
        });
    }

    /// Monitors an operation.
    /// [createOperation] creates the operation which is invoked later, on this method.
    public OperationViewModel StartAndMonitor(FSharpFunc<OperationViewModel, FSharpAsync<Unit>> createOperation, [OptionalArgument] FSharpOption<SuspendResumeTokenSource> suspendResumeTokenSource, [OptionalArgument] FSharpOption<CancellationTokenSource> cancellationTokenSource, [OptionalArgument] FSharpOption<bool> isVisible)
    {
        // Create a new CancellationTokenSource if none is specified. 
        CancellationTokenSource cts =
            cancellationTokenSource == null
                ? new CancellationTokenSource()
                : cancellationTokenSource.Value;

        var op = 
            new OperationViewModel(logger, suspendResumeTokenSource?.Value, cts, isVisible == null ? (bool?)null : isVisible.Value);

        // Delaying the call keeps createOperation from running until StartAsTask starts the
        // computation with the cancellation token.
        var operation =
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => createOperation.Invoke(op)));

        var task = 
            FSharpAsync.StartAsTask(operation, null, FSharpOption<CancellationToken>.Some(cts.Token));

        // The operation watches its own task on the UI context; this Monitor call then moves it
        // between the lists when the task ends.
        op.Monitor(task);

        this.Monitor(op);

        return op;
    }


    /// <summary>
    /// Like StartAndMonitor, with a suspend/resume token source made for the operation; the
    /// operation gets its token and the source is disposed when the operation has ended.
    /// </summary>
    public OperationViewModel StartAndMonitorWithSuspendResume(FSharpFunc<Tuple<OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>> createOperation, [OptionalArgument] FSharpOption<CancellationTokenSource> cancellationTokenSource, [OptionalArgument] FSharpOption<bool> isVisible)
    {
        var source = new SuspendResumeTokenSource();
        var op = StartAndMonitor(
            FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(vm => createOperation.Invoke(Tuple.Create(vm, source.Token))),
            FSharpOption<SuspendResumeTokenSource>.Some(source),
            cancellationTokenSource,
            isVisible);
        _ = op.Completion.ContinueWith(_ => ((IDisposable)source).Dispose(), TaskScheduler.Default);
        return op;
    }

    /// <summary>
    /// Cancels the operation and waits until it has ended; its outcome is not looked at.
    /// </summary>
    internal static async Task CancelAndForget(OperationViewModel op)
    {
        if (!op.TryCancel())
        {
            return;
        }

        try
        {
            await op.Completion;
        }
        catch (Exception)
        {
            // The operation was cancelled; how it ended does not matter here.
        }
    }

    /// <summary>
    /// Cancels the operations being processed one after the other and waits for each; a second
    /// call does nothing.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!this.disposed.TrySet())
        {
            return;
        }

        foreach (var op in this.processing.ToArray())
        {
            await CancelAndForget(op);
        }
    }

    /// <summary>
    /// Returns before the cancellations are done; each operation is cancelled only after the one
    /// before it finishes.
    /// </summary>
    void IDisposable.Dispose()
    {
        // Cancel the operations being monitored and forget them.
        Task.Run(async () =>
        {
            foreach (var op in this.processing.ToList())
            {
                await CancelAndForget(op);
            }
        });
    }

}
}
