/*
 * Talks to a graph server over HTTP and hands each result to F# callers as an FSharpAsync or an F#
 * async sequence. Each public method starts a telemetry activity and builds a request URI from the
 * server root and dataset label. It then gets a response stream through the shared GET/POST
 * helpers, which turn non-success statuses into GraphHttpClientException carrying the response
 * body, and parses the JSON into domain values. AsyncInterop bridges F# async and .NET tasks in
 * both directions, so cancellation from the F# side reaches HttpClient. The streaming methods
 * yield results as array elements are deserialized.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.License;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using AsyncSeq = FSharp.Control.AsyncSeq;


namespace Vallavan.Graph.Server;


internal static class AsyncInterop
{
  /// <summary>
  /// Builds an F# async that, when run, reads the ambient F# cancellation token and passes it to
  /// start. The task is therefore created only at run time, and each run of the async starts a
  /// fresh task.
  /// </summary>
  internal static FSharpAsync<T> fromTask<T> (Func<CancellationToken, Task<T>> start) =>
    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind (
      FSharpAsync.CancellationToken,
      FSharpFunc<CancellationToken, FSharpAsync<T>>.FromConverter (cancellationToken => FSharpAsync.AwaitTask (start (cancellationToken))));

  /// <summary>
  /// Starts the F# computation as a task at once, with the given token as its cancellation token;
  /// the async iterators and lambdas below use it to await F# asyncs from C#.
  /// </summary>
  internal static Task<T> toTask<T> (FSharpAsync<T> computation, CancellationToken cancellationToken) =>
    FSharpAsync.StartAsTask (computation, FSharpOption<TaskCreationOptions>.None, FSharpOption<CancellationToken>.Some (cancellationToken));
}


public partial class GraphHttpClient
{
  /// <summary>
  /// Shared by the streaming deserialization calls; skipping comments lets a response containing
  /// JSON comments parse instead of throwing.
  /// </summary>
  internal static readonly JsonSerializerOptions jsonSerializerOptions =
    new JsonSerializerOptions (JsonSerializerDefaults.General) { ReadCommentHandling = JsonCommentHandling.Skip };


  /// <summary>
  /// Wrapping in fromTask defers the GET until the F# async is run; status failures surface through
  /// httpResponseStreamAsync.
  /// </summary>
  public FSharpAsync<Stream> httpGetAsync (Uri requestUri) =>
    AsyncInterop.fromTask (async cancellationToken =>
    {
      var responseMessage = await httpClient.GetAsync (requestUri, cancellationToken);

      return await httpResponseStreamAsync (responseMessage, cancellationToken);
    });

  /// <summary>
  /// Same path as the GET, but it posts content, which the caller builds and passes in.
  /// </summary>
  internal FSharpAsync<Stream> httpPostAsync (Uri requestUri, HttpContent content) =>
    AsyncInterop.fromTask (async cancellationToken =>
    {
      var responseMessage = await httpClient.PostAsync (requestUri, content, cancellationToken);

      return await httpResponseStreamAsync (responseMessage, cancellationToken);
    });

  /// <summary>
  /// On success it returns the body stream for the caller to dispose. On failure it reads the body
  /// first, since that text is the diagnostic. EnsureSuccessStatusCode is then called only to
  /// produce the exception that becomes the inner exception of GraphHttpClientException.
  /// </summary>
  async Task<Stream> httpResponseStreamAsync (HttpResponseMessage responseMessage, CancellationToken cancellationToken)
  {
    if (!responseMessage.IsSuccessStatusCode)
    {
      var responseMessageString = await responseMessage.Content.ReadAsStringAsync (cancellationToken);

      try
      {
        responseMessage.EnsureSuccessStatusCode (); // throws
      }
      catch (Exception x)
      {
        throw new GraphHttpClientException (responseMessageString, x);
      }
    }

    return await responseMessage.Content.ReadAsStreamAsync (cancellationToken);
  }


  /// <summary>
  /// Fetches one node's path with a GET that carries nodeId as a query parameter. The whole body is
  /// parsed into a JsonDocument, and its root goes to the parser with a fresh node dictionary, so
  /// calls share no nodes. isFlowNode is passed straight through to the parser.
  /// </summary>
  public FSharpAsync<GraphNodePath> getNodePathAsync (long nodeId, FSharpFunc<long, bool> isFlowNode) =>
    AsyncInterop.fromTask (async cancellationToken =>
    {
      using var activity = PrismTelemetry.activitySource.StartActivity ("GraphHttpClient.GetNodePath");

      addServerInfoTags (activity);
      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "node.id", nodeId);

      var requestUri =
        Uris.op_AmpEquals (new Uri (serverInfo.rootUri, Path.Combine (serverInfo.datasetLabel, "graphNodePath")), "nodeId", nodeId);

      using var responseStream = await AsyncInterop.toTask (httpGetAsync (requestUri), cancellationToken);

      // Skipping comments here matches jsonSerializerOptions used by the streaming calls.
      var documentOptions = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
      var document = await JsonDocument.ParseAsync (responseStream, documentOptions, cancellationToken);

      return GraphServiceJsonParser.ParseGraphNodePath (document.RootElement, isFlowNode, new Dictionary<long, GraphNode> ());
    });


  public global::FSharp.Control.IAsyncEnumerable<GraphNodePath> getNodePathsAsync (ImmutableArray<long> nodeIds) =>
    AsyncSeq.ofAsyncEnum (nodePathsAsync (nodeIds));

  /// <summary>
  /// Posts all node ids as one JSON array and streams the parsed paths back. The enumerator
  /// cancellation token flows into both the POST and the deserialization. The flow-node test is
  /// membership in the requested ids: requesting [5, 7, 5] builds the set {5, 7}, and the test
  /// answers true only for 5 and 7.
  /// </summary>
  async IAsyncEnumerable<GraphNodePath> nodePathsAsync (ImmutableArray<long> nodeIds, [EnumeratorCancellation] CancellationToken cancellationToken = default)
  {
    using var activity = PrismTelemetry.activitySource.StartActivity ("GraphHttpClient.GetNodePathsAsync");

    addServerInfoTags (activity);
    // Tagging both counts shows duplicates in the input as a gap between node_ids.count and
    // node_ids_set.count.
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "node_ids.count", nodeIds.Length);

    var nodeIdSet = new HashSet<long> (nodeIds);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "node_ids_set.count", nodeIdSet.Count);

    // create message
    var bytes = JsonSerializer.SerializeToUtf8Bytes (nodeIds);

    // The guard avoids decoding the bytes into a string unless verbose logging is on.
    if (logger.IsEnabled (LogEventLevel.Verbose))
      logger.Verbose ("{Descriptor:l} request content\n{RequestContent}", "GraphHttpClient", Encoding.UTF8.GetString (bytes));

    var content = new ByteArrayContent (bytes);
    var requestUri = new Uri (serverInfo.rootUri, Path.Combine (serverInfo.datasetLabel, "graphNodePath"));

    // The using keeps the stream open for the whole loop below, because elements are read from it
    // lazily.
    using var responseStream = await AsyncInterop.toTask (httpPostAsync (requestUri, content), cancellationToken);

    var elements = AsyncSeq.ofAsyncEnum (JsonSerializer.DeserializeAsyncEnumerable<JsonElement> (responseStream, jsonSerializerOptions, cancellationToken));
    // Parsing is lazy, and nothing is read from the stream until the loop pulls results.
    var paths = GraphServiceJsonParser.ParseGraphNodePathsAsync (elements, FSharpFunc<long, bool>.FromConverter (nodeIdSet.Contains));

    var counter = 0;

    await foreach (var result in AsyncSeq.toAsyncEnum (paths).WithCancellation (cancellationToken))
    {
      if (logger.IsEnabled (LogEventLevel.Verbose))
        logger.Verbose ("{Descriptor:l} produced result", "GraphHttpClient");

      counter++;
      yield return result;
    }

    // Reached only when enumeration runs to the end; if the consumer stops early or cancels, the
    // count tag is not set.
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "results.path.count", counter);
  }


  public global::FSharp.Control.IAsyncEnumerable<long> getShortestPathAsync (long sourceId, long targetId, FlowDetail flowDetail) =>
    AsyncSeq.ofAsyncEnum (shortestPathAsync (sourceId, targetId, flowDetail));

  /// <summary>
  /// Asks for a shortest path between two nodes over the edge predicates of flowDetail and yields
  /// the node ids from the JSON array response one at a time. Each label becomes a URI made of the
  /// Al namespace URI plus the label's literal, and the whole sequence is attached under
  /// predicateUri.
  /// </summary>
  async IAsyncEnumerable<long> shortestPathAsync (long sourceId, long targetId, FlowDetail flowDetail, [EnumeratorCancellation] CancellationToken cancellationToken = default)
  {
    using var activity = PrismTelemetry.activitySource.StartActivity ("GraphHttpClient.GetShortestPathAsync");

    addServerInfoTags (activity);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "source.id", sourceId);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "target.id", targetId);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "flow_detail", flowDetail);

    var requestUri =
      Uris.op_AmpAmpEquals (
        Uris.op_AmpEquals (
          Uris.op_AmpEquals (new Uri (serverInfo.rootUri, Path.Combine (serverInfo.datasetLabel, "shortestPath")), "startNodeId", sourceId),
          "endNodeId", targetId),
        "predicateUri",
        FlowDetailExtensions.Labels (flowDetail).Select (label => new Uri (RdfNamespaces.Al.uri + SemanticMeta.EdgeLabels.Literal (label))));

    var responseStream = await AsyncInterop.toTask (httpGetAsync (requestUri), cancellationToken);

    // GetInt64 throws when an element is not a number that fits a long, which ends the enumeration
    // with that exception.
    await foreach (var elem in JsonSerializer.DeserializeAsyncEnumerable<JsonElement> (responseStream, jsonSerializerOptions, cancellationToken))
      yield return elem.GetInt64 ();
  }


  public global::FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> findProceduralGraphAsync (long originNode, FlowDirection direction, FSharpOption<int> limit) =>
    AsyncSeq.ofAsyncEnum (proceduralGraphAsync (originNode, direction, limit));

  /// <summary>
  /// Explores from originNode in one direction over procedural edges only, streaming each result.
  /// An element that matches neither result shape is skipped and recorded as an UnknownJsonShape
  /// event, so the stream does not end.
  /// </summary>
  async IAsyncEnumerable<ProceduralGraphSearchResult> proceduralGraphAsync (long originNode, FlowDirection direction, FSharpOption<int> limit, [EnumeratorCancellation] CancellationToken cancellationToken = default)
  {
    using var activity = PrismTelemetry.activitySource.StartActivity ("GraphHttpClient.FindProceduralGraphAsync");

    addServerInfoTags (activity);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "origin.id", originNode);
    OpenTelemetryExtensions.addTagToCurrentActivity (activity, "direction", direction);
    OpenTelemetryExtensions.addOptionTagToCurrentActivity (activity, "limit", limit);

    // Only In and Out map to the strings sent to the server; any other value throws before a
    // request is made.
    var directionString = direction switch
    {
      FlowDirection.In => "In",
      FlowDirection.Out => "Out",
      _ => throw new ArgumentOutOfRangeException (nameof (direction)),
    };

    var flowDetail = FlowDetail.Procedural;

    // With no limit, 100000000 is sent: None gives limit=100000000, while Some 50 gives limit=50.
    var limitValue = OptionModule.DefaultValue (100000000, limit);

    var requestUri =
      Uris.op_AmpAmpEquals (
        Uris.op_AmpEquals (
          Uris.op_AmpEquals (
            Uris.op_AmpEquals (new Uri (serverInfo.rootUri, Path.Combine (serverInfo.datasetLabel, "explore")), "startNodeId", originNode),
            "direction", directionString),
          "limit", limitValue),
        "predicateUri",
        FlowDetailExtensions.Labels (flowDetail).Select (label => new Uri (RdfNamespaces.Al.uri + SemanticMeta.EdgeLabels.Literal (label))));

    var responseStream = await AsyncInterop.toTask (httpGetAsync (requestUri), cancellationToken);

    await foreach (var elem in JsonSerializer.DeserializeAsyncEnumerable<JsonElement> (responseStream, jsonSerializerOptions, cancellationToken))
    {
      var result = searchResultOf (elem);

      if (result == null)
      {
        OpenTelemetryExtensions.addEventToCurrentActivity (activity, "UnknownJsonShape");
        continue;
      }

      yield return result;
    }
  }

  /// <summary>
  /// Tries the Explored shape first, which needs Source, Target and Depth all present and numeric.
  /// It then tries the Unexplored shape with Object and Count, and returns null when neither
  /// matches. An element with Source and Target but no Depth therefore falls through to the
  /// Unexplored check.
  /// </summary>
  static ProceduralGraphSearchResult searchResultOf (JsonElement elem)
  {
    // Explored
    if (tryInt64 (elem, "Source", out var sourceId) && tryInt64 (elem, "Target", out var targetId) && tryInt32 (elem, "Depth", out var depth))
      return ProceduralGraphSearchResult.NewExplored (sourceId, targetId, depth);

    // Unexplored
    if (tryInt64 (elem, "Object", out var objectId) && tryInt32 (elem, "Count", out var count))
      return ProceduralGraphSearchResult.NewUnexplored (objectId, count);

    return null;
  }

  /// <summary>
  /// Looks up the named property and reads it as a 64-bit integer. When the property is missing or
  /// not read as an integer, it returns false and sets value to 0.
  /// </summary>
  static bool tryInt64 (JsonElement elem, string name, out long value)
  {
    var property = JsonActivePatterns.MapQuery (name, elem);
    var number = property.IsSome ? JsonActivePatterns.Int64 (property.Value) : FSharpValueOption<long>.None;

    value = number.IsSome ? number.Value : 0;
    return number.IsSome;
  }

  /// <summary>
  /// The 32-bit counterpart of tryInt64, used for Depth and Count.
  /// </summary>
  static bool tryInt32 (JsonElement elem, string name, out int value)
  {
    var property = JsonActivePatterns.MapQuery (name, elem);
    var number = property.IsSome ? JsonActivePatterns.Int32 (property.Value) : FSharpValueOption<int>.None;

    value = number.IsSome ? number.Value : 0;
    return number.IsSome;
  }


  /// <summary>
  /// Fetches insights over procedural edges, optionally scoped to one object, and rebuilds them
  /// into a frozen map from propagation node id to the set of insights that reach it. Initial items
  /// define insights by id, and propagated items refer to those ids, so the initial dictionary must
  /// be complete before propagated items are resolved.
  /// </summary>
  public FSharpAsync<ContextFreeImmediateInsights> findImmediateInsightsAsync (FSharpOption<long> objectNodeId) =>
    AsyncInterop.fromTask (async cancellationToken =>
    {
      using var activity = PrismTelemetry.activitySource.StartActivity ("GraphHttpClient.FindImmediateInsightsAsync");

      // An F# None arrives as null, so this is the test for None.
      if (objectNodeId != null)
        OpenTelemetryExtensions.addTagToCurrentActivity (activity, "object.node_id", objectNodeId.Value);

      addServerInfoTags (activity);

      var flowDetail = FlowDetail.Procedural;

      var requestUri =
        Uris.op_AmpAmpEquals (
          new Uri (serverInfo.rootUri, Path.Combine (serverInfo.datasetLabel, "insights")),
          "predicateUri",
          FlowDetailExtensions.Labels (flowDetail).Select (label => new Uri (RdfNamespaces.Al.uri + SemanticMeta.EdgeLabels.Literal (label))));

      if (objectNodeId != null)
        requestUri = Uris.op_AmpEquals (requestUri, "alObjectId", objectNodeId.Value);

      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "request_uri", requestUri);

      var responseStream = await AsyncInterop.toTask (httpGetAsync (requestUri), cancellationToken);

      var rawInsights = await JsonSerializer.DeserializeAsync<RawInitialInsights> (responseStream, jsonSerializerOptions, cancellationToken);

      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "initial_insights", rawInsights.initialItems.Length);
      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "propagated_insights", rawInsights.propagatedItems.Length);

      var nodeIds = new HashSet<long> ();
      var initial = new Dictionary<int, ImmediateInsight> ();

      // Kind names are compared ignoring case, so "rimd" and "RIMD" both map to Rimd; any other
      // kind aborts the whole call. A repeated insightId keeps the last item.
      foreach (var raw in rawInsights.initialItems)
      {
        nodeIds.Add (raw.sourceNodeId);

        if (string.Equals ("EventPublisher", raw.insightKind, StringComparison.OrdinalIgnoreCase))
          initial[raw.insightId] = ImmediateInsight.NewEventPublisher (raw.sourceNodeId);
        else if (string.Equals ("RIMD", raw.insightKind, StringComparison.OrdinalIgnoreCase))
          initial[raw.insightId] = ImmediateInsight.NewRimd (raw.sourceNodeId);
        else if (string.Equals ("UserAction", raw.insightKind, StringComparison.OrdinalIgnoreCase))
          initial[raw.insightId] = ImmediateInsight.NewUserAction (raw.sourceNodeId);
        else
          throw new Exception ($"Unknown kind of insight: {raw.insightKind}");
      }

      var propagated = new Dictionary<long, FrozenSet<ImmediateInsight>> ();

      foreach (var raw in rawInsights.propagatedItems)
      {
        nodeIds.Add (raw.propagationNodeId);
        // Every referenced id must appear among the initial items, or the indexer throws
        // KeyNotFoundException. A repeated propagationNodeId replaces the earlier set.
        propagated[raw.propagationNodeId] = raw.insightIds.Select (idRef => initial[idRef]).ToFrozenSet ();
      }

      var insights = propagated.ToFrozenDictionary ();
      var frozenNodeIds = nodeIds.ToFrozenSet ();

      // Node ids come from both the initial and the propagated lists, so total_node_count can
      // exceed procedural_node_count.
      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "total_node_count", frozenNodeIds.Count);
      OpenTelemetryExtensions.addTagToCurrentActivity (activity, "procedural_node_count", insights.Count);

      return new ContextFreeImmediateInsights (insights, frozenNodeIds);
    });
}
