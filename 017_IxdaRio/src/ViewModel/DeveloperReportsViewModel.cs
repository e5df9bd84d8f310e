/*
 * Lists every report kind with its outputs and lets the user enable outputs, then runs a batch and
 * shows the outcome. RunAsync captures the caller's synchronization context and reads
 * CheckedTargets once. It collects the targets whose check failed into a message, then passes
 * everything to RunUsableTargetsAsync. ShowResultsAsync turns each finished operation into a name
 * and status line, then builds a two-column grid on the captured context or the thread pool. The
 * grid is shown in a toast whose severity reflects any errors or cancellations.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using IxdaRio.Reporting;

namespace IxdaRio.ViewModel;

public partial class DeveloperReportsViewModel {

    /// <summary>The reports listed, in the order of their cases (runReport writes each kind).</summary>
    static readonly ReportKind[] reportKinds = {
        ReportKind.SolutionMetrics, ReportKind.ObjectDependencies, ReportKind.CategorizedObjectUsages,
        ReportKind.UnreferencedObjects, ReportKind.OnPremUsages, ReportKind.DeclarationUsages,
        ReportKind.NameResolution, ReportKind.UnresolvedNames, ReportKind.ParseErrors,
    };

    /// <summary>
    /// Lists every report with its outputs, none enabled.
    /// </summary>
    public DeveloperReportsViewModel(IAppWorkspace workspace) {
        this.workspace = workspace;
        reports = new System.Collections.ObjectModel.ObservableCollection<ReportViewModel>(reportKinds.Select(k => new ReportViewModel(k)));
        reportsView = new System.Windows.Data.ListCollectionView(reports);
    }

    private sealed record ReportRunResult(bool IsCanceled, bool IsFaulted, string Report, string Status);

    /// <summary>
    /// A target counts as usable only when its check returned Ok; the error text is not inspected
    /// here.
    /// </summary>
    internal static bool IsUsable<TKind, TSpec, TError>(Tuple<TKind, FSharpResult<TSpec, TError>> tupledArg) {
        return tupledArg.Item2.IsOk;
    }

    /// <summary>
    /// Throws on an Error result, so TargetKey may only be given targets that passed their check.
    /// </summary>
    internal static ReportOutputKind OutputKind<TError>(FSharpResult<ReportOutputSpec, TError> spec) {
        if (spec.IsError) {
            throw new Exception("Unexpected discriminator");
        }
        return spec.ResultValue.Kind;
    }

    internal static bool IsEnabledOutput(ReportOutputViewModel x) => x.IsEnabled;

    internal static bool IsAvailableOutput(ReportOutputSpec x) => !x.RequiresDeveloperFeature;

    /// <summary>
    /// Lazy: it reads IsEnabled when enumerated and yields one pair per enabled output, in report
    /// order and then output order.
    /// </summary>
    internal IEnumerable<Tuple<ReportKind, ReportOutputSpec>> EnumerateEnabledTargets() {
        foreach (var r in reports) {
            foreach (var o in r.EnabledOutputs) {
                yield return new Tuple<ReportKind, ReportOutputSpec>(r.Kind, o.Specification);
            }
        }
    }

    internal Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>> CheckTarget(Tuple<ReportKind, ReportOutputSpec> tupledArg) {
        // The report kind is kept beside checkSpec's result, so a failed check can still be shown
        // against its report.
        return new Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>(tupledArg.Item1, checkSpec(tupledArg.Item1, tupledArg.Item2));
    }

    internal static Tuple<ReportKind, ReportOutputKind> TargetKey(Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>> tupledArg) {
        return new Tuple<ReportKind, ReportOutputKind>(tupledArg.Item1, OutputKind(tupledArg.Item2));
    }

    /// <summary>
    /// Turns every output of every listed report on or off.
    /// </summary>
    internal void SetAllReportsEnabled(bool enabled) {
        foreach (var r in reports) {
            foreach (var o in r.Outputs) {
                o.IsEnabled = enabled;
            }
        }
    }

    public void SelectAllReports() {
        SetAllReportsEnabled(true);
    }

    public void DeselectAllReports() {
        SetAllReportsEnabled(false);
    }

    public void RevealReportOutput() {
        Shell.RevealInFileExplorer(lastReportPath);
    }

    public async Task RunAsync() {

        // Captured before any await so the results grid can later be posted back to this context;
        // it is null when there is none, and ShowResultsAsync then falls back to the thread pool.
        var ctx = SynchronizationContext.Current;

        // CheckedTargets is read once, so the error message and the run both see the same set of
        // targets.
        var checkedTargets = CheckedTargets;
        var unusableTargetsMsg = new StringBuilder();

        // Materialised so the filter runs once and the same array goes to both the message and the
        // run.
        var unusableTargets =
            (from t in checkedTargets
             where !IsUsable(t)
             select t).ToImmutableArray();

        if (unusableTargets.Length > 0) {
            // The message is a heading and a blank line, then a "* error" entry and a blank line
            // for each failed check.
            StringBuilderOperators.op_PlusDivideEquals(unusableTargetsMsg, "Some reports could not be processed:");
            StringBuilderOperators.op_PlusDivideEquals(unusableTargetsMsg, "");

            foreach (var x in unusableTargets) {
                if (x.Item2.IsError) {
                    var r = x.Item2.ErrorValue;
                    StringBuilderOperators.op_PlusDivideEquals(unusableTargetsMsg, $"* {r}");
                    StringBuilderOperators.op_PlusDivideEquals(unusableTargetsMsg, "");
                }
            }
        }

        await RunUsableTargetsAsync(ctx, checkedTargets, unusableTargetsMsg, unusableTargets);
    }

    static ReportRunResult ToRunResult(KeyValuePair<Tuple<ReportKind, ReportOutputKind>, OperationViewModel> kv) {
        var kind = kv.Key.Item1;
        var outputKind = kv.Key.Item2;
        var operation = kv.Value;

        string status;
        // Cancellation is checked before fault and success, and any other state, such as a task
        // still running, shows its raw TaskStatus. For example, a cancelled "Metrics" operation
        // with detail "Parsing" gives "Canceled: Metrics (Parsing)".
        if (operation.Completion.IsCanceled) {
            if (string.IsNullOrWhiteSpace(operation.DetailTitle)) {
                status = $"Canceled: {operation.Title}";
            } else {
                status = $"Canceled: {operation.Title} ({operation.DetailTitle})";
            }
        } else if (operation.Completion.IsFaulted) {
            // Line endings become ⮒ so a multi-line exception message stays on a single status
            // line.
            var message = ((Exception)operation.Completion.Exception).Message.ReplaceLineEndings("⮒");
            status = $"Error (see log for details): {message}";
        } else if (operation.Completion.IsCompletedSuccessfully) {
            status = "Completed successfully";
        } else {
            status = $"Task Status = {operation.Completion.Status}";
        }

        // The report name is the kind's file name followed by the output extension.
        var report = $"{kind.FileName}{outputKind.Extension}";
        return new ReportRunResult(operation.Completion.IsCanceled, operation.Completion.IsFaulted, report, status);
    }

    internal async Task ShowResultsAsync(
        SynchronizationContext ctx,
        ImmutableArray<Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>> unusableTargets,
        FSharpMap<Tuple<ReportKind, ReportOutputKind>, OperationViewModel> rawResults) {

        // Statuses are computed on the calling thread, so only building the grid and the toast
        // runs on the captured context.
        var results = ImmutableArray.CreateRange(rawResults.Select(kv => ToRunResult(kv)));

        // This source carries completion or failure of the posted callback back to the awaiter, so
        // an exception from ShowResults surfaces here instead of being lost on the context.
        var shown = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

        void show(object _) {
            try {
                ShowResults(unusableTargets, results);
                shown.SetResult();
            } catch (Exception err) {
                shown.SetException(err);
            }
        }

        if (ctx == null) {
            ThreadPool.QueueUserWorkItem(show);
        } else {
            ctx.Post(show, null);
        }

        await shown.Task;
    }

    void ShowResults(
        ImmutableArray<Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>> unusableTargets,
        ImmutableArray<ReportRunResult> results) {

        // Two equal star columns: report name on the left, status on the right.
        var resultsTable = new Grid();
        resultsTable.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
        resultsTable.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

        // One row per run result and one per unusable target, so row runs from 0 to their combined
        // count minus one across both loops below.
        foreach (var _ in results) {
            resultsTable.RowDefinitions.Add(new RowDefinition());
        }

        foreach (var _ in unusableTargets) {
            resultsTable.RowDefinitions.Add(new RowDefinition());
        }

        var row = 0;
        var hasErrors = false;
        var hasCancelations = false;

        foreach (var result in results) {

            var report = new TextBlock() { Text = $"{result.Report}" };
            report.Margin = new Thickness(0, 0, 10, 0);
            Grid.SetRow(report, row);
            Grid.SetColumn(report, 0);

            var status = new TextBlock() { Text = $"{result.Status}" };

            // A cancelled result is orange-red and marks the batch as cancelled. A faulted one is
            // red and marks it as erroneous. A cancelled task is never treated as faulted here.
            if (result.IsCanceled) {
                status.Foreground = Brushes.OrangeRed;
                hasCancelations = true;
            } else if (result.IsFaulted) {
                status.Foreground = Brushes.Red;
                hasErrors = true;
            }

            Grid.SetRow(status, row);
            Grid.SetColumn(status, 1);

            resultsTable.Children.Add(report);
            resultsTable.Children.Add(status);

            row = row + 1;
        }

        foreach (var x in unusableTargets) {
            var t = x.Item1;

            var report = new TextBlock() { Margin = new Thickness(0, 0, 10, 0) };
            Grid.SetRow(report, row);
            Grid.SetColumn(report, 0);

            var status = new TextBlock();

            // An Ok target shows its extension and "Unusable"; an Error target shows the check
            // message in red and counts as an error.
            if (x.Item2.IsOk) {
                report.Text = $"{t}{x.Item2.ResultValue.Kind.Extension}";
                status.Text = "Unusable";
            } else {
                // Uses the kind's own text rather than its FileName as the run results do.
                report.Text = $"{t}";
                status.Text = x.Item2.ErrorValue;
                status.Foreground = Brushes.Red;
                hasErrors = true;
            }

            Grid.SetRow(status, row);
            Grid.SetColumn(status, 1);

            resultsTable.Children.Add(report);
            resultsTable.Children.Add(status);

            row = row + 1;
        }

        // Any error makes the toast an Error, otherwise any cancellation a Warning, otherwise
        // Info. For example, one cancelled and one faulted report give Error.
        var resultKind = hasErrors ? ToastKind.Error : hasCancelations ? ToastKind.Warning : ToastKind.Info;
        var message = ToastMessage.NewUI(resultsTable);
        workspace.DialogService.Toast("Report batch completed", message, resultKind);
    }
}
