using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CsvHelper;
using CsvHelper.Configuration;
using IxdaRio.Reporting;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// Built-in methods (the catalog embedded with 021) through the name-resolution report: a record's Get/Insert and
/// Commit and a codeunit's Run, in AL's mixed case and in C/AL's upper case (a bare `COMMIT;` as well as `Commit()`).
/// </summary>
[Collection("Console")]
public class BuiltInMethodResolutionTests
{
    [Fact]
    public void The_name_resolution_report_resolves_a_record_s_Get_and_Insert_and_Commit_to_built_in_methods_in_either_case()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            File.WriteAllText(Path.Combine(ws, "app.json"), """
                { "id": "11111111-2222-3333-4444-666666666666", "name": "Stock", "publisher": "Acme", "version": "1.0.0.0", "idRanges": [ { "from": 50100, "to": 50199 } ] }
                """);
            File.WriteAllText(Path.Combine(ws, "Item.Table.al"), """
                table 50100 "Probe Item"
                {
                    fields
                    {
                        field(1; "No."; Code[20]) { }
                    }
                }
                """);
            File.WriteAllText(Path.Combine(ws, "Post.Codeunit.al"), """
                codeunit 50120 "Probe Post"
                {
                    procedure Post()
                    var
                        Item: Record "Probe Item";
                    begin
                        if not Item.Get('I1') then
                            Item.Insert(true);
                        Commit();
                        Codeunit.Run(Codeunit::"Probe Post");
                    end;

                    procedure POSTUPPER()
                    var
                        Item: Record "Probe Item";
                    begin
                        IF NOT Item.GET('I1') THEN
                            Item.INSERT(TRUE);
                        COMMIT;
                        CODEUNIT.RUN(50120);
                    end;
                }
                """);
            using var loaded = FSharpAsync.RunSynchronously(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None), 120_000, null);
            var symbols = loaded.SymbolIndex;
            var csv = Path.Combine(root, "names.csv");
            var all = FSharpFunc<SemanticAnalysis.DeclarationReference, bool>.FromConverter(_ => true);
            using (var writer = new CsvWriter(new StreamWriter(csv), new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = "\t" }))
                FSharpAsync.RunSynchronously(DeveloperReportsTests.Body(new NameResolutionReport.Options(symbols, all, new CsvNameResolutionWriter(writer, symbols),
                    new PrismReportHeader(DateTimeOffset.Now, "ws", "test"), ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null), new Progress<ProgressInfo>())), 60_000, null);
            using var reader = new CsvReader(new StreamReader(csv), new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = "\t" });
            reader.Read();
            reader.ReadHeader();
            var rows = new System.Collections.Generic.List<(string, string)>();
            while (reader.Read())
            {
                if (reader.GetField("SourceObjectName") == "Probe Post")
                    rows.Add((reader.GetField("SourceId")!, reader.GetField("TargetDeclRefType")!));
            }
            foreach (var name in new[] { "Get", "GET", "Insert", "INSERT", "Commit", "COMMIT", "Run", "RUN" })
                Assert.True(rows.Contains((name, "BuiltInFunctionDeclarationReference")), name + ": " + string.Join("; ", rows));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }
}
