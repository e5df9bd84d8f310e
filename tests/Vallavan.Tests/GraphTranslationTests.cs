using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using IxdaRio.Reporting;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using Vallavan.Graph.Sparql;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;

namespace Vallavan.Tests;

// The code graph a workspace translates into, through the graph server stand-in (needs java and
// stubs/GraphServer/build.sh, as GraphServerTests): Post (codeunit Flow Posting) calls the table's
// PriceWithTax through a record variable, Release of codeunit Flow Mgt. through a codeunit variable
// (in AL [Scope('OnPrem')]); Release commits and Post inserts into the table.
[Collection("Console")]
public class GraphTranslationTests
{
    static readonly string Data = Path.Combine(AppContext.BaseDirectory, "Data", "GraphFlows");

    static T Run<T>(FSharpAsync<T> computation) =>
        FSharpAsync.StartAsTask(computation, null, null).WaitAsync(TimeSpan.FromSeconds(120)).GetAwaiter().GetResult();

    /// <summary>
    /// Translates the workspace into Turtle files, starts the graph server on them and runs the
    /// check with the service and a lookup of a procedure's node by its name.
    /// </summary>
    static void WithService(WorkspaceSymbolIndex symbols, Action<ISpecializedCodeGraphService, Func<string, long>> check)
    {
        var triplesPath = Directory.CreateTempSubdirectory().FullName;
        ICodeGraphServiceSupervisor supervisor = new GraphServerSupervisor(Serilog.Log.Logger);
        ICodeGraphService service = null;
        try
        {
            var index = TurtleUtils.BuildFilesAsync(new TurtleUtils.Options(GraphDetailingOptions.Full, symbols, triplesPath, true,
                FSharpOption<CodeGraphCounter>.Some(new CodeGraphCounter()), 2u, 3u, false,
                FSharpOption<SuperEdgeMaterialization>.Some(SuperEdgeMaterialization.GraphAsserted),
                null, CancellationToken.None, null)).GetAwaiter().GetResult();
            Assert.Empty(index.SyntaxTranslationErrors);
            Assert.Empty(index.NameResolutionTranslationErrors);
            var triples = Directory.GetFiles(triplesPath, "*.ttl").SelectMany(File.ReadAllLines).ToArray();
            long procedure(string name) =>
                long.Parse(triples.Select(t => Regex.Match(t, $"^aln:(\\d+) :name \"{name}\"\\.$")).Single(m => m.Success).Groups[1].Value);
            var config = new CodeGraphServiceConfiguration(Ulid.NewUlid(), "Flows", index, null, CodeGraphStartupData.NewTriples(triplesPath));
            service = Run(supervisor.StartServiceAsync(config, new Progress<ProgressInfo>()));
            check((ISpecializedCodeGraphService)service, procedure);
        }
        finally
        {
            if (service != null)
            {
                var appDataPath = service.AppDataPath;
                Run(supervisor.StopServiceAsync(service.Configuration.ServiceId, new Progress<ProgressInfo>()));
                if (Directory.Exists(Path.GetDirectoryName(appDataPath)))
                    Directory.Delete(Path.GetDirectoryName(appDataPath), true);
            }
            Directory.Delete(triplesPath, true);
        }
    }

    /// <summary>
    /// The flow search out of Post reaches the table's and the other codeunit's procedure, and the
    /// one into PriceWithTax finds Post.
    /// </summary>
    static void CheckFlows(ISpecializedCodeGraphService service, long post, long priceWithTax, long release)
    {
        var flows = Run(service.FindFlowsAsync(new FindFlowsOptions(post, FlowDirection.Out, new Progress<ProgressInfo>(), null)));
        Assert.Contains(priceWithTax, flows.Flows);
        Assert.Contains(release, flows.Flows);
        // Each found node stands in its context: the table's procedure inside the table.
        Assert.Equal("Flow Item", Forest.tryFindParent(flows.FlowForest.Nodes[priceWithTax], flows.FlowForest).Item.ObjectName.Item);
        Assert.Contains(post, Run(service.FindFlowsAsync(new FindFlowsOptions(priceWithTax, FlowDirection.In, new Progress<ProgressInfo>(), null))).Flows);
        // The shortest path, as the flow search runs it, goes from Post to the table's procedure.
        long[] path(long from, long to)
        {
            var paths = new List<GraphNodePath>();
            Run(FSharp.Control.AsyncSeq.iter(FuncConvert.FromAction<GraphNodePath>(paths.Add),
                service.FindShortestPathToDeclarationAsync(from, to, FlowDetail.Full, new Progress<ProgressInfo>())));
            return paths.SelectMany(p => p is GraphNodePath.TopDown t ? t.Item : ((GraphNodePath.BottomUp)p).Item).Select(n => n.Id).ToArray();
        }
        var nodes = path(post, priceWithTax);
        Assert.Contains(post, nodes);
        Assert.Contains(priceWithTax, nodes);
        // The flows window asks for it in either order (FlowSearchTo, FindShortestPathCommand): the same nodes, in flow order.
        Assert.Equal(nodes, path(priceWithTax, post));
    }

