/*
 * Runs a simulated, user-driven operation in the workspace's operation list so the operation UI
 * can be exercised. CreateOperation starts a monitored operation whose monitor runs
 * RunOperationAsync. That loop polls every 100 ms and adds one progress step per second. It ends
 * when the operation's own Completion finishes or when the local completion source is set by
 * SimulateSuccess or SimulateFault. Every Can* property is derived from HasOperation, and
 * UpdateCompletionProperties raises change notifications for all of them together.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

public partial class DeveloperOperationsViewModel {

    public bool HasOperation => operation != null;

    /// <summary>
    /// The command states follow the current operation.
    /// </summary>
    internal void UpdateCompletionProperties() {
        OnPropertyChanged(nameof(HasOperation));
        OnPropertyChanged(nameof(CanCreateOperation));
        OnPropertyChanged(nameof(CanIncrementProgress));
        OnPropertyChanged(nameof(CanCancel));
        OnPropertyChanged(nameof(CanSimulateFault));
        OnPropertyChanged(nameof(CanSimlateSuccess));
    }

    public bool CanCreateOperation => !HasOperation;

    public void CreateOperation() {

        // Wraps RunOperationAsync in an F# async that reads its own cancellation token and passes
        // it to the task, so cancelling the monitored operation reaches both the suspend-resume
        // await and the delay in the loop.
        FSharpAsync<Unit> monitor(Tuple<OperationViewModel, FSharpAsync<Unit>> tupledArg) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    FSharpAsync.CancellationToken,
                    FuncConvert.FromFunc<CancellationToken, FSharpAsync<Unit>>(ct =>
                        FSharpAsync.AwaitTask(RunOperationAsync(tupledArg.Item1, tupledArg.Item2, ct))))));
        }

        // The source is created before the operation starts so the loop can check it from the
        // first iteration. RunContinuationsAsynchronously stops the loop from resuming inline
        // inside TrySetResult or TrySetException.
        this.completion = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

        var op = workspace.Operations.StartAndMonitorWithSuspendResume(
            FuncConvert.FromFunc<Tuple<OperationViewModel, FSharpAsync<Unit>>, FSharpAsync<Unit>>(monitor),
            null,
            null);

        op.Tag = DeveloperOperationTag.DeveloperOperation;
        op.Title = newOperationTitle;

        if (!newOperationIsIndeterminate) {
            // A determinate operation starts at 0 of newOperationTotal, for example 0 of 10, and
            // the loop then adds one step per elapsed second.
            op.Progress = new ProgressIndex(0u, FSharpValueOption<uint>.NewValueSome((uint)newOperationTotal));
        }

        this.Operation = op;
    }

    async Task RunOperationAsync(OperationViewModel op, FSharpAsync<Unit> suspendResume, CancellationToken ct) {
        try {
            op.GeneralTitle = "Create operation";

            var cont = true;
            var clock = Stopwatch.StartNew();
            while (cont) {

                // Each iteration first awaits the suspend-resume async supplied by the monitor,
                // using the same token, before checking for completion.
                await FSharpAsync.StartAsTask(suspendResume, FSharpOption<TaskCreationOptions>.None, FSharpOption<CancellationToken>.Some(ct));

                // Awaiting an already completed task rethrows its fault or cancellation, so a
                // failed or cancelled operation leaves the loop by exception and the finally block
                // still runs.
                if (op.Completion.IsCompleted) {
                    await op.Completion;
                    cont = false;
                }

                // After SimulateFault this await throws the "Foobar" exception, while after
                // SimulateSuccess the loop simply ends.
                if (this.completion.Task.IsCompleted) {
                    await this.completion.Task;
                    cont = false;
                }

                // The delay is skipped once the loop is ending. With ct it throws when the
                // operation is cancelled.
                if (cont) await Task.Delay(100, ct);

                // Progress follows wall time, not iterations: at roughly 100 ms per pass, about
                // ten passes make one step.
                if (clock.Elapsed.TotalSeconds >= 1) {
                    clock.Restart();
                    op.Progress = op.Progress.Increment;
                }
            }
        } finally {
            // Both are cleared on every exit path: success, fault or cancellation.
            completion = null;
            Operation = null;
        }
    }

    public bool CanIncrementProgress => HasOperation;

    public void IncrementProgress() {
        operation.Progress = operation.Progress.Increment;
    }

    public bool CanCancel => HasOperation;

    public void Cancel() {
        var _ = operation.TryCancel();
    }

    public bool CanSimulateFault => HasOperation;

    public void SimulateFault() {
        // TrySetException, like TrySetResult below, returns false rather than throwing when the
        // source is already completed.
        var _ = completion.TrySetException(new Exception("Foobar"));
    }

    public bool CanSimlateSuccess => HasOperation;

    public void SimulateSuccess() {
        var _ = completion.TrySetResult();
    }
}
