/*
 * A flow search over the workspace's code graph. The constructor sets filter defaults and limits
 * from the saved settings, then starts SearchAsync without waiting. SearchAsync either collects
 * the shortest path between two nodes or finds the declaration's in- or outbound flows. It then
 * turns the forest into node view models, recounts the labels the filter modes share and hands the
 * roots to SetResultsData, logging and toasting any failure. updateAcceptance marks which nodes
 * the current filters accept.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.License;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

public partial class FlowSearchResultsViewModel
{
    /// <summary>
    /// The in- or outbound flows of a declaration (by the direction of the options), or with
    /// shortestPath the shortest path from its source node to its target node, searched in the
    /// workspace's code graph; the results appear when the search ends.
    /// </summary>
    public FlowSearchResultsViewModel(IAppWorkspace context, FlowSearchOptions options, FSharpOption<Tuple<long, long>> shortestPath)
    {
        this.context = context;
        this.logger = context.Application.Logger;
        this.searchOptions = options;
        // A shortest-path tuple decides the kind before the direction does. Without it, In gives
        // InFlows and any other direction gives OutFlows.
        this.searchKind = shortestPath != null ? FlowsSearchKind.ShortestPath : options.Direction == FlowDirection.In ? FlowsSearchKind.InFlows : FlowsSearchKind.OutFlows;
        this.counter = new NodeLabelCounter();
        this.pinned = new ObservableCollection<GraphNodeViewModel>();
        // All four modes share one label counter, so the counts SearchAsync takes show in every
        // mode; the first, General, is the starting mode.
        this.filterModes = ImmutableArray.Create(
            new FlowFilterModeViewModel(FlowFilterMode.General, counter),
            new FlowFilterModeViewModel(FlowFilterMode.UserAction, counter),
            new FlowFilterModeViewModel(FlowFilterMode.EventPublisher, counter),
            new FlowFilterModeViewModel(FlowFilterMode.CRUD, counter));
        this.filterMode = filterModes[0];
        this.includeUnpinned = true;
        this.includeFlowChildSteps = true;
        this.includeIntermediateFlowChildSteps = true;
        this.crudFilter = CrudFilter.None;
        this.searchText = "";
        this.initialExpansionState = ExpansionStateInstruction.ExpandAll;
        this.isViewAutomaticallyValidated = true;
        this.hasAutoRefreshCriteria = PrismSettings.Instance.HasAutoRefreshCriteria;
        this.maxAutoValidationResultCount = PrismSettings.Instance.MaxFlowsAutoRefreshResultCount;
        this.maxautoValidationDuration = TimeSpan.FromSeconds(PrismSettings.Instance.MaxFlowsAutoRefreshDurationInSeconds);
        // Only the flow search passes this limit to the graph; the shortest-path branch uses no
        // limit.
        this.resultLimitCount = FSharpOption<int>.Some(PrismSettings.Instance.MaximumFlowResultSetCount);
        this.targetLabel = options.DeclarationReference.ToString();
        if (options.DeclarationReference.IsResolvable)
            this.declarationLink = options.DeclarationReference.Link(context.SymbolIndex);
        // The task is discarded: SearchAsync catches its own exceptions, and its results reach the
        // page through SetResultsData.
        _ = SearchAsync(shortestPath);
    }

    async Task SearchAsync(FSharpOption<Tuple<long, long>> shortestPath)
    {
        try
        {
            var service = context.TryGetSpecializedGraphService();
            // The throw lands in the catch below, which logs it and shows it as a toast.
            if (service == null)
                throw new InvalidOperationException("The flow search needs the workspace to be loaded into a code graph");
            var graph = service.Value;
            Forest<long, GraphNode> forest;
            if (shortestPath != null)
            {
                declarationNodeId = shortestPath.Value.Item1;
                var paths = new List<GraphNodePath>();
                var stream = graph.FindShortestPathToDeclarationAsync(shortestPath.Value.Item1, shortestPath.Value.Item2, FlowDetail.Full, new Progress<ProgressInfo>());
                // The path stream is read to its end, each path added to the list, before the
                // forest is built.
                await FSharpAsync.StartAsTask(global::FSharp.Control.AsyncSeq.iter(FuncConvert.FromAction<GraphNodePath>(paths.Add), stream), null, null);
                forest = GraphNodeForestTranslation.GraphNodePathsToForest(paths);
            }
            else
            {
                var origin = CodeGraphServiceExtensions.__n4f1d46e1a55f795db232a1b3(graph, searchOptions.DeclarationReference, context.SymbolIndex);
                // An empty option ends the search with the target label in the message.
                if (!origin.IsSome)
                    throw new InvalidOperationException($"{targetLabel} is not in the code graph");
                declarationNodeId = origin.Value;
                var result = await FSharpAsync.StartAsTask(graph.FindFlowsAsync(new FindFlowsOptions(origin.Value, searchOptions.Direction, new Progress<ProgressInfo>(), resultLimitCount)), null, null);
                // The total without the result limit is kept apart from the limited forest.
                unlimitedResultCount = FSharpOption<int>.Some(result.UnlimitedTotal);
                forest = result.FlowForest;
            }
            var roots = GraphNodeViewModelTranslation.TranslateForest(this, forest);
            // The counter is reset first, so the counts cover this result only: one per node
            // label, plus one for each event publisher.
            counter.Reset();
            foreach (var node in roots.SelectMany(r => r.Flatten().OfType<GraphNodeViewModel>()))
            {
                counter.Increment(node.Label);
                if (node.IsEventPublisher)
                    counter.IncrementEventPublisher();
            }
            SetResultsData(CollectionViewSource.GetDefaultView(new ObservableCollection<GraphNodeViewModel>(roots)));
        }
        catch (Exception e)
        {
            logger.Warning(e, "Flow search for {Target} failed", targetLabel);
            context.DialogService.ExceptionToast("Flow search failed", e);
        }
    }

    bool modeAccepts(GraphNodeViewModel node)
    {
        var mode = filterMode.Value;
        if (mode.Equals(FlowFilterMode.UserAction))
            return NodeLabelClassification.IsGraphNodeKindUserAction(node.Label);
        if (mode.Equals(FlowFilterMode.EventPublisher))
            return node.IsEventPublisher;
        if (mode.Equals(FlowFilterMode.CRUD))
        {
            var rimd = NodeLabelClassification.TryGetRimdOperation(node.Label);
            if (!rimd.IsSome)
                return false;
            // The CRUD filter flags pick the record operations shown; none picks all of them.
            var op = rimd.Value;
            // An operation that is not insert, read or delete counts as Update. Example: with
            // crudFilter Read|Delete, an update node gives flag Update, the and is 0, and the node
            // is rejected. A node with no record operation is rejected in CRUD mode whatever the
            // flags.
            var flag = op.IsInsert ? CrudFilter.Create : op.IsRead ? CrudFilter.Read : op.IsDelete ? CrudFilter.Delete : CrudFilter.Update;
            return crudFilter == CrudFilter.None || (crudFilter & flag) != 0;
        }
        // General, and any mode not tested above, accepts every node.
        return true;
    }

    /// <summary>
    /// Marks each node accepted by the search text and filter mode (flow-child steps only when they
    /// are included, unpinned nodes only when they are included) and, bottom-up, whether a node
    /// below it is accepted.
    /// </summary>
    internal void updateAcceptance()
    {
        bool visit(GraphNodeViewModel node)
        {
            bool hasText = !string.IsNullOrEmpty(searchText);
            node.HasSearchText = hasText && node.NodeMatches(searchText, StringComparison.OrdinalIgnoreCase);
            // Only flow-child nodes can be left out: those that are flow nodes follow
            // includeFlowChildSteps, the others includeIntermediateFlowChildSteps.
            bool stepIncluded = !node.IsFlowChild || (node.IsFlowNode ? includeFlowChildSteps : includeIntermediateFlowChildSteps);
            node.IsIncludedStep = stepIncluded;
            node.IsAccepted = stepIncluded && (includeUnpinned || node.IsPinned) && (!hasText || node.HasSearchText) && modeAccepts(node);
            bool below = false;
            // The or-assign never skips the call, so every child is visited and its flags set even
            // after an accepted one is found.
            foreach (var child in node.GraphNodeChildren)
                below |= visit(child);
            node.HasAcceptedDescendant = below;
            return node.IsAccepted || below;
        }
        foreach (var root in viewModels(false).ToList())
            visit(root);
    }
}
