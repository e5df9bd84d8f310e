/*
 * Declares asynchronous queries over a code graph whose nodes are addressed by long ids, extending
 * the base ICodeGraphService contract. Single results come back as FSharpAsync values that run
 * only when started. Path and procedural searches stream items through F# async enumerables.
 * Optional limits and symbols are F# options, and None is null from C#.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.License;

namespace Vallavan.Graph
{
    public interface ISpecializedCodeGraphService : ICodeGraphService
    {
        FSharpAsync<FindFlowsResultSet> FindFlowsAsync(FindFlowsOptions options);

        FSharpAsync<FindFlowsResultSet> ToFindFlowsResultSetAsync(ImmutableArray<long> flowNodeIds, [OptionalArgument] FSharpOption<int> limit);

        /// <summary>
        /// Unlike the next method, this yields bare node ids and takes no progress reporter.
        /// </summary>
        global::FSharp.Control.IAsyncEnumerable<long> FindContextFreeShortestPathToDeclarationAsync(long fromNode, long toNode, FlowDetail detail);

        global::FSharp.Control.IAsyncEnumerable<GraphNodePath> FindShortestPathToDeclarationAsync(long fromNode, long toNode, FlowDetail detail, IProgress<ProgressInfo> progress);

        FSharpAsync<Forest<long, GraphNode>> ContextualizeNodesAsync(IEnumerable<long> nodes);

        global::FSharp.Control.IAsyncEnumerable<ProceduralGraphSearchResult> FindProceduralGraphAsync(long originNode, FlowDirection direction, [OptionalArgument] FSharpOption<int> limit);

        FSharpAsync<ImmediateInsights> FindImmediateInsightsAsync([OptionalArgument] FSharpOption<int> objectSymbol);
    }
}
