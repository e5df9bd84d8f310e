/*
 * Developer report commands on a workspace. Each command returns a delayed F# async, so its format
 * check, title update and work run only when that async is started. A format that a report does
 * not support throws before any work is done. The unreferenced objects report writes its file
 * itself, and the others hand options to a report module. operationProgress passes report progress
 * on to an optional operation view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using IxdaRio.Reporting;
using OperationViewModel = IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel;

namespace IxdaRio.Developer
{
  public static partial class Reports
  {
    /// <summary>Progress of a report shown on its operation (title prefixed with the report's title).</summary>
    static IProgress<ProgressInfo> operationProgress(FSharpOption<OperationViewModel> operation, string title)
    {
      setGeneralTitle(operation, title);
      // Null is F#'s None here: without an operation, progress goes to a Progress that has no
      // handler and so updates nothing.
      if (operation == null)
        return new Progress<ProgressInfo>();
      var op = operation.Value;
      // Progress<T> captures the synchronization context present at construction and posts the
      // handler there, so creating it on the UI thread keeps view model updates on that thread.
      return new Progress<ProgressInfo>(x =>
      {
        // For example, the title "Saving solution metrics (Excel)" and the step "Sheets" give
        // "Saving solution metrics (Excel): Sheets".
        op.Title = $"{title}: {x.Title}";
        op.DetailTitle = x.Title;
        op.Progress = x.Progress;
      });
    }

    /// <summary>
    /// Save the workspace's own (AL source) objects that no other object depends on (module, object type,
    /// object), by the dependents the symbol index's object graph records; CSV (tab separated) or XML.
    /// </summary>
    public static FSharpAsync<Unit> SaveUnreferencedObjectsAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
      {
        // Because Delay defers the whole body, this check runs when the async starts, not when it
        // is created.
        if (!output.IsCsv && !output.IsXml)
          throw new Exception("Unsupported output");
        setGeneralTitle(operation, "Saving unreferenced objects");
        return FSharpAsync.AwaitTask(Task.Run(() =>
        {
          var symbols = workspace.SymbolIndex;
          var graph = symbols.ObjectGraph;
          var rows = new List<string> { string.Join("\t", "Module", "ObjectType", "Object") };
          // Only compilation units of AL type are considered. They are sorted by their quoted form
          // with ordinal comparison, so rows come out in the same order on every run.
          foreach (var objectRef in workspace.Workspace.ObjectCompilationUnitMap.Where(p => p.Value.Type.IsAL).Select(p => p.Key)
                       .OrderBy(r => r.FormatQuoted, StringComparer.Ordinal))
          {
            var symbol = symbols.ExactlyOneObjectSymbol(objectRef);
            // An object counts as unreferenced when none of its dependent sources is another
            // symbol; the object itself appearing among its dependents is ignored.
            if (!graph.GetDependentSources(ObjectGraphNode.NewSymbolic(symbol), null).Any(s => s != symbol))
              rows.Add(string.Join("\t", objectRef.Module, objectRef.Object.Type, objectRef.FormatQuoted));
          }
          // The XML is built from the same rows: the header row is skipped and each row is split
          // back on tabs into Module, Type and Name.
          if (output.IsXml)
            new System.Xml.Linq.XElement("UnreferencedObjects", rows.Skip(1).Select(r => r.Split('\t')).Select(r =>
                new System.Xml.Linq.XElement("Object", new System.Xml.Linq.XAttribute("Module", r[0]),
                    new System.Xml.Linq.XAttribute("Type", r[1]), new System.Xml.Linq.XAttribute("Name", r[2])))).Save(output.FileName);
          else
            File.WriteAllLines(output.FileName, rows);
        }));
      }));
    }

    /// <summary>
    /// Save the on-premises procedure usages of the workspace (CSV) over its code graph, started first when
    /// it is not running.
    /// </summary>
    public static FSharpAsync<Unit> SaveOnPremUsagesAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
      {
        if (!output.IsCsv)
          throw new Exception("Unsupported output");
        // The code graph service is started only when none is running; otherwise Zero supplies an
        // async that completes at once before the bind continues.
        return builder.Bind(
          workspace.TryGetSpecializedGraphService() == null ? workspace.StartGraphServiceAsync() : builder.Zero(),
          FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(__ =>
          {
            // The service is looked up again after the start, and if it is still absent the report
            // fails with InvalidOperationException.
            var service = workspace.TryGetSpecializedGraphService()
              ?? throw new InvalidOperationException("The code graph service of this workspace did not start.");
            var progress = operationProgress(operation, "Saving on-premises procedure usages (CSV)");
            // The stream factory creates the file only when the report calls it, so no file is
            // made before the service and progress are in place.
            return OnPremUsagesReport.SaveCsvAsync(new OnPremUsagesReport.Options(service.Value, workspace.SymbolIndex,
              FuncConvert.FromFunc<Unit, Stream>(___ => File.Create(output.FileName)), SuspendResumeTokenSource.ResumedToken, progress,
              workspace.Application.Logger));
          }));
      }));
    }

    /// <summary>Save the solution metrics of the workspace (Excel workbook).</summary>
    public static FSharpAsync<Unit> SaveSolutionMetricsAsync(IAppWorkspace workspace, string fileName, FSharpOption<OperationViewModel> operation)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
      {
        var progress = operationProgress(operation, "Saving solution metrics (Excel)");
        // Task.Run moves the save off the caller's thread, and AwaitTask joins its completion or
        // failure back into the async.
        return FSharpAsync.AwaitTask(Task.Run(() =>
          SolutionMetricsReport.SaveExcelFile(new SolutionMetricsReport.Options(fileName, workspace.SymbolIndex, progress))));
      }));
    }

    /// <summary>Save the categorized object usages of the workspace (CSV).</summary>
    public static FSharpAsync<Unit> SaveCategorizedObjectUsagesAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
      {
        if (!output.IsCsv)
          throw new Exception("Unsupported output");
        return CategorizedObjectUsagesReport.SaveCsvFileAsync(new CategorizedObjectUsagesReport.Options(output.FileName, workspace.SymbolIndex,
          operationProgress(operation, "Saving categorized object usages (CSV)")));
      }));
    }

    /// <summary>Save the parse errors of the workspace's compilation units (text).</summary>
    public static FSharpAsync<Unit> SaveParseErrorsAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
      {
        // Only text output is accepted, and the operation title stays unchanged when the format is
        // rejected.
        if (!output.IsTxt)
          throw new Exception("Unsupported output");
        return ParseErrorsReport.SaveTextFileAsync(new ParseErrorsReport.Options(output.FileName, workspace.SymbolIndex,
          operationProgress(operation, "Saving parse errors (text)")));
      }));
    }
  }
}
