/*
 * Builds and keeps an interactive graph of table relations around one origin table. The
 * constructor copies every table relation of the workspace symbol index into a private dependency
 * graph, creates the object sets, view model lists and layout choices, hooks the viewer's mouse
 * and layout events, and then includes and explores the origin. Objects enter through AddObject
 * and ConnectObjects; UpdateGraph rebuilds the MSAGL drawing graph from the included objects
 * alone, and SynchronizeSelections keeps the selection sets, list bindings and node markings in
 * step with the view models' IsSelected. GraphChoiceMatching supplies case matching over the
 * choice types and the dependency queries the graph code uses.
 */
using IxdaRio.ViewModel.GraphControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Data;
using Microsoft.FSharp.Core;
using Draw = Microsoft.Msagl.Drawing;
using Msw = Microsoft.Msagl.WpfGraphControl;
using ObjectReference = Vallavan.Syntax.ObjectReference;
using ObjectDependencyType = Vallavan.Index.ObjectDependencyType;
using DependencyGraph = Vallavan.Basis.Graph.MutableDependencyGraph<Vallavan.Syntax.ObjectReference, Vallavan.Index.ObjectDependencyType>;

namespace IxdaRio.ViewModel
{
    public partial class ExploreTableRelationsViewModel
    {
        /// <summary>
        /// The graph starts with the origin table and its related tables; the table relations (in
        /// both directions) come from the object dependency graph of the workspace symbol index.
        /// </summary>
        public ExploreTableRelationsViewModel(IAppWorkspace context, Vallavan.Workspace.QualifiedObjectReference tableRef, Msw.GraphViewer viewer, FSharpFunc<Unit, Unit> shiftIntoForeground)
            : this(context, tableRef.Object, viewer, shiftIntoForeground)
        {
        }

