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
    /// <summary>
    /// Identifies the server root and dataset that every request from this client targets, and is
    /// also attached to tracing activities.
    /// </summary>
    internal GraphServerInfo serverInfo;

    internal HttpClient httpClient;

    internal ILogger logger;

    /// <summary>
    /// Shared by all instances, so any change to these options affects how every client reads and
    /// writes JSON.
    /// </summary>
    internal static JsonSerializerOptions jsonSerializerOptions;

    /// <summary>
    /// Static and shared by every instance rather than counted per client.
    /// </summary>
    internal static int sharedCounter;

    /// <summary>
    /// Nothing runs until the returned async is started, and each start sends a fresh request. The
    /// isFlowNode callback lets the caller decide which node ids count as flow nodes.
    /// </summary>
    public FSharpAsync<GraphNodePath> GetNodePathAsync(long nodeId, FSharpFunc<long, bool> isFlowNode)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<GraphNodePath>(
            new HttpClientClosures.NodePathExecutionScope(this, nodeId, isFlowNode)
        );
    }

    /// <summary>
    /// Each enumeration of the sequence runs the request again; nothing is fetched until it is
    /// first enumerated.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<GraphNodePath> GetNodePathsAsync(ImmutableArray<long> nodeIds)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<GraphNodePath>(
            new HttpClientClosures.NodePathsExecutionScope(this, nodeIds)
        );
    }

    /// <summary>
    /// Yields the node ids along the path as they arrive. As with the other sequences, the work
    /// repeats on every enumeration.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<long> GetShortestPathAsync(long sourceId, long targetId, FlowDetail flowDetail)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<long>(
            new HttpClientClosures.ShortestPathExecutionScope(this, sourceId, targetId, flowDetail)
        );
    }

    /// <summary>
    /// When limit is None, no result cap is passed from here.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> FindProceduralGraphAsync(long originNode, FlowDirection direction, [OptionalArgument] FSharpOption<int> limit)
    {
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<ProceduralGraphSearchResult>(
            new HttpClientClosures.ProceduralSearchExecutionScope(this, originNode, direction, limit)
        );
    }

    /// <summary>
    /// When objectNodeId is None, no particular object node is requested.
    /// </summary>
    public FSharpAsync<ContextFreeImmediateInsights> FindImmediateInsightsAsync([OptionalArgument] FSharpOption<long> objectNodeId)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ContextFreeImmediateInsights>(
            new HttpClientClosures.ImmediateInsightsExecutionScopeFactory(this, objectNodeId)
        );
    }

    /// <summary>
    /// The tag values are the configured root URI and dataset name, so activities from different
    /// servers can be told apart.
    /// </summary>
    internal void addServerInfoTags(Activity activity)
    {
        activity.__n5a18ca65d12c178aa19b61fa("server.root_uri", serverInfo.ServerRootUri);
        activity.__n5a18ca65d12c178aa19b61fa("server.dataset_name", serverInfo.DatasetName);
    }

    /// <summary>
    /// The caller owns the returned stream and should dispose it once it has been read.
    /// </summary>
    internal FSharpAsync<Stream> httpResponseStreamAsync(HttpResponseMessage responseMessage)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Stream>(
            new HttpClientClosures.ContentStreamScope(responseMessage)
        );
    }

    /// <summary>
    /// Sends a <see cref="HttpRequestMessage">request</see> using <c>get</c>, returning the response stream.
    /// </summary>
    internal FSharpAsync<Stream> httpGetAsync(Uri requestUri)
    {
        // The request is sent only when the async runs, so the same value can be started more than
        // once.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Stream>(
            new HttpClientClosures.GetRequestScope(this, requestUri)
        );
    }

    /// <summary>
    /// Sends a <see cref="HttpRequestMessage">request</see> using <c>post</c> with the given content, returning the
    /// response stream.
    /// </summary>
    internal FSharpAsync<Stream> httpPostAsync(Uri requestUri, HttpContent content)
    {
        // Running this async more than once sends the same content instance again.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Stream>(
            new HttpClientClosures.PostRequestScope(this, requestUri, content)
        );
    }
}
