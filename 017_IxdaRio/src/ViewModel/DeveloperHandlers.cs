using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using IxdaRio.Reporting;

namespace IxdaRio.ViewModel;

/// <summary>
/// The command handlers of the developer operations and reports pages.
/// </summary>
internal static class DeveloperHandlers
{
    /// <summary>
    /// The lambda reads CanCreateOperation when the command asks, not when this function is built,
    /// so the answer tracks the view model's current state.
    /// </summary>
    internal static FSharpFunc<T, bool> CanCreateOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromFunc<T, bool>(_ => vm.CanCreateOperation);

    /// <summary>
    /// FromAction turns the void call into a function returning F# unit; the command parameter is
    /// discarded.
    /// </summary>
    internal static FSharpFunc<T, Unit> CreateOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromAction<T>(_ => vm.CreateOperation());

    internal static FSharpFunc<T, bool> CanIncrementOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromFunc<T, bool>(_ => vm.CanIncrementProgress);

    internal static FSharpFunc<T, Unit> IncrementOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromAction<T>(_ => vm.IncrementProgress());

    internal static FSharpFunc<T, bool> CanCancelOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromFunc<T, bool>(_ => vm.CanCancel);

    internal static FSharpFunc<T, Unit> CancelOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromAction<T>(_ => vm.Cancel());

    internal static FSharpFunc<T, bool> CanFailOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromFunc<T, bool>(_ => vm.CanSimulateFault);

    internal static FSharpFunc<T, Unit> FailOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromAction<T>(_ => vm.SimulateFault());

    internal static FSharpFunc<T, bool> CanCompleteOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromFunc<T, bool>(_ => vm.CanSimlateSuccess);

    internal static FSharpFunc<T, Unit> CompleteOperation<T>(DeveloperOperationsViewModel vm) => FuncConvert.FromAction<T>(_ => vm.SimulateSuccess());

    /// <summary>
    /// Built once for the whole type; it only forwards to the static IsEnabledOutput check, so it
    /// holds no view model.
    /// </summary>
    internal static readonly FSharpFunc<ReportOutputViewModel, bool> IsOutputEnabled =
        FuncConvert.FromFunc<ReportOutputViewModel, bool>(DeveloperReportsViewModel.IsEnabledOutput);

    /// <summary>
    /// The enabled (report, output) pairs, read anew on each enumeration.
    /// </summary>
    internal sealed class EnabledTargetsSequence : IEnumerable<Tuple<ReportKind, ReportOutputSpec>>
    {
        /// <summary>
        /// The only state kept; every enumeration goes back to this view model.
        /// </summary>
        internal readonly DeveloperReportsViewModel vm;

        internal EnabledTargetsSequence(DeveloperReportsViewModel vm, object reports, object report, object outputs, int pc, object current)
        {
            this.vm = vm;
        }

        /// <summary>
        /// A fresh enumerator of the view model's current enabled targets is made per call, so
        /// enumerating twice can yield different pairs after the selection changes.
        /// </summary>
        public IEnumerator<Tuple<ReportKind, ReportOutputSpec>> GetEnumerator() => vm.EnumerateEnabledTargets().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class CheckTarget : FSharpFunc<Tuple<ReportKind, ReportOutputSpec>, Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>>
    {
        internal readonly DeveloperReportsViewModel vm;

        internal CheckTarget(DeveloperReportsViewModel vm) => this.vm = vm;

        /// <summary>
        /// Pairs the report with an Ok output spec or an error text, as the view model decides; the
        /// pair is what the run later splits into usable and unusable targets.
        /// </summary>
        public override Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>> Invoke(Tuple<ReportKind, ReportOutputSpec> target) => vm.CheckTarget(target);
    }

    internal sealed class EnableAll : FSharpFunc<object, Unit>
    {
        internal readonly DeveloperReportsViewModel vm;

        internal EnableAll(DeveloperReportsViewModel vm) => this.vm = vm;

        public override Unit Invoke(object _)
        {
            vm.SelectAllReports();
            // null is the F# unit value, the result a unit-returning function must give.
            return null;
        }
    }

    internal sealed class DisableAll : FSharpFunc<object, Unit>
    {
        internal readonly DeveloperReportsViewModel vm;

        internal DisableAll(DeveloperReportsViewModel vm) => this.vm = vm;

        public override Unit Invoke(object _)
        {
            vm.DeselectAllReports();
            return null;
        }
    }

    internal sealed class OpenLastReportPath : FSharpFunc<object, Unit>
    {
        internal readonly DeveloperReportsViewModel vm;

        internal OpenLastReportPath(DeveloperReportsViewModel vm) => this.vm = vm;

        public override Unit Invoke(object _)
        {
            vm.RevealReportOutput();
            return null;
        }
    }

    internal sealed class RunReports : FSharpFunc<FSharpOption<object>, FSharpAsync<Unit>>
    {
        internal readonly DeveloperReportsViewModel vm;

        internal RunReports(DeveloperReportsViewModel vm) => this.vm = vm;

        /// <summary>
        /// vm.RunAsync() is called as soon as Invoke runs, so the reports start then; AwaitTask
        /// only lets F# code wait for that task.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(FSharpOption<object> _) => FSharpAsync.AwaitTask(vm.RunAsync());
    }
}
