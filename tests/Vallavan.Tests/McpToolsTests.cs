/*
 * Exercises the workspace's MCP tools against the C/AL test workspace. Two tests use a real client
 * and server joined by in-memory pipes, and the rest call each tool class directly. Every test
 * that reads Workspace.Value shares one provider, loaded lazily through HeadlessLoader, so all of
 * them see the same snapshot of the table, codeunit and page. Ok unwraps each tool's Result and
 * turns a Failure into a test failure. Member paths are built by appending "/kind/name" to the
 * percent-encoded object URIs in Table, Codeunit and Page.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipelines;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Client;
using ModelContextProtocol.Protocol;
using Vallavan.License;
using Vallavan.PrismCmd;
using Vallavan.Services.ModelContextProtocol;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Xunit;

namespace Vallavan.Tests;

public class McpToolsTests
{
    /// <summary>
    /// Lazy makes the factory run once per process however many tests read it. The load is forced
    /// synchronously by blocking on RunInitialLoadAsync, so the first test to touch Workspace pays
    /// for it.
    /// </summary>
    static readonly Lazy<McpWorkspaceProvider> Workspace = new(() =>
    {
        // The program's path: HeadlessLoader loads the store, the provider's initial load puts the snapshot in place.
        var provider = new McpWorkspaceProvider();
        // UpdateSnapshot runs inside the load callback, so the provider already holds the snapshot
        // when the lazy value is handed out.
        provider.RunInitialLoadAsync(FuncConvert.FromFunc<Unit, Task<Unit>>(async _ =>
        {
            var store = await HeadlessLoader.loadAsync(HeadlessLoader.LoadSettings.Default, ObjectStoreTests.CalWorkspace).Invoke(CancellationToken.None);
            // The snapshot gets both the store's underlying index and the store itself as Some, so
            // tools can use either.
            provider.UpdateSnapshot(new WorkspaceSnapshot(store.UnderlyingIndex, FSharpOption<Vallavan.Index.ObjectIndexStore>.Some(store)));
            // The callback's result type is F# Unit, and null is how F# represents unit in .NET.
            return null;
        })).GetAwaiter().GetResult();
        return provider;
    });

    /// <summary>
    /// Success yields its data; a Failure becomes an XunitException whose message joins the error
    /// and, when errorDetails is not null, its value.
    /// </summary>
    internal static T Ok<T>(McpData.Result<T> r) =>
        r is McpData.Result<T>.Success s ? s.data : throw new Xunit.Sdk.XunitException(((McpData.Result<T>.Failure)r).error + " " + ((McpData.Result<T>.Failure)r).errorDetails?.Value);

    /// <summary>
    /// Each tool takes its arguments wrapped under a single "request" property; the
    /// reload_workspace test checks that shape in the input schema.
    /// </summary>
    static Dictionary<string, object> Args(object request) => new() { ["request"] = request };

    [Fact]
    public async Task Find_symbols_over_the_stream_transport_returns_the_workspace_objects_and_the_gate_refuses_a_gated_tool()
    {
        // The two pipes form a duplex link: the server reads what the client writes into toServer,
        // and the client reads what the server writes into toClient.
        var toServer = new Pipe();
        var toClient = new Pipe();
        // The licence profile is fixed to Community. Under it find_symbols runs and
        // find_references is refused, as the asserts below show.
        var lp = McpLicenseProvider.Live(FuncConvert.FromFunc<Unit, PrismApplicationProfile>(_ => PrismApplicationProfiles.Community));
        // The host must finish StartAsync before the client connects. It is stopped in finally and
        // disposed by using.
        using var host = McpHost.buildStreamServerWithServices(toServer.Reader.AsStream(), toClient.Writer.AsStream(), Workspace.Value, lp, _ => { });
        await host.StartAsync();
        try
        {
            await using var client = await McpClient.CreateAsync(new StreamClientTransport(toServer.Writer.AsStream(), toClient.Reader.AsStream()));
            var result = await client.CallToolAsync("find_symbols", Args(new { queryRegex = ".*", kinds = new[] { "table", "codeunit", "page" } }));
            // The serialized reply is the assert message, so a failing call shows everything the
            // server sent back.
            Assert.True(result.IsError != true, JsonSerializer.Serialize(result));
            var data = result.StructuredContent.Value.GetProperty("result").GetProperty("data");
            var names = data.GetProperty("results").EnumerateArray().Select(s => (s.GetProperty("objectId").GetInt32(), s.GetProperty("name").GetString())).ToList();
            // The order is checked as well as the content: ids 50000, 50001 and 50002 are the
            // table, codeunit and page.
            Assert.Equal(new[] { (50000, "Test Customer"), (50001, "Test Mgt."), (50002, "Test Customer Card") }, names);

            var refused = await client.CallToolAsync("find_references", Args(new { prismPathUri = "prism:Codeunit/Test Mgt./Procedure/Rounded" }));
            // The refusal is matched as text in the serialized reply rather than through IsError.
            Assert.Contains("not enabled by the active licence", JsonSerializer.Serialize(refused));
        }
        finally { await host.StopAsync(); }
    }

    [Fact]
    public async Task Reload_workspace_lists_its_optional_reason_in_its_input_schema()
    {
        var toServer = new Pipe();
        var toClient = new Pipe();
        var lp = McpLicenseProvider.Live(FuncConvert.FromFunc<Unit, PrismApplicationProfile>(_ => PrismApplicationProfiles.Community));
        using var host = McpHost.buildStreamServerWithServices(toServer.Reader.AsStream(), toClient.Writer.AsStream(), Workspace.Value, lp, _ => { });
        await host.StartAsync();
        try
        {
            await using var client = await McpClient.CreateAsync(new StreamClientTransport(toServer.Writer.AsStream(), toClient.Reader.AsStream()));
            var reload = (await client.ListToolsAsync()).Single(t => t.Name == "reload_workspace");
            var request = reload.ProtocolTool.InputSchema.GetProperty("properties").GetProperty("request");
            // Only "reason" may appear under request's properties.
            Assert.Equal(new[] { "reason" }, request.GetProperty("properties").EnumerateObject().Select(p => p.Name));
            // The schema has no top-level required list, so a caller may leave out the request
            // altogether.
            Assert.False(reload.ProtocolTool.InputSchema.TryGetProperty("required", out _));
        }
        finally { await host.StopAsync(); }
    }

    /// <summary>
    /// Spaces in object names are percent-encoded in these URIs.
    /// </summary>
    const string Table = "prism:table/Test%20Customer", Codeunit = "prism:codeunit/Test%20Mgt.", Page = "prism:page/Test%20Customer%20Card";
    static readonly CancellationToken None = CancellationToken.None;

    /// <summary>
    /// Only the path is set; the nine nulls leave every other option at its default. Result blocks
    /// because these tests are synchronous.
    /// </summary>
    static FindReferencesMcpData.FindReferencesResult References(string path) =>
        Ok(new FindReferencesTool(Workspace.Value).FindReferencesAsync(new FindReferencesMcpData.Request(path, null, null, null, null, null, null, null, null, null), None).Result);

    [Fact]
    public void Find_references_lists_the_call_site_of_a_procedure_and_the_objects_using_a_table()
    {
        var rounded = References(Codeunit + "/procedure/Rounded").Objects.Single();
        var site = rounded.Declarations.Single();
        Assert.Equal("AddBalance", site.Name);
        Assert.Equal(Codeunit + "/procedure/AddBalance", site.PrismPathUri.Value);
        var line = site.Results.Single();
        Assert.Equal((17, "Cust.Balance := Rounded(Cust.Balance + Amount);"), (line.LineNo.Value, line.LineText));

        // Ordering by name length fixes the order: "Test Mgt." has 9 characters and "Test Customer
        // Card" has 18.
        Assert.Equal(new[] { "Test Mgt.", "Test Customer Card" }, References(Table).Objects.Select(o => o.ObjectName).OrderBy(n => n.Length));
    }

    [Fact]
    public void Find_references_with_a_line_pattern_keeps_and_counts_only_the_matching_sites()
    {
        // The eighth argument is a line regex. Of the three references to field No., one line
        // starts with IF, so TotalCount is 1 while UnfilteredCount stays 3.
        var found = Ok(new FindReferencesTool(Workspace.Value).FindReferencesAsync(new FindReferencesMcpData.Request(Table + "/field/No.", null, null, null, null, null, null, FSharpOption<string>.Some("^IF"), null, null), None).Result);
        Assert.Equal((1, 3), (found.Pagination.TotalCount, found.UnfilteredCount.Value));
        Assert.Equal("OnInsert", found.Objects.Single().Declarations.Single().Name);
    }

    [Fact]
    public void Find_references_assignment_target_only_keeps_the_field_assigned_through_its_record()
    {
        var found = Ok(new FindReferencesTool(Workspace.Value).FindReferencesAsync(new FindReferencesMcpData.Request(Table + "/field/Balance", FSharpOption<bool>.Some(true), null, null, null, null, null, null, null, null), None).Result);
        var line = found.Objects.Single().Declarations.Single().Results.Single();
        Assert.Equal((17, "Cust.Balance := Rounded(Cust.Balance + Amount);"), (line.LineNo.Value, line.LineText));
    }

    [Fact]
    public void Find_symbols_gives_a_procedure_s_signature_with_its_parameters()
    {
        // The last argument asks for signatures. Parameters are joined by semicolons, and a return
        // type follows the closing parenthesis.
        var found = Ok(new FindSymbolsTool(Workspace.Value).FindSymbolsAsync(new SymbolMcpData.Request("^AddBalance$|^Rounded$", null, null, null, null, null, null, null, null, FSharpOption<bool>.Some(true)), None).Result);
        Assert.Equal(new[] { "(CustNo : Code[20];Amount : Decimal)", "(Value : Decimal) : Decimal" }, found.Results.Select(s => s.Signature.Value));
    }

    [Fact]
    public void Find_symbols_event_role_selects_the_c_al_publisher_and_subscriber_procedures()
    {
        // This test uses the separate CalEvents workspace, loaded through another test class's
        // helper, rather than the shared one.
        var events = CalParseFailureAndFieldReferenceTests.Provider(System.IO.Path.Combine(AppContext.BaseDirectory, "Data", "CalEvents"));
        // The eighth argument sets the event role. Because ".*" lets every name through, the role
        // alone decides what is kept.
        string[] Named(McpData.McpEventRole role) =>
            Ok(new FindSymbolsTool(events).FindSymbolsAsync(new SymbolMcpData.Request(".*", null, null, null, null, null, null, FSharpOption<McpData.McpEventRole>.Some(role), null, null), None).Result).Results.Select(s => s.Name).ToArray();
        Assert.Equal(new[] { "OnAfterPost" }, Named(McpData.McpEventRole.Publisher));
        Assert.Equal(new[] { "HandleAfterPost" }, Named(McpData.McpEventRole.Subscriber));
    }

    [Fact]
    public void Find_callees_follows_a_trigger_to_the_procedure_it_calls_and_on_to_the_next()
    {
        // The sixth argument is the call depth.
        FindCalleesMcpData.FindCalleesResult Callees(string path, int depth) =>
            Ok(new FindCalleesTool(Workspace.Value).FindCalleesAsync(new FindCalleesMcpData.Request(path, null, null, null, null, FSharpOption<int>.Some(depth), null), None).Result);
        // At depth 1 only OnRun's direct callee is listed.
        Assert.Equal(new[] { "AddBalance" }, Callees(Codeunit + "/trigger/OnRun", 1).Objects.SelectMany(o => o.Declarations).Select(d => d.Name));
        var deep = Callees(Codeunit + "/trigger/OnRun", 2);
        // Depth 2 goes one step further, from AddBalance to Rounded, which gives 2 reachable
        // procedures.
        Assert.Equal(2, deep.Reachability.Value.ReachableCount);
        Assert.Equal(new[] { "AddBalance", "Rounded" }, deep.Objects.SelectMany(o => o.Declarations).Select(d => d.Name).OrderBy(n => n));
    }

    [Fact]
    public void Find_callees_lists_the_system_functions_called_only_when_asked_and_counts_each_as_reachable()
    {
        // The third argument decides whether system functions are included.
        FindCalleesMcpData.FindCalleesResult Callees(string path, bool system, int depth) =>
            Ok(new FindCalleesTool(Workspace.Value).FindCalleesAsync(new FindCalleesMcpData.Request(path, null, FSharpOption<bool>.Some(system), null, null, FSharpOption<int>.Some(depth), null), None).Result);
        Assert.Equal(new[] { "Rounded" }, Callees(Codeunit + "/procedure/AddBalance", false, 1).Objects.SelectMany(o => o.Declarations).Select(d => d.Name));
        // With system functions on, the system calls Get and Modify appear alongside Rounded.
        Assert.Equal(new[] { "Get", "Rounded", "Modify" }, Callees(Codeunit + "/procedure/AddBalance", true, 1).Objects.SelectMany(o => o.Declarations).Select(d => d.Name));
        // AddBalance, GET, Rounded, MODIFY and ROUND.
        Assert.Equal(5, Callees(Codeunit + "/trigger/OnRun", true, 3).Reachability.Value.ReachableCount);
    }

    [Fact]
    public void Object_dependencies_and_dependency_paths_run_from_the_codeunit_and_page_to_the_table()
    {
        // Direction Out gives the objects the path uses, and In gives the objects that use it.
        ObjectDependencyMcpData.FindObjectDependenciesResult Dependencies(string path, McpData.McpDirection direction) =>
            Ok(new FindObjectDependenciesTool(Workspace.Value).FindObjectDependenciesAsync(new ObjectDependencyMcpData.Request(path, FSharpOption<McpData.McpDirection>.Some(direction), null, null, null), None).Result);
        Assert.Equal(new[] { "Test Customer" }, Dependencies(Codeunit, McpData.McpDirection.Out).Dependencies.Select(d => d.ObjectName));
        Assert.Equal(new[] { "Test Customer Card", "Test Mgt." }, Dependencies(Table, McpData.McpDirection.In).Dependencies.Select(d => d.ObjectName).OrderBy(n => n));

        DependencyPathMcpData.FindDependencyPathsResult Paths(string from, string to) =>
            Ok(new FindDependencyPathsTool(Workspace.Value).FindDependencyPathsAsync(new DependencyPathMcpData.Request(from, to, null, null, null, null, null), None).Result);
        // The page reaches the table through one direct edge.
        var path = Paths(Page, Table).Paths.Single().Edges.Single();
        Assert.Equal(("Test Customer Card", "Test Customer"), (path.From.ObjectName, path.To.ObjectName));
        // No path leads from the table to the codeunit, because edges run from the user to the
        // used object.
        Assert.Empty(Paths(Table, Codeunit).Paths);
    }

    [Fact]
    public void Get_source_code_returns_the_whole_item_of_a_c_al_field_and_key()
    {
        // For a C/AL field or key, the source is the whole brace-delimited entry exactly as
        // written, spacing included.
        string Source(string path) => Ok(new GetSourceCodeTool(Workspace.Value).GetSourceCodeAsync(new GetSourceCodeMcpData.Request(path, null, null, null), None).Result).Source;
        Assert.Equal("{ 3   ;   ;Balance             ;Decimal        }", Source(Table + "/field/Balance"));
        Assert.Equal("{    ;No.                                     ;Clustered=Yes }", Source(Table + "/key/Key1"));
    }

    [Fact]
    public void Both_workspace_info_comparers_rank_infos_that_differ_only_in_object_count()
    {
        // The comparers are non-public in another assembly, so they are found by type name through
        // reflection. The ! dereference fails the test if the name no longer resolves.
        var comparers = typeof(Vallavan.Services.ModelContextProtocol.Resources.WorkspaceInfo).Assembly.GetType("ReloadWorkspaceTasks.WorkspaceInfoComparers")!;
        int Compare(string name, params object[] args) => (int)comparers.GetMethod(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)!.Invoke(null, args)!;
        // The two infos differ only in their second constructor argument, 10 against 11, and both
        // comparers must rank a before b.
        var a = new Vallavan.Services.ModelContextProtocol.Resources.WorkspaceInfo(null, 10, 8, 2, new DateTime(2026, 1, 1), null);
        var b = new Vallavan.Services.ModelContextProtocol.Resources.WorkspaceInfo(null, 11, 8, 2, new DateTime(2026, 1, 1), null);
        Assert.Equal(-1, Compare("CompareWorkspaceInfoWithComparer", LanguagePrimitives.GenericComparer, a, b, null));
        Assert.Equal(-1, Compare("CompareWorkspaceInfo", a, b, 0, null));
    }

    [Fact]
    public void Get_source_code_returns_a_procedure_and_check_object_source_reports_a_broken_object()
    {
        // The procedure's source holds only Rounded's body and not the neighbouring AddBalance.
        var source = Ok(new GetSourceCodeTool(Workspace.Value).GetSourceCodeAsync(new GetSourceCodeMcpData.Request(Codeunit + "/procedure/Rounded", null, null, null), None).Result);
        Assert.Contains("EXIT(ROUND(Value,0.01));", source.Source);
        Assert.DoesNotContain("AddBalance", source.Source);

        // CheckObjectSourceTool needs no workspace and checks the given text on its own.
        CheckObjectSourceMcpData.CheckObjectSourceResult Check(string text) =>
            Ok(new CheckObjectSourceTool().CheckObjectSourceAsync(new CheckObjectSourceMcpData.Request(text), None).Result);
        var text = System.IO.File.ReadAllText(System.IO.Path.Combine(ObjectStoreTests.CalWorkspace, "codeunit", "50001.txt"));
        Assert.True(Check(text).Valid);
        // Replacing "MODIFY;" with "MODIFY(;" leaves an unclosed parenthesis that yields exactly
        // one diagnostic.
        var broken = Check(text.Replace("Cust.MODIFY;", "Cust.MODIFY(;"));
        Assert.False(broken.Valid);
        Assert.Single(broken.Diagnostics);
    }
}