        /// <summary>
        /// Every field used by AddObject and ExploreObject is set before the last two lines call
        /// them, so the origin can be added as soon as the sets and lists exist.
        /// </summary>
        public ExploreTableRelationsViewModel(IAppWorkspace context, ObjectReference origin, Msw.GraphViewer viewer, FSharpFunc<Unit, Unit> shiftIntoForeground)
        {
            this.context = context;
            this.origin = origin;
            this.viewer = viewer;
            this.shiftIntoForeground = shiftIntoForeground;
            // Holds every table relation of the index, not only those near the origin; what is
            // drawn is narrowed later by the included objects.
            this.exploredDependencyGraph = new DependencyGraph(EqualityComparer<ObjectReference>.Default, EqualityComparer<ObjectDependencyType>.Default);
            var symbols = context.SymbolIndex;
            foreach (var triple in symbols.ObjectGraph.Triples)
            {
                // Only table relation properties become links; every other dependency kind is
                // skipped.
                if (triple.Dependency != ObjectDependencyType.ObjectDependencyTypeTableRelationProperty) continue;
                // The source's qualification is dropped, so sources from different qualifiers with
                // the same object reference become one node.
                var source = symbols.QualifiedObjectReference(triple.Source).Object;
                var target = Container.GraphNodeObject(symbols, triple.Target);
                // A relation whose source and target are the same object is not added, so the
                // graph has no self-links.
                if (!source.Equals(target))
                    exploredDependencyGraph.Connect(source, triple.Dependency, target);
            }
            // The title names the origin once, at construction.
            this.windowTitle = "Table relations of " + FormatObjectLabel(origin);
            this.history = new List<ObjectReference>();
            this.includedObjects = new HashSet<ObjectReference>();
            this.excludedObjects = new HashSet<ObjectReference>();
            this.includedSelectedObjects = new HashSet<ObjectReference>();
            this.excludedSelectedObjects = new HashSet<ObjectReference>();
            this.highlightedObjects = new HashSet<ObjectReference>();
            this.includedObjectViewModels = new ObservableCollection<GraphObjectReferenceViewModel>();
            this.excludedObjectViewModels = new ObservableCollection<GraphObjectReferenceViewModel>();
            this.includedObjectsView = new ListCollectionView(includedObjectViewModels);
            this.excludedObjectsView = new ListCollectionView(excludedObjectViewModels);
            // One choice per EdgeRoutingMode value, in enum order; the first becomes the default.
            this.edgeRoutings = new ObservableCollection<ListableViewModel>(
                Enum.GetValues(typeof(Microsoft.Msagl.Core.Routing.EdgeRoutingMode)).Cast<object>().Select(x => new ListableViewModel { tag = x, label = x.ToString() }));
            this.selectedEdgeRouting = edgeRoutings.FirstOrDefault();
            this.layerDirections = new ObservableCollection<ListableViewModel>(
                Enum.GetValues(typeof(Draw.LayerDirection)).Cast<object>().Select(x => new ListableViewModel { tag = x, label = x.ToString() }));
            this.selectedLayerDirection = layerDirections.FirstOrDefault();
            // New graphs start with node formatting and detailed labels on.
            this.nodeFormattingEnabled = true;
            this.detailedLabels = true;
            // The handler runs the shared cursor logic first, then records which node or edge, if
            // any, is under the mouse; the other one becomes null.
            viewer.ObjectUnderMouseCursorChanged += (sender, e) =>
            {
                GViewerObjectUnderMouseCursorChanged(e);
                NodeUnderCursor = viewer.ObjectUnderMouseCursor?.DrawingObject as Draw.Node;
                EdgeUnderCursor = viewer.ObjectUnderMouseCursor?.DrawingObject as Draw.Edge;
            };
            // A left click on a node selects it (Ctrl adds it to the selection); a right click
            // leaves the selection to BeforeOpenContextMenu.
            viewer.MouseDown += (sender, e) =>
            {
                // Right clicks and clicks on anything but a node carrying an ObjectReference leave
                // the selection untouched.
                if (e.RightButtonIsPressed || !(viewer.ObjectUnderMouseCursor?.DrawingObject is Draw.Node node) || !(node.UserData is ObjectReference objectRef))
                    return;
                var add = (System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != 0;
                // Read before UnselectObjects clears it. Plain click: everything is cleared and
                // this node selected. Ctrl-click on a selected node unselects it; Ctrl-click on an
                // unselected node adds it.
                var wasSelected = IsSelectedObject(objectRef);
                if (!add) UnselectObjects();
                // DontSync defers syncing, so the sets and markings are brought up to date once by
                // the next line.
                UpdateObjectSelection(objectRef, add && wasSelected ? SelectionChoice.Unselected : SelectionChoice.Selected, SyncChoice.DontSync);
                SynchronizeSelections(ObjectContext.Graph);
            };
            // The flag is on from layout start to layout completion.
            viewer.LayoutStarted += (sender, e) => LayoutInProgress = true;
            viewer.LayoutComplete += (sender, e) => LayoutInProgress = false;
            // The origin is included first so that it is in the graph before its related tables
            // are explored.
            AddObject(origin);
            ExploreObject(origin, Criteria<DirectionChoice>.All, UpdateChoice.Update);
        }

        /// <summary>
        /// A new object becomes included (with its view model); an object already explored keeps
        /// its side.
        /// </summary>
        internal void AddObject(ObjectReference objectRef)
        {
            // An object already included or excluded keeps its side, so an excluded object is
            // never put back here, and no duplicate view model is made.
            if (includedObjects.Contains(objectRef) || excludedObjects.Contains(objectRef))
                return;
            // The set and the view model list are filled together, so each included object added
            // here has exactly one view model.
            includedObjects.Add(objectRef);
            includedObjectViewModels.Add(new GraphObjectReferenceViewModel
            {
                parent = this,
                oref = objectRef,
                context = context,
                name = FormatObjectLabel(objectRef),
                qualifiableObjectRef = new Vallavan.Workspace.QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, objectRef),
                logger = context.Application.Logger,
                xamlResources = context.Application.XamlResources,
            });
        }

        /// <summary>
        /// Both ends of every connection join the graph; the connection itself stands in the
        /// dependency graph already.
        /// </summary>
        public void ConnectObjects(IEnumerable<Tuple<ObjectReference, ObjectReference>> connections, UpdateChoice update)
        {
            // The connections are copied first, so the sequence is enumerated once before any
            // object is added.
            foreach (var connection in connections.ToList())
            {
                AddObject(connection.Item1);
                AddObject(connection.Item2);
            }
            // Bindings and the drawing are refreshed once after all objects are in, not once per
            // connection.
            UpdateIncludedObjectsBindings();
            UpdateGraph(update);
        }

        /// <summary>
        /// Counts the view models matching both the selection criteria and the side.
        /// </summary>
        public int ObjectsCountWhere(Criteria<SelectionChoice> selection, InclusionChoice inclusion)
        {
            return FindObjectViewModelsWhere(selection, inclusion).Count();
        }

