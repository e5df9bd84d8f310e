/*
 * Finds the data flows that reach a declaration and returns them as a FindFlowsResultSet, built as
 * a chain of hand-written F# async continuations. StartFindFlowsActivity opens a tracing activity
 * and TraceFindFlows tags it and registers a cancellation handler. FindInboundFlowNodes then
 * collects every context-free flow node into a list, and LogFlowCountAndContinue logs the count
 * and decides whether the limit applies. ContextualizeFlowNodes keeps the first ids,
 * contextualizes them into a forest, and ContextualizedFlowsBuilder wraps the result. Each Bind
 * class pairs a computation with the continuation that receives its result, so nothing runs until
 * the outer async is started.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Server;

namespace Support;

internal static partial class CodeGraphServiceClosures
{
  /// <summary>The node id of a context-free flow node.</summary>
  [Serializable]
  internal sealed class NodeIdSelector : FSharpFunc<CodeGraphServiceExtensions.ContextFreeGraphNode, long>
  {
    /// <summary>
    /// Holds no state, so one shared instance serves every Map call in LogFlowCountAndContinue.
    /// </summary>
    internal static readonly NodeIdSelector Instance = new NodeIdSelector();

    public override long Invoke (CodeGraphServiceExtensions.ContextFreeGraphNode node) => node.nodeId;
  }

  internal sealed partial class FindFlowsResultReturn : FSharpFunc<AsyncActivation<FindFlowsResultSet>, AsyncReturn>
  {
    /// <summary>
    /// The finished result set; Invoke hands it straight to the activation without any further
    /// async work.
    /// </summary>
    public FindFlowsResultSet result;

    internal FindFlowsResultReturn (FindFlowsResultSet result)
    {
      this.result = result;
    }

    public override AsyncReturn Invoke (AsyncActivation<FindFlowsResultSet> ctxt) => AsyncActivation<FindFlowsResultSet>.Success(ctxt, result);
  }

  [Serializable]
  internal sealed class ContextualizedFlowsBuilder : FSharpFunc<Forest<long, GraphNode>, FSharpAsync<FindFlowsResultSet>>
  {
    public FindFlowsOptions options;

    /// <summary>
    /// Flow count before the limit is applied, e.g. 250 when 250 flows were found but only 100 are
    /// kept, so the result can report how many were dropped.
    /// </summary>
    public int unlimitedTotal;

    /// <summary>
    /// Ids that were actually contextualized: the first Limit ids when limiting applied, otherwise
    /// all of them.
    /// </summary>
    public ImmutableArray<long> flowNodeIds;

    internal ContextualizedFlowsBuilder (FindFlowsOptions options, int unlimitedTotal, ImmutableArray<long> flowNodeIds)
    {
      this.options = options;
      this.unlimitedTotal = unlimitedTotal;
      this.flowNodeIds = flowNodeIds;
    }

    /// <summary>
    /// Runs as the binder after ContextualizeNodesAsync completes, receiving the forest built from
    /// the kept ids.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (Forest<long, GraphNode> forest)
    {
      options.Progress.Report(new global::Vallavan.Basis.ProgressInfo("Contextualized flows", global::Vallavan.Basis.ProgressIndex.New(3u, FSharpOption<uint>.Some(2u))));
      // Pairs the forest with the same truncated id list that was sent for contextualization, so
      // ids and forest stay consistent.
      var resultSet = new FindFlowsResultSet(forest, flowNodeIds, unlimitedTotal);
      return AsyncPrimitives.MakeAsync<FindFlowsResultSet>(new FindFlowsResultReturn(resultSet));
    }
  }

  [Serializable]
  internal sealed class ContextualizeThenBind : FSharpFunc<AsyncActivation<FindFlowsResultSet>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Forest<long, GraphNode>> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Forest<long, GraphNode>, FSharpAsync<FindFlowsResultSet>> binder;

    internal ContextualizeThenBind (FSharpAsync<Forest<long, GraphNode>> computation, FSharpFunc<Forest<long, GraphNode>, FSharpAsync<FindFlowsResultSet>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// Runs computation and passes its forest to binder, whose async result completes ctxt.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<FindFlowsResultSet> ctxt) =>
      AsyncPrimitives.Bind<FindFlowsResultSet, Forest<long, GraphNode>>(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class ContextualizeFlowNodes : FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>>
  {
      /// <summary>
      /// isLimited is computed once in LogFlowCountAndContinue, so this class never re-checks
      /// options.Limit before reading its Value.
      /// </summary>
      internal ContextualizeFlowNodes(GraphServerCodeGraphService @this, FindFlowsOptions options, ImmutableArray<long> flowNodeIds, int unlimitedTotal, bool isLimited)
      {
          this.@this = @this; this.options = options; this.flowNodeIds = flowNodeIds; this.unlimitedTotal = unlimitedTotal; this.isLimited = isLimited;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    public ImmutableArray<long> flowNodeIds;

    public int unlimitedTotal;

    public bool isLimited;

    public override FSharpAsync<FindFlowsResultSet> Invoke (Unit unit)
    {
      // The limit applies only when isLimited is true, which requires options.Limit to be set and
      // the flow count to exceed it; otherwise every flow id is kept unchanged. Take keeps the
      // first ids in the order the search produced them.
      ImmutableArray<long> contextualizedIds =
        isLimited
        ? ImmutableArray.CreateRange<long>(SeqModule.Take<long>(options.Limit.Value, flowNodeIds))
        : flowNodeIds;
      // Progress step 2 of 2, reported when the delayed computation actually starts, after the
      // flow count was logged.
      options.Progress.Report(new Vallavan.Basis.ProgressInfo("Contextualizing flows", Vallavan.Basis.ProgressIndex.New(2u, FSharpOption<uint>.Some(2u))));
      // The cast calls the ISpecializedCodeGraphService implementation; the returned computation
      // is run by the Bind in ContextualizeThenBind.
      var computation = ((ISpecializedCodeGraphService)@this).ContextualizeNodesAsync(contextualizedIds);
      FSharpFunc<Forest<long, GraphNode>, FSharpAsync<FindFlowsResultSet>> binder = new ContextualizedFlowsBuilder(options, unlimitedTotal, contextualizedIds);
      // Returns a lazy async; contextualization and result building happen only when it is
      // started.
      return AsyncPrimitives.MakeAsync<FindFlowsResultSet>(new ContextualizeThenBind(computation, binder));
    }
  }

  [Serializable]
  internal sealed class ReturnComputation2 : FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<FindFlowsResultSet> computation2;

    internal ReturnComputation2 (FSharpAsync<FindFlowsResultSet> computation2)
    {
      this.computation2 = computation2;
    }

    /// <summary>
    /// Ignores the unit argument and returns the prebuilt computation, letting an existing async
    /// serve as a Bind continuation.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (Unit unit) => computation2;
  }

  [Serializable]
  internal sealed class SequenceFlowSteps : FSharpFunc<AsyncActivation<FindFlowsResultSet>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>> part2;

    internal SequenceFlowSteps (FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>> part2)
    {
      this.computation1 = computation1;
      this.part2 = part2;
    }

    /// <summary>
    /// Runs computation1 first and only then starts part2, which enforces the order logging step,
    /// then contextualization.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<FindFlowsResultSet> ctxt) =>
      AsyncPrimitives.Bind<FindFlowsResultSet, Unit>(ctxt, computation1, part2);
  }

  [Serializable]
  internal sealed class LogFlowCountAndContinue : FSharpFunc<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>, FSharpAsync<FindFlowsResultSet>>
  {
      internal LogFlowCountAndContinue(GraphServerCodeGraphService @this, FindFlowsOptions options)
      {
          this.@this = @this; this.options = options;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    /// <summary>
    /// Receives the complete list of context-free flow nodes once the search has finished.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode> flowNodeInfos)
    {
      // Keeps only the node ids, in the order the search yielded them.
      var flowNodeIds = ImmutableArray.CreateRange<long>(SeqModule.Map<CodeGraphServiceExtensions.ContextFreeGraphNode, long>(NodeIdSelector.Instance, flowNodeInfos));
      var unlimitedTotal = flowNodeIds.Length;
      // Strict comparison: with Limit 100, exactly 100 flows is not limited but 101 is, and a null
      // Limit, meaning no limit, never limits.
      var isLimited = options.Limit != null && unlimitedTotal > options.Limit.Value;
      FSharpAsync<Unit> logStep;
      if (isLimited)
      {
        @this.logger.Warning<int, int>("Found {Total} flows but limiting to {Limit}", unlimitedTotal, options.Limit.Value);
        // The warning is written synchronously while Invoke runs; logStep is just an empty unit
        // step used for sequencing.
        logStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
      else
      {
        @this.logger.Information<int>("Found {FlowCount} flows", unlimitedTotal);
        logStep = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }

      // Delay defers ContextualizeFlowNodes.Invoke until the sequence reaches it, so its progress
      // report and ContextualizeNodesAsync call come after logStep.
      var contextualized = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FindFlowsResultSet>(
        new ContextualizeFlowNodes(@this, options, flowNodeIds, unlimitedTotal, isLimited));
      FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>> part2 = new ReturnComputation2(contextualized);
      return AsyncPrimitives.MakeAsync<FindFlowsResultSet>(new SequenceFlowSteps(logStep, part2));
    }
  }

  [Serializable]
  internal sealed class BindFlowNodeList : FSharpFunc<AsyncActivation<FindFlowsResultSet>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>, FSharpAsync<FindFlowsResultSet>> binder;

    internal BindFlowNodeList (FSharpAsync<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>> computation, FSharpFunc<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>, FSharpAsync<FindFlowsResultSet>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// Waits for the full flow-node list, then passes it to binder.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<FindFlowsResultSet> ctxt) =>
      AsyncPrimitives.Bind<FindFlowsResultSet, FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>>(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class FindInboundFlowNodes : FSharpFunc<IDisposable, FSharpAsync<FindFlowsResultSet>>
  {
      internal FindInboundFlowNodes(GraphServerCodeGraphService @this, FindFlowsOptions options)
      {
          this.@this = @this; this.options = options;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    /// <summary>
    /// The cancellation registration is unused here; the enclosing Using in UsingFlowSearch
    /// disposes it.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (IDisposable cancellation)
    {
      @this.logger.Information<string, long>("{Descriptor:l} find inbound flow to declaration {NodeId}", @this.Descriptor, options.OriginNode);
      // Progress step 1 of 2, the search phase.
      options.Progress.Report(new Vallavan.Basis.ProgressInfo("Finding inbound flow to declaration", Vallavan.Basis.ProgressIndex.New(1u, FSharpOption<uint>.Some(2u))));
      var flowNodesAsync = CodeGraphServiceExtensions.FindContextFreeFlows(@this, options.OriginNode, options.Direction, null, null, FSharpOption<Serilog.ILogger>.Some(@this.logger));
      // The whole sequence is materialized before counting, so the limit only trims results after
      // every flow has been found.
      var asyncSeqNodesAsync = global::FSharp.Control.AsyncSeq.toListAsync<CodeGraphServiceExtensions.ContextFreeGraphNode>(flowNodesAsync);
      FSharpFunc<FSharpList<CodeGraphServiceExtensions.ContextFreeGraphNode>, FSharpAsync<FindFlowsResultSet>> part1 = new LogFlowCountAndContinue(@this, options);
      return AsyncPrimitives.MakeAsync<FindFlowsResultSet>(new BindFlowNodeList(asyncSeqNodesAsync, part1));
    }
  }

  [Serializable]
  internal sealed class UsingFlowSearch : FSharpFunc<IDisposable, FSharpAsync<FindFlowsResultSet>>
  {
      internal UsingFlowSearch(GraphServerCodeGraphService @this, FindFlowsOptions options)
      {
          this.@this = @this; this.options = options;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    /// <summary>
    /// Disposes the OnCancel registration when the search completes or fails, so the cancel handler
    /// only covers the search itself.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (IDisposable disposable) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Using<IDisposable, FindFlowsResultSet>(disposable, new FindInboundFlowNodes(@this, options));
  }

  [Serializable]
  internal sealed class BindFlowSearchDisposable : FSharpFunc<AsyncActivation<FindFlowsResultSet>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<IDisposable> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<IDisposable, FSharpAsync<FindFlowsResultSet>> binder;

    internal BindFlowSearchDisposable (FSharpAsync<IDisposable> computation, FSharpFunc<IDisposable, FSharpAsync<FindFlowsResultSet>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// Obtains the OnCancel registration and hands it to binder.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<FindFlowsResultSet> ctxt) =>
      AsyncPrimitives.Bind<FindFlowsResultSet, IDisposable>(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class TraceFindFlows : FSharpFunc<Activity, FSharpAsync<FindFlowsResultSet>>
  {
      internal TraceFindFlows(GraphServerCodeGraphService @this, FindFlowsOptions options)
      {
          this.@this = @this; this.options = options;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    public override FSharpAsync<FindFlowsResultSet> Invoke (Activity activity)
    {
      // Tags the activity with the service id and the options so traces can be matched to a
      // request.
      OpenTelemetryExtensions.SetTag(activity, "service.id", ((ICodeGraphService)@this).Configuration.ServiceId);
      OpenTelemetryExtensions.SetTag(activity, "options", options);
      // OnCancel yields a disposable registration; LogFindFlowsCancelled is invoked if the async
      // is cancelled while it is held.
      var computation = FSharpAsync.OnCancel(new LogFindFlowsCancelled(@this));
      FSharpFunc<IDisposable, FSharpAsync<FindFlowsResultSet>> binder = new UsingFlowSearch(@this, options);
      return AsyncPrimitives.MakeAsync<FindFlowsResultSet>(new BindFlowSearchDisposable(computation, binder));
    }
  }

  [Serializable]
  internal sealed class StartFindFlowsActivity : FSharpFunc<Unit, FSharpAsync<FindFlowsResultSet>>
  {
      internal StartFindFlowsActivity(GraphServerCodeGraphService @this, FindFlowsOptions options)
      {
          this.@this = @this; this.options = options;
      }

    public GraphServerCodeGraphService @this;

    public FindFlowsOptions options;

    /// <summary>
    /// Using ties the activity's lifetime to the search, so the trace span closes when the search
    /// ends, by success, failure or cancellation.
    /// </summary>
    public override FSharpAsync<FindFlowsResultSet> Invoke (Unit unit) =>
      ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, FindFlowsResultSet>(
        PrismTelemetry.activitySource.StartActivity("GraphServer.FindFlowsAsync", ActivityKind.Internal),
        new TraceFindFlows(@this, options));
  }

  [Serializable]
  internal sealed class LogContextualizeCancelled : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Assigned with an object initializer because the class declares no constructor.
    /// </summary>
    public GraphServerCodeGraphService @this;

    public override Unit Invoke (Unit unit)
    {
      @this.logger.Debug<string>("{Descriptor:l} ContextualizeNodesAsync cancelled", @this.Descriptor);
      // F# represents Unit as null, so null is the only value to return.
      return null;
    }
  }

  [Serializable]
  internal sealed class CollectContextualPath : FSharpFunc<GraphNodePath, Unit>
  {
    public GraphServerCodeGraphService @this;

    /// <summary>
    /// List shared with NodePathsToForest; each path the contextualization yields is appended here
    /// in arrival order.
    /// </summary>
    public List<GraphNodePath> nodePaths;

    public override Unit Invoke (GraphNodePath nodePath)
    {
      // Checking the level first skips the verbose call for every path when verbose logging is
      // off.
      if (@this.logger.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
        @this.logger.Verbose<string, GraphNodePath>("{Descriptor:l} Contextual: {NodePath}", @this.Descriptor, nodePath);

      nodePaths.Add(nodePath);
      return null;
    }
  }

  [Serializable]
  internal sealed class CompletedUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    internal CompletedUnit ()
    {
    }

    /// <summary>
    /// An already-completed unit async, used as a no-op step.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);

    /// <summary>
    /// Stateless, so a single shared instance is reused.
    /// </summary>
    internal static readonly CompletedUnit Instance = new CompletedUnit();
  }

  [Serializable]
  internal sealed class UnitAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    internal UnitAsyncFactory2 ()
    {
    }

    /// <summary>
    /// Produces a fresh completed unit async for each call, all backed by the same CompletedUnit
    /// instance.
    /// </summary>
    public override FSharpAsync<Unit> Invoke (Unit unit) => AsyncPrimitives.MakeAsync<Unit>(CompletedUnit.Instance);

    internal static readonly UnitAsyncFactory2 Instance = new UnitAsyncFactory2();
  }

  [Serializable]
  internal sealed class BindUnitSteps : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

    internal BindUnitSteps (FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    /// <summary>
    /// Runs computation and then the unit async that binder produces.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class ForestReturn : FSharpFunc<AsyncActivation<Forest<long, GraphNode>>, AsyncReturn>
  {
    public Forest<long, GraphNode> forest;

    internal ForestReturn (Forest<long, GraphNode> forest)
    {
      this.forest = forest;
    }

    /// <summary>
    /// Completes the activation immediately with the stored forest.
    /// </summary>
    public override AsyncReturn Invoke (AsyncActivation<Forest<long, GraphNode>> ctxt) =>
      AsyncActivation<Forest<long, GraphNode>>.Success(ctxt, forest);
  }

  [Serializable]
  internal sealed class NodePathsToForest : FSharpFunc<Unit, FSharpAsync<Forest<long, GraphNode>>>
  {
    public List<GraphNodePath> nodePaths;

    internal NodePathsToForest (List<GraphNodePath> nodePaths)
    {
      this.nodePaths = nodePaths;
    }

    /// <summary>
    /// Reads nodePaths when invoked, not when constructed, so every path collected before this step
    /// runs ends up in the forest.
    /// </summary>
    public override FSharpAsync<Forest<long, GraphNode>> Invoke (Unit unit)
    {
      var forest = GraphNodeForestTranslation.GraphNodePathsToForest(nodePaths);
      return AsyncPrimitives.MakeAsync<Forest<long, GraphNode>>(new ForestReturn(forest));
    }
  }

  [Serializable]
  internal sealed partial class ForestAsyncThunk : FSharpFunc<Unit, FSharpAsync<Forest<long, GraphNode>>>
  {
    /// <summary>
    /// Prebuilt forest computation held by this continuation.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Forest<long, GraphNode>> computation2;

    internal ForestAsyncThunk (FSharpAsync<Forest<long, GraphNode>> computation2)
    {
      this.computation2 = computation2;
    }
  }
}
