/*
 * Loads small C/AL and AL sample workspaces and checks how names resolve: member calls, data item
 * names, table relations, and field and enum value usages. The C/AL tests use a lazily built
 * workspace provider with the find callees tool, and the dump command of PrismCmd run in-process.
 * The AL tests write or copy their sources into a temporary workspace and load it with
 * XDG_DATA_HOME pointed inside that folder. They then read the tab-separated name-resolution
 * report or run the usage search on each object. Each helper restores the environment variable or
 * console writers and deletes its folder in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;
using IxdaRio.Reporting;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.PrismCmd;
using Vallavan.Semantics;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// Member calls through record and codeunit variables (C/AL through find_callees, AL through the name-resolution
/// report), table relations in the C/AL index, the member counts of the dump and AL field and enum value usages (Data/AlFieldUsages).
/// </summary>
[Collection("Console")]
public class MemberCallResolutionTests
{
    /// <summary>
    /// Resolved against the test assembly's base directory; internal so other test classes can use
    /// the same folder.
    /// </summary>
    internal static readonly string CalMemberCalls = Path.Combine(AppContext.BaseDirectory, "Data", "CalMemberCalls");

    /// <summary>
    /// Lazy, so the provider is built once, on the first Callees call, and every test of the class
    /// shares it.
    /// </summary>
    static readonly Lazy<McpWorkspaceProvider> Workspace = new(() => CalParseFailureAndFieldReferenceTests.Provider(CalMemberCalls));

    /// <summary>
    /// Runs find callees on the declaration at the prism: path. It flattens the result into (callee
    /// object, callee declaration, calling line) triples sorted by line text, so the expected
    /// arrays match whatever order the tool returns.
    /// </summary>
    static (string, string, string)[] Callees(string path)
    {
        // .Result blocks until the tool's task completes.
        var result = new FindCalleesTool(Workspace.Value).FindCalleesAsync(new FindCalleesMcpData.Request(path, null, null, null, null, null, null), CancellationToken.None).Result;
        // A failure result fails the test with the tool's own error text, instead of an invalid
        // cast on the next step.
        var data = result is McpData.Result<FindCalleesMcpData.FindCalleesResult>.Success s ? s.data
            : throw new Xunit.Sdk.XunitException(((McpData.Result<FindCalleesMcpData.FindCalleesResult>.Failure)result).error);
        return data.Objects.SelectMany(o => o.Declarations.SelectMany(d => d.Results.Select(r => (o.ObjectName, d.Name, r.LineText)))).OrderBy(x => x.LineText).ToArray();
    }

    [Fact]
    public void Find_callees_resolves_a_call_through_a_codeunit_or_record_variable_to_that_object_and_a_plain_call_to_the_local_procedure()
    {
        // Check calls three procedures named PriceWithTax: through the codeunit variable, through
        // the record variable, and plainly. Each must land in a different object, and the plain
        // call in Probe Check itself.
        Assert.Equal(new[]
        {
            ("Probe Pricing", "PriceWithTax", "Total := Pricing.PriceWithTax(Item);"),
            ("Probe Item", "PriceWithTax", "Total := Total + Item.PriceWithTax(10);"),
            ("Probe Check", "PriceWithTax", "Total := Total + PriceWithTax(5);"),
        }.OrderBy(x => x.Item3), Callees("prism:codeunit/Probe%20Check/procedure/Check"));
        // With no local procedure of that name, the record's call is still found, in the table; a codeunit
        // variable's RUN is the codeunit's OnRun.
        Assert.Equal(new[] { ("Probe Item", "PriceWithTax", "EXIT(Item.PriceWithTax(25));"), ("Probe Pricing", "OnRun", "Pricing.RUN;") },
            Callees("prism:codeunit/Probe%20Other/procedure/Other"));
    }

    /// <summary>
    /// Dumps the C/AL folder with PrismCmd in-process; gives the object graph's edges and the member summary rows,
    /// objects named by their type and id (from objectInfo).
    /// </summary>
    static (JsonElement[] Edges, Dictionary<string, JsonElement> Summary) DumpStreams()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        // Standard output and error are swapped for string writers. This keeps the command's text
        // out of the test log and keeps the error text to explain a nonzero exit code.
        TextWriter oldOut = Console.Out, oldErr = Console.Error;
        var error = new StringWriter();
        Console.SetOut(new StringWriter());
        Console.SetError(error);
        try
        {
            // Runs the dump command with the same arguments the command line would take, logging
            // into the temporary folder. Any code other than 0 fails the test and shows what went
            // to standard error.
            var code = Program.main(new[] { "dump", CalMemberCalls, Path.Combine(root, "dump"), "--log-file", Path.Combine(root, "log.txt") });
            Assert.True(code == 0, error.ToString());
            // Reads one NDJSON stream of the dump, skips its first line, and parses each remaining
            // line as a JSON document of its own.
            JsonElement[] Rows(params string[] stream) =>
                File.ReadLines(Path.Combine([root, "dump", .. stream])).Skip(1).Select(l => JsonDocument.Parse(l).RootElement).ToArray();
            // Maps each object key to a readable name built from type and id, such as Table 50100,
            // so edges and summaries can be checked by that name.
            var names = Rows("symbolIndex", "objects", "objectInfo.ndjson")
                .ToDictionary(r => r.GetProperty("objectKey").GetString()!, r => r.GetProperty("objectType").GetString() + " " + r.GetProperty("objectId"));
            var edges = Rows("objectGraph", "edges.ndjson");
            // ToDictionary throws on a repeated name, so two summary rows for one object fail
            // here.
            var summary = Rows("symbolIndex", "objects", "objectMemberSummary.ndjson").ToDictionary(r => names[r.GetProperty("objectKey").GetString()!]);
            // Each edge is rebuilt as a small JSON element with three parts: the source named as
            // above, the dependency kind, and the target key as written. It is built by
            // serializing an anonymous object and parsing the text back.
            return (edges.Select(e => JsonDocument.Parse(JsonSerializer.Serialize(new
            {
                source = names[e.GetProperty("sourceObjectKey").GetString()!], kind = e.GetProperty("dependencyKind").GetString(), target = e.GetProperty("targetRefKey").GetString(),
            })).RootElement).ToArray(), summary);
        }
        finally
        {
            // Restored in finally, so a failing dump does not leave later tests writing into the
            // string writers.
            Console.SetOut(oldOut);
            Console.SetError(oldErr);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void The_dump_holds_the_table_relation_edge_and_counts_a_page_s_controls_and_actions_and_a_report_s_data_items()
    {
        var (edges, summary) = DumpStreams();
        // The table's relation to table 50101 must appear as an edge whose target key has the id
        // form id:50101.
        Assert.Contains(edges, e => e.GetProperty("source").GetString() == "Table 50100" && e.GetProperty("kind").GetString() == "TableRelationProperty"
            && e.GetProperty("target").GetString() == "id:50101");
        // The page's group and its two fields (the content area is no control) and its two actions (the container is none);
        // the report's data item and the one nested in it.
        Assert.Equal((3, 2), (summary["Page 50130"].GetProperty("pageControlCount").GetInt32(), summary["Page 50130"].GetProperty("actionCount").GetInt32()));
        // The report's count takes in the nested data item, making two.
        Assert.Equal(2, summary["Report 50131"].GetProperty("dataItemCount").GetInt32());
    }

    /// <summary>
    /// Module id written into app.json for the generated AL workspace.
    /// </summary>
    const string SalesId = "11111111-2222-3333-4444-555555555555";

    [Fact]
    public void The_name_resolution_report_of_an_AL_workspace_resolves_member_calls_to_the_other_objects()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        // Each AL test works in its own temporary root, and XDG_DATA_HOME points under it so that
        // data the loader stores there is deleted with the folder. The old value, even null, is
        // put back in finally.
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            // The app.json gives the module its id, name and an id range from 50100 to 50199. That
            // range covers the three objects below: 50100, 50120 and 50121.
            File.WriteAllText(Path.Combine(ws, "app.json"), $$"""
                { "id": "{{SalesId}}", "name": "Sales", "publisher": "Acme", "version": "1.0.0.0", "idRanges": [ { "from": 50100, "to": 50199 } ] }
                """);
            // The table's PriceWithTax takes a Decimal rate, like Probe Check's local procedure of
            // the same name, so the call's name and argument alone cannot tell those calls apart.
            File.WriteAllText(Path.Combine(ws, "Item.Table.al"), """
                table 50100 "Probe Item"
                {
                    fields
                    {
                        field(1; "No."; Code[20]) { }
                        field(2; Price; Decimal) { }
                    }
                    procedure PriceWithTax(Rate: Decimal): Decimal
                    begin
                        exit(Price * (1 + Rate / 100));
                    end;
                }
                """);
            // This codeunit's PriceWithTax takes the record by var instead of a rate.
            File.WriteAllText(Path.Combine(ws, "Pricing.Codeunit.al"), """
                codeunit 50121 "Probe Pricing"
                {
                    procedure PriceWithTax(var Item: Record "Probe Item"): Decimal
                    begin
                        exit(Item.Price);
                    end;
                }
                """);
            // Check holds the same three calls as the C/AL probe in one expression: through a
            // codeunit variable, through a record variable, and to its local PriceWithTax.
            File.WriteAllText(Path.Combine(ws, "Check.Codeunit.al"), """
                codeunit 50120 "Probe Check"
                {
                    procedure Check(): Decimal
                    var
                        Pricing: Codeunit "Probe Pricing";
                        Item: Record "Probe Item";
                    begin
                        exit(Pricing.PriceWithTax(Item) + Item.PriceWithTax(10) + PriceWithTax(5));
                    end;

                    local procedure PriceWithTax(Rate: Decimal): Decimal
                    begin
                        exit(Rate);
                    end;
                }
                """);
            // The load waits at most 120 seconds, and the loaded workspace is disposed when the
            // try block ends.
            using var loaded = FSharpAsync.RunSynchronously(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None), 120_000, null);
            var symbols = loaded.SymbolIndex;
            var csv = Path.Combine(root, "names.csv");
            // Accepts every declaration, so the report covers the whole workspace.
            var all = FSharpFunc<SemanticAnalysis.DeclarationReference, bool>.FromConverter(_ => true);
            // The writer is disposed before the file is read back, so the CSV is flushed and
            // closed. The report body runs with a 60 second timeout.
            using (var writer = new CsvWriter(new StreamWriter(csv), new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = "\t" }))
                FSharpAsync.RunSynchronously(DeveloperReportsTests.Body(new NameResolutionReport.Options(symbols, all, new CsvNameResolutionWriter(writer, symbols),
                    new PrismReportHeader(DateTimeOffset.Now, "ws", "test"), ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null), new Progress<ProgressInfo>())), 60_000, null);
            using var reader = new CsvReader(new StreamReader(csv), new CsvConfiguration(CultureInfo.InvariantCulture) { Delimiter = "\t" });
            // The first Read then ReadHeader consumes the header row, after which GetField can
            // work by column name.
            reader.Read();
            reader.ReadHeader();
            var rows = new System.Collections.Generic.List<(string, string, string)>();
            while (reader.Read())
            {
                // Keeps only Probe Check's rows whose name is PriceWithTax, which are the three
                // calls.
                if (reader.GetField("SourceObjectName") == "Probe Check" && reader.GetField("SourceId") == "PriceWithTax")
                    rows.Add((reader.GetField("SourceId")!, reader.GetField("TargetObjectName")!, reader.GetField("TargetDeclRefType")!));
            }
            // The local call has an empty target object name, while the two member calls name the
            // table and the codeunit. Sorting by name and then by target puts the empty one first.
            Assert.Equal(new[]
            {
                ("PriceWithTax", "", "ProcedureDeclarationReference"),
                ("PriceWithTax", "Probe Item", "ProcedureDeclarationReference"),
                ("PriceWithTax", "Probe Pricing", "ProcedureDeclarationReference"),
            }, rows.OrderBy(r => r.Item1).ThenBy(r => r.Item2));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    /// <summary>The name-resolution report of the AL workspace in Data/(folder), each row as (object, name, declaration kind).</summary>
    static (string, string, string)[] ResolvedNames(string folder)
    {
        // Same temporary workspace and XDG_DATA_HOME handling as the test above, but the files are
        // copied from a data folder instead of written inline.
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", folder)))
                File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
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
            var rows = new List<(string, string, string)>();
            while (reader.Read())
                rows.Add((reader.GetField("SourceObjectName")!, reader.GetField("SourceId")!, reader.GetField("TargetDeclRefType")!));
            return rows.ToArray();
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// The Counter global of both objects must resolve to a variable. Order sorts the tuples, so
    /// the report's row order does not matter.
    /// </summary>
    [Fact]
    public void The_name_resolution_report_finds_a_report_s_or_xmlport_s_global_in_its_data_item_code() =>
        Assert.Equal(new[] { ("Deck Export", "Counter", "VariableDeclarationReference"), ("Deck List", "Counter", "VariableDeclarationReference") },
            ResolvedNames("AlDataItems").Where(r => r.Item2 == "Counter").Order());

    [Fact]
    public void The_name_resolution_report_resolves_a_data_item_s_name_to_the_record_of_its_table() =>
        // Item is the report's data item and the XMLport's table element; No. named through it is the table's field.
        Assert.Equal(new[]
        {
            ("Deck Export", "Item", "VariableDeclarationReference"), ("Deck Export", "No.", "FieldDeclarationReference"),
            ("Deck List", "Item", "VariableDeclarationReference"), ("Deck List", "No.", "FieldDeclarationReference"),
        }, ResolvedNames("AlDataItems").Where(r => r.Item2 is "Item" or "No.").Order());

    /// <summary>
    /// Loads Data/AlFieldUsages and runs the test with its index and, as the desktop's usage search runs it, a declaration's
    /// usages in every object, each as (object, line text; empty for a use with no position, as an object's extends).
    /// </summary>
    static void WithAlFieldUsages(Action<WorkspaceSymbolIndex, Func<SemanticAnalysis.DeclarationReference, (string, string)[]>> test)
    {
        // Same temporary root and XDG_DATA_HOME handling as the name-resolution helpers.
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "AlFieldUsages")))
                File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
            using var loaded = FSharpAsync.RunSynchronously(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None), 120_000, null);
            var symbols = loaded.SymbolIndex;
            (string, string)[] UsesOf(SemanticAnalysis.DeclarationReference target)
            {
                // For each object in the index, parses it and runs the usage search for the
                // target. Results from all objects are merged and sorted, and an object with no
                // use adds nothing.
                return symbols.ObjectSymbols.SelectMany(s =>
                {
                    var source = symbols.QualifiedObjectReference(s);
                    var parsed = FSharpAsync.RunSynchronously(symbols.Workspace.FindOrParseObjectAsync(source, symbols.ObjectLookupAction(source)), null, null).Item;
                    // Finds the object's source file by the text between its first two double
                    // quotes, which in these files is the object's name. Single fails if two files
                    // share a name or none matches.
                    var text = Directory.GetFiles(ws, "*.al").Select(File.ReadAllText).Single(t => t.Split('"')[1] == symbols.Name(s));
                    // A link's key is the character offset of the use. Counting the newlines
                    // before it gives the line index, so an offset after two newlines selects the
                    // third line, trimmed. A null key, a use with no position, gives empty text.
                    return FindUsages.FindUsagesList(new FindUsages.FindUsageOptions(default, DeclarationSearch.NewSingle(target), parsed, s, source.Module, symbols))
                        .Select(link => (symbols.Name(s), link.Key == null ? "" : text.Split('\n')[text[..link.Key.Value].Count(c => c == '\n')].Trim()));
                }).Order().ToArray();
            }
            // The search closure runs inside the try block, while the loaded workspace and its
            // folder still exist.
            test(symbols, UsesOf);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void Usage_search_in_an_AL_workspace_finds_a_field_in_a_report_data_item_a_calc_formula_s_where_and_table_and_page_extensions_code_and_an_enum_value() =>
        WithAlFieldUsages((symbols, UsesOf) =>
        {
            // Single requires exactly one object with this name.
            var item = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Probe Item");
            (string, string)[] Uses(string field) => UsesOf(SemanticAnalysis.DeclarationReference.NewExternalReference(symbols.QualifiedObjectReference(item), SemanticAnalysis.DeclarationReference.NewFieldDeclarationReference(
                Vallavan.Index.IndexExtensions.FieldToTypedIdentifier(symbols.SearchField(symbols.QualifiedObjectReference(item).Module, item, field).Value))));
            // The report's data item link and the formula's WHERE name Probe Item's No.; the report's column and the extensions' code its Price.
            const string formula = "CalcFormula = sum(\"Probe Item\".Price where(\"No.\" = field(\"Item No.\")));";
            // No. is used by the report's data item link and by the WHERE of Probe Shelf's
            // formula.
            Assert.Equal(new[] { ("Probe Price List", "DataItemLink = \"No.\" = field(\"Item No.\");"), ("Probe Shelf", formula) }, Uses("No."));
            Assert.Equal(new[] { ("Probe Item Card Ext", "if Price = 0 then"), ("Probe Item Ext", "exit(Price = 0);"), ("Probe Price List", "column(Price; Price) { }"), ("Probe Shelf", formula) }, Uses("Price"));
            // An enum value, named through a field of the enum type or through the enum itself.
            var colour = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Probe Colour");
            (string, string)[] ValueUses(string value) => UsesOf(SemanticAnalysis.DeclarationReference.NewExternalReference(symbols.QualifiedObjectReference(colour),
                SemanticAnalysis.DeclarationReference.NewEnumValueDeclarationReference(symbols.SearchEnumValue(symbols.QualifiedObjectReference(colour).Module, colour, value).Value.Identifier)));
            Assert.Equal(new[] { ("Probe Item Ext", "exit(Item.Colour = Item.Colour::Red);") }, ValueUses("Red"));
            Assert.Equal(new[] { ("Probe Item Card Ext", "if Colour = \"Probe Colour\"::Blue then") }, ValueUses("Blue"));
            // The index records the formula as Probe Shelf's use of its table, Probe Item (not of a table named Price).
            Assert.Contains(symbols.ObjectGraph.UsagesAsSymbols(ObjectGraphNode.NewSymbolic(item), FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.CalcFormulaProperty)), s => symbols.Name(s) == "Probe Shelf");
        });

    [Fact]
    public void Usage_search_of_an_AL_table_finds_the_calc_formula_that_names_it_with_a_field() =>
        WithAlFieldUsages((symbols, UsesOf) =>
        {
            var item = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Probe Item");
            // Probe Shelf names Probe Item only in its Price's formula (a property link, with no position of its own).
            Assert.Contains(("Probe Shelf", ""), UsesOf(SemanticAnalysis.DeclarationReference.NewObjectReference(symbols.QualifiedObjectReference(item))));
        });

    [Fact]
    public void Usage_search_from_a_table_extension_s_field_or_an_enum_extension_s_value_finds_their_uses_made_through_the_base_object() =>
        WithAlFieldUsages((symbols, UsesOf) =>
        {
            // Declared in the extension, as the extension's field or value row in the Objects page gives it.
            SemanticAnalysis.DeclarationReference In(string objectName, Func<Guid, int, SemanticAnalysis.DeclarationReference> member)
            {
                // Looks the object up by name and builds a reference to a member declared in it;
                // the object's module and symbol are passed to the member lookup.
                var s = symbols.ObjectSymbols.Single(o => symbols.Name(o) == objectName);
                return SemanticAnalysis.DeclarationReference.NewExternalReference(symbols.QualifiedObjectReference(s), member(symbols.QualifiedObjectReference(s).Module, s));
            }
            // The extension's field is found in the extension's own code and in Probe Shelver's
            // assignment through a record of the base table.
            Assert.Equal(new[] { ("Probe Item Ext", "exit(\"Shelf Code\" <> '');"), ("Probe Shelver", "Item.\"Shelf Code\" := ShelfCode;") }, UsesOf(In("Probe Item Ext",
                (m, s) => SemanticAnalysis.DeclarationReference.NewFieldDeclarationReference(Vallavan.Index.IndexExtensions.FieldToTypedIdentifier(symbols.SearchField(m, s, "Shelf Code").Value)))));
            Assert.Equal(new[] { ("Probe Shelver", "exit(\"Probe Colour\"::Green);") }, UsesOf(In("Probe Colour Ext",
                (m, s) => SemanticAnalysis.DeclarationReference.NewEnumValueDeclarationReference(symbols.SearchEnumValue(m, s, "Green").Value.Identifier))));
        });

    [Fact]
    public void Usage_search_of_an_AL_enum_finds_its_name_left_of_a_scope_operator() =>
        WithAlFieldUsages((symbols, UsesOf) =>
        {
            // Entries with empty text are uses with no position. Probe Shelver appears both with
            // empty text and at its scoped use of Green.
            var colour = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Probe Colour");
            // Item.Colour::Red names the enum only through the field's type: not a use of the enum's name.
            Assert.Equal(new[] { ("Probe Colour Ext", ""), ("Probe Item", ""), ("Probe Item Card Ext", "if Colour = \"Probe Colour\"::Blue then"), ("Probe Shelver", ""), ("Probe Shelver", "exit(\"Probe Colour\"::Green);") },
                UsesOf(SemanticAnalysis.DeclarationReference.NewObjectReference(symbols.QualifiedObjectReference(colour))));
        });
}
