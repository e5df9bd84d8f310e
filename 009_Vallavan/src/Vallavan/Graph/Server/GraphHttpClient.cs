/*
 * Exposes graph server operations (node paths, shortest paths, procedural graph search and
 * immediate insights) as F# asyncs and async sequences. Each public method wraps its lowercase
 * counterpart of the same shape in a Delay, so no work starts until the result is run or
 * enumerated. Each instance owns one HttpClient, created in the constructor and released in
 * Dispose. It also keeps the server info that addServerInfoTags writes onto tracing activities.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.License;
using Support;

namespace Vallavan.Graph.Server;

public sealed partial class GraphHttpClient : IDisposable
{
    internal GraphServerInfo serverInfo;

    /// <summary>
    /// Created per instance in the constructor, so disposing this client ends only its own
    /// connections.
    /// </summary>
    internal HttpClient httpClient;

    internal ILogger logger;

    internal static int sharedCounter;

    public GraphHttpClient(GraphServerInfo serverInfo, ILogger logger)
    {
        this.serverInfo = serverInfo;
        this.httpClient = new HttpClient();
        this.logger = logger;
    }

    /// <summary>
    /// Delay builds the call to getNodePathAsync afresh each time the returned async is started, so
    /// running it twice runs the lookup twice.
    /// </summary>
    public FSharpAsync<GraphNodePath> GetNodePathAsync(long nodeId, FSharpFunc<long, bool> isFlowNode)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<GraphNodePath>(
            FuncConvert.FromFunc((Unit _) => getNodePathAsync(nodeId, isFlowNode))
        );
    }

    /// <summary>
    /// The same deferral holds for the async sequences here and below: nothing runs until
    /// enumeration begins, and each new enumeration starts over.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<GraphNodePath> GetNodePathsAsync(ImmutableArray<long> nodeIds)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<GraphNodePath>(
            FuncConvert.FromFunc((Unit _) => getNodePathsAsync(nodeIds))
        );
    }

    public FSharp.Control.IAsyncEnumerable<long> GetShortestPathAsync(long sourceId, long targetId, FlowDetail flowDetail)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<long>(
            FuncConvert.FromFunc((Unit _) => getShortestPathAsync(sourceId, targetId, flowDetail))
        );
    }

    public FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> FindProceduralGraphAsync(long originNode, FlowDirection direction, [OptionalArgument] FSharpOption<int> limit)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<ProceduralGraphSearchResult>(
            FuncConvert.FromFunc((Unit _) => findProceduralGraphAsync(originNode, direction, limit))
        );
    }

    public FSharpAsync<ContextFreeImmediateInsights> FindImmediateInsightsAsync([OptionalArgument] FSharpOption<long> objectNodeId)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ContextFreeImmediateInsights>(
            FuncConvert.FromFunc((Unit _) => findImmediateInsightsAsync(objectNodeId))
        );
    }

    /// <summary>
    /// Passes the server root URI and dataset name, under the keys "server.root_uri" and
    /// "server.dataset_name", to the OpenTelemetryExtensions helper together with the given
    /// activity.
    /// </summary>
    internal void addServerInfoTags(Activity activity)
    {
        OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "server.root_uri", serverInfo.ServerRootUri);
        OpenTelemetryExtensions.__n5a18ca65d12c178aa19b61fa(activity, "server.dataset_name", serverInfo.DatasetName);
    }

    /// <summary>
    /// The HTTP client is owned by this client and goes with it.
    /// </summary>
    public void Dispose()
    {
        httpClient.Dispose();
    }
}
