/*
 * Translates sample workspaces into Turtle code-graph files and checks the flow and procedure
 * triples in them. Load turns a folder into a symbol index through the object store and the
 * workspace loader. Build hands that index to the Turtle writer, which writes into a temporary
 * folder, and reads every line of every .ttl file back. Node finds a node's aln: identifier from
 * its :name triple, so the tests can assert edges by node. The temporary folder is deleted when
 * Build returns, so only the lines it read survive.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Graph;
using Vallavan.Index;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class GraphTests
{
    /// <summary>
    /// Blocks until the F# async load finishes. It is internal because GraphTranslationTests loads
    /// its C/AL data the same way.
    /// </summary>
    internal static WorkspaceSymbolIndex Load(string folder)
    {
        var root = new ObjectStorePath(folder);
        var store = Storage.openStore(Storage.directory(root, Encoding.UTF8, null));
        var options = new WorkspaceLoadOptions(store, root, new IndexControl(true, false), 2, 2, 64);
        return FSharpAsync.RunSynchronously(WorkspaceLoader.loadAsync(options, new Progress<LoadProgress>()), null, null).Index;
    }

    // Builds the Turtle files as the report command does; returns the index and all triples.
    static (WorkspaceCodeGraphIndex, string[]) Build(string folder)
    {
        // Each call writes into a fresh temporary folder, so one run never sees another run's
        // files.
        var output = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var options = new TurtleUtils.Options(GraphDetailingOptions.Full, Load(folder), output, true,
                FSharpOption<CodeGraphCounter>.Some(new CodeGraphCounter()), 2u, 3u, false,
                FSharpOption<SuperEdgeMaterialization>.Some(SuperEdgeMaterialization.GraphAsserted),
                null, CancellationToken.None, null);
            var index = TurtleUtils.BuildFilesAsync(options).GetAwaiter().GetResult();
            var files = Directory.GetFiles(output, "*.ttl");
            // Every Turtle file must begin with a prefix declaration, so a file written without
            // its header fails the test before any triple is checked.
            Assert.All(files, f => Assert.StartsWith("@prefix", File.ReadAllText(f)));
            // Lines from all files are flattened into one array. Prefix and blank lines come along
            // too, but they never equal the exact triple strings the tests assert.
            return (index, files.SelectMany(File.ReadAllLines).ToArray());
        }
        finally
        {
            // The folder is deleted whatever happened above; the lines are already in memory, so
            // the returned array stays usable.
            Directory.Delete(output, true);
        }
    }

    /// <summary>
    /// Matches a whole line such as aln:12 :name "Post". and returns aln:12. Single throws when the
    /// name has no node or more than one, so a duplicate name fails the test. The name goes into
    /// the pattern unescaped, so the dot in a name like Test Mgt. matches any character.
    /// </summary>
    static string Node(string[] triples, string name) =>
        triples.Select(t => Regex.Match(t, $"^(aln:\\d+) :name \"{name}\"\\.$")).Single(m => m.Success).Groups[1].Value;

    [Fact]
    public void The_code_graph_of_a_cal_workspace_has_a_flow_from_each_procedure_to_the_procedures_it_calls()
    {
        var (index, triples) = Build(ObjectStoreTests.CalWorkspace);
        // Both translation error lists must be empty; otherwise a missing edge could come from
        // failed translation rather than from wrong flow.
        Assert.Empty(index.SyntaxTranslationErrors);
        Assert.Empty(index.NameResolutionTranslationErrors);
        string addBalance = Node(triples, "AddBalance"), rounded = Node(triples, "Rounded"), onRun = Node(triples, "OnRun");
        Assert.Contains($"{addBalance} rdf:type :Procedure.", triples);
        Assert.Contains($"{addBalance} :flow {rounded}.", triples);
        Assert.Contains($"{addBalance} :possiblyCommittingProceduralFlow {rounded}.", triples);
        Assert.Contains($"{onRun} :flow {addBalance}.", triples);
        // Cust.MODIFY and ROUND are no procedures of the codeunit: Rounded calls nothing.
        Assert.DoesNotContain(triples, t => t.StartsWith($"{rounded} :flow"));
        // The codeunit's node must link to AddBalance through :procedure.
        Assert.Contains($"{Node(triples, "Test Mgt.")} :procedure {addBalance}.", triples);
    }

    [Fact]
    public void A_member_call_flows_to_the_procedure_of_the_other_object_and_a_call_to_its_own_whatever_its_case_or_brackets()
    {
        var (_, triples) = Build(Path.Combine(AppContext.BaseDirectory, "Data", "Graph"));
        // Post calls Other.Check, Other.Check() (members of the other codeunit, though it has a local
        // Check too) and audit; (the local Audit); the other codeunit's Check calls Check2, no procedure.
        var otherCheck = triples.Select(t => Regex.Match(t, $"^{Node(triples, "Graph Callee")} :procedure (aln:\\d+)\\.$")).Single(m => m.Success).Groups[1].Value;
        // Compares the sorted lists of all :flow triples, so an extra flow fails the test as well
        // as a missing one. An extra flow would be one to the local Check or to Check2.
        Assert.Equal(new[] { $"{Node(triples, "Post")} :flow {Node(triples, "Audit")}.", $"{Node(triples, "Post")} :flow {otherCheck}." }.Order(),
            triples.Where(t => t.Contains(" :flow ")).Order());
    }
}
