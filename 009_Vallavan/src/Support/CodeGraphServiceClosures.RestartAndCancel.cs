/*
 * Holds the step objects that the graph server supervisor and its service run for starting,
 * restarting and stopping a service, and for insight, flow, path and query calls. Each captures
 * its inputs in public fields, usually the owner as @this, and does its work in Invoke, often
 * returning an FSharpAsync that chains the next step. Several replace the owner's mutable state:
 * the supervisor's services and restartingServices lists and its servicesChanged event, and the
 * service's clients. A restart puts the id on restartingServices before stopping, so the Stopped
 * handler attached at start reports the stop as part of a restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;
using AsyncSeq = FSharp.Control.AsyncSeq;

namespace Support;

internal static partial class CodeGraphServiceClosures
{
  /// <summary>
  /// Last stage of a start: the server process runs, so the service is made over it, added to the
  /// supervisor's services and announced; when it stops it is taken out again.
  /// </summary>
  [Serializable]
  internal sealed class ServiceFromTokenContinuation : FSharpFunc<ProcessToken, FSharpAsync<ICodeGraphService>>
  {
    /// <summary>
    /// The supervisor whose services list and servicesChanged event this step replaces and raises.
    /// </summary>
    public GraphServerSupervisor @this;
    public CodeGraphServiceConfiguration config;
    public ObservableProgressInfo progress;
    public GraphServerConfiguration graphServerConfig;

    internal ServiceFromTokenContinuation(GraphServerSupervisor @this, CodeGraphServiceConfiguration config, ObservableProgressInfo progress, GraphServerConfiguration graphServerConfig)
    {
      this.@this = @this; this.config = config; this.progress = progress; this.graphServerConfig = graphServerConfig;
    }

    /// <summary>
    /// The Stopped handler is attached before the service is added and announced, so a stop after
    /// this point always takes it out again.
    /// </summary>
    public override FSharpAsync<ICodeGraphService> Invoke(ProcessToken token)
    {
      var service = new GraphServerCodeGraphService(token, graphServerConfig, config, @this.logger);
      ICodeGraphService codeGraphService = service;
      var supervisor = @this;
      // The stop counts as a restart while the configured id is still in restartingServices, which
      // RestartServiceCreateBody fills before stopping and RestartServiceCompensation empties
      // afterwards.
      codeGraphService.Stopped += (_, _) =>
      {
        var restarting = ListModule.Contains(config.serviceIdValue, supervisor.restartingServices);
        // The list is replaced, not changed in place, and only this exact instance is dropped,
        // since the test is by reference.
        supervisor.services = ListModule.Filter(FuncConvert.FromFunc<ICodeGraphService, bool>(s => !ReferenceEquals(s, codeGraphService)), supervisor.services);
        supervisor.servicesChanged.Trigger(CodeGraphServiceChangeKind.NewStopped(codeGraphService, restarting));
      };
      // The new service goes to the head of the list.
      @this.services = FSharpList<ICodeGraphService>.Cons(codeGraphService, @this.services);
      @this.servicesChanged.Trigger(CodeGraphServiceChangeKind.NewStarted(codeGraphService));
      progress.Title = "Service started";
      // Returns an already completed async: all the work above happens when Invoke is called, not
      // when the async is started.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(codeGraphService);
    }
  }

  /// <summary>
  /// Marks the service as restarting, stops it, then starts it again with its configuration.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceCreateBody : FSharpFunc<Unit, FSharpAsync<ICodeGraphService>>
  {
    public GraphServerSupervisor @this;
    public Ulid serviceId;
    public IProgress<ProgressInfo> progress;
    public ICodeGraphServiceSupervisor supervisor;
    public ICodeGraphService service;

    internal RestartServiceCreateBody(GraphServerSupervisor @this, Ulid serviceId, IProgress<ProgressInfo> progress, ICodeGraphServiceSupervisor supervisor, ICodeGraphService service)
    {
      this.@this = @this; this.serviceId = serviceId; this.progress = progress; this.supervisor = supervisor; this.service = service;
    }

    public override FSharpAsync<ICodeGraphService> Invoke(Unit _)
    {
      // Added before the stop is even built, so the Stopped handler sees the service as restarting
      // when this stop ends.
      @this.restartingServices = FSharpList<Ulid>.Cons(serviceId, @this.restartingServices);
      // The configuration is read below, in this same Invoke, before the stop runs;
      // RestartServiceBody later starts the new service with it.
      FSharpAsync<Unit> stop = service.StopAsync(progress);
      return AsyncPrimitives.MakeAsync<ICodeGraphService>(
        new BindRestartContinuation(stop, new RestartServiceBody(progress, supervisor, service.Configuration)));
    }
  }

  /// <summary>
  /// Takes the service's id out of the restarting list, whatever the restart's outcome.
  /// </summary>
  [Serializable]
  internal sealed class RestartServiceCompensation : FSharpFunc<Unit, Unit>
  {
    public GraphServerSupervisor @this;
    public ICodeGraphService service;

    internal RestartServiceCompensation(GraphServerSupervisor @this, ICodeGraphService service)
    {
      this.@this = @this; this.service = service;
    }

    /// <summary>
    /// Runs whatever the restart's outcome, leaving only the ids that ServiceIdNotEqualPredicate
    /// accepts for this service.
    /// </summary>
    public override Unit Invoke(Unit _)
    {
      @this.restartingServices = ListModule.Filter(new ServiceIdNotEqualPredicate(service), @this.restartingServices);
      // null is the Unit value here.
      return null;
    }
  }

  /// <summary>
  /// Logs a cancelled find-flows call; the :l format writes the descriptor without quotes.
  /// </summary>
  [Serializable]
  internal sealed class LogFindFlowsCancelled : FSharpFunc<Unit, Unit>
  {
    public GraphServerCodeGraphService @this;

    internal LogFindFlowsCancelled(GraphServerCodeGraphService @this) => this.@this = @this;

    public override Unit Invoke(Unit _)
    {
      @this.logger.Information("{Descriptor:l} find flows cancelled", @this.Descriptor);
      return null;
    }
  }

  /// <summary>
  /// The same log entry for a cancelled immediate-insights call.
  /// </summary>
  [Serializable]
  internal sealed class FindImmediateInsightsCancel : FSharpFunc<Unit, Unit>
  {
    public GraphServerCodeGraphService @this;

    internal FindImmediateInsightsCancel(GraphServerCodeGraphService @this) => this.@this = @this;

    public override Unit Invoke(Unit _)
    {
      @this.logger.Information("{Descriptor:l} find immediate insights cancelled", @this.Descriptor);
      return null;
    }
  }

  /// <summary>
  /// Runs while the cancel registration is held: asks the server for the context-free insights of
  /// the object (all objects when none is given), then contextualizes their nodes.
  /// </summary>
  [Serializable]
  internal sealed class FindContextFreeInsightsBody : FSharpFunc<IDisposable, FSharpAsync<ImmediateInsights>>
  {
    public GraphServerCodeGraphService @this;
    public FSharpOption<int> objectSymbol;
    public Activity activity;
    public ISpecializedCodeGraphService service;

    internal FindContextFreeInsightsBody(GraphServerCodeGraphService @this, FSharpOption<int> objectSymbol, Activity activity, ISpecializedCodeGraphService service)
    {
      this.@this = @this; this.objectSymbol = objectSymbol; this.activity = activity; this.service = service;
    }

    /// <summary>
    /// The registration argument is not read inside the body.
    /// </summary>
    public override FSharpAsync<ImmediateInsights> Invoke(IDisposable cancelRegistration)
    {
      // The int symbol widens to the long node id that the client takes; a missing symbol stays
      // None, which requests the insights of all objects.
      FSharpOption<long> objectNodeId = objectSymbol == null ? null : FSharpOption<long>.Some(objectSymbol.Value);
      FSharpAsync<ContextFreeImmediateInsights> contextFree = @this.graphClient.FindImmediateInsightsAsync(objectNodeId);
      // The server's context-free insights then go to ContextFreeInsightsTransform, along with the
      // activity and the service.
      return AsyncPrimitives.MakeAsync<ImmediateInsights>(
        new BindContextFreeInsights(contextFree, new ContextFreeInsightsTransform(activity, service)));
    }
  }

  /// <summary>
  /// Final step: pairs the server's insights by node with the contextualized forest.
  /// </summary>
  [Serializable]
  internal sealed class ImmediateInsightsContinuation : FSharpFunc<Forest<long, GraphNode>, FSharpAsync<ImmediateInsights>>
  {
    public Activity activity;
    public ContextFreeImmediateInsights contextFreeInsights;

    internal ImmediateInsightsContinuation(Activity activity, ContextFreeImmediateInsights contextFreeInsights)
    {
      this.activity = activity; this.contextFreeInsights = contextFreeInsights;
    }

    /// <summary>
    /// A completed async; nothing more is awaited.
    /// </summary>
    public override FSharpAsync<ImmediateInsights> Invoke(Forest<long, GraphNode> nodes) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Return(new ImmediateInsights(contextFreeInsights.insightsByNode, nodes));
  }

  /// <summary>Sorts the implementation state by key.</summary>
  [Serializable]
  internal sealed class ConfigKeySelector : FSharpFunc<KeyValuePair<string, object>, string>
  {
    /// <summary>
    /// Holds no state, so one shared instance serves every sort.
    /// </summary>
    internal static readonly ConfigKeySelector Instance = new ConfigKeySelector();

    public override string Invoke(KeyValuePair<string, object> entry) => entry.Key;
  }

  /// <summary>
  /// The diagnostic properties of the server configuration, by display name, and the server
  /// process id.
  /// </summary>
  internal sealed class ServerConfigEntries : IEnumerable<KeyValuePair<string, object>>
  {
    public GraphServerCodeGraphService @this;

    internal ServerConfigEntries(GraphServerCodeGraphService @this, IEnumerator<KeyValuePair<string, object>> _enumerator, int _pc, KeyValuePair<string, object> _current)
    {
      this.@this = @this;
    }

    /// <summary>
    /// Each enumeration reads serverConfig afresh and lists only public instance properties marked
    /// with DiagnosticAttribute, in the order GetProperties gives. Each is named by its
    /// DisplayNameAttribute, or else by the property name.
    /// </summary>
    public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
    {
      var serverConfig = @this.serverConfig;
      foreach (var property in typeof(GraphServerConfiguration).GetProperties(BindingFlags.Public | BindingFlags.Instance))
      {
        if (property.GetCustomAttribute<DiagnosticAttribute>() == null)
          continue;
        var name = property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name;
        yield return new KeyValuePair<string, object>(name, property.GetValue(serverConfig));
      }
      // Yielded after the loop, so the process id is always the last entry and appears even when
      // no property is marked.
      yield return new KeyValuePair<string, object>("Server process id", @this.serverToken.ProcessId);
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  [Serializable]
  internal sealed class TracedQueryBody : FSharpFunc<Unit, FSharpAsync<SparqlResultsStream>>
  {
    public GraphServerCodeGraphService @this;
    public string query;
    public FSharpSet<SparqlResultsFormat> accept;

    internal TracedQueryBody(GraphServerCodeGraphService @this, string query, FSharpSet<SparqlResultsFormat> accept)
    {
      this.@this = @this; this.query = query; this.accept = accept;
    }

    /// <summary>
    /// The activity is disposed when the query async finishes, so the span covers the whole query.
    /// </summary>
    public override FSharpAsync<SparqlResultsStream> Invoke(Unit _) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, SparqlResultsStream>(
        PrismTelemetry.activitySource.StartActivity("GraphServerCodeGraphService.ExecuteSparql", ActivityKind.Internal),
        FuncConvert.FromFunc<Activity, FSharpAsync<SparqlResultsStream>>(activity =>
        {
          // The full query text is recorded as a tag on the span.
          OpenTelemetryExtensions.SetTag(activity, "query", query);
          return @this.sparqlClient.ExecuteQueryAsync(query, accept);
        }));
  }

  /// <summary>
  /// Stops the server process, waits for it to end, closes the clients and raises Stopped.
  /// </summary>
  [Serializable]
  internal sealed class StopActivityStep : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public GraphServerCodeGraphService @this;
    public IProgress<ProgressInfo> progress;

    internal StopActivityStep(GraphServerCodeGraphService @this, IProgress<ProgressInfo> progress)
    {
      this.@this = @this; this.progress = progress;
    }

    /// <summary>
    /// The stop runs as a task that receives the async's cancellation token.
    /// </summary>
    public override FSharpAsync<Unit> Invoke(Unit _) =>
      AsyncInterop.fromTask<Unit>(async cancellationToken =>
      {
        using var activity = PrismTelemetry.activitySource.StartActivity("GraphServerCodeGraphService.Stop", ActivityKind.Internal);
        progress.Report(new ProgressInfo("Stopping service", ProgressIndex.NewIndex(0u, 1u)));
        @this.logger.Information("{Descriptor:l} stopping server process {ProcessId}", @this.Descriptor, @this.serverToken.ProcessId);
        // Cancelling the server token is what ends the process; Completion then reports its end.
        @this.serverToken.Cancellation.Cancel();
        // If Completion itself ends by cancellation while this stop's token is not cancelled, that
        // counts as a normal end. If the stop's own token is cancelled, the exception propagates:
        // the clients stay open and stopped is not raised.
        try
        {
          await @this.serverToken.Completion.WaitAsync(cancellationToken);
        }
        catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
        {
          // The process ends by the cancellation just requested.
        }
        // The clients are disposed only after the process has ended.
        @this.sparqlClient.Dispose();
        @this.graphClient.Dispose();
        progress.Report(new ProgressInfo("Service stopped", ProgressIndex.NewIndex(1u, 1u)));
        // Raised last, after both clients are closed.
        @this.stopped.Trigger(null);
        // null is the Unit result.
        return null;
      });
  }

  /// <summary>
  /// Contextualizes the flow nodes, keeping the first ones up to the limit, into a result set that
  /// still counts every flow.
  /// </summary>
  [Serializable]
  internal sealed class ToFindFlowsResultSetStep : FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>>
  {
    public GraphServerCodeGraphService @this;
    public ImmutableArray<long> flowNodeIds;
    public FSharpOption<int> limit;

    internal ToFindFlowsResultSetStep(GraphServerCodeGraphService @this, ImmutableArray<long> flowNodeIds, FSharpOption<int> limit)
    {
      this.@this = @this; this.flowNodeIds = flowNodeIds; this.limit = limit;
    }

    public override FSharpAsync<FindFlowsResultSet> Invoke(Unit _)
    {
      // With a limit of 3 and 10 ids, the first 3 are kept; with no limit, or a limit at or above
      // the count, the array is used unchanged.
      var ids = limit != null && flowNodeIds.Length > limit.Value
        ? ImmutableArray.CreateRange(flowNodeIds.Take(limit.Value))
        : flowNodeIds;
      // Counted before trimming, so in that example the result set still reports 10.
      var unlimitedTotal = flowNodeIds.Length;
      // Only the kept ids are contextualized, and the forest is returned together with them and
      // the full count.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
        ((ISpecializedCodeGraphService)@this).ContextualizeNodesAsync(ids),
        FuncConvert.FromFunc<Forest<long, GraphNode>, FSharpAsync<FindFlowsResultSet>>(forest =>
          ExtraTopLevelOperators.DefaultAsyncBuilder.Return(new FindFlowsResultSet(forest, ids, unlimitedTotal))));
    }
  }

  /// <summary>
  /// Fetches the path of every node from the server and joins the paths into one forest.
  /// </summary>
  [Serializable]
  internal sealed class ContextualizeNodesScope : FSharpFunc<Unit, FSharpAsync<Forest<long, GraphNode>>>
  {
    public GraphServerCodeGraphService @this;
    public IEnumerable<long> nodes;

    internal ContextualizeNodesScope(GraphServerCodeGraphService @this, IEnumerable<long> nodes)
    {
      this.@this = @this; this.nodes = nodes;
    }

    public override FSharpAsync<Forest<long, GraphNode>> Invoke(Unit _)
    {
      // Every path is collected into a list before the forest is built, so nothing is returned
      // until all paths have arrived.
      var paths = AsyncSeq.toListAsync(@this.graphClient.GetNodePathsAsync(ImmutableArray.CreateRange(nodes)));
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
        paths,
        FuncConvert.FromFunc<FSharpList<GraphNodePath>, FSharpAsync<Forest<long, GraphNode>>>(list =>
          ExtraTopLevelOperators.DefaultAsyncBuilder.Return(GraphNodeForestTranslation.GraphNodePathsToForest(list))));
    }
  }

  /// <summary>
  /// Returns the server's stream of node ids unchanged, without fetching paths.
  /// </summary>
  [Serializable]
  internal sealed class ContextFreeShortestPathScope : FSharpFunc<Unit, global::FSharp.Control.IAsyncEnumerable<long>>
  {
    public GraphServerCodeGraphService @this;
    public long fromNode;
    public long toNode;
    public FlowDetail flowDetail;

    internal ContextFreeShortestPathScope(GraphServerCodeGraphService @this, long fromNode, long toNode, FlowDetail flowDetail)
    {
      this.@this = @this; this.fromNode = fromNode; this.toNode = toNode; this.flowDetail = flowDetail;
    }

    public override global::FSharp.Control.IAsyncEnumerable<long> Invoke(Unit _) =>
      @this.graphClient.GetShortestPathAsync(fromNode, toNode, flowDetail);
  }

  /// <summary>
  /// Finds the node ids of the shortest path, then yields the full path of each node.
  /// </summary>
  [Serializable]
  internal sealed class ShortestPathScope : FSharpFunc<Unit, global::FSharp.Control.IAsyncEnumerable<GraphNodePath>>
  {
    public GraphServerCodeGraphService @this;
    public long fromNode;
    public long toNode;
    public FlowDetail flowDetail;
    public IProgress<ProgressInfo> progress;

    internal ShortestPathScope(GraphServerCodeGraphService @this, long fromNode, long toNode, FlowDetail flowDetail, IProgress<ProgressInfo> progress)
    {
      this.@this = @this; this.fromNode = fromNode; this.toNode = toNode; this.flowDetail = flowDetail; this.progress = progress;
    }

    /// <summary>
    /// Wraps PathsAsync as an async sequence; its work starts only when the sequence is enumerated.
    /// </summary>
    public override global::FSharp.Control.IAsyncEnumerable<GraphNodePath> Invoke(Unit _) =>
      AsyncSeq.ofAsyncEnum(PathsAsync());

    /// <summary>
    /// EnumeratorCancellation binds the token passed to WithCancellation or GetAsyncEnumerator.
    /// </summary>
    async IAsyncEnumerable<GraphNodePath> PathsAsync([EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
      progress.Report(new ProgressInfo("Finding shortest path", ProgressIndex.NewIndex(0u, 2u)));
      // The whole id list is awaited before any path is requested, so the first path arrives only
      // after the search has finished.
      var ids = await AsyncInterop.toTask(
        AsyncSeq.toListAsync(@this.graphClient.GetShortestPathAsync(fromNode, toNode, flowDetail)), cancellationToken);
      progress.Report(new ProgressInfo("Contextualizing shortest path", ProgressIndex.NewIndex(1u, 2u)));
      // Paths are passed on one by one as the server returns them, and stop when the token is
      // cancelled.
      await foreach (var path in AsyncSeq.toAsyncEnum(@this.graphClient.GetNodePathsAsync(ImmutableArray.CreateRange(ids))).WithCancellation(cancellationToken))
        yield return path;
      // Reported only when the consumer reads the sequence to its end.
      progress.Report(new ProgressInfo("Found shortest path", ProgressIndex.NewIndex(2u, 2u)));
    }
  }

  /// <summary>
  /// Passes the origin, the direction and the optional limit straight to the graph client.
  /// </summary>
  [Serializable]
  internal sealed class ProceduralGraphScope : FSharpFunc<Unit, global::FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult>>
  {
    public GraphServerCodeGraphService @this;
    public long originNode;
    public Vallavan.License.FlowDirection direction;
    public FSharpOption<int> limit;

    internal ProceduralGraphScope(GraphServerCodeGraphService @this, long originNode, Vallavan.License.FlowDirection direction, FSharpOption<int> limit)
    {
      this.@this = @this; this.originNode = originNode; this.direction = direction; this.limit = limit;
    }

    public override global::FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> Invoke(Unit _) =>
      @this.graphClient.FindProceduralGraphAsync(originNode, direction, limit);
  }
}
