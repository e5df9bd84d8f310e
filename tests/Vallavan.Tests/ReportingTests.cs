/*
 * Checks the report writers against workspaces loaded by
 * WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync. The workbook is reopened with ClosedXML and
 * the CSV files are read back, so every assert is on the files as written. Each test points
 * XDG_DATA_HOME into a fresh temporary root before loading and restores it in finally.
 * OnBarWorkspace wraps that setup for the Data/AlReports sample. CategorizedUsages turns the
 * tab-separated usages file into rows of chosen columns, so asserts can compare whole strings.
 */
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
using Vallavan.Index;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

[Collection("Console")]
public class ReportingTests
{
    [Fact]
    public void The_metrics_workbook_and_the_dependencies_csv_of_an_al_workspace_are_written()
    {
        // Whatever the load keeps under XDG_DATA_HOME now lands inside root and is deleted with it
        // in finally.
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            // The symbols of a workspace as the library loads them for a one-off job.
            var source = WorkspaceSourceRef.NewDirectory(FilePath.New(AlWorkspaceTests.MakeWorkspace(root)));
            // The load runs synchronously with a 120 000 ms timeout, and null passes no
            // cancellation token. loaded is disposed at the end of the try block, before finally
            // deletes the folder.
            using var loaded = FSharpAsync.RunSynchronously(Vallavan.Index.WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(source, Serilog.Core.Logger.None), 120_000, null);
            var symbols = loaded.SymbolIndex;

            var xlsx = Path.Combine(root, "metrics.xlsx");
            SolutionMetricsReport.SaveExcelFile(new SolutionMetricsReport.Options(xlsx, symbols, new Progress<ProgressInfo>()));
            using (var book = new XLWorkbook(xlsx))
            {
                // The whole ordered list of sheet names is compared, so adding or reordering a
                // sheet fails here.
                Assert.Equal(new[] { "Solution", "Objects", "Generator" }, book.Worksheets.Select(w => w.Name).ToArray());
                // Skip(1) drops the header row. The cell is found through the report's own
                // ObjectColumn index rather than a fixed number.
                var names = book.Worksheet("Objects").RowsUsed().Skip(1).Select(r => r.Cell(SolutionMetricsReport.ObjectColumn.Name.Index).GetString());
                // The workbook names are the superset argument: other objects may be listed, but
                // both of these must be.
                Assert.Subset(names.ToHashSet(), new HashSet<string> { "Test Customer", "Test Mgt." });
                // Single fails on zero or several Sales rows. That row's object sum is expected to
                // be 2.
                var sales = book.Worksheet("Solution").RowsUsed().Single(r => r.Cell(SolutionMetricsReport.SolutionColumn.Name.Index).GetString() == "Sales");
                Assert.Equal(2, sales.Cell(SolutionMetricsReport.SolutionColumn.ObjectSum.Index).GetValue<int>());
            }

            var csv = Path.Combine(root, "dependencies.csv");
            ObjectDependenciesReport.SaveCsvFile(new ObjectDependenciesReport.CsvOptions(csv, source, symbols));
            var rows = new List<(string Source, string Target)>();
            using (var reader = new CsvReader(new StreamReader(csv), CultureInfo.InvariantCulture))
            {
                // The first Read moves onto the header line and ReadHeader records its names, so
                // GetField can look cells up by column name.
                reader.Read();
                reader.ReadHeader();
                while (reader.Read())
                    rows.Add((reader.GetField("SourceObjectName"), reader.GetField("TargetObjectName")));
            }
            // Tuples compare by value: Test Mgt. must appear as the source of a dependency on Test
            // Customer somewhere among the rows.
            Assert.Contains(("Test Mgt.", "Test Customer"), rows);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// The workspace of Data/AlReports (enum 50200, interface "IBar Pricer", table 50201, codeunit 50202 implementing
    /// the interface, query 50203), loaded as a one-off job; the check gets the folder for the reports and the symbols.
    /// </summary>
    static void OnBarWorkspace(Action<string, WorkspaceSourceRef, WorkspaceSymbolIndex> check)
    {
        // Same isolation as the first test: a new temporary root for each call, with XDG_DATA_HOME
        // moved inside it.
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            // Copies every file of Data/AlReports beside the test assembly into root/ws, so the
            // loaded workspace is a private copy and reports can be written next to it in root.
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "AlReports")))
                File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
            var source = WorkspaceSourceRef.NewDirectory(FilePath.New(ws));
            using var loaded = FSharpAsync.RunSynchronously(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(source, Serilog.Core.Logger.None), 120_000, null);
            // The callback runs while loaded is still undisposed. The symbol index is disposed
            // once the callback returns.
            check(root, source, loaded.SymbolIndex);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    /// <summary>The categorized usages CSV as the Reports page saves it, each row as its named cells joined by tabs.</summary>
    static List<string> CategorizedUsages(string root, WorkspaceSymbolIndex symbols, params string[] columns)
    {
        var csv = Path.Combine(root, "usages.csv");
        // Saved synchronously with a 60 000 ms timeout.
        FSharpAsync.RunSynchronously(CategorizedObjectUsagesReport.SaveCsvFileAsync(new CategorizedObjectUsagesReport.Options(csv, symbols, new Progress<ProgressInfo>())), 60_000, null);
        var lines = File.ReadAllLines(csv).Select(l => l.Split('\t')).ToArray();
        return lines.Skip(1).Select(r => string.Join("\t", columns.Select(c => r[System.Array.IndexOf(lines[0], c)]))).ToList();
    }

    [Fact]
    public void A_codeunit_implementing_an_interface_is_found_among_its_implementations_and_in_the_reports()
    {
        OnBarWorkspace((root, source, symbols) =>
        {
            // Single also checks that the sample holds exactly one object of each name.
            int pricer = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Bar Pricer");
            int pricerInterface = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "IBar Pricer");
            // The relation is read both ways. ImplementedBy of the codeunit yields graph nodes,
            // here only the interface's symbolic node. InterfaceImplementations of the interface
            // yields symbol ids, here only the codeunit.
            Assert.Equal(ObjectGraphNode.NewSymbolic(pricerInterface), Assert.Single(symbols.ImplementedBy(pricer)));
            Assert.Equal(new[] { pricer }, symbols.InterfaceImplementations(pricerInterface).ToArray());

            var csv = Path.Combine(root, "dependencies.csv");
            IxdaRio.Reporting.Developer.ObjectDependenciesReport.SaveCsvFile(new IxdaRio.Reporting.Developer.ObjectDependenciesReport.CsvOptions(csv, source, symbols));
            // The dependency CSV is checked as raw text. The line must end with the codeunit and
            // interface columns, with one empty column after each object type.
            Assert.Contains(File.ReadAllLines(csv), l => l.EndsWith(",Codeunit,,Bar Pricer,Interface,,IBar Pricer"));
            // The categorized usages carry the same relation with dependency type Implements.
            Assert.Contains("Bar Pricer\tImplements\tInterface\tIBar Pricer",
                CategorizedUsages(root, symbols, "SourceObjectName", "DependencyType", "TargetObjectType", "TargetObjectName"));
        });
    }

    [Fact]
    public void The_metrics_workbook_and_the_categorized_usages_name_each_object_by_its_id()
    {
        OnBarWorkspace((root, source, symbols) =>
        {
            var xlsx = Path.Combine(root, "metrics.xlsx");
            SolutionMetricsReport.SaveExcelFile(new SolutionMetricsReport.Options(xlsx, symbols, new Progress<ProgressInfo>()));
            using (var book = new XLWorkbook(xlsx))
            {
                // Rows are keyed by object name. ToDictionary throws on a duplicate name, so the
                // sample's names must be distinct.
                var rows = book.Worksheet("Objects").RowsUsed().Skip(1).ToDictionary(r => r.Cell(SolutionMetricsReport.ObjectColumn.Name.Index).GetString());
                // Each tuple gives an object's expected id as text and the file its compilation
                // unit cell names. Path.GetFileName drops any folder, so the result doesn't depend
                // on where the temporary workspace lies.
                foreach (var (name, id, file) in new[] { ("Bar Colour", "50200", "BarColour.Enum.al"), ("Bar Item", "50201", "BarItem.Table.al"),
                             ("Bar Pricer", "50202", "BarPricer.Codeunit.al"), ("Bar Items", "50203", "BarItems.Query.al") })
                {
                    Assert.Equal(id, rows[name].Cell(SolutionMetricsReport.ObjectColumn.Id.Index).GetString());
                    Assert.Equal(file, Path.GetFileName(rows[name].Cell(SolutionMetricsReport.ObjectColumn.CompilationUnit.Index).GetString()));
                }
            }
            // Both ends are matched by id and name: the codeunit 50202 and the query 50203 each
            // use the table 50201.
            var usages = CategorizedUsages(root, symbols, "SourceObjectId", "SourceObjectName", "TargetObjectId", "TargetObjectName");
            Assert.Contains("50202\tBar Pricer\t50201\tBar Item", usages);
            Assert.Contains("50203\tBar Items\t50201\tBar Item", usages);
        });
    }
}
