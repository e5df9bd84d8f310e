using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using CsvHelper;
using IxdaRio.Reporting;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

[Collection("Console")]
public class ReportingTests
{
    [Fact]
    public void The_metrics_workbook_and_the_dependencies_csv_of_an_al_workspace_are_written()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            // The symbols of a workspace as the library loads them for a one-off job.
            var source = WorkspaceSourceRef.NewDirectory(FilePath.New(AlWorkspaceTests.MakeWorkspace(root)));
            using var loaded = FSharpAsync.RunSynchronously(Vallavan.Index.WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(source, Serilog.Core.Logger.None), 120_000, null);
            var symbols = loaded.SymbolIndex;

            var xlsx = Path.Combine(root, "metrics.xlsx");
            SolutionMetricsReport.SaveExcelFile(new SolutionMetricsReport.Options(xlsx, symbols, new Progress<ProgressInfo>()));
            using (var book = new XLWorkbook(xlsx))
            {
                Assert.Equal(new[] { "Solution", "Objects", "Generator" }, book.Worksheets.Select(w => w.Name).ToArray());
                var names = book.Worksheet("Objects").RowsUsed().Skip(1).Select(r => r.Cell(SolutionMetricsReport.ObjectColumn.Name.Index).GetString());
                Assert.Subset(names.ToHashSet(), new HashSet<string> { "Test Customer", "Test Mgt." });
                var sales = book.Worksheet("Solution").RowsUsed().Single(r => r.Cell(SolutionMetricsReport.SolutionColumn.Name.Index).GetString() == "Sales");
                Assert.Equal(2, sales.Cell(SolutionMetricsReport.SolutionColumn.ObjectSum.Index).GetValue<int>());
            }

            var csv = Path.Combine(root, "dependencies.csv");
            ObjectDependenciesReport.SaveCsvFile(new ObjectDependenciesReport.CsvOptions(csv, source, symbols));
            var rows = new List<(string Source, string Target)>();
            using (var reader = new CsvReader(new StreamReader(csv), CultureInfo.InvariantCulture))
            {
                reader.Read();
                reader.ReadHeader();
                while (reader.Read())
                    rows.Add((reader.GetField("SourceObjectName"), reader.GetField("TargetObjectName")));
            }
            Assert.Contains(("Test Mgt.", "Test Customer"), rows);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }
}
