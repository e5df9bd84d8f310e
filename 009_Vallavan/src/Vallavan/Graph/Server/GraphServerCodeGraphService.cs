/*
 * Adapts a running graph server process to the code graph service interfaces. The constructor
 * derives a SPARQL client for the dataset's query endpoint and a graph HTTP client for the server
 * root and dataset. Every query or search method returns an F# async or async sequence that defers
 * to a closure object holding this service and the call's arguments. Stopping, configuration and
 * diagnostic state are reached only through explicit interface members, so callers need an
 * ICodeGraphService or ISpecializedCodeGraphService reference. Subscribers join stop notifications
 * through the Stopped event, which is backed by a single FSharpEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Support;

namespace Vallavan.Graph.Server;

public sealed partial class GraphServerCodeGraphService : ISpecializedCodeGraphService, ICodeGraphService
{
    /// <summary>
    /// Returns the relevant information about the server's configuration.
    /// </summary>
    public GraphServerConfiguration ServerConfiguration => serverConfig;

    internal ProcessToken serverToken;

    /// <summary>
    /// The server's configuration info.
    /// </summary>
    internal GraphServerConfiguration serverConfig;

    /// <summary>
    /// The service-client-facing service's configuration.
    /// </summary>
    internal CodeGraphServiceConfiguration config;

    internal ILogger logger;

    internal string Descriptor;

    /// <summary>
    /// Backing store for ICodeGraphService.Stopped; the add and remove accessors below forward to
    /// its Publish side, so this one instance holds every subscription.
    /// </summary>
    internal FSharpEvent<Unit> stopped;

    /// <summary>
    /// A service over a running server process: SPARQL goes to the dataset's query endpoint, the
    /// other graph operations to the server's dataset routes.
    /// </summary>
    internal GraphServerCodeGraphService(ProcessToken serverToken, GraphServerConfiguration serverConfig, CodeGraphServiceConfiguration config, ILogger logger)
    {
        this.serverToken = serverToken;
        this.serverConfig = serverConfig;
        this.config = config;
        this.logger = logger;
        this.Descriptor = $"GraphServer[{serverConfig.Port}]";
        this.stopped = new FSharpEvent<Unit>();
        this.sparqlClient = new SparqlHttpClient(serverConfig.ServerDatasetQueryUri);
        // The graph client shares this service's logger.
        this.graphClient = new GraphHttpClient(new GraphServerInfo(serverConfig.ServerUri, serverConfig.DatasetName), logger);
    }

    /// <summary>
    /// Explicit implementation, so the event can only be reached through an ICodeGraphService
    /// reference.
    /// </summary>
    event FSharpHandler<Unit> ICodeGraphService.Stopped
    {
        add
        {
            this.stopped.Publish.AddHandler(value);
        }
        remove
        {
            this.stopped.Publish.RemoveHandler(value);
        }
    }

    CodeGraphServiceConfiguration ICodeGraphService.Configuration => this.config;

    /// <summary>
    /// null is F#'s None for FSharpOption, so this service reports no web page; PingUri below
    /// likewise reports none.
    /// </summary>
    FSharpOption<Uri> ICodeGraphService.WebPage => null;

    FSharpOption<Uri> ICodeGraphService.PingUri => null;

    /// <summary>
    /// Read straight from the server configuration given at construction.
    /// </summary>
    string ICodeGraphService.AppDataPath => this.serverConfig.AppDataPath;

    /// <summary>
    /// Enumerates the entries produced from this service and sorts them by the string the key
    /// selector picks from each one. Seq.sortBy is lazy and stable, so the sort reruns on every
    /// enumeration, and entries with equal keys keep their produced order.
    /// </summary>
    IEnumerable<KeyValuePair<string, object>> ICodeGraphService.ImplementationState =>
        SeqModule.SortBy<KeyValuePair<string, object>, string>(
            CodeGraphServiceClosures.ConfigKeySelector.Instance,
            new CodeGraphServiceClosures.ServerConfigEntries(this, null, 0, default)
        );

    /// <summary>
    /// Both clients are created once in the constructor, so they stay bound to the port and dataset
    /// fixed at that point.
    /// </summary>
    internal SparqlHttpClient sparqlClient;

    internal GraphHttpClient graphClient;

    /// <summary>
    /// The closure receives this service, the query and the accepted formats, and runs only when
    /// the returned async is started; each start runs the query again.
    /// </summary>
    FSharpAsync<SparqlResultsStream> ICodeGraphService.ExecuteSparqlAsync(string query, FSharpSet<SparqlResultsFormat> accept)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<SparqlResultsStream>(
            new CodeGraphServiceClosures.TracedQueryBody(this, query, accept)
        );
    }

    /// <summary>
    /// Like every member below, this hands a closure capturing this service and the call's
    /// arguments to Delay. All work is deferred until the async or async sequence is run.
    /// </summary>
    FSharpAsync<Unit> ICodeGraphService.StopAsync(IProgress<ProgressInfo> progress)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new CodeGraphServiceClosures.StopActivityStep(this, progress)
        );
    }

    FSharpAsync<FindFlowsResultSet> ISpecializedCodeGraphService.ToFindFlowsResultSetAsync(ImmutableArray<long> flowNodeIds, FSharpOption<int> limit)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FindFlowsResultSet>(
            new CodeGraphServiceClosures.ToFindFlowsResultSetStep(this, flowNodeIds, limit)
        );
    }

    FSharpAsync<FindFlowsResultSet> ISpecializedCodeGraphService.FindFlowsAsync(FindFlowsOptions options)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FindFlowsResultSet>(
            new CodeGraphServiceClosures.StartFindFlowsActivity(this, options)
        );
    }

    FSharpAsync<Forest<long, GraphNode>> ISpecializedCodeGraphService.ContextualizeNodesAsync(IEnumerable<long> nodes)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Forest<long, GraphNode>>(
            new CodeGraphServiceClosures.ContextualizeNodesScope(this, nodes)
        );
    }

    FSharp.Control.IAsyncEnumerable<long> ISpecializedCodeGraphService.FindContextFreeShortestPathToDeclarationAsync(long fromNode, long toNode, FlowDetail flowDetail)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<long>(
            new CodeGraphServiceClosures.ContextFreeShortestPathScope(this, fromNode, toNode, flowDetail)
        );
    }

    FSharp.Control.IAsyncEnumerable<GraphNodePath> ISpecializedCodeGraphService.FindShortestPathToDeclarationAsync(
        long fromNode,
        long toNode,
        FlowDetail flowDetail,
        IProgress<ProgressInfo> progress
    )
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<GraphNodePath>(
            new CodeGraphServiceClosures.ShortestPathScope(this, fromNode, toNode, flowDetail, progress)
        );
    }

    FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> ISpecializedCodeGraphService.FindProceduralGraphAsync(
        long originNode,
        Vallavan.License.FlowDirection direction,
        FSharpOption<int> limit
    )
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<ProceduralGraphSearchResult>(
            new CodeGraphServiceClosures.ProceduralGraphScope(this, originNode, direction, limit)
        );
    }

    FSharpAsync<ImmediateInsights> ISpecializedCodeGraphService.FindImmediateInsightsAsync(FSharpOption<int> objectSymbol)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ImmediateInsights>(
            new CodeGraphServiceClosures.FindImmediateInsightsStart(this, objectSymbol)
        );
    }
}
