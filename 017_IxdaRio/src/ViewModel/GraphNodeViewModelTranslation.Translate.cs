/*
 * Turns a forest of graph nodes into a tree of view models. TranslateNode and TranslateTraceNode
 * each look up one node, build its view model with CreateNodeViewModel, hand it to addChild, then
 * sort the node's children and pass each one, with its index, to a child translator. A tree
 * context held in an FSharpRef carries the enclosing module or object downward.
 * CreateNodeViewModel overwrites it for module and object nodes, and the same ref then goes to the
 * child translator. In trace translation, one step counter is shared across the whole walk, so
 * flow nodes are numbered in the order they are visited.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public partial class ModuleGraphNodeViewModel
{
    public ModuleGraphNodeViewModel(IGraphNodeContext context, long nodeId, Guid moduleId, Vallavan.Workspace.ModuleDefinition details)
    {
        // The cast writes the context as seen through GraphNodeViewModel, so code that holds the
        // node as the base type finds the same context as this class.
        this.context = context;
        ((GraphNodeViewModel)this).context = context;
        this.nodeId = nodeId;
        this.moduleId = moduleId;
        this.details = details;
    }
}

public partial class ObjectGraphNodeViewModel
{
    public ObjectGraphNodeViewModel(IGraphNodeContext context, long nodeId, QualifiedObjectReference qoref)
    {
        // As in the module node, the context is stored for both this class and the
        // GraphNodeViewModel view of it.
        this.context = context;
        ((GraphNodeViewModel)this).context = context;
        this.nodeId = nodeId;
        this.qoref = qoref;
    }
}

public partial class GenericGraphNodeViewModel
{
    public GenericGraphNodeViewModel(IGraphNodeContext context, long nodeId, NodeLabel label, FSharpValueOption<string> name, FSharpValueOption<Link> link,
        bool isPublisher, FSharpValueOption<int> stepNumber, FSharpValueOption<FSharpFunc<Unit, int>> stepTotal)
    {
        // The context is stored twice, as in the other node view models: once for this class and
        // once through the base type.
        this.context = context;
        ((GraphNodeViewModel)this).context = context;
        this.nodeId = nodeId;
        this.label = label;
        this.name = name;
        this.link = link;
        this.isPublisher = isPublisher;
        this.stepNumber = stepNumber;
        this.stepTotal = stepTotal;
    }
}

public static partial class GraphNodeViewModelTranslation
{
    /// <summary>
    /// The view model of one graph node under the given tree context: a module sets the module of
    /// the objects below it, an object the object of the syntax nodes below it; a syntax node links
    /// to its position in that object (else to the nearest link above it).
    /// </summary>
    static GraphNodeViewModel CreateNodeViewModel(IGraphNodeContext graphNodeContext, GraphNode node, long nodeId, FSharpRef<GraphTreeContext> treeContext,
        GraphNodeViewModel parent, Func<string> failurePath, FSharpValueOption<int> stepNumber, FSharpValueOption<FSharpFunc<Unit, int>> stepTotal)
    {
        // Only Module and Object get their own case; every other node is handled as a syntax node
        // in the default branch.
        switch (node)
        {
            case GraphNode.Module module:
            {
                // The lookup may find no definition (a null option); the node then gets a default
                // module definition instead.
                var definition = IWorkspaceAgentExtensions.TryGetModuleDefinition(graphNodeContext.Workspace.Workspace, module.moduleId);
                treeContext.contents = GraphTreeContext.NewModuleId(module.moduleId);
                return new ModuleGraphNodeViewModel(graphNodeContext, nodeId, module.moduleId,
                    definition != null ? definition.Value : Vallavan.Workspace.ModuleExtensions.CreateDefault());
            }
            case GraphNode.Object obj:
            {
                Guid moduleId;
                // The module is taken from the enclosing module first, then from the enclosing
                // object's module, then from the node itself. The failure path string is built
                // only when all three are absent.
                if (treeContext.contents is GraphTreeContext.ModuleId m)
                    moduleId = m.Item;
                else if (treeContext.contents is GraphTreeContext.ObjectRef o)
                    moduleId = o.Item.Module;
                else if (node.ModuleId.IsSome)
                    moduleId = node.ModuleId.Value;
                else
                    throw new Exception("Object node without a module: " + failurePath());
                var qoref = new QualifiedObjectReference(moduleId, new ObjectReference(obj.objectType, Reference.NewNameReference(obj.name)));
                // Syntax nodes below this object read this reference to build their code line
                // links.
                treeContext.contents = GraphTreeContext.NewObjectRef(qoref);
                return new ObjectGraphNodeViewModel(graphNodeContext, nodeId, qoref);
            }
            default:
            {
                var syntax = (GraphNode.Syntax)node;
                FSharpValueOption<Link> link;
                // A syntax node leaves the tree context unchanged, so a nested syntax node still
                // sees the object its ancestors set.
                if (syntax.position.IsSome && treeContext.contents is GraphTreeContext.ObjectRef o)
                    link = FSharpValueOption<Link>.NewValueSome(Link.NewExternalReferenceLink(LinkInfo.Create(o.Item, Link.NewCodeLineLink(syntax.position.Value), null, null)));
                else
                    link = FindLink(parent);
                // An absent isPublisher value counts as false.
                var viewModel = new GenericGraphNodeViewModel(graphNodeContext, nodeId, syntax.label, syntax.name, link,
                    syntax.isPublisher.IsSome && syntax.isPublisher.Value, stepNumber, stepTotal);
                viewModel.IsFlowNode = syntax.isFlowNode;
                return viewModel;
            }
        }
    }

    static void PlaceNode(GraphNodeViewModel viewModel, FSharpValueOption<bool> isLast, bool partial, FSharpFunc<GraphNodeViewModel, Unit> addChild)
    {
        // An unknown last-sibling state is kept as null rather than false.
        viewModel.isLastSibling = isLast.IsSome ? isLast.Value : null;
        viewModel.isFlowChild = partial;
        addChild.Invoke(viewModel);
    }

    /// <summary>
    /// Translates a node and, below it, its children: the objects of a module by type and name, the
    /// nodes of an object or syntax node by label band and position.
    /// </summary>
    internal static void TranslateNode(IGraphNodeContext graphNodeContext, Forest<long, GraphNode> forest, GraphTreeContext context, GraphNodeViewModel parent,
        long nodeId, FSharpValueOption<bool> isLast, bool partial, FSharpFunc<GraphNodeViewModel, Unit> addChild)
    {
        var node = forest.Nodes[nodeId];
        // Each node gets a fresh ref seeded from the caller's context. Changes made here reach
        // this node's children but not its siblings.
        var treeContext = new FSharpRef<GraphTreeContext>(context);
        // The path lambda runs only if an object node has no module, so the walk up the forest
        // costs nothing otherwise.
        var viewModel = CreateNodeViewModel(graphNodeContext, node, nodeId, treeContext, parent, () =>
        {
            var sb = new StringBuilder();
            AppendNodePath(forest, node, sb, node);
            return sb.ToString();
        }, FSharpValueOption<int>.ValueNone, FSharpValueOption<FSharpFunc<Unit, int>>.ValueNone);
        PlaceNode(viewModel, isLast, partial, addChild);

        // A node with no entry in the children map is a leaf and gets an empty list.
        var children = forest.Topology.Children.TryGetValue(nodeId, out var found) ? found : ImmutableArray<long>.Empty;
        // Children of a module are ordered by their object key; all other nodes order their
        // children by label key.
        var sortedChildren = node is GraphNode.Module
            ? ImmutableArray.CreateRange(children.OrderBy(id => new ObjectSortKey(forest).Invoke(id)))
            : ImmutableArray.CreateRange(children.OrderBy(id => new LabelSortKey(forest).Invoke(id)));
        // The translator receives treeContext after CreateNodeViewModel has updated it, so the
        // children inherit this node's module or object.
        var translateChild = new TranslateChildNode(graphNodeContext, forest, treeContext, viewModel, sortedChildren);
        for (int i = 0; i < sortedChildren.Length; i++)
            translateChild.Invoke(i, sortedChildren[i]);
    }

    /// <summary>
    /// Translates a node of a shortest-path trace: flow nodes are numbered in the order they are met,
    /// out of the total the step-total function gives; children follow the trace order.
    /// </summary>
    internal static void TranslateTraceNode(IGraphNodeContext graphNodeContext, Forest<global::Vallavan.Basis.TreeTrace.SequentialTopologyIndex, GraphNode> forest,
        FSharpFunc<global::Vallavan.Basis.TreeTrace.SequentialTopologyIndex, int> sortKey, FSharpFunc<Unit, int> stepTotal, FSharpRef<int> shortestPathStepCounter,
        GraphTreeContext context, GraphNodeViewModel parent, global::Vallavan.Basis.TreeTrace.SequentialTopologyIndex nodeId, FSharpValueOption<bool> isLast, bool partial,
        FSharpFunc<GraphNodeViewModel, Unit> addChild)
    {
        var node = forest.Nodes[nodeId];
        var treeContext = new FSharpRef<GraphTreeContext>(context);
        var stepNumber = FSharpValueOption<int>.ValueNone;
        // Only syntax flow nodes get a step number. The counter rises before the node's children
        // are visited, so numbering follows pre-order: a flow root becomes step 1 and its first
        // flow descendant step 2.
        if (node is GraphNode.Syntax { isFlowNode: true })
        {
            shortestPathStepCounter.contents = shortestPathStepCounter.contents + 1;
            stepNumber = FSharpValueOption<int>.NewValueSome(shortestPathStepCounter.contents);
        }
        // The trace index differs from the node's id, so the view model is given node.Id.
        var viewModel = CreateNodeViewModel(graphNodeContext, node, node.Id, treeContext, parent, () =>
        {
            var sb = new StringBuilder();
            AppendTracePath(forest, node, sb, node);
            return sb.ToString();
        }, stepNumber, stepNumber.IsSome ? FSharpValueOption<FSharpFunc<Unit, int>>.NewValueSome(stepTotal) : FSharpValueOption<FSharpFunc<Unit, int>>.ValueNone);
        PlaceNode(viewModel, isLast, partial, addChild);

        var children = forest.Topology.Children.TryGetValue(nodeId, out var found) ? found : ImmutableArray<global::Vallavan.Basis.TreeTrace.SequentialTopologyIndex>.Empty;
        // The supplied sort key sets the children's order, which here is the trace order rather
        // than the label bands of TranslateNode.
        var sortedChildren = ImmutableArray.CreateRange(children.OrderBy(id => sortKey.Invoke(id)));
        // The same counter ref goes to every child, so numbering continues across the whole trace
        // instead of restarting per branch.
        var translateChild = new TranslateTraceChildNode(graphNodeContext, forest, sortKey, stepTotal, shortestPathStepCounter, treeContext, viewModel, sortedChildren);
        for (int i = 0; i < sortedChildren.Length; i++)
            translateChild.Invoke(i, sortedChildren[i]);
    }
}
