using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.PrismCmd;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Resources;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

/// <summary>A C/AL object that fails to parse is counted by the diagnostics; a table field's usages through a record variable are found.</summary>
public class CalParseFailureAndFieldReferenceTests
{
    /// <summary>The test workspace with the codeunit's procedure header broken, loaded as the program loads it.</summary>
    static McpWorkspaceProvider BrokenWorkspace()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        foreach (var dir in Directory.GetDirectories(ObjectStoreTests.CalWorkspace))
        {
            Directory.CreateDirectory(Path.Combine(root, Path.GetFileName(dir)));
            foreach (var f in Directory.GetFiles(dir)) File.Copy(f, Path.Combine(root, Path.GetFileName(dir), Path.GetFileName(f)));
        }
        var codeunit = Path.Combine(root, "codeunit", "50001.txt");
        File.WriteAllText(codeunit, File.ReadAllText(codeunit).Replace("PROCEDURE Rounded@2(Value@1000 : Decimal)", "PROCEDURE Rounded@2(Value@1000 : )"));
        var provider = Provider(root);
        Directory.Delete(root, true);
        return provider;
    }

    /// <summary>The program's path: HeadlessLoader loads the store, the provider's initial load puts the snapshot in place.</summary>
    internal static McpWorkspaceProvider Provider(string root)
    {
        var provider = new McpWorkspaceProvider();
        provider.RunInitialLoadAsync(FuncConvert.FromFunc<Unit, Task<Unit>>(async _ =>
        {
            var store = await HeadlessLoader.loadAsync(HeadlessLoader.LoadSettings.Default, root).Invoke(CancellationToken.None);
            provider.UpdateSnapshot(new WorkspaceSnapshot(store.UnderlyingIndex, FSharpOption<ObjectIndexStore>.Some(store)));
            return null;
        })).GetAwaiter().GetResult();
        return provider;
    }

    [Fact]
    public void The_diagnostics_summary_and_errors_count_an_object_that_failed_to_parse()
    {
        var provider = BrokenWorkspace();
        var summary = JsonDocument.Parse(new DiagnosticsResource(provider).GetDiagnosticsSummary()).RootElement;
        Assert.Equal((1, 3, 2, true), (summary.GetProperty("errorCount").GetInt32(), summary.GetProperty("objectCount").GetInt32(),
            summary.GetProperty("parsedCount").GetInt32(), summary.GetProperty("hasDiagnosticIssues").GetBoolean()));

        var error = JsonDocument.Parse(new DiagnosticsDetailResource(provider).GetDiagnosticsDetail("errors")).RootElement.GetProperty("errors").EnumerateArray().Single();
        Assert.Equal(("codeunit", 50001, "Test Mgt."), (error.GetProperty("objectType").GetString(), error.GetProperty("objectId").GetInt32(), error.GetProperty("objectName").GetString()));
        Assert.NotEqual("", error.GetProperty("exceptionMessage").GetString());

        // find_symbols lists the object by its header name, without members; it is still no parsed object.
        var symbols = provider.Snapshot.Symbols;
        Assert.Equal(2, symbols.ParsedObjects.Count());
        var options = new SymbolsQuery.SymbolsQueryOptions(symbols, new Regex(".*"), FSharpList<SymbolKind>.Empty, null, FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>>.Empty, null);
        Assert.Equal(new[] { "Test Mgt." }, SymbolsQuery.run(options).Where(s => s.ObjectId?.Value == 50001).Select(s => s.Name));
    }

    [Fact]
    public void Find_references_of_a_table_field_finds_its_use_through_a_record_variable()
    {
        var references = new FindReferencesTool(Provider(ObjectStoreTests.CalWorkspace)).FindReferencesAsync(
            new FindReferencesMcpData.Request("prism:table/Test%20Customer/field/Balance", null, null, null, null, null, null, null, null, null), CancellationToken.None).Result;
        var user = Assert.Single(((McpData.Result<FindReferencesMcpData.FindReferencesResult>.Success)references).data.Objects);
        Assert.Equal("Test Mgt.", user.ObjectName);
        var site = Assert.Single(user.Declarations);
        Assert.Equal("AddBalance", site.Name);
        // Cust.Balance is read and assigned on the one line; the Rounded call and the other fields are no usages.
        Assert.All(site.Results, r => Assert.Equal((17, "Cust.Balance := Rounded(Cust.Balance + Amount);"), (r.LineNo.Value, r.LineText)));
        Assert.NotEmpty(site.Results);
    }
}
