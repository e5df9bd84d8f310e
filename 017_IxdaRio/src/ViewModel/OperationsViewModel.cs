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
                        ? new OperationViewModel(log, null, FSharpOption<CancellationTokenSource>.Some(new CancellationTokenSource()), null)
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
            .Where(op => op.visible)
            .Count();

    public int ProcessedVisibleCount =>
        this.processed
            .Where(op => op.visible)
            .Count();

    /// Returns a value indicating whether a given tag exists within a operation view-model that is being processed.
    public bool ContainsTag(object tag) =>
        this.processing
            .Any(op => op.tags.Contains(tag));

    public bool TagExists(FSharpFunc<object, bool> test) =>
        this.processing
            .Any(op => op.tags.Any(t => test.Invoke(t)));


    /// Monitors the specified operation until it completes or terminates.
    public void Monitor(OperationViewModel op)
    {
        Task.Run(async () =>
        {
            // Sets the operation's tracker for this pooled thread for as long as the monitor runs;
            // the using restores the earlier value when the lambda ends.
            using var restoreOpTracker = op.SetTrackedInTLS(op.tracker);

            FSharpChoice<Unit, Exception> result;
            try
            {
                // A faulted or cancelled task ends up in the catch, so every outcome is recorded,
                // not thrown.
                await op.task;
                result = FSharpChoice<Unit, Exception>.NewChoice1Of2(null);
            }
            catch (Exception ex)
            {
                result = FSharpChoice<Unit, Exception>.NewChoice2Of2(ex);
            }
            var outcome = Tuple.Create(DateTimeOffset.Now, result);

            bool ended;
            // A detached operation is terminated and dropped from both lists, while any other
            // state is completed and kept in the processed list.
            if (op.operation.Tag == OperationState.Tags.DETACHED)
            {
                op.operation = OperationState.NewTERMINATED(outcome);
                ended = true;
            }
            else
            {
                op.operation = OperationState.NewCOMPLETED(outcome);
                ended = false;
            }


            // Raise the 'completed' event on the UI context
            uiContext.Post(_ =>
            {
                // Signals a change to processing before the move and to processed after it.
                var h = Ext.Event.uiEvent<object>(this.processing);
                h.Trigger(Ext.exref(this.processing).Value, EventArgs.Empty);


                // Move the operation to the list of completed operations.
                if (!ended)
                {
                    this.processing.Remove(op);
                    this.processed.Add(op);
                }
                else
                {
                    this.processing.Remove(op);
                }

                h.Trigger(Ext.exref(this.processed).Value, EventArgs.Empty);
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
            new OperationViewModel(logger, suspendResumeTokenSource, FSharpOption<CancellationTokenSource>.Some(cts), isVisible);

        // Delaying the call keeps createOperation from running until StartAsTask starts the
        // computation with the cancellation token.
        var operation =
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ => createOperation.Invoke(op)));

        var task = 
            FSharpAsync.StartAsTask(operation, null, FSharpOption<CancellationToken>.Some(cts.Token));

        // The operation watches its own task on the UI context; this Monitor call then moves it
        // between the lists when the task ends.
        op.Monitor(task, uiContext);

        this.Monitor(op);

        return op;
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
            foreach (var op in this.processing)
            {
                await FSharpAsync.StartAsTask(op.CancelAndForget(), null, null);
            }
        });
    }

}
}
