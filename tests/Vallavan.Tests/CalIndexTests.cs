/*
 * Loads C/AL workspace folders through the workspace loader and checks the index that results: how
 * many objects parse, the codeunit's dependency on a table, procedure lookup by name, and
 * translation coverage. It also checks that a single unparsable object becomes one load error
 * while the other objects still load. Every test goes through Load, which opens a directory-backed
 * object store over the folder and runs the asynchronous F# load to completion.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Control;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class CalIndexTests
{
    /// <summary>
    /// Blocks on the F# load with no timeout and no cancellation token, which the two nulls passed
    /// to RunSynchronously leave unset.
    /// </summary>
    static WorkspaceLoadResult Load(string folder)
    {
        var root = new ObjectStorePath(folder);
        var store = Storage.openStore(Storage.directory(root, Encoding.UTF8, null));
        var options = new WorkspaceLoadOptions(store, root, new IndexControl(true, false), 2, 2, 64);
        return FSharpAsync.RunSynchronously(WorkspaceLoader.loadAsync(options, new Progress<LoadProgress>()), null, null);
    }

    [Fact]
    public void A_cal_workspace_loads_into_an_index_with_the_codeunits_use_of_the_table()
    {
        var result = Load(ObjectStoreTests.CalWorkspace);
        Assert.Empty(result.Errors);
        Assert.Equal(3, result.Index.ParsedObjects.Count());
        // Each dependency tuple has the source object as Item1 and the target as Item3. Only
        // codeunit sources are kept, projected to the target's type and numeric id.
        var uses = result.Index.SerializeDependencies()
            .Where(d => d.Item1.Type == ObjectType.Codeunit).Select(d => (d.Item3.Type, d.Item3.Id.Value));
        Assert.Contains((ObjectType.Table, 50000), uses);
        // SearchProcedure returns null for an unknown name instead of throwing, which the Missing
        // lookup relies on.
        var codeunit = ObjectReference.TryCreate("codeunit", 50001).Value;
        Assert.NotNull(result.Index.SearchProcedure(codeunit, "Rounded"));
        Assert.Null(result.Index.SearchProcedure(codeunit, "Missing"));
    }

    [Fact]
    public void The_translation_coverage_counts_the_caption_properties_and_their_languages()
    {
        var coverage = Load(CalObjectSectionsTests.Workspace).Index.TranslationCoverage();
        Assert.True(coverage.Total > 0);
        Assert.True(coverage.PerLang.ContainsKey("DEU"));
    }

    [Fact]
    public void A_broken_object_is_a_load_error_and_the_others_still_load()
    {
        // Copies the workspace one folder level deep into a temp folder, so the edit below leaves
        // the shared test data unchanged.
        var root = Directory.CreateTempSubdirectory().FullName;
        foreach (var dir in Directory.GetDirectories(ObjectStoreTests.CalWorkspace))
        {
            Directory.CreateDirectory(Path.Combine(root, Path.GetFileName(dir)));
            foreach (var f in Directory.GetFiles(dir)) File.Copy(f, Path.Combine(root, Path.GetFileName(dir), Path.GetFileName(f)));
        }
        var codeunit = Path.Combine(root, "codeunit", "50001.txt");
        // Changing MODIFY; to MODIFY(; leaves an unclosed parenthesis, so only this codeunit fails
        // to parse and 3 - 1 = 2 objects remain.
        File.WriteAllText(codeunit, File.ReadAllText(codeunit).Replace("Cust.MODIFY;", "Cust.MODIFY(;"));
        var result = Load(root);
        Assert.Single(result.Errors);
        Assert.Equal(2, result.Index.ParsedObjects.Count());
    }
}
