/*
 * Writes small AL workspaces into temporary directories and loads them through the workspace
 * helpers. The tests check module and package discovery, the symbol files in the package cache,
 * the object graph, the symbol index, and how a module event subscription is released. Most tests
 * point the process-wide XDG_DATA_HOME at a folder under their temp root. In finally they restore
 * the old value and delete the root, so nothing a load writes outlives the test.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// xUnit runs the tests of one collection one after another. These tests change the process-wide
/// XDG_DATA_HOME, so they must not overlap with others in the Console collection.
/// </summary>
[Collection("Console")]
public class AlWorkspaceTests
{
    /// <summary>
    /// SalesId is the workspace module's app id and BaseId the id of its dependency and package.
    /// Both appear in the expected FormatQuoted strings.
    /// </summary>
    const string SalesId = "11111111-2222-3333-4444-555555555555", BaseId = "66666666-7777-8888-9999-000000000000";

    /// <summary>An AL workspace: app.json, two .al files and a package (header, then a zip) in .alpackages.</summary>
    internal static string MakeWorkspace(string root)
    {
        // Files are created under root/ws, and its full path is returned; callers pass a fresh
        // temp root.
        var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
        // The dependency names Base with the same id, publisher and version as the package
        // manifest below, which discovery matches against the .alpackages file.
        File.WriteAllText(Path.Combine(ws, "app.json"), $$"""
            { "id": "{{SalesId}}", "name": "Sales", "publisher": "Acme", "version": "1.0.0.0",
              "idRanges": [ { "from": 50100, "to": 50199 } ],
              "dependencies": [ { "id": "{{BaseId}}", "name": "Base", "publisher": "Acme", "version": "1.0.0.0" } ] }
            """);
        // The Item field relates to "Base Item", a table defined only in the package. The object
        // graph test depends on this link.
        File.WriteAllText(Path.Combine(ws, "Customer.Table.al"), """
            table 50100 "Test Customer"
            {
                fields
                {
                    field(1; "No."; Code[20]) { }
                    field(2; Item; Code[20]) { TableRelation = "Base Item"; }
                }
            }
            """);
        File.WriteAllText(Path.Combine(ws, "Mgt.Codeunit.al"), """
            codeunit 50101 "Test Mgt."
            {
                procedure Check(var Customer: Record "Test Customer"): Boolean
                begin
                    exit(Customer."No." <> '');
                end;
            }
            """);
        var packages = Directory.CreateDirectory(Path.Combine(ws, ".alpackages")).FullName;
        var body = new MemoryStream();
        // The third argument (leaveOpen) keeps body usable after the archive is disposed.
        // Disposing the archive at the end of this block writes the rest of the zip, so
        // body.ToArray must come after the block.
        using (var zip = new ZipArchive(body, ZipArchiveMode.Create, true))
        {
            Entry(zip, "NavxManifest.xml", $"""<Package><App Id="{BaseId}" Name="Base" Publisher="Acme" Version="1.0.0.0" /></Package>""");
            // The package declares one table (Base Item) and one codeunit (Base Mgt.), the two
            // package objects the tests count and split into symbol files.
            Entry(zip, "SymbolReference.json", $$"""
                { "AppId": "{{BaseId}}", "Name": "Base", "Publisher": "Acme", "Version": "1.0.0.0",
                  "Tables": [ { "Id": 50000, "Name": "Base Item",
                    "Fields": [ { "Id": 1, "Name": "No.", "TypeDefinition": { "Name": "Code[20]" }, "Properties": [] } ],
                    "Keys": [ { "Name": "PK", "FieldNames": [ "No." ] } ] } ],
                  "Codeunits": [ { "Id": 50001, "Name": "Base Mgt.", "Methods": [] } ] }
                """);
        }
        // The file is the four bytes "NAVX" and 36 zero bytes (40 bytes in all), followed by the
        // zip.
        File.WriteAllBytes(Path.Combine(packages, "Acme_Base_1.0.0.0.app"), [.. "NAVX"u8, .. new byte[36], .. body.ToArray()]);
        return ws;
    }

    [Fact]
    public void A_table_relation_makes_the_related_package_table_referenced_by_the_relating_table()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        // The old value is kept so finally can put it back; a null value there removes the
        // variable again.
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            // LoadTempWorkspaceAsync runs under Run's two-minute limit, and the using disposes the
            // loaded workspace before finally deletes its files.
            using var loaded = Run(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(MakeWorkspace(root))), Serilog.Core.Logger.None));
            var symbols = loaded.SymbolIndex;
            // Test Customer's Item field relates to Base Item; the object graph gives its dependents as the unreferenced-objects report asks it.
            var baseItem = symbols.ObjectSymbols.Single(s => symbols.Name(s) == "Base Item");
            // The second argument is passed as null. Base Item's dependents must include Test
            // Customer, through its TableRelation.
            Assert.Contains(symbols.ObjectGraph.GetDependentSources(ObjectGraphNode.NewSymbolic(baseItem), null), s => symbols.Name(s) == "Test Customer");
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// Disposing the writer closes the entry's stream. In Create mode that has to happen before the
    /// next CreateEntry. StreamWriter writes UTF-8 without a byte order mark.
    /// </summary>
    static void Entry(ZipArchive zip, string name, string text)
    {
        using var writer = new StreamWriter(zip.CreateEntry(name).Open());
        writer.Write(text);
    }

    /// <summary>
    /// Runs the F# computation on the calling thread with a 120,000 ms (two-minute) timeout and no
    /// cancellation token. A computation that overruns throws TimeoutException.
    /// </summary>
    static T Run<T>(FSharpAsync<T> computation) => FSharpAsync.RunSynchronously(computation, FSharpOption<int>.Some(120_000), null);

    [Fact]
    public void A_subscription_to_a_module_event_agent_lets_go_after_the_agent_has_stopped()
    {
        // A module agent's fileUpdated: its subscribers let go of it when the workspace closes, after the agent stopped.
        var agent = new EventAgent<int>(new EventAgentOptions("fileUpdated", Serilog.Core.Logger.None));
        // The handler returns null because F# unit is null in C#, so it does nothing.
        var subscription = Run(((IEventAgent<int>)agent).Subscribe(FSharpFunc<int, Unit>.FromConverter(_ => null)));
        // The agent is stopped first. The subscription is then disposed on a pool thread, and the
        // wait is limited to ten seconds, so a Dispose that hangs fails the test instead of
        // blocking the run.
        agent.Dispose();
        Assert.True(System.Threading.Tasks.Task.Run(subscription.Dispose).Wait(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public void A_workspace_folder_loads_its_module_objects_and_the_package_symbols()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = MakeWorkspace(root);
            // CreateDefaultAsync returns the startup agent together with the package cache it
            // uses. The nested usings dispose the startup agent first and the cache last.
            var (startup, cache) = Run(WorkspaceSymbolIndexHelper.CreateDefaultAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None));
            using (cache)
            using ((IDisposable)startup)
            {
                // The cache lies under root because XDG_DATA_HOME was pointed at root/data.
                Assert.StartsWith(root, cache.Directory);
                var process = (IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>)startup;
                Run(process.StartAsync());
                // Only the workspace stage has to finish here; the indexing stage is awaited
                // further down.
                Assert.True(startup.Workspace.Completion.Wait(TimeSpan.FromMinutes(2)));

                // Discovery resolves the module and its package; the module's two objects and the package's two are parsed.
                var modules = startup.Workspace.Modules.ToDictionary(m => m.Id);
                // Both sides are sorted, so the check does not depend on the order in which
                // modules were discovered.
                Assert.Equal(new[] { Guid.Parse(SalesId), Guid.Parse(BaseId) }.Order(), modules.Keys.Order());
                var objects = startup.Workspace.ObjectCompilationUnitMap.Keys.Select(r => (r.Module, r.FormatQuoted)).ToArray();
                Assert.Equal(4, objects.Length);
                Assert.Contains((Guid.Parse(SalesId), $"Table \"Test Customer\" ({SalesId})"), objects);
                Assert.Contains((Guid.Parse(SalesId), $"Codeunit \"Test Mgt.\" ({SalesId})"), objects);
                // Assert.Subset(superset, subset) checks that both package objects are among the
                // loaded ones. With the count of 4 and the two Contains checks above, this fixes
                // all four objects.
                Assert.Subset(objects.ToHashSet(), new[] { (Guid.Parse(BaseId), $"Table \"Base Item\" ({BaseId})"), (Guid.Parse(BaseId), $"Codeunit \"Base Mgt.\" ({BaseId})") }.ToHashSet());

                // The package is unpacked into the cache and its symbol file split into one file per object.
                var symbols = modules[Guid.Parse(BaseId)].Files.OfType<WorkspaceFile.CompilationUnitFile>()
                    .Select(f => f.Item.Filestamp.Path.LastName.ToString()).Order().ToArray();
                // Each symbol file is named after its object, with the .prism-symbol extension.
                Assert.Equal(new[] { "Base Item.prism-symbol", "Base Mgt.prism-symbol" }, symbols);
                Assert.Equal(2, Directory.GetFiles(cache.Directory, "*.prism-symbol", SearchOption.AllDirectories).Length);

                // The startup agent goes on to build the symbol index of the loaded workspace.
                Assert.True(process.Completion.Wait(TimeSpan.FromMinutes(2)));
                // The symbol index reference that the startup agent produced is released here,
                // before the agent and the cache are disposed.
                process.Completion.Result.Dispose();
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void A_workspace_opened_as_the_desktop_opens_it_finds_its_package_in_the_folder_its_settings_name()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var ws = MakeWorkspace(root);
            // With the packages moved to symbols, the package can only be found through
            // al.packageCachePath in .vscode/settings.json.
            Directory.Move(Path.Combine(ws, ".alpackages"), Path.Combine(ws, "symbols"));
            Directory.CreateDirectory(Path.Combine(ws, ".vscode"));
            File.WriteAllText(Path.Combine(ws, ".vscode", "settings.json"), """{ "al.packageCachePath": ["./symbols"] }""");
            // The cache gets an explicit folder under root, so this test leaves XDG_DATA_HOME
            // alone.
            using var cache = TempPackageCacheHelper.FromTempDirectory(Serilog.Core.Logger.None, FSharpOption<string>.Some(Path.Combine(root, "cache")), null);
            // Writable, as the desktop's package cache is (the temp cache factories grant the same).
            cache.AccessControl.Grant(ListModule.OfArray(new[] { AccessControl.Write, AccessControl.Create }));
            // The cache agent is started before the startup agent that uses it is created.
            Run(cache.Agent.StartAsync());
            // 017 PrismApplication.OpenWorkspaceAsync creates the agent so.
            var source = WorkspaceSourceRef.NewDirectory(FilePath.New(ws));
            // The resolver built for the same source is what reads the workspace's package cache
            // path setting.
            var startup = WorkspaceStartupAgent.Create(source, cache.Agent, Serilog.Core.Logger.None, null, FSharpOption<bool>.Some(false),
                FSharpOption<Synchronicity>.Some(Synchronicity.Asynchronous), null, null, null, null,
                FSharpOption<IPackageCachePathSettingResolver>.Some(PackageCachePathSettingResolver.ForSource(source, Serilog.Core.Logger.None)), null);
            using ((IDisposable)startup)
            {
                Run(startup.StartAsync());
                Assert.True(startup.Workspace.Completion.Wait(TimeSpan.FromMinutes(2)));
                var objects = startup.Workspace.ObjectCompilationUnitMap.Keys.Select(r => r.FormatQuoted).ToArray();
                // Base Item can only come from the package in symbols, so its presence shows that
                // the setting was followed.
                Assert.Contains($"Table \"Base Item\" ({BaseId})", objects);
            }
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void A_single_package_loads_as_a_module_of_its_symbol_files()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            // The package file is loaded on its own, without the workspace that holds it.
            var app = Path.Combine(MakeWorkspace(root), ".alpackages", "Acme_Base_1.0.0.0.app");
            var (startup, cache) = Run(WorkspaceSymbolIndexHelper.CreateDefaultAsync(WorkspaceSourceRef.NewSinglePackage(FilePath.New(app)), Serilog.Core.Logger.None));
            using (cache)
            using ((IDisposable)startup)
            {
                var process = (IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>)startup;
                Run(process.StartAsync());
                Assert.True(startup.Workspace.Completion.Wait(TimeSpan.FromMinutes(2)));
                // Exactly one module must have BaseId.
                var module = Assert.Single(startup.Workspace.Modules, m => m.Id == Guid.Parse(BaseId));
                // The two files are the symbol files of Base Item and Base Mgt.
                Assert.Equal(2, module.Files.OfType<WorkspaceFile.CompilationUnitFile>().Count());
                // The startup agent is disposed while its indexing stage may still run.
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void The_symbol_index_holds_a_table_with_an_option_field_and_the_return_type_of_a_procedure_with_parameters()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            // A workspace without dependencies or id ranges, holding a single table.
            File.WriteAllText(Path.Combine(ws, "app.json"), $$"""{ "id": "{{SalesId}}", "name": "Sales", "publisher": "Acme", "version": "1.0.0.0" }""");
            File.WriteAllText(Path.Combine(ws, "Status.Table.al"), """
                table 50100 "Probe Status"
                {
                    fields
                    {
                        field(1; Status; Option) { OptionMembers = Open,Closed; }
                    }
                    procedure IsStatus(Value: Integer): Boolean
                    begin
                        exit(Status = Value);
                    end;
                }
                """);
            using var loaded = Run(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None));
            // The table is the only object, so Single picks it.
            var table = loaded.SymbolIndex.Object(loaded.SymbolIndex.ObjectSymbols.Single());
            // The Option field must get an option type, and the procedure IsStatus, which takes a
            // parameter, must have Boolean as its return type.
            Assert.True(table.Fields.Single().TypeNode.TypeDefinition.IsTypeOption);
            Assert.True(table.Procedures.Single().TryTypeDefinition.Value.TypeDefinition.IsTypeBoolean);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void The_objects_of_an_AL_workspace_list_with_their_names_as_the_desktop_searches_list_them()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            // The workspace is filled with the files from Data/AlPermissions beside the test
            // assembly.
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "AlPermissions")))
                File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
            using var loaded = Run(WorkspaceSymbolIndexHelper.LoadTempWorkspaceAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None));
            // Find Code, Find Declarations and the free text search keep the supported objects by their name reference and show each by its Format.
            var shown = loaded.SymbolIndex.ObjectDescriptors
                .Where(d => Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(d.NameReference)).Select(d => d.Format).Order().ToArray();
            // Each object shows as its type, its name in single quotes and its name in double
            // quotes. The expected list is in sorted order, to match Order() on the formatted
            // strings.
            Assert.Equal(new[] { "Entitlement 'Perm Entitlement' \"Perm Entitlement\"", "PermissionSet 'Perm Set' \"Perm Set\"",
                "PermissionSetExtension 'Perm Set Ext' \"Perm Set Ext\"", "Profile 'Perm Profile' \"Perm Profile\"",
                "ProfileExtension 'Perm Profile Ext' \"Perm Profile Ext\"" }, shown);
        }
        finally
        {
            // The variable is restored before the directory is deleted, as in the other tests.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }
}
