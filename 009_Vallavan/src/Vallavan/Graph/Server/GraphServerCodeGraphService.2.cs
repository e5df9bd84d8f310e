/*
 * Wraps calls on the graph client with tracing activities, debug logging and progress reports, and
 * hands back F# async values or async sequences built from its results. Every method wraps its
 * body in Delay, so nothing runs, not even the activity start, until the returned async is started
 * or the sequence is enumerated, and each run repeats the whole body. GetAncestryAsync and
 * FindImmediateInsightsAsync gather a client stream or result into one value. The shortest-path
 * and procedural-graph methods pass client sequences through lazily. All methods use the shared
 * graphClient, logger and Descriptor, and the two path methods also read config.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.License;

namespace Vallavan.Graph.Server;

using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Basis.OpenTelemetryExtensions;

public sealed partial class GraphServerCodeGraphService
{
    /// <summary>
    /// Builds a forest of nodes from the paths the graph client returns for the given node ids, and
    /// reports cancellation at debug level. Because of the outer Delay, `nodes` is enumerated only
    /// when the async runs, once per run.
    /// </summary>
    public FSharpAsync<Forest<long, GraphNode>> GetAncestryAsync(
        IEnumerable<long> nodes
        ) =>
        DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc((Unit unit) =>
                DefaultAsyncBuilder.Using(
                    PrismTelemetry.activitySource.StartActivity("GraphServer.ContextualizeNodesAsync"),
                    FuncConvert.FromFunc((Activity activity) =>
                    {
                        activity?.SetTag("service.id", ((ICodeGraphService)this).Configuration.ServiceId);

                        // The input is copied once so that the count tag and the client call see
                        // the same set of ids, even if `nodes` is a lazy sequence that would yield
                        // different items on a second pass.
                        var nodesArray = nodes.ToImmutableArray();
                        activity?.SetTag("nodes.count", nodesArray.Length);

                        // OnCancel gives back a registration that the inner Using disposes when
                        // the work ends, so the cancellation message is logged only if
                        // cancellation arrives while the paths are still being fetched.
                        return DefaultAsyncBuilder.Bind(
                            FSharpAsync.OnCancel(
                                FuncConvert.FromAction(() =>
                                    this.logger.Debug("{Descriptor:l} ContextualizeNodesAsync cancelled", this.Descriptor)
                                    )
                                ),
                            FuncConvert.FromFunc((IDisposable cancelRegistration) =>
                                DefaultAsyncBuilder.Using(
                                    cancelRegistration,
                                    FuncConvert.FromFunc((IDisposable registration) =>
                                    {
                                        // The list is created inside each run, so separate runs of
                                        // the same async never share collected paths; it fills in
                                        // the order the client's stream yields them.
                                        var paths = new List<GraphNodePath>();

                                        // With no input nodes the graph client is never called,
                                        // and GraphNodePathsToForest is given an empty array.
                                        var collectPaths =
                                            nodesArray.Length > 0
                                                ? AsyncSeq.iter(
                                                    FuncConvert.FromAction((GraphNodePath path) =>
                                                    {
                                                        paths.Add(path);
                                                    }),
                                                    this.graphClient.GetNodePathsAsync(nodesArray)
                                                    )
                                                : DefaultAsyncBuilder.Zero();

                                        // The forest is built only after the whole path stream has
                                        // been consumed. A failure while iterating the stream
                                        // reaches the caller before any translation happens.
                                        return DefaultAsyncBuilder.Bind(
                                            collectPaths,
                                            FuncConvert.FromFunc((Unit collected) =>
                                                DefaultAsyncBuilder.Return(
                                                    GraphNodeForestTranslation.GraphNodePathsToForest(paths.ToImmutableArray())
                                                    )
                                                )
                                            );
                                    })
                                    )
                                )
                            );
                    })
                    )
                )
            );

    /// <summary>
    /// Returns the node ids along the shortest path between two nodes as a lazy stream straight
    /// from the client, with no contextualization. The activity opened here stays open while the
    /// caller enumerates the sequence, because the Using spans the returned stream.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<long> FindContextFreeShortestPathAsync(
        long fromNode, 
        long toNode,
        FlowDetail flowDetail
        ) =>
        AsyncSeqExtensions.asyncSeq.Delay(
            FuncConvert.FromFunc((Unit unit) =>
                AsyncSeqExtensions.asyncSeq.Using(
                    PrismTelemetry.activitySource.StartActivity("GraphServer.FindContextFreeShortestPathToDeclarationAsync"),
                    FuncConvert.FromFunc((Activity activity) =>
                    {
                        activity?.SetTag("service.id", ((ICodeGraphService)this).Configuration.ServiceId);
                        activity?.SetTag("source.id", fromNode);
                        activity?.SetTag("target.id", toNode);
                        activity?.SetTag("requested_flow_detail", flowDetail);

                        // The requested detail passes through the configured flowDetail's Limit,
                        // and only that result goes to the client. Both values are tagged so a
                        // trace shows what was asked for and what was used.
                        var usingFlowDetail = this.config.flowDetail.Limit(flowDetail);
                        activity?.SetTag("using_flow_detail", usingFlowDetail);

                        this.logger.Debug(
                            "{Descriptor:l} finding shortest path from {FromNode} => {ToNode}",
                            this.Descriptor,
                            fromNode,
                            toNode
                            );

                        return this.graphClient.GetShortestPathAsync(
                            fromNode, 
                            toNode, 
                            usingFlowDetail
                            );
                    })
                    )
                )
            );

    /// <summary>
    /// Finds the shortest path like the context-free variant, then streams the GraphNodePath for
    /// each step, reporting three progress stages numbered 0, 1 and 2 with a total of 2. `progress`
    /// is called directly with no null check, so callers must supply one.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<GraphNodePath> FindShortestPathToDeclarationAsync(
        long fromNode, 
        long toNode,
        FlowDetail flowDetail,
        IProgress<ProgressInfo> progress
        ) =>
        AsyncSeqExtensions.asyncSeq.Delay(
            FuncConvert.FromFunc((Unit unit) =>
                AsyncSeqExtensions.asyncSeq.Using(
                    PrismTelemetry.activitySource.StartActivity("GraphServer.FindShortestPathToDeclarationAsync"),
                    FuncConvert.FromFunc((Activity activity) =>
                    {
                        activity?.SetTag("service.id", ((ICodeGraphService)this).Configuration.ServiceId);
                        activity?.SetTag("source.id", fromNode);
                        activity?.SetTag("target.id", toNode);
                        activity?.SetTag("requested_flow_detail", flowDetail);

                        var usingFlowDetail = this.config.flowDetail.Limit(flowDetail);
                        activity?.SetTag("using_flow_detail", usingFlowDetail);

                        this.logger.Debug(
                            "{Descriptor:l} finding shortest path from {FromNode} => {ToNode}",
                            this.Descriptor,
                            fromNode,
                            toNode
                            );

                        progress.Report(
                            new(
                                "Finding shortest path to declaration",
                                ProgressIndex.New(0, FSharpOption<uint>.Some(2))
                                )
                            );

                        // toListAsync buffers the entire shortest path before anything is yielded,
                        // because GetNodePathsAsync needs every step id at once. The caller sees
                        // no items until the path search has finished.
                        return AsyncSeqExtensions.asyncSeq.Bind(
                            AsyncSeq.toListAsync(
                                this.graphClient.GetShortestPathAsync(
                                    fromNode,
                                    toNode,
                                    usingFlowDetail
                                    )
                                ),
                            FuncConvert.FromFunc((FSharpList<long> stepNodeIds) =>
                            {
                                var stepNodeIdArray = stepNodeIds.ToImmutableArray();

                                // Reported after the path list is complete and before any node
                                // path is requested, so stage 1 marks the switch from searching to
                                // contextualizing.
                                progress.Report(
                                    new(
                                        "Contextualizing shortest path",
                                        ProgressIndex.New(1, FSharpOption<uint>.Some(2))
                                        )
                                    );

                                // Combine yields every node path from the client first and only
                                // then runs the delayed tail. As a result the final progress
                                // report fires only after the caller has enumerated all node
                                // paths; a caller that stops early never sees stage 2.
                                return AsyncSeqExtensions.asyncSeq.Combine(
                                    this.graphClient.GetNodePathsAsync(stepNodeIdArray),
                                    AsyncSeqExtensions.asyncSeq.Delay(
                                        FuncConvert.FromFunc((Unit contextualized) =>
                                        {
                                            progress.Report(
                                                new(
                                                    "Contextualized shortest path",
                                                    ProgressIndex.New(2, FSharpOption<uint>.Some(2))
                                                    )
                                                );
                                            // The tail only reports progress and adds no items to
                                            // the sequence.
                                            return AsyncSeq.empty<GraphNodePath>();
                                        })
                                        )
                                    );
                            })
                            );
                    })
                    )
                )
            );

    /// <summary>
    /// Passes the client's procedural graph search through as a lazy stream, wrapped in an activity
    /// and a cancellation log registration. Both are released when enumeration ends.
    /// </summary>
    public FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> FindProceduralGraphAsync(
        long originNode,
        FlowDirection direction,
        FSharpOption<int> limit
        ) =>
        AsyncSeqExtensions.asyncSeq.Delay(
            FuncConvert.FromFunc((Unit unit) =>
                AsyncSeqExtensions.asyncSeq.Using(
                    PrismTelemetry.activitySource.StartActivity("GraphServer.FindProceduralGraphAsync"),
                    FuncConvert.FromFunc((Activity activity) =>
                    {
                        activity?.SetTag("service.id", ((ICodeGraphService)this).Configuration.ServiceId);
                        activity?.SetTag("origin.id", originNode);
                        activity?.SetTag("direction", direction);
                        // `limit` is an F# option and is tagged as that option value. It is handed
                        // to the client unchanged, so None or Some is interpreted there.
                        activity?.SetTag("limit", limit);

                        // The OnCancel registration is an async bound into the sequence. The Using
                        // keeps it alive for the whole enumeration, so the cancellation message
                        // can be logged at any point while results are still being pulled.
                        return AsyncSeqExtensions.asyncSeq.Bind(
                            FSharpAsync.OnCancel(
                                FuncConvert.FromAction(() =>
                                    this.logger.Debug("{Descriptor:l} FindProceduralGraphAsync cancelled", this.Descriptor)
                                    )
                                ),
                            FuncConvert.FromFunc((IDisposable cancelRegistration) =>
                                AsyncSeqExtensions.asyncSeq.Using(
                                    cancelRegistration,
                                    FuncConvert.FromFunc((IDisposable registration) =>
                                        this.graphClient.FindProceduralGraphAsync(originNode, direction, limit)
                                        )
                                    )
                                )
                            );
                    })
                    )
                )
            );

    /// <summary>
    /// Gets the context-free insights for one node, then asks the client for the ancestry of that
    /// node's immediate syntax parents and pairs the two into ImmediateInsights. The Mint
    /// disposable, the cancellation registration and the two activities are nested Usings, so they
    /// are disposed in reverse order once the result is returned or the work fails.
    /// </summary>
    public FSharpAsync<ImmediateInsights> FindImmediateInsightsAsync(
        long node,
        FlowDetail flowDetail
        ) =>
        DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc((Unit unit) =>
                DefaultAsyncBuilder.Using<IDisposable, ImmediateInsights>(
                    Telemetry.Mint("Semantics.FindImmediateInsightsAsync"),
                    FuncConvert.FromFunc((IDisposable setOwner) =>
                        DefaultAsyncBuilder.Bind(
                            FSharpAsync.OnCancel(
                                FuncConvert.FromAction(() =>
                                    this.logger.Debug("{Descriptor:l} FindImmediateInsightsAsync cancelled", this.Descriptor)
                                    )
                                ),
                            FuncConvert.FromFunc((IDisposable cancelRegistration) =>
                                DefaultAsyncBuilder.Using(
                                    cancelRegistration,
                                    FuncConvert.FromFunc((IDisposable registration) =>
                                        DefaultAsyncBuilder.Using(
                                            PrismTelemetry.activitySource.StartActivity("ContextFreeImmediateInsights"),
                                            FuncConvert.FromFunc((Activity activity) =>
                                            {
                                                activity?.SetTag("target.id", node);
                                                activity?.SetTag("flow_detail", flowDetail);

                                                // LuckyResolution is read only to put its Moniker
                                                // into the debug message below; it takes no part in
                                                // the queries.
                                                var resolution = this.LuckyResolution;

                                                activity?.SetTag("using_service", ((ICodeGraphService)this).Configuration.ServiceId);

                                                this.logger.Debug(
                                                    "{Descriptor:l} finding immediate insights into node {Node} (version : {Resolution})",
                                                    this.Descriptor,
                                                    node,
                                                    resolution.Moniker
                                                    );

                                                // Unlike the path methods, flowDetail reaches the
                                                // client as given, without the config Limit. Inside
                                                // the later Select, `node` is each parent, which
                                                // shadows the method's own `node` parameter. The
                                                // ContextFreeImmediateInsights activity stays open
                                                // across the ancestry call, because its Using spans
                                                // this whole bind.
                                                return DefaultAsyncBuilder.Bind(
                                                    this.graphClient.FindContextFreeImmediateInsightsAsync(
                                                        node,
                                                        flowDetail,
                                                        true
                                                        ),
                                                    FuncConvert.FromFunc((ContextFreeImmediateInsights contextFreeInsights) =>
                                                        DefaultAsyncBuilder.Using(
                                                            PrismTelemetry.activitySource.StartActivity("ContextualizedImmediateInsights"),
                                                            FuncConvert.FromFunc((Activity activity1) =>
                                                                DefaultAsyncBuilder.Bind(
                                                                    this.graphClient.GetAncestryAsync(
                                                                        contextFreeInsights.ImmediateSyntax.Parents.Select(node => node.id)
                                                                        ),
                                                                    FuncConvert.FromFunc((Forest<long, GraphNode> context) =>
                                                                    {
                                                                        // The tag counts the nodes in the ancestry forest
                                                                        // returned for the parents, not the number of parent
                                                                        // ids that were sent.
                                                                        activity1?.SetTag("contextualized_node_count", context.Nodes.Count);

                                                                        // The result takes insightsByNode from the
                                                                        // context-free query and the forest as its context.
                                                                        // If there are no parents, the forest is whatever
                                                                        // the client returns for an empty id list.
                                                                        var insights =
                                                                            new ImmediateInsights(
                                                                                contextFreeInsights.insightsByNode,
                                                                                context
                                                                                );

                                                                        return DefaultAsyncBuilder.Return(insights);
                                                                    })
                                                                    )
                                                                )
                                                            )
                                                        )
                                                    );
                                            })
                                            )
                                        )
                                    )
                                )
                            )
                        )
                    )
                )
            );
}