    /// <summary>
    /// Loads the AL workspace of the data (with the objects of the extra folder) as the desktop's
    /// startup does and runs the check on its index.
    /// </summary>
    static void WithAlIndex(Action<WorkspaceSymbolIndex> check, string extra = null)
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        try
        {
            var ws = Directory.CreateDirectory(Path.Combine(root, "ws")).FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(Data, "al")).Concat(extra == null ? [] : Directory.GetFiles(Path.Combine(Data, extra))))
                File.Copy(file, Path.Combine(ws, Path.GetFileName(file)));
            var (startup, cache) = Run(WorkspaceSymbolIndexHelper.CreateDefaultAsync(WorkspaceSourceRef.NewDirectory(FilePath.New(ws)), Serilog.Core.Logger.None));
            using (cache)
            using ((IDisposable)startup)
            {
                var process = (IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>)startup;
                Run(process.StartAsync());
                Assert.True(process.Completion.Wait(TimeSpan.FromMinutes(2)));
                using var symbols = process.Completion.Result;
                check(symbols.Value);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void On_an_al_workspace_a_declaration_found_as_the_desktop_finds_it_flows_into_other_objects_and_its_on_prem_call_is_reported()
    {
        WithAlIndex(index =>
        {
            // A procedure declaration of an object, as the desktop's object and member views hold it.
            DeclarationReference declaration(int objectId, ObjectType type, string procedure)
            {
                var node = index.ExactlyOneObjectNode(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, new ObjectReference(type, Reference.NewIdReference(objectId))));
                return DeclarationReference.NewExternalReference(node.QualifiedIdReference.Item,
                    DeclarationReference.NewProcedureDeclarationReference(node.GetProcedures(procedure).Single().Identifier));
            }
            WithService(index, (service, procedure) =>
            {
                // The flow search finds its origin as the desktop does (FlowSearchResultsViewModel.Search).
                long nodeOf(DeclarationReference d)
                {
                    var node = CodeGraphServiceExtensions.__n4f1d46e1a55f795db232a1b3(service, d, index);
                    Assert.True(node.IsSome, $"{d} is not in the code graph");
                    return node.Value;
                }
                var post = nodeOf(declaration(50101, ObjectType.Codeunit, "Post"));
                Assert.Equal(procedure("Post"), post);
                CheckFlows(service, post, nodeOf(declaration(50100, ObjectType.Table, "PriceWithTax")), nodeOf(declaration(50102, ObjectType.Codeunit, "Release")));

                // The on-prem usages report lists Post's call of Release.
                var row = Assert.Single(OnPremUsageRows(service, index));
                Assert.Equal(("Flow Posting", "Post", "Flow Mgt.", "Release"), (row[5], row[7], row[17], row[19]));
            });
        });
    }

    /// <summary>
    /// The rows of the on-prem usages report (with the options the desktop's developer reports give it); it runs
    /// from the step its licence step hands on to, since no key opens the gate here.
    /// </summary>
    static string[][] OnPremUsageRows(ISpecializedCodeGraphService service, WorkspaceSymbolIndex index)
    {
        var csv = new MemoryStream();
        var options = new OnPremUsagesReport.Options(service, index,
            FuncConvert.FromFunc<Unit, Stream>(_ => new NonClosingStream(csv)), SuspendResumeTokenSource.ResumedToken, new Progress<ProgressInfo>(),
            Serilog.Core.Logger.None);
        Assert.ThrowsAny<Exception>(() => Run(OnPremUsagesReport.SaveCsvAsync(options)));
        var behindTheGate = typeof(OnPremUsagesReport).GetNestedType("FindUsagesSetupStep", BindingFlags.NonPublic)!;
        Run(((FSharpFunc<Unit, FSharpAsync<Unit>>)Activator.CreateInstance(behindTheGate, BindingFlags.Instance | BindingFlags.NonPublic, null, [options], null)!).Invoke(null));
        return Encoding.UTF8.GetString(csv.ToArray()).Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(r => r.TrimEnd('\r').Split('\t')).ToArray();
    }

    [Fact]
    public void The_on_prem_usages_report_gives_the_module_of_both_sides_and_the_position_of_the_call()
    {
        WithAlIndex(index => WithService(index, (service, _) =>
        {
            var row = Assert.Single(OnPremUsageRows(service, index));
            // Both in the workspace's module (its app.json); the call of Release at its name in Post's code.
            Assert.Equal(("22222222-3333-4444-5555-666666666666", "Acme", "Flows", "1.0.0.0"), (row[0], row[1], row[2], row[3]));
            Assert.Equal(("22222222-3333-4444-5555-666666666666", "Flows"), (row[12], row[14]));
            Assert.Equal(File.ReadAllText(Path.Combine(Data, "al", "FlowPosting.Codeunit.al")).IndexOf("Release"), int.Parse(row[11]));
        }));
    }

    [Fact]
    public void A_call_in_the_trigger_of_a_page_field_or_action_or_of_a_report_data_item_is_reported_and_flows()
    {
        // The page's field and action and the report's data item call Release (in AL [Scope('OnPrem')]) from a trigger.
        WithAlIndex(index => WithService(index, (service, node) =>
        {
            var rows = OnPremUsageRows(service, index);
            foreach (var (obj, label, name) in new[] { ("Flow Card", "FieldControl", "Price"), ("Flow Card", "PageAction", "ReleaseIt"), ("Flow List", "ReportDataItem", "Item") })
                Assert.Contains(rows, r => (r[5], r[6], r[7], r[19]) == (obj, label, name, "Release"));
            // The flow search into Release finds the action's trigger, inside the action.
            var flows = Run(service.FindFlowsAsync(new FindFlowsOptions(node("Release"), FlowDirection.In, new Progress<ProgressInfo>(), null)));
            Assert.Contains(node("OnAction"), flows.Flows);
            Assert.Equal(NodeLabel.PageAction, Forest.tryFindParent(flows.FlowForest.Nodes[node("OnAction")], flows.FlowForest).Item.Label);
        }), "al-triggers");
    }

    [Fact]
    public void On_a_cal_workspace_a_declaration_found_as_the_desktop_finds_it_flows_into_the_procedures_of_other_objects()
    {
        var index = GraphTests.Load(Path.Combine(Data, "cal"));
        WithService(index, (service, procedure) =>
        {
            // A procedure declaration of an object, as the desktop's object view of C/AL holds it, found as its flow search finds it.
            long nodeOf(int objectId, ObjectType type, string name)
            {
                var objectRef = new ObjectReference(type, Reference.NewIdReference(objectId));
                var declaration = DeclarationReference.NewExternalReference(new Vallavan.Workspace.QualifiedObjectReference(Guid.Empty, objectRef),
                    DeclarationReference.NewProcedureDeclarationReference(index.Lookup(objectRef).Value.Procedures.Single(p => p.Identifier.Name == name).Identifier));
                var node = CodeGraphServiceExtensions.__n4f1d46e1a55f795db232a1b3(service, declaration, index);
                Assert.True(node.IsSome, $"{declaration} is not in the code graph");
                return node.Value;
            }
            var post = nodeOf(50101, ObjectType.Codeunit, "Post");
            Assert.Equal(procedure("Post"), post);
            CheckFlows(service, post, nodeOf(50100, ObjectType.Table, "PriceWithTax"), nodeOf(50102, ObjectType.Codeunit, "Release"));
        });
    }

    /// <summary>
    /// Runs a known query on the AL and the C/AL workspace's code graph as the Code graph page runs
    /// its text as typed, and gives its JSON rows with the lookup of a node by its name.
    /// </summary>
    static void WithQueryRows(KnownQuery query, Action<JsonElement[], Func<string, string>> check)
    {
        void run(WorkspaceSymbolIndex index) => WithService(index, (service, node) =>
        {
            using var results = Run(service.ExecuteSparqlAsync(query.Sparql, SetModule.Singleton(SparqlResultsFormat.Json)));
            using var json = JsonDocument.Parse(new StreamReader(results.Stream).ReadToEnd());
            check(json.RootElement.EnumerateArray().ToArray(), name => $"https://analyzer.example/ontology/al/bnode/{node(name)}");
        });
        WithAlIndex(run);
        run(GraphTests.Load(Path.Combine(Data, "cal")));
    }

    [Fact]
    public void The_procedural_commits_query_finds_a_procedure_that_commits_through_a_procedure_of_another_object()
    {
        // Post (of Flow Posting) commits only through Release of Flow Mgt.
        WithQueryRows(SparqlQueries.ProceduralCommitsQuery, (rows, node) =>
            Assert.Contains(rows, r => r.GetProperty("owner").GetString() == node("Flow Posting")));
    }

    [Fact]
    public void The_procedural_rimd_query_finds_a_procedure_that_inserts_into_a_table()
    {
        // Post's Item.Insert(true) runs the table's insert trigger.
        WithQueryRows(SparqlQueries.ProceduralRimdQuery, (rows, node) =>
            Assert.Contains(rows, r => r.GetProperty("extentionOrBase").GetString() == node("Flow Posting")
                && r.GetProperty("table").GetString() == node("Flow Item")
                && r.GetProperty("dispatchType").GetString() == "https://analyzer.example/ontology/al/InsertTrueDispatch"));
    }

    [Fact]
    public void An_object_the_index_does_not_hold_fails_the_context_free_lookup_with_the_reference_in_the_message()
    {
        // The lookup of the desktop's views, usage searches and graph translation; the message prints the reference
        // with its fields (it overflowed the stack while QualifiedObjectReference had no record metadata).
        WithAlIndex(index =>
        {
            var missing = new QualifiedObjectReference(Guid.Empty, new ObjectReference(ObjectType.Codeunit, Reference.NewIdReference(59999)));
            var error = Assert.Throws<KeyNotFoundException>(() => index.ContextFreeObjectSymbol(missing));
            Assert.Equal($"No unique object symbol for {{ Module = {Guid.Empty}\n  Object = Codeunit 59999 }}", error.Message.ReplaceLineEndings("\n"));
        });
    }

    [Fact]
    public void The_developer_menus_object_syntax_tree_prints_the_objects_procedure_and_its_statements()
    {
        // The text Developer > Object syntax tree saves (AppWorkspace.SaveObjectAstDialog: the ToString of the object
        // as the workspace parses it); it held only the type name while the AST's unions had no CompilationMapping metadata.
        WithAlIndex(index =>
        {
            var objectRef = index.ExactlyOneObjectNode(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone,
                new ObjectReference(ObjectType.Codeunit, Reference.NewIdReference(50101)))).QualifiedIdReference.Item;
            var text = Run(index.Workspace.FindOrParseObjectAsync(objectRef, index.ObjectLookupAction(objectRef))).Item.ToString();
            Assert.StartsWith("Codeunit\n  (50101, \"Flow Posting\",", text.ReplaceLineEndings("\n"));
            Assert.Matches(@"ProcedureDeclaration\s+struct \(\(\[\], Global,\s+\{ Name = ""Post"";", text);
            // Its first statement, Item.PriceWithTax(25).
            Assert.Matches(@"StmtExp\s+\(BinaryOp\s+struct \(Identifier\s+\{ Name = ""Item"";[\s\S]*?Dot,\s+Call\s+struct \(\{ Name = ""PriceWithTax"";", text);
        });
    }

    /// <summary>A stream the report may close without the test losing what it wrote.</summary>
    sealed class NonClosingStream(Stream inner) : Stream
    {
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => inner.Length;
        public override long Position { get => inner.Position; set => inner.Position = value; }
        public override void Flush() => inner.Flush();
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => inner.Write(buffer, offset, count);
    }
}
