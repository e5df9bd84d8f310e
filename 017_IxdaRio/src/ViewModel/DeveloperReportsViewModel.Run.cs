/*
 * Runs the developer reports: each usable (report, output) target is started as a monitored
 * workspace operation that writes into one new folder, and the results are shown once all of them
 * have ended. RunUsableTargetsAsync drives the run, createReportFolder picks and records the
 * folder, and runReport chooses the save routine for the report kind, with outputOf turning the
 * output kind into the target a routine writes to. Targets whose check failed are not started but
 * are handed on to the results display together with the finished operations.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using IxdaRio.Reporting;
using ReportOutput = IxdaRio.Developer.Reports.ReportOutput;

namespace IxdaRio.ViewModel;

public partial class DeveloperReportsViewModel
{

    /// <summary>
    /// The report batch folder: a new time-stamped folder under the last report path (else under the
    /// user's documents), kept as the last report path.
    /// </summary>
    string createReportFolder()
    {
        // A blank last path means the documents folder's Reports subfolder; a last path that is
        // itself a batch folder (name starting "Reports-") gives its parent, so batches sit side
        // by side instead of nesting; any other last path is used as the root as is.
        var root = string.IsNullOrWhiteSpace(lastReportPath)
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Reports")
            : (Path.GetFileName(lastReportPath).StartsWith("Reports-") ? Path.GetDirectoryName(lastReportPath) : lastReportPath);
        // The stamp has one-second resolution, so two batches started in the same second get the
        // same folder.
        var folder = Path.Combine(root, "Reports-" + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
        // CreateDirectory also creates missing parent folders and does not fail when the folder
        // already exists.
        Directory.CreateDirectory(folder);
        // Recording the new folder makes the next batch go next to it, through the "Reports-" rule
        // above.
        LastReportPath = folder;
        return folder;
    }

    static ReportOutput outputOf(ReportOutputKind kind, string fileName)
    {
        // Csv, Xml and Txt write to the given file; Sql goes to the fixed developer SQL output and
        // ignores the file name; any other kind, Xlsx among them, throws.
        if (kind.IsCsv) return ReportOutput.NewCsv(fileName);
        if (kind.IsXml) return ReportOutput.NewXml(fileName);
        if (kind.IsTxt) return ReportOutput.NewTxt(fileName);
        if (kind.IsSql) return IxdaRio.Developer.Reports.DeveloperSqlOutput;
        throw new NotSupportedException($"{kind.Name} output is not written by the developer reports");
    }

    /// <summary>Writes one report to its output, reporting on the operation.</summary>
    FSharpAsync<Unit> runReport(ReportKind kind, ReportOutputSpec spec, string folder, OperationViewModel operation)
    {
        // Every report of a batch goes into the same folder, named from the report kind plus the
        // output kind's extension.
        var fileName = Path.Combine(folder, kind.FileName + spec.Kind.Extension);
        var op = FSharpOption<OperationViewModel>.Some(operation);
        // This check must come before outputOf, which throws for Xlsx; only solution metrics can
        // be written as Xlsx, and any other report asking for Xlsx fails in outputOf.
        if (kind.IsSolutionMetrics && spec.Kind.IsXlsx)
            return IxdaRio.Developer.Reports.SaveSolutionMetricsAsync(workspace, fileName, op);
        var output = outputOf(spec.Kind, fileName);
        if (kind.IsCategorizedObjectUsages)
            return IxdaRio.Developer.Reports.SaveCategorizedObjectUsagesAsync(workspace, output, op);
        if (kind.IsUnreferencedObjects)
            return IxdaRio.Developer.Reports.SaveUnreferencedObjectsAsync(workspace, output, op);
        if (kind.IsOnPremUsages)
            return IxdaRio.Developer.Reports.SaveOnPremUsagesAsync(workspace, output, op);
        if (kind.IsParseErrors)
            return IxdaRio.Developer.Reports.SaveParseErrorsAsync(workspace, output, op);
        if (kind.IsObjectDependencies)
            return IxdaRio.Developer.Reports.SaveObjectDependenciesAsync(workspace, output, op);
        if (kind.IsDeclarationUsages)
            return IxdaRio.Developer.Reports.SaveDeclarationUsagesAsync(workspace, output, Vallavan.Basis.SuspendResumeTokenSource.ResumedToken, op);
        // Passing null gives the F# None filter, so every declaration is reported.
        if (kind.IsNameResolution)
            return IxdaRio.Developer.Reports.SaveNameResolutionAsync(workspace, null, output, Vallavan.Basis.SuspendResumeTokenSource.ResumedToken, op);
        // Same routine as the name resolution report, filtered to declarations that are not
        // resolvable.
        if (kind.IsUnresolvedNames)
            return IxdaRio.Developer.Reports.SaveNameResolutionAsync(workspace,
                FSharpOption<FSharpFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool>>.Some(
                    FuncConvert.FromFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool>(d => !d.IsResolvable)),
                output, Vallavan.Basis.SuspendResumeTokenSource.ResumedToken, op);
        // Reached by any kind not listed above, including solution metrics with an output kind
        // other than Xlsx.
        throw new NotSupportedException($"Report \"{kind.Name}\" is not written by the developer reports");
    }

    /// <summary>
    /// Runs every usable target as a monitored operation into one new report folder, waits for all
    /// of them, and shows the results with the targets that could not run.
    /// </summary>
    internal async Task RunUsableTargetsAsync(
        SynchronizationContext ctx,
        ImmutableArray<Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>> checkedTargets,
        StringBuilder unusableTargetsMsg,
        ImmutableArray<Tuple<ReportKind, FSharpResult<ReportOutputSpec, string>>> unusableTargets)
    {
        // The unusable targets are logged as one warning before anything runs, whether or not any
        // target is usable.
        if (unusableTargetsMsg.Length > 0)
            workspace.Application.Logger.Warning("{Message}", unusableTargetsMsg.ToString());

        // Only targets that passed their check are started; with none usable no folder is made and
        // the results show only the unusable targets.
        var usable = checkedTargets.Where(t => IsUsable(t)).ToImmutableArray();
        // Keyed by (report, output kind); adding a key already present replaces its operation, so
        // only the last of two such targets is awaited and shown.
        var results = MapModule.Empty<Tuple<ReportKind, ReportOutputKind>, OperationViewModel>();
        if (usable.Length > 0)
        {
            // The folder is made once, before any report starts, so every operation of the batch
            // writes into it.
            var folder = createReportFolder();
            foreach (var target in usable)
            {
                // kind and spec are fresh per iteration, so each operation's lambda keeps its own
                // target.
                var kind = target.Item1;
                var spec = target.Item2.ResultValue;
                var operation = workspace.Operations.StartAndMonitor(
                    FuncConvert.FromFunc<OperationViewModel, FSharpAsync<Unit>>(op => runReport(kind, spec, folder, op)), null, null, null);
                results = results.Add(TargetKey(target), operation);
            }
            try
            {
                // WhenAll finishes only after every operation has ended, so a failure surfaces
                // here only once the whole batch is done.
                await Task.WhenAll(results.Select(kv => kv.Value.Completion));
            }
            catch (Exception)
            {
                // A failed or canceled report is shown in the results table.
            }
        }
        // Runs after the wait (or straight away when nothing was usable), receiving the finished
        // operations and the unusable targets.
        await ShowResultsAsync(ctx, unusableTargets, results);
    }
}