        /// <summary>
        /// The view models' IsSelected is the source: the selection sets follow it, and in the
        /// graph context the viewer marking of included objects too.
        /// </summary>
        internal void SynchronizeSelections(ObjectContext objectContext)
        {
            // Both sets are rebuilt from scratch, so an object whose view model lost IsSelected
            // drops out of them.
            includedSelectedObjects = new HashSet<ObjectReference>(FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included));
            excludedSelectedObjects = new HashSet<ObjectReference>(FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Excluded));
            // In the graph context every included node is marked or unmarked to match the set;
            // from the lists the list bindings are refreshed instead, with the viewer left as is.
            if (objectContext.IsGraph)
            {
                foreach (var objectRef in includedObjects)
                    UpdateObjectMarking(objectRef, includedSelectedObjects.Contains(objectRef) ? MarkingChoice.Marked : MarkingChoice.Unmarked);
            }
            else
            {
                UpdateIncludedObjectsBindings();
                UpdateExcludedObjectsBindings();
            }
            // Run for both contexts, since the context menu depends on the selection.
            UpdateGraphContextMenuBindings();
        }

        /// <summary>
        /// Rebuilds the drawing graph from the included objects and the relations between them,
        /// then restores the selection marking on the new viewer entities.
        /// </summary>
        public void UpdateGraph(UpdateChoice update)
        {
            // NoUpdate leaves the drawing, the counters and the context menu bindings untouched.
            if (!update.IsUpdate) return;
            var stopwatch = Stopwatch.StartNew();
            GraphUpdateInProgress = true;
            try
            {
                var graph = new Draw.Graph();
                // The layer direction and edge routing are set only when the selected item carries
                // a value of the right type; otherwise the MSAGL defaults stay.
                if (selectedLayerDirection?.tag is Draw.LayerDirection direction)
                    graph.Attr.LayerDirection = direction;
                if (selectedEdgeRouting?.tag is Microsoft.Msagl.Core.Routing.EdgeRoutingMode routing)
                    graph.LayoutAlgorithmSettings.EdgeRoutingSettings.EdgeRoutingMode = routing;
                foreach (var objectRef in includedObjects)
                {
                    // UserData carries the object reference that the mouse handler, the invariants
                    // and the marking rely on to map a node back to its object.
                    var node = graph.AddNode(fmtObj2Id(objectRef));
                    node.UserData = objectRef;
                    node.LabelText = FormatObjectLabel(objectRef);
                    if (nodeFormattingEnabled) FormatNode(node);
                }
                // Only edges whose both ends are included are drawn; Distinct makes one edge per
                // ordered pair however many links join them, and relations both ways give two
                // edges.
                foreach (var objectRef in includedObjects)
                    foreach (var target in exploredDependencyGraph.outDependencies(objectRef).Select(x => x.Item1).Distinct())
                        if (includedObjects.Contains(target))
                            graph.AddEdge(fmtObj2Id(objectRef), fmtObj2Id(target));
                // The previous nodes and edges belong to the graph being replaced, so anything
                // pointing at them is cleared.
                nodeUnderCursor = null;
                edgeUnderCursor = null;
                selectedObject = null;
                // Recorded before the graph is handed over, so it reflects the mode the layout
                // runs in.
                lastGraphUpdateWasAsync = viewer.RunLayoutAsync;
                viewer.Graph = graph;
                // The new nodes start unmarked, so the selection is marked again on them.
                foreach (var objectRef in includedSelectedObjects)
                    UpdateObjectMarking(objectRef, MarkingChoice.Marked);
            }
            finally
            {
                // The counters, flag and elapsed time are set even if building or handing over the
                // graph throws.
                graphUpdateCount++;
                GraphUpdateInProgress = false;
                GraphUpdateTimeSpan = stopwatch.Elapsed;
            }
            UpdateGraphContextMenuBindings();
        }

        /// <summary>
        /// Brings the window to the front and updates the graph; with RunLayoutAsync the layout
        /// runs off the UI thread.
        /// </summary>
        public void StartUpdateGraphAsync()
        {
            // The foreground call comes first; the update itself runs synchronously here.
            shiftIntoForeground.Invoke(null);
            UpdateGraph(UpdateChoice.Update);
        }

        /// <summary>
        /// Rule 1: a node under the cursor carries an ObjectReference. Rule 2: an edge under the
        /// cursor joins two such nodes. Breaking either throws.
        /// </summary>
        internal void CursorInvariant()
        {
            if (nodeUnderCursor != null && !(nodeUnderCursor.UserData is ObjectReference))
                throw new Exception("Rule1: node under cursor carries no object reference");
            if (edgeUnderCursor != null && (!(edgeUnderCursor.SourceNode?.UserData is ObjectReference) || !(edgeUnderCursor.TargetNode?.UserData is ObjectReference)))
                throw new Exception("Rule2: edge under cursor does not connect two objects");
        }

        /// <summary>
        /// Every node entity of the viewer stands for an included object.
        /// </summary>
        internal void EntitiesInvariant()
        {
            // Only node entities are checked; edges and labels are skipped.
            foreach (var entity in viewer.Entities)
                if (entity.DrawingObject is Draw.Node node && !includedObjects.Contains((ObjectReference)node.UserData))
                    throw new Exception($"Rule25: viewer entity {node.Id} does not stand for an included object");
        }
    }

    /// <summary>
    /// Case matching over the graph choices: each function is called with the value itself
    /// (Find with its case, so the item can be read).
    /// </summary>
    internal static class GraphChoiceMatching
    {
        /// <summary>
        /// A Find case goes to find with its typed case so its item can be read; every other case
        /// goes to all.
        /// </summary>
        internal static TResult Match<T, TResult>(this Criteria<T> criteria, Func<Criteria<T>, TResult> all, Func<Criteria<T>.Find, TResult> find) =>
            criteria is Criteria<T>.Find f ? find(f) : all(criteria);

        /// <summary>
        /// Anything that is not In is treated as Out.
        /// </summary>
        internal static TResult Match<TResult>(this DirectionChoice choice, Func<DirectionChoice, TResult> @in, Func<DirectionChoice, TResult> @out) =>
            choice.IsIn ? @in(choice) : @out(choice);

        /// <summary>
        /// Anything that is not Selected is treated as unselected; the other Match overloads
        /// likewise route every non-first case to the second function.
        /// </summary>
        internal static TResult Match<TResult>(this SelectionChoice choice, Func<SelectionChoice, TResult> unselected, Func<SelectionChoice, TResult> selected) =>
            choice.IsSelected ? selected(choice) : unselected(choice);

        internal static TResult Match<TResult>(this InclusionChoice choice, Func<InclusionChoice, TResult> included, Func<InclusionChoice, TResult> excluded) =>
            choice.IsIncluded ? included(choice) : excluded(choice);

        internal static TResult Match<TResult>(this ExplorationChoice choice, Func<ExplorationChoice, TResult> unexplored, Func<ExplorationChoice, TResult> explored) =>
            choice.IsUnexplored ? unexplored(choice) : explored(choice);

        /// <summary>
        /// Fills the selector with one unchecked row per object (Vallavan.Syntax.ObjectReference
        /// items), named like the graph labels.
        /// </summary>
        internal static void Initialize(this ObjectSelectorViewModel selector, IEnumerable<object> objectRefs)
        {
            // The cast fails with InvalidCastException when the symbol index is not this context
            // index type.
            var index = (Vallavan.Index.ContextWorkspaceSymbolIndex<Unit>)selector.context.SymbolIndex;
            // The collection is filled straight away, so the items are cast then and a
            // non-ObjectReference item fails here.
            selector.objects = new ObservableCollection<SelectableObjectViewModel>(objectRefs.Cast<ObjectReference>().Select(x => new SelectableObjectViewModel
            {
                context = selector.context,
                qualifiableObjectRef = new Vallavan.Workspace.QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, x),
                name = index.FormatWithoutTypeName(x),
                logger = selector.context.Application.Logger,
            }));
            // A new view is made over the new collection, since a view stays bound to the
            // collection it was made from.
            selector.objectsView = new ListCollectionView(selector.objects);
        }

        /// <summary>The OK command depends on the selection, so its binding is asked again.</summary>
        internal static void Update(this ObjectSelectorViewModel selector) => selector.OnPropertyChanged("OkCommand");

        /// <summary>Neighbours reached by the outbound links of the node, with the link kind.</summary>
        internal static IEnumerable<Tuple<ObjectReference, ObjectDependencyType>> outDependencies(this DependencyGraph graph, ObjectReference node) =>
            graph.SequentialSearchFrom<Tuple<ObjectReference, ObjectDependencyType>>(node,
                FuncConvert.FromFunc<Tuple<ObjectReference, ObjectDependencyType, ObjectReference>, bool>(_ => true),
                FuncConvert.FromFunc<Tuple<ObjectReference, ObjectDependencyType, ObjectReference>, Tuple<ObjectReference, ObjectDependencyType>>(t => Tuple.Create(t.Item3, t.Item2)), null);

        /// <summary>Neighbours whose links lead to the node, with the link kind.</summary>
        internal static IEnumerable<Tuple<ObjectReference, ObjectDependencyType>> inDependencies(this DependencyGraph graph, ObjectReference node) =>
            graph.SequentialSearchTo(node).Select(t => Tuple.Create(t.Subject, t.Property));

        /// <summary>
        /// Enumerates the whole search to count; without Distinct it counts every item
        /// outDependencies yields.
        /// </summary>
        internal static int outDependenciesCount(this DependencyGraph graph, ObjectReference node) => graph.outDependencies(node).Count();

        /// <summary>
        /// Counts every item inDependencies yields by enumerating it in full.
        /// </summary>
        internal static int inDependenciesCount(this DependencyGraph graph, ObjectReference node) => graph.inDependencies(node).Count();
    }
}
