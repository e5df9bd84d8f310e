/*
 * Checks the folder-backed object store and a copy scenario against a small workspace of three
 * objects kept under the test output folder. Open builds a store from a folder, and Run blocks on
 * an F# async sequence until it becomes an array, so every test reads its scan results
 * synchronously. Stores are opened fresh on each call, so a second Open on the target folder sees
 * what the scenario wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class ObjectStoreTests
{
    /// <summary>
    /// A path under the test output folder; it is internal so the MCP tests can copy the same
    /// workspace.
    /// </summary>
    internal static readonly string CalWorkspace = Path.Combine(AppContext.BaseDirectory, "Data", "CalWorkspace");

    /// <summary>
    /// The third argument of Storage.directory is passed as null; openStore decides the kind of
    /// store from the folder layout, as the capitalised-folder test shows.
    /// </summary>
    static ObjectStore Open(string folder) => Storage.openStore(Storage.directory(new ObjectStorePath(folder), Encoding.UTF8, null));

    /// <summary>
    /// The two nulls fill RunSynchronously's optional timeout and cancellation token, so the call
    /// waits without a limit.
    /// </summary>
    static T[] Run<T>(FSharp.Control.IAsyncEnumerable<T> source) =>
        FSharpAsync.RunSynchronously(FSharp.Control.AsyncSeq.toArrayAsync(source), null, null);

    [Fact]
    public void A_folder_store_scans_type_folders_and_loads_parsed_objects()
    {
        var store = Open(CalWorkspace);
        // Ordering by id makes the check independent of scan order: 50000 is the table, 50001 the
        // codeunit and 50002 the page.
        var references = Run(Storage.scan(store)).Select(d => (d.Reference.Type, d.Reference.Id.Value)).OrderBy(r => r.Value).ToArray();
        Assert.Equal(new[] { (ObjectType.Table, 50000), (ObjectType.Codeunit, 50001), (ObjectType.Page, 50002) }, references);
        var table = Assert.IsType<AlObject.Table>(store.Load(ObjectReference.TryCreate("table", 50000).Value));
        Assert.Equal("Test Customer", table.Item2);
    }

    [Fact]
    public void Type_folders_with_capitals_open_the_name_per_file_layout()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(root, "Table"));
        File.Copy(Path.Combine(CalWorkspace, "table", "50000.txt"), Path.Combine(root, "Table", "Table 50000.txt"));
        // An empty file that does not follow the "Table 50000.txt" naming; the single scan result
        // below shows it yields no object.
        File.WriteAllText(Path.Combine(root, "Table", "Table 50000 copy.txt"), "");
        var store = Open(root);
        Assert.IsType<ReVisionFileSystemObjectStore>(store);
        Assert.Equal(50000, Assert.Single(Run(Storage.scan(store))).Reference.Id.Value);
    }

    [Fact]
    public void A_scenario_copies_the_objects_its_filter_takes_into_another_store()
    {
        var target = Directory.CreateTempSubdirectory().FullName;
        var passed = Run(Vallavan.Scenario.SourceToSourceScenario.sourceToSourceAsync(Open(CalWorkspace), Open(target),
            FSharpFunc<Vallavan.Syntax.ObjectDescriptor, bool>.FromConverter(d => d.Reference.Type != ObjectType.Page), null));
        // The result holds three entries, while the target only gets codeunit and table folders
        // because the filter drops the page.
        Assert.Equal(3, passed.Length);
        Assert.Equal(new[] { "codeunit", "table" }, Directory.GetDirectories(target).Select(Path.GetFileName).Order().ToArray());
        var copy = Assert.IsType<AlObject.Codeunit>(Open(target).Load(ObjectReference.TryCreate("codeunit", 50001).Value));
        Assert.Equal("Test Mgt.", copy.Item2);
    }
}
