/*
 * Builds Turtle files from the C/AL test workspace, starts a graph server that imports them, and
 * asks it which procedures one procedure flows to. It then stops the service and checks that the
 * java processes naming its app-data folder appear while it runs and are gone afterwards. The
 * other tests start no server. They check the SPARQL text built for a flow query, the typed
 * parameters parsed from query templates, and how results formats are recognised by media type.
 * Run caps each async call at two minutes, so a server that never answers fails the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using Vallavan.Graph.Sparql;
using Vallavan.License;
using Xunit;

namespace Vallavan.Tests;

// Needs java and the graph server stand-in (stubs/GraphServer/build.sh); CI installs and builds both.
public class GraphServerTests
{
    /// <summary>
    /// With null options StartAsTask uses default task options and no cancellation token. WaitAsync
    /// throws TimeoutException after 120 seconds, though the computation itself may keep running.
    /// </summary>
    static T Run<T>(FSharpAsync<T> computation) =>
        FSharpAsync.StartAsTask(computation, null, null).WaitAsync(TimeSpan.FromSeconds(120)).GetAwaiter().GetResult();

    /// <summary>
    /// Matches a whole line of the form aln:&lt;digits&gt; :name "&lt;name&gt;". and returns the
    /// digits. Single throws unless exactly one line matches.
    /// </summary>
    static string Node(string[] triples, string name) =>
        triples.Select(t => Regex.Match(t, $"^aln:(\\d+) :name \"{name}\"\\.$")).Single(m => m.Success).Groups[1].Value;

    // The java processes whose command line names the folder (the loader's and the server's).
    static string[] JavaProcessesNaming(string folder) =>
        Directory.GetDirectories("/proc").Select(d => Path.Combine(d, "cmdline")).Where(File.Exists)
            .Select(f => { try { return File.ReadAllText(f).Replace('\0', ' '); } catch (IOException) { return ""; } catch (UnauthorizedAccessException) { return ""; } })
            .Where(c => c.Contains("java") && c.Contains(folder)).ToArray();

    [Fact]
    public void The_graph_server_imports_the_exported_graph_finds_the_procedure_a_procedure_calls_and_stops()
    {
        // Folder for the exported .ttl files, deleted in finally.
        var triplesPath = Directory.CreateTempSubdirectory().FullName;
        ICodeGraphServiceSupervisor supervisor = new GraphServerSupervisor(Serilog.Log.Logger);
        // Declared outside try so that finally can stop a service that started but then failed an
        // assertion.
        ICodeGraphService service = null;
        string appDataPath = null;
        try
        {
            var symbols = GraphTests.Load(ObjectStoreTests.CalWorkspace);
            // Writes the loaded symbols as Turtle files into triplesPath and returns the index
            // that the service configuration takes.
            var index = TurtleUtils.BuildFilesAsync(new TurtleUtils.Options(GraphDetailingOptions.Full, symbols, triplesPath, true,
                FSharpOption<CodeGraphCounter>.Some(new CodeGraphCounter()), 2u, 3u, false,
                FSharpOption<SuperEdgeMaterialization>.Some(SuperEdgeMaterialization.GraphAsserted),
                null, CancellationToken.None, null)).GetAwaiter().GetResult();
            var triples = Directory.GetFiles(triplesPath, "*.ttl").SelectMany(File.ReadAllLines).ToArray();
            // Both ids are read from the exported triples, so the flow query uses the same node
            // ids that the server imports.
            long addBalance = long.Parse(Node(triples, "AddBalance")), rounded = long.Parse(Node(triples, "Rounded"));

            // A new Ulid gives the service its id, and the startup data points the server at the
            // triples folder to import.
            var config = new CodeGraphServiceConfiguration(Ulid.NewUlid(), "CalWorkspace", index, null, CodeGraphStartupData.NewTriples(triplesPath));
            service = Run(supervisor.StartServiceAsync(config, new Progress<ProgressInfo>()));
            appDataPath = service.AppDataPath;
            // The server's java processes carry appDataPath on their command line, which is how
            // JavaProcessesNaming finds them.
            Assert.NotEmpty(JavaProcessesNaming(appDataPath));

            // Asks for what AddBalance flows out to; AddBalance calls Rounded in the workspace.
            var flows = Run(((ISpecializedCodeGraphService)service).FindFlowsAsync(
                new FindFlowsOptions(addBalance, FlowDirection.Out, new Progress<ProgressInfo>(), null)));
            Assert.Contains(rounded, flows.Flows);
            // The flow is placed in its context: the procedure inside its codeunit.
            var roundedNode = flows.FlowForest.Nodes[rounded];
            Assert.Equal(NodeLabel.Procedure, roundedNode.Label);
            // tryFindParent returns an option, and Item unwraps it, which fails if the procedure
            // has no parent in the forest.
            Assert.Equal("Test Mgt.", Forest.tryFindParent(roundedNode, flows.FlowForest).Item.ObjectName.Item);

            Run(supervisor.StopServiceAsync(config.ServiceId, new Progress<ProgressInfo>()));
            // Cleared so that finally does not stop the service a second time.
            service = null;
            Assert.Empty(supervisor.Services);
            Assert.Empty(JavaProcessesNaming(appDataPath));
        }
        finally
        {
            if (service != null)
                Run(supervisor.StopServiceAsync(service.Configuration.ServiceId, new Progress<ProgressInfo>()));
            Directory.Delete(triplesPath, true);
            // Deletes the parent folder of appDataPath with all of its contents, but only if it
            // still exists.
            if (appDataPath != null && Directory.Exists(Path.GetDirectoryName(appDataPath)))
                Directory.Delete(Path.GetDirectoryName(appDataPath), true);
        }
    }

    [Fact]
    public void A_flow_query_binds_its_origin_to_the_node_in_the_namespace_of_the_exported_nodes()
    {
        // Asks for flows out of node 42, limited to 10 results, at procedural detail.
        var query = SparqlQueries.GetFlowsSparql(42, FlowDirection.Out, FSharpOption<int>.Some(10), FlowDetail.Procedural);
        // The origin is written inline as aln:42 instead of being bound through a ?origin
        // variable, and + follows one or more edges of either procedural flow kind.
        Assert.Contains("aln:42 (:nonCommittingProceduralFlow|:possiblyCommittingProceduralFlow)+ ?flowResult", query);
        Assert.DoesNotContain("?origin", query);
        Assert.EndsWith("LIMIT 10", query);
        Assert.Contains($"PREFIX aln:  <{RdfNamespaces.AlNode.Uri}>", query);
        Assert.Contains($"PREFIX :     <{RdfNamespaces.Al.Uri}>", query);
    }

    [Fact]
    public void The_templates_declare_their_parameters_with_types_and_a_binding_must_match_them()
    {
        // The parameters come from declarations in the template text, in the order they are
        // declared.
        var parameters = Vallavan.Graph.Sparql.SparqlMetadata.ParseSparqlTemplateParameters(SparqlQueries.DeclarationNodeQuery.Sparql).ToArray();
        Assert.Equal(new[] { "declType", "localKey", "objectType", "objectName" }, parameters.Select(p => p.Name));
        // declType is typed as a URI under the al prefix, and localKey as an integer literal.
        Assert.Equal("al", ((SparqlTemplateType.Uri)parameters[0].Type).prefix);
        Assert.Equal(XsType.Integer, ((SparqlTemplateType.Literal)parameters[1].Type).dataType.Value);
        // The argument 7 is written straight into the pattern as the object of :extends{0,1}.
        Assert.Contains("?extentionOrBase :extends{0,1} 7 ;", SparqlQueries.GetProceduralRimdSparql(7));
        // A binding the template does not declare is refused.
        Assert.ThrowsAny<Exception>(() => Vallavan.Graph.Sparql.SparqlMetadata.ReplaceVariables(
            Microsoft.FSharp.Collections.ListModule.OfSeq(new[] { new TypedVariableBinding("other", 1) }), SparqlQueries.FlowsOutQuery.Sparql));
    }

    [Fact]
    public void Sparql_results_formats_are_recognised_by_their_media_type()
    {
        Assert.Equal(SparqlResultsFormat.Json, SparqlResultsFormat.TryParse("application/sparql-results+json").Value);
        // Parameters after the media type, such as charset, do not stop the format from being
        // recognised.
        Assert.Equal(SparqlResultsFormat.Xml, SparqlResultsFormat.TryParse("application/sparql-results+xml; charset=utf-8").Value);
        // Plain JSON is not a SPARQL results type, so TryParse returns null, which is how an empty
        // option appears in C#.
        Assert.Null(SparqlResultsFormat.TryParse("application/json"));
    }
}
