/*
 * Backs an interactive graph window that explores dependencies between objects: it grows a mutable
 * dependency graph from a starting object, shows it in an MSAGL WPF viewer, and lets the user
 * include, exclude, select and expand nodes. Every explored object is either included (drawn in
 * the viewer) or excluded (listed only), held both as reference sets and as view model collections
 * that must stay in step. Selection lives on the view models and is mirrored onto the viewer as
 * drag marking. Exploration adds edges, records the object in a history list and then rebuilds the
 * graph; mutating operations bracket themselves with optional invariant checks. Derived texts,
 * status and commands are recomputed on read and refreshed through property change notifications.
 */
using IxdaRio.ViewModel.GraphControl;
using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.Basis;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Draw = Microsoft.Msagl.Drawing;
using Msw = Microsoft.Msagl.WpfGraphControl;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class ExploreTableRelationsViewModel : TreeNodeViewModel
    {
        internal string windowTitle;
        internal FSharpFunc<Unit, Unit> shiftIntoForeground;
        /// <summary>
        /// The starting object of the exploration; IsOriginObject compares against it with Equals.
        /// </summary>
        internal Vallavan.Syntax.ObjectReference origin;
        /// <summary>
        /// Workspace services used here for the symbol index, the usages window, navigation and
        /// logging.
        /// </summary>
        internal IAppWorkspace context;
        internal Msw.GraphViewer viewer;
        /// <summary>
        /// When false, Invariant does nothing, so every consistency check in this class is skipped.
        /// </summary>
        internal bool enforceInvariant;

        /// <summary>
        /// Edges discovered so far; connection queries and counts all read this graph rather than
        /// the full index.
        /// </summary>
        internal Vallavan.Basis.Graph.MutableDependencyGraph<Vallavan.Syntax.ObjectReference, Vallavan.Index.ObjectDependencyType> exploredDependencyGraph;
        /// <summary>
        /// Objects whose connections have been explored, in order; ExploreObject appends without a
        /// membership check, so an object explored twice appears twice. Membership here drives the
        /// explored/unexplored counts and the historic fill colour.
        /// </summary>
        internal List<Vallavan.Syntax.ObjectReference> history;

        /// <summary>
        /// Node and edge currently under the mouse; the public setters reformat nodes and raise the
        /// derived cursor properties.
        /// </summary>
        internal Draw.Node nodeUnderCursor;
        internal Draw.Edge edgeUnderCursor;

        internal bool layoutInProgress;
        internal bool renderingInProgress;

        /// <summary>
        /// Choices offered for edge routing and layer direction; changing the selected entry
        /// rebuilds the graph.
        /// </summary>
        internal ObservableCollection<ListableViewModel> edgeRoutings;
        internal ListableViewModel selectedEdgeRouting;

        internal ObservableCollection<ListableViewModel> layerDirections;
        internal ListableViewModel selectedLayerDirection;

        /// <summary>
        /// Drawing object whose attributes were temporarily changed for hover feedback;
        /// selectedObjectAttr holds the clone taken before the change so it can be put back.
        /// </summary>
        internal Draw.DrawingObject selectedObject;

        /// <summary>
        /// Included and excluded objects; the invariants require each to be duplicate free and the
        /// two to be disjoint.
        /// </summary>
        internal HashSet<Vallavan.Syntax.ObjectReference> includedObjects;
        internal HashSet<Vallavan.Syntax.ObjectReference> excludedObjects;

        /// <summary>
        /// View models for the included and excluded objects, moved between the two collections
        /// when an object changes inclusion; the ListCollectionView fields are views exposed to the
        /// UI.
        /// </summary>
        internal ObservableCollection<GraphObjectReferenceViewModel> includedObjectViewModels;
        internal ListCollectionView includedObjectsView;

        internal ObservableCollection<GraphObjectReferenceViewModel> excludedObjectViewModels;
        internal ListCollectionView excludedObjectsView;

        /// <summary>
        /// Selection sets per inclusion state; the invariants require them to be disjoint subsets
        /// of the matching inclusion set, and a viewer entity must be marked exactly when its
        /// object is in includedSelectedObjects.
        /// </summary>
        internal HashSet<Vallavan.Syntax.ObjectReference> includedSelectedObjects;
        internal HashSet<Vallavan.Syntax.ObjectReference> excludedSelectedObjects;

        internal Draw.AttributeBase selectedObjectAttr;

        /// <summary>
        /// When detailedLabels is true, FormatNode prefixes and suffixes the label with counts of
        /// unexplored inbound and outbound connections.
        /// </summary>
        internal bool nodeFormattingEnabled;
        internal bool detailedLabels;

        /// <summary>
        /// Objects drawn with the context colour; HighlightObjects replaces the whole set rather
        /// than adding to it.
        /// </summary>
        internal HashSet<Vallavan.Syntax.ObjectReference> highlightedObjects;

        internal bool showUnrelatedObjects;

        /// <summary>
        /// Number of finished graph updates; while zero, StatusText reports Idle instead of a Done
        /// summary.
        /// </summary>
        internal int graphUpdateCount;
        internal bool graphUpdateInProgress;
        internal TimeSpan graphUpdateTimeSpan;

        internal TimeSpan layoutElapsed;
        internal TimeSpan renderElapsed;
        internal bool lastGraphUpdateWasAsync;

        /// <summary>
        /// Builds a viewer node for an object; UserData must be set before FormatNode because
        /// FormatNode reads the object reference back from it, and other lookups cast UserData to
        /// an object reference.
        /// </summary>
        internal Draw.Node CreateNode(Vallavan.Syntax.ObjectReference oref)
        {
            var node = new Draw.Node(FormatObjectLabel(oref));
            node.UserData = oref;
            FormatNode(node);
            return node;
        }

        /// <summary>
        /// Rebuilds the graph immediately; the setters for labels, routing and layer direction rely
        /// on this overload.
        /// </summary>
        public void UpdateGraph()
        {
            UpdateGraph(UpdateChoice.Update);
        }

        /// <summary>
        /// Returns explored connections of one object as (source, target) pairs, keeping the
        /// graph's direction in each pair: outbound edges put objectRef first, inbound edges put it
        /// second. With all directions, outbound pairs come before inbound ones. The result is lazy
        /// and reads exploredDependencyGraph when enumerated.
        /// </summary>
        public IEnumerable<Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>> FindObjectConnectionsWhere(
            Vallavan.Syntax.ObjectReference objectRef, Criteria<DirectionChoice> direction
        )
        {
            return direction.Match(
                all => 
                    exploredDependencyGraph.outDependencies(objectRef)
                        .Select(
                            x => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(objectRef, x.Item1)
                        )
                        .Concat(
                            exploredDependencyGraph.inDependencies(objectRef)
                                .Select(
                                    x => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(x.Item1, objectRef)
                                )
                        ),
                find =>
                    find.item.Match(
                        _in =>
                            exploredDependencyGraph.inDependencies(objectRef)
                                .Select(
                                    x => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(x.Item1, objectRef)
                                ),
                        _out =>
                            exploredDependencyGraph.outDependencies(objectRef)
                                .Select(
                                    x => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(objectRef, x.Item1)
                                )
                    )
            );
        }

        /// <summary>
        /// Expands one object: adds its connections to the graph without rebuilding, records it in
        /// history, rebuilds according to update, then leaves that object as the only selected one.
        /// </summary>
        public void ExploreObject(Vallavan.Syntax.ObjectReference objectRef, Criteria<DirectionChoice> direction, UpdateChoice update)
        {
            // ToList runs the query over the current graph to completion before ConnectObjects is
            // called with its result.
            var connections = FindObjectConnectionsWhere(objectRef, direction).ToList();
            ConnectObjects(connections, UpdateChoice.DontUpdate);
            // Recording the object after connecting marks its neighbours as explored for
            // ConnectionCountWhere and gives the node the historic fill when it is formatted.
            history.Add(objectRef);
            UpdateGraph(update);
            // Unselecting first makes the explored object the sole selection afterwards.
            UnselectObjects();
            SelectObject(objectRef);
        }

        /// <summary>
        /// Expands every selected included object in the given direction and rebuilds once at the
        /// end. Because each ExploreObject call replaces the selection, only the last expanded
        /// object is selected when the loop finishes, while all expanded objects become the
        /// highlighted set.
        /// </summary>
        public void ExploreSelectedObjects(Criteria<DirectionChoice> direction, UpdateChoice update)
        {
            highlightedObjects.Clear();

            // The list is taken before the loop because each ExploreObject call changes the
            // selection that this query filters on.
            var objectRefs = FindSelectedObjectsWhere(InclusionChoice.Included).ToList();
            foreach (var objectRef in objectRefs)
                ExploreObject(objectRef, direction, UpdateChoice.DontUpdate);

            HighlightObjects(objectRefs);

            UpdateGraph(update);
        }

        /// <summary>
        /// Lets the user pick, in a modal dialog, which connected objects in one direction to add
        /// to the graph. For inbound the candidates are the sources of edges into the object; for
        /// outbound the targets of edges out of it. Only after the dialog is confirmed are the
        /// checked objects highlighted, connected, the object recorded in history and made the only
        /// selection; cancelling changes nothing.
        /// </summary>
        public void ExploreDetailsObject(Vallavan.Syntax.ObjectReference exploringObjectRef, DirectionChoice direction, UpdateChoice update)
        {
            var wnd = new IxdaRio.Views.Windows.ObjectSelectorWindow();
            // closeOk lets the dialog's view model close the window with a positive DialogResult,
            // which is what makes ShowDialog return true below.
            var wvm = new ObjectSelectorViewModel { context = context, windowTitle = "Select related objects to include in graph", closeOk = FuncConvert.FromAction(() => { wnd.DialogResult = true; }) };

            var objectRefs = 
                FindObjectConnectionsWhere(exploringObjectRef, Criteria<DirectionChoice>.NewFind(direction))
                    .Select(x =>
                        direction.Match(
                            _in => x.Item1,
                            _out => x.Item2
                        )
                    ).ToList();

            wvm.Initialize(objectRefs.Cast<object>());

            var objectsListView = Vallavan.Basis.TypeCasting.castAs<ListView>(wnd.FindName("ObjectsListView"));
            // The dialog view model refreshes each time the list selection changes.
            objectsListView.SelectionChanged += (sender, e) => wvm.Update();

            wnd.DataContext = wvm;

            // ShowDialog returns a nullable bool; a null result is treated like cancel.
            if (wnd.ShowDialog() ?? false)
            {
                // Lazy sequence over the dialog's checked items; it is enumerated again by
                // HighlightObjects and by ConnectObjects.
                var checkedObjectsRefs = wvm.CheckedObjects.Cast<Vallavan.Workspace.QualifiableObjectReference>().Select(x => x.Object);

                HighlightObjects(checkedObjectsRefs);

                // Pairs are oriented like FindObjectConnectionsWhere: an inbound pick becomes
                // (picked, explored object) and an outbound pick becomes (explored object,
                // picked).
                var connections =
                    checkedObjectsRefs.Select(
                        x => direction.Match(
                            _in => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(x, exploringObjectRef),
                            _out => new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>(exploringObjectRef, x)
                        )
                    );

                ConnectObjects(connections, UpdateChoice.DontUpdate);
                history.Add(exploringObjectRef);
                UpdateGraph(update);
                UnselectObjects();
                SelectObject(exploringObjectRef);
            }
        }


        /// <summary>
        /// Opens the usages window for table-relation links from source to target. The target must
        /// resolve in the symbol index, since First throws on an empty result. The source is
        /// optional: if it does not resolve, or does not map to exactly one object symbol, the
        /// search covers all objects instead of only the source.
        /// </summary>
        public void ExploreTableRelation(Vallavan.Syntax.ObjectReference source, Vallavan.Syntax.ObjectReference target)
        {
            Invariant(InvariantLevel.Lax);
            // The table relations of the source object that lead to the target table.
            var targetQualified = context.SymbolIndex.FindQualified(target).First();
            var sourceQualified = context.SymbolIndex.FindQualified(source).FirstOrDefault();
            var sourceSymbol = sourceQualified == null ? FSharpValueOption<int>.ValueNone : context.SymbolIndex.TryExactlyOneObjectSymbol(sourceQualified);
            var declRefSearch =
                new Vallavan.Semantics.DeclarationReferenceSearchOptions(
                    Vallavan.Semantics.DeclarationSearch.NewSingle(Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(targetQualified)),
                    FSharpValueOption<int>.ValueNone,
                    sourceSymbol.IsSome ? Vallavan.Semantics.SearchObjectFilter.NewSingle(sourceSymbol.Value) : Vallavan.Semantics.SearchObjectFilter.All,
                    FSharpValueOption<bool>.ValueNone,
                    FuncConvert.FromFunc<Vallavan.Semantics.SemanticAnalysis.Link, bool>(link => link.IsTableRelationLink));
            context.UsagesWindow(declRefSearch);
            Invariant(InvariantLevel.Lax);
        }

        public bool HasNodeUnderCursor
        {
            get
            {
                if (nodeUnderCursor == null) return false;
                return true;
            }
        }

        public bool HasEdgeUnderCursor
        {
            get
            {
                if (edgeUnderCursor == null) return false;
                return true;
            }
        }

        /// <summary>
        /// The setter reformats both the previous and the new node so the hover state is reflected
        /// in their formatting, then notifies every property derived from the cursor.
        /// </summary>
        public Draw.Node NodeUnderCursor
        {
            get
            {
                return nodeUnderCursor;
            }
            set
            {
                var old = nodeUnderCursor;
                if (old != value)
                {
                    nodeUnderCursor = value;
                    if (old != null) FormatNode(old);
                    if (value != null) FormatNode(value);
                    OnPropertyChanged("NodeUnderCursor");
                    OnPropertyChanged("ObjectUnderCursor");
                    OnPropertyChanged("ConnectionUnderCursor");
                    OnPropertyChanged("HasNodeUnderCursor");
                    OnPropertyChanged("HasEdgeUnderCursor");
                }
            }
        }

        /// <summary>
        /// FSharpOption None is represented as null, so callers test this property against null
        /// before reading Value.
        /// </summary>
        public FSharpOption<Vallavan.Syntax.ObjectReference> ObjectUnderCursor
        {
            get
            {
                if (NodeUnderCursor == null) return null;
                else return FSharpOption<Vallavan.Syntax.ObjectReference>.Some((Vallavan.Syntax.ObjectReference)NodeUnderCursor.UserData);
            }
        }

        public Draw.Edge EdgeUnderCursor
        {
            get
            {
                return edgeUnderCursor;
            }
            set
            {
                // The dependent notifications are raised only when SetAndThen reports that the
                // edge actually changed.
                if (SetAndThen(ref edgeUnderCursor, value, "EdgeUnderCursor"))
                {
                    OnPropertyChanged("ObjectUnderCursor");
                    OnPropertyChanged("ConnectionUnderCursor");
                    OnPropertyChanged("HasNodeUnderCursor");
                    OnPropertyChanged("HasEdgeUnderCursor");
                }
            }
        }
        
        /// <summary>
        /// Returns (source object, target object) for the hovered edge, read from the UserData of
        /// its end nodes; null when no edge is hovered.
        /// </summary>
        public FSharpOption<Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>> ConnectionUnderCursor
        {
            get
            {
                if (!HasEdgeUnderCursor) return null;
                else return FSharpOption<Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>>.Some(new Tuple<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference>((Vallavan.Syntax.ObjectReference)EdgeUnderCursor.SourceNode.UserData, (Vallavan.Syntax.ObjectReference)EdgeUnderCursor.TargetNode.UserData));
            }
        }

        /// <summary>
        /// Stored on the viewer itself rather than in a field, so it always reflects the viewer's
        /// current mode.
        /// </summary>
        public bool RunLayoutAsync
        {
            get
            {
                return viewer.RunLayoutAsync;
            }
            set
            {
                if (value != viewer.RunLayoutAsync)
                {
                    viewer.RunLayoutAsync = value;
                    OnPropertyChanged("RunLayoutAsync");
                }
            }
        }

        public bool DetailedLabels
        {
            get
            {
                return detailedLabels;
            }
            // Labels are computed in FormatNode, so toggling this rebuilds the graph to relabel
            // every node.
            set
            {
                if (value != detailedLabels)
                {
                    detailedLabels = value;
                    OnPropertyChanged("DetailedLabels");
                    UpdateGraph();
                }
            }
        }


        /// <summary>
        /// Replaces the highlighted set; the HashSet constructor enumerates the argument
        /// immediately, so later changes to a lazy source have no effect.
        /// </summary>
        public void HighlightObjects(IEnumerable<Vallavan.Syntax.ObjectReference> objects)
        {
#pragma warning disable CS8604 // Possible null reference argument.
            highlightedObjects = new HashSet<Vallavan.Syntax.ObjectReference>(objects);
#pragma warning restore CS8604 // Possible null reference argument.
        }

        public HashSet<Vallavan.Syntax.ObjectReference> HighlightedObjects
        {
            get
            {
                return highlightedObjects;
            }
        }

        /// <summary>
        /// Looks in the included view models first and only then in the excluded ones; an object
        /// normally appears in at most one of the two collections.
        /// </summary>
        public FSharpOption<GraphObjectReferenceViewModel> TryFindObjectViewModel(Vallavan.Syntax.ObjectReference objectRef)
        {
            FSharpOption<GraphObjectReferenceViewModel> objVM;
            objVM = TryFindObjectViewModelWhere(objectRef, InclusionChoice.Included);
            if (objVM != null) return FSharpOption<GraphObjectReferenceViewModel>.Some(objVM.Value);
            return TryFindObjectViewModelWhere(objectRef, InclusionChoice.Excluded);
        }

        /// <summary>
        /// Linear search comparing each view model's object reference with Equals; returns null
        /// (None) when nothing matches.
        /// </summary>
        public FSharpOption<GraphObjectReferenceViewModel> TryFindObjectViewModelWhere(Vallavan.Syntax.ObjectReference objectRef, InclusionChoice inclusion)
        {
            ObservableCollection<GraphObjectReferenceViewModel> objVMs;
            if (inclusion.IsIncluded) objVMs = this.includedObjectViewModels;
            else objVMs = this.excludedObjectViewModels;
            return SeqModule.TryFind(FuncConvert.FromFunc<GraphObjectReferenceViewModel, bool>(x => x.oref.Equals(objectRef)), objVMs);
        }

        /// <summary>
        /// Lazy filter over one view model collection; it is re-evaluated on every enumeration, so
        /// callers that change selection or inclusion while iterating take a list first.
        /// </summary>
        public IEnumerable<GraphObjectReferenceViewModel> FindObjectViewModelsWhere(Criteria<SelectionChoice> selection, InclusionChoice inclusion)
        {
            ObservableCollection<GraphObjectReferenceViewModel> objVMs;
            if (inclusion.IsIncluded) objVMs = this.includedObjectViewModels;
            else objVMs = this.excludedObjectViewModels;
            return
                SeqModule.Filter(
                    FuncConvert.FromFunc<GraphObjectReferenceViewModel, bool>(x =>
                        selection.Match(
                            all => true,
                            find =>
                                find.item.Match(
                                    unselected => !x.IsSelected,
                                    selected => x.IsSelected
                                )
                        )),
                    objVMs
                );
        }

        /// <summary>
        /// With all inclusion states, the included view models are listed before the excluded ones.
        /// </summary>
        public IEnumerable<GraphObjectReferenceViewModel> FindObjectViewModelsWhere(
            Criteria<SelectionChoice> selection, Criteria<InclusionChoice> inclusion
        )
        {
            return
                inclusion.Match(
                    all => 
                        FindObjectViewModelsWhere(selection, InclusionChoice.Included)
                            .Concat(FindObjectViewModelsWhere(selection, InclusionChoice.Excluded)),
                    find =>
                        FindObjectViewModelsWhere(selection, find.item)
                );
        }

        /// <summary>
        /// These selected and unselected shortcuts consider included objects only.
        /// </summary>
        public IEnumerable<GraphObjectReferenceViewModel> UnselectedObjectViewModels
        {
            get
            {
                return FindObjectViewModelsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected), InclusionChoice.Included);
            }
        }

        public IEnumerable<GraphObjectReferenceViewModel> SelectedObjectViewModels
        {
            get
            {
                return FindObjectViewModelsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included);
            }
        }

        public IEnumerable<Vallavan.Syntax.ObjectReference> FindObjectsWhere(Criteria<SelectionChoice> selection, InclusionChoice inclusion)
        {
            return FindObjectViewModelsWhere(selection, inclusion).Select(x => x.oref);
        }

        public IEnumerable<Vallavan.Syntax.ObjectReference> FindObjectsWhere(Criteria<SelectionChoice> selection, Criteria<InclusionChoice> inclusion)
        {
            return FindObjectViewModelsWhere(selection, inclusion).Select(x => x.oref);
        }


        public IEnumerable<Vallavan.Syntax.ObjectReference> UnselectedObjects
        {
            get
            {
                return FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected), InclusionChoice.Included);
            }
        }

        public IEnumerable<Vallavan.Syntax.ObjectReference> SelectedObjects
        {
            get
            {
                return FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included);
            }
        }

        public IEnumerable<Vallavan.Syntax.ObjectReference> FindSelectedObjectsWhere(InclusionChoice inclusion)
        {
            return FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), inclusion);
        }

        /// <summary>
        /// Dispatches to IncludeObject or ExcludeObject; the result is true only when the object
        /// actually moved.
        /// </summary>
        public bool UpdateObjectInclusion(Vallavan.Syntax.ObjectReference objectRef, InclusionChoice newState, UpdateChoice update)
        {
            return newState.Match(
                inc => IncludeObject(objectRef, update),
                exc => ExcludeObject(objectRef, update)
            );
        }

        /// <summary>
        /// Moves an object from the excluded to the included state. Returns false when it is
        /// already included; throws when it is in neither set, since only explored objects can
        /// change state. After moving the reference and its view model, the object is dropped from
        /// the excluded selection, selected as an included object, and selections are synchronized
        /// with the graph before the optional rebuild.
        /// </summary>
        public bool IncludeObject(Vallavan.Syntax.ObjectReference objectRef, UpdateChoice update)
        {
            Invariant(InvariantLevel.Lax);
            bool rtn;
            if (includedObjects.Contains(objectRef))
            {
                rtn = false;
            }
            else
            {
                if (!excludedObjects.Contains(objectRef))
                    throw new Exception($"Cannot include object not found (unexplored) {objectRef}");

                // The sets change first so that the view model lookup and the selection update
                // below see the object as included.
                excludedObjects.Remove(objectRef);
                includedObjects.Add(objectRef);

                var objVM = TryFindObjectViewModel(objectRef);
                if (objVM == null)
                    throw new Exception($"Unexpectedly failed to find view model for {objectRef}");

                var objVMValue = objVM.Value;
                excludedSelectedObjects.Remove(objectRef);
                excludedObjectViewModels.Remove(objVMValue);
                includedObjectViewModels.Add(objVMValue);
                // A newly included object always ends up selected; ExcludeObject does not mirror
                // this.
                UpdateObjectSelection(objectRef, SelectionChoice.Selected);
                SynchronizeSelections(ObjectContext.Graph);
                UpdateGraph(update);
                rtn = true;
            }
            Invariant(InvariantLevel.Lax);
            return rtn;
        }

        /// <summary>
        /// Mirror of IncludeObject: moves an object from included to excluded, returning false when
        /// already excluded and throwing when it is in neither set. The object leaves the included
        /// selection and its view model moves to the excluded collection; it is not selected
        /// afterwards.
        /// </summary>
        public bool ExcludeObject(Vallavan.Syntax.ObjectReference objectRef, UpdateChoice update)
        {
            Invariant(InvariantLevel.Lax);
            bool rtn;
            if (excludedObjects.Contains(objectRef))
            {
                rtn = false;
            }
            else
            {
                if (!includedObjects.Contains(objectRef))
                    throw new Exception($"Cannot exclude object not found (unexplored) {objectRef}");

                includedObjects.Remove(objectRef);
                excludedObjects.Add(objectRef);

                var objVM = TryFindObjectViewModel(objectRef);
                if (objVM == null)
                    throw new Exception($"Unexpectedly failed to find view model for {objectRef}");

                var objVMValue = objVM.Value;
                includedSelectedObjects.Remove(objectRef);
                includedObjectViewModels.Remove(objVMValue);
                excludedObjectViewModels.Add(objVMValue);
                SynchronizeSelections(ObjectContext.Graph);
                UpdateGraph(update);
                rtn = true;
            }
            Invariant(InvariantLevel.Lax);
            return rtn;
        }

        /// <summary>
        /// Moves every object matching selection in the opposite inclusion state into newState.
        /// Example: ExcludeSelected collects the selected included objects, clears the selection
        /// among excluded objects, moves each one without rebuilding, and if at least one moved,
        /// selects the moved objects and rebuilds once. The view model bindings of both collections
        /// are refreshed in all cases.
        /// </summary>
        internal void UpdateSelectionInclusion(Criteria<SelectionChoice> selection, InclusionChoice newState)
        {
            Invariant(InvariantLevel.Lax);

            var changed = false;
            // Taken as a list before anything moves, because the moves change the collections this
            // query reads.
            var objectRefs = FindObjectsWhere(selection, newState.Opposite).ToList();
            // Clearing the target set's selection first leaves exactly the moved objects selected
            // there.
            UnselectObjects(Criteria<InclusionChoice>.NewFind(newState));

            foreach (var objectRef in objectRefs)
                if (UpdateObjectInclusion(objectRef, newState, UpdateChoice.DontUpdate))
                    changed = true;

            if (changed)
            {
                // SelectObject only marks viewer entities for included objects, so after an
                // exclusion this updates the view models alone.
                foreach (var objectRef in objectRefs)
                    SelectObject(objectRef);

                UpdateGraph(UpdateChoice.Update);
            }

            UpdateIncludedObjectsBindings();
            UpdateExcludedObjectsBindings();

            Invariant(InvariantLevel.Lax);
        }

        public void IncludeSelected()
        {
            UpdateSelectionInclusion(
                Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included
            );
        }

        public void ExcludeSelected()
        {
            UpdateSelectionInclusion(
                Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Excluded
            );
        }

        public void ExcludeUnselected()
        {
            UpdateSelectionInclusion(
                Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected), InclusionChoice.Excluded
            );
        }

        /// <summary>
        /// Scans the viewer's entities for the node whose UserData equals objectRef; non-node
        /// entities such as edges are skipped. Returns null when no node matches. The cast assumes
        /// node UserData holds an object reference, as CreateNode sets it.
        /// </summary>
        internal FSharpOption<Draw.IViewerObject> TryFindViewerEntity(Vallavan.Syntax.ObjectReference objectRef)
        {
            return SeqModule.TryPick(FuncConvert.FromFunc<Draw.IViewerObject, FSharpOption<Draw.IViewerObject>>(x =>
            {
                var node = x.DrawingObject as Draw.Node;
                if (node == null) return null;
                else return ((Vallavan.Syntax.ObjectReference)node.UserData).Equals(objectRef) ? FSharpOption<Draw.IViewerObject>.Some(x) : null;
            }), viewer.Entities);
        }

        /// <summary>
        /// Only included objects count as selected here; an excluded or unknown object returns
        /// false.
        /// </summary>
        public bool IsSelectedObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            var objVM = TryFindObjectViewModelWhere(objectRef, InclusionChoice.Included);
            if (objVM == null) return false;
            return objVM.Value.IsSelected;
        }

        public void UpdateObjectSelection(Vallavan.Syntax.ObjectReference objectRef, SelectionChoice selection)
        {
            UpdateObjectSelection(objectRef, selection, SyncChoice.Sync);
        }

        /// <summary>
        /// Sets the view model's selection flag and, with Sync, mirrors it onto the viewer's drag
        /// marking. Objects without a view model are ignored silently.
        /// </summary>
        public void UpdateObjectSelection(Vallavan.Syntax.ObjectReference objectRef, SelectionChoice selection, SyncChoice sync)
        {
            var objVM = TryFindObjectViewModel(objectRef);
            if (objVM == null) return;
            var objVMValue = objVM.Value;
            objVMValue.IsSelected = selection.Equals(SelectionChoice.Selected);

            if (sync.Equals(SyncChoice.Sync))
                UpdateObjectMarking(objectRef, selection.Equals(SelectionChoice.Selected) ? MarkingChoice.Marked : MarkingChoice.Unmarked);
        }

        public void SelectObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            UpdateObjectSelection(objectRef, SelectionChoice.Selected, SyncChoice.Sync);
        }

        public void UnselectObjects()
        {
            UnselectObjects(Criteria<InclusionChoice>.NewFind(InclusionChoice.Included));
        }

        /// <summary>
        /// Each object is unselected without syncing, then the viewer is synchronized once for the
        /// whole batch.
        /// </summary>
        public void UnselectObjects(Criteria<InclusionChoice> inclusion)
        {
            Invariant(InvariantLevel.Lax);
            var objectRefs = FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), inclusion).ToList();
            foreach (var objectRef in objectRefs)
                UpdateObjectSelection(objectRef, SelectionChoice.Unselected, SyncChoice.DontSync);
            SynchronizeSelections(ObjectContext.Graph);
            Invariant(InvariantLevel.Lax);
        }


        /// <summary>
        /// MarkedForDragging is the viewer-side form of selection; only included objects have
        /// entities, and the update is skipped when none is found.
        /// </summary>
        public void UpdateObjectMarking(Vallavan.Syntax.ObjectReference objectRef, MarkingChoice marking)
        {
            if (IsIncludedObject(objectRef))
                OptionModule.Iterate(FuncConvert.FromAction<Draw.IViewerObject>(x => x.MarkedForDragging = marking.Equals(MarkingChoice.Marked)), TryFindViewerEntity(objectRef));
        }

        public bool IsOriginObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            return objectRef.Equals(origin);
        }

        public bool IsHistoricObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            return history.Contains(objectRef);
        }

        public bool IsHighlightedObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            return highlightedObjects.Contains(objectRef);
        }

        public bool IsIncludedObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            return includedObjects.Contains(objectRef);
        }

        public bool IsExcludedObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            return excludedObjects.Contains(objectRef);
        }

        public ListCollectionView IncludedObjectsView
        {
            get
            {
                return includedObjectsView;
            }
        }

        public ListCollectionView ExcludedObjectsView
        {
            get
            {
                return excludedObjectsView;
            }
        }

        /// <summary>
        /// True when at least one view model in the given inclusion state matches the selection
        /// criterion; the command can-execute checks use it.
        /// </summary>
        public bool ObjectsExistWhere(Criteria<SelectionChoice> selection, InclusionChoice inclusion)
        {
            return !SeqModule.IsEmpty(FindObjectViewModelsWhere(selection, inclusion));
        }

        /// <summary>
        /// Counts explored connections of one object. All counts every edge in the requested
        /// direction; explored counts only edges whose other end is in history; unexplored is the
        /// total minus the explored count. Example: three outbound edges, one leading to a historic
        /// object, give 3 for all, 1 explored and 2 unexplored outbound. A neighbour listed several
        /// times in history is still counted once per edge.
        /// </summary>
        public int ConnectionCountWhere(Vallavan.Syntax.ObjectReference objectRef, Criteria<ExplorationChoice> exploration, Criteria<DirectionChoice> direction)
        {
            return exploration.Match(
                all => direction.Match(
                    all2 => exploredDependencyGraph.outDependenciesCount(objectRef) + exploredDependencyGraph.inDependenciesCount(objectRef),
                    find => find.item.Match(
                        _in => exploredDependencyGraph.inDependenciesCount(objectRef),
                        _out => exploredDependencyGraph.outDependenciesCount(objectRef)
                    )
                ),
                find => find.item.Match(
                    unexplored => direction.Match(
                        all => exploredDependencyGraph.outDependenciesCount(objectRef) + exploredDependencyGraph.inDependenciesCount(objectRef) - exploredDependencyGraph.outDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)) - exploredDependencyGraph.inDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)),
                        findDirection => findDirection.item.Match(
                            _in => exploredDependencyGraph.inDependenciesCount(objectRef) - exploredDependencyGraph.inDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)),
                            _out => exploredDependencyGraph.outDependenciesCount(objectRef) - exploredDependencyGraph.outDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef))
                        )
                    ),
                    explored => direction.Match(
                        all => exploredDependencyGraph.outDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)) + exploredDependencyGraph.inDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)),
                        findDirection => findDirection.item.Match(
                            _in => exploredDependencyGraph.inDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef)),
                            _out => exploredDependencyGraph.outDependencies(objectRef).Select(x => x.Item1).Count(historicObjectRef => IsHistoricObject(historicObjectRef))
                        )
                    )
                )
            );
        }

        /// <summary>
        /// Sums the per-object counts over the selected included objects; the checked addition
        /// throws OverflowException instead of wrapping. No selection gives 0.
        /// </summary>
        public int SelectedObjectsConnnectionCountWhere(Criteria<ExplorationChoice> exploration, Criteria<DirectionChoice> direction)
        {
            var objectRefs = SelectedObjects.ToList();
            if (objectRefs.Count == 0) return 0;
            var count = 0;
            foreach (var objectRef in objectRefs)
                count = checked(count + ConnectionCountWhere(objectRef, exploration, direction));
            return count;
        }

        public bool SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice> exploration, Criteria<DirectionChoice> direction)
        {
            // Stops at the first selected object with a matching connection; the explore commands
            // use this as their can-execute test.
            return SelectedObjects.Any(objectRef => ConnectionCountWhere(objectRef, exploration, direction) > 0);
        }

        public ObservableCollection<ListableViewModel> EdgeRoutings
        {
            get
            {
                return edgeRoutings;
            }
        }

        /// <summary>
        /// The graph is rebuilt with the new routing before the property change is announced.
        /// </summary>
        public ListableViewModel SelectedEdgeRouting
        {
            get
            {
                return selectedEdgeRouting;
            }
            set
            {
                var old = selectedEdgeRouting;
                if (value != old)
                {
                    selectedEdgeRouting = value;
                    UpdateGraph();
                    OnPropertyChanged("SelectedEdgeRouting");
                }
            }
        }

        public ObservableCollection<ListableViewModel> LayerDirections
        {
            get
            {
                return layerDirections;
            }
        }

        public ListableViewModel SelectedLayerDirection
        {
            get
            {
                return selectedLayerDirection;
            }
            set
            {
                var old = selectedLayerDirection;
                if (value != old)
                {
                    selectedLayerDirection = value;
                    UpdateGraph();
                    OnPropertyChanged("SelectedLayerDirection");
                }
            }
        }

        /// <summary>
        /// These progress and timing setters also notify StatusText, because its text is derived
        /// from them.
        /// </summary>
        public bool GraphUpdateInProgress
        {
            get
            {
                return graphUpdateInProgress;
            }
            set
            {
                if (value != graphUpdateInProgress)
                {
                    graphUpdateInProgress = value;
                    OnPropertyChanged("GraphUpdateInProgress");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        public TimeSpan GraphUpdateTimeSpan
        {
            get
            {
                return graphUpdateTimeSpan;
            }
            set
            {
                var old = graphUpdateTimeSpan;
                if (value != old)
                {
                    graphUpdateTimeSpan = value;
                    OnPropertyChanged("GraphUpdateTimeSpan");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        public TimeSpan LayoutElapsed
        {
            get
            {
                return layoutElapsed;
            }
            set
            {
                var old = layoutElapsed;
                if (value != old)
                {
                    layoutElapsed = value;
                    OnPropertyChanged("LayoutElapsed");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        public TimeSpan RenderElapsed
        {
            get
            {
                return renderElapsed;
            }
            set
            {
                var old = renderElapsed;
                if (value != old)
                {
                    renderElapsed = value;
                    OnPropertyChanged("RenderElapsed");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        /// <summary>
        /// Describes the update pipeline: update (1/3), layout (2/3), render (3/3), and a Done
        /// summary once at least one update has finished. Rendering is tested before layout, so if
        /// both flags are set the render text wins.
        /// </summary>
        public string StatusText
        {
            get
            {
                if (GraphUpdateInProgress)
                    return "Updating graph… (1/3)";
                else if (RenderingInProgress)
                    return string.Format("Graph render ({0} nodes; {1} edges)… (3/3)", viewer.Graph.NodeCount, viewer.Graph.EdgeCount);
                else if (LayoutInProgress)
                    return string.Format("Graph layout ({0} nodes; {1} edges)… (2/3)", viewer.Graph.NodeCount, viewer.Graph.EdgeCount);
                else if (graphUpdateCount > 0)
                {
                    // After an async update each timing is shown only when positive, e.g. update
                    // 0.5 s, layout 0 and render 1.25 s give "Done (10 nodes; 12 edges; update
                    // 0.50 seconds; render 1.25 seconds)". The invariant culture keeps a dot as
                    // the decimal separator.
                    if (lastGraphUpdateWasAsync)
                    {
                        var sb = new StringBuilder();
                        sb.Append(string.Format("Done ({0} nodes; {1} edges", viewer.Graph.NodeCount, viewer.Graph.EdgeCount));
                        if (graphUpdateTimeSpan.TotalSeconds > 0)
                            sb.Append(string.Format(CultureInfo.InvariantCulture, "; update {0:F2} seconds", graphUpdateTimeSpan.TotalSeconds));
                        if (layoutElapsed.TotalSeconds > 0)
                            sb.Append(string.Format(CultureInfo.InvariantCulture, "; layout {0:F2} seconds", layoutElapsed.TotalSeconds));
                        if (renderElapsed.TotalSeconds > 0)
                            sb.Append(string.Format(CultureInfo.InvariantCulture, "; render {0:F2} seconds", renderElapsed.TotalSeconds));
                        sb.Append(")");
                        return sb.ToString();
                    }
                    else
                        return string.Format(CultureInfo.InvariantCulture, "Done ({0} nodes; {1} edges; update {2:F2} seconds)", viewer.Graph.NodeCount, viewer.Graph.EdgeCount, graphUpdateTimeSpan.TotalSeconds);
                }
                else
                    return "Idle";

            }
        }

        /// <summary>
        /// Builds a menu caption from the number of selected included objects and their unexplored
        /// connections in the given direction. Example: one selected object with four unexplored
        /// inbound edges gives "Explore all inbound (+4)"; with three selected objects the count of
        /// objects is appended. With nothing selected no count is shown.
        /// </summary>
        public string GetExploreText(Criteria<DirectionChoice> direction, FilterChoice filter)
        {
            var selectedObjectsCount = ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included);
            var connectionsCount = SelectedObjectsConnnectionCountWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), direction);
            var directionText = direction.Match(all => "in/outbound", find => find.item.Match(_in => "inbound", _out => "outbound"));
            switch (selectedObjectsCount)
            {
                case 0:
                    return filter.Match(unfiltered => "Explore all", filtered => "Explore selected…");
                case 1:
                    return
                        filter.Match(
                            unfiltered => string.Format("Explore all {0} (+{1})", directionText, connectionsCount),
                            filtered => string.Format("Explore selected {0}… (+{1})", directionText, connectionsCount)
                        );
                default:
                    return
                        filter.Match(
                            unfiltered => string.Format("Explore all {0} (+{1} over {2} selected objects)", directionText, connectionsCount, selectedObjectsCount),
                            filtered => string.Format("Explore selected {0}… (+{1} over {2} selected objects)", directionText, connectionsCount, selectedObjectsCount)
                        );
            }
        }


        /// <summary>
        /// The count is taken from the opposite inclusion state, since those are the objects the
        /// action would move: "Include 2 selected" counts selected excluded objects.
        /// </summary>
        public string GetInclusionText(InclusionChoice inclusion, SelectionChoice selection)
        {
            if (inclusion.Equals(InclusionChoice.Included))
            {
                if (selection.IsSelected)
                    return string.Format("Include {0} selected", ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(selection), inclusion.Opposite));
                else
                    return string.Format("Include {0} unselected", ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(selection), inclusion.Opposite));
            }
            else
            {
                if (selection.IsSelected)
                    return string.Format("Exclude {0} selected", ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(selection), inclusion.Opposite));
                else
                    return string.Format("Exclude {0} unselected", ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(selection), inclusion.Opposite));
            }
        }

        public string ExploreInObjectsText
        {
            get
            {
                return GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.In), FilterChoice.Unfiltered);
            }
        }

        public string ExploreOutObjectsText
        {
            get
            {
                return GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out), FilterChoice.Unfiltered);
            }
        }

        public string ExploreInObjectsTextFiltered
        {
            get
            {
                return GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.In), FilterChoice.Filtered);
            }
        }

        public string ExploreInOutObjectsText
        {
            get
            {
                return GetExploreText(Criteria<DirectionChoice>.All, FilterChoice.Unfiltered);
            }
        }

        public string ExploreOutObjectsTextFiltered
        {
            get
            {
                return GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out), FilterChoice.Filtered);
            }
        }

        public string IncludeObjectsText
        {
            get
            {
                return GetInclusionText(InclusionChoice.Included, SelectionChoice.Selected);
            }
        }

        public string ExcludeObjectsText
        {
            get
            {
                return GetInclusionText(InclusionChoice.Excluded, SelectionChoice.Selected);
            }
        }

        public string ExcludeUnselectedObjectsText
        {
            get
            {
                return GetInclusionText(InclusionChoice.Excluded, SelectionChoice.Unselected);
            }
        }

        public string WindowTitle
        {
            get
            {
                return windowTitle;
            }
        }

        public bool EscapeClosesWindow
        {
            get
            {
                // Falls back to true when the setting is absent.
                return PrismSettings.Instance.GetOrDefault<bool>(true, "EscapeClosesWindow");
            }
        }

        /// <summary>
        /// Right-clicking an unselected node makes it the only selection; right-clicking a node
        /// that is already selected keeps a multi-selection intact. Menu bindings are refreshed
        /// afterwards so captions and can-execute states match the new selection.
        /// </summary>
        public void BeforeOpenContextMenu()
        {
            var optionObj = ObjectUnderCursor;
            if (optionObj != null)
            {
                var objectRef = optionObj.Value;
                if (!IsSelectedObject(objectRef))
                {
                    UnselectObjects();
                    SelectObject(objectRef);
                }
            }
            UpdateGraphContextMenuBindings();
            Invariant(InvariantLevel.Lax);
        }

        /// <summary>
        /// Asks the viewer to redraw one object's entity; does nothing when the object has no
        /// entity.
        /// </summary>
        internal void InvalidateObject(Vallavan.Syntax.ObjectReference objectRef)
        {
            var viewerEnt = TryFindViewerEntity(objectRef);
            if (viewerEnt == null) return;
            var viewerEntValue = viewerEnt.Value;
            viewer.Invalidate(viewerEntValue);
        }

        /// <summary>
        /// Gives hover feedback. The attributes of the object the mouse left are restored from the
        /// saved clone; then the new object's attributes are cloned before being changed, so a
        /// later restore returns the original look. Exceptions are logged and not rethrown so that
        /// a failure here does not escape the viewer's event.
        /// </summary>
        public void GViewerObjectUnderMouseCursorChanged(Microsoft.Msagl.Drawing.ObjectUnderMouseCursorChangedEventArgs e)
        {
            try
            {
                // selectedObject is pointed at the previous object only so that
                // RestoreSelectedObjAttr knows which object to restore.
                selectedObject = e?.OldObject == null ? null : e.OldObject.DrawingObject;
                if (selectedObject != null)
                {
                    RestoreSelectedObjAttr();
                    selectedObject = null;
                }

                if (viewer.ObjectUnderMouseCursor != null)
                {
                    selectedObject = viewer.ObjectUnderMouseCursor.DrawingObject;
                    switch (selectedObject)
                    {
                        case Draw.Node node:
                            selectedObjectAttr = node.Attr.Clone();
                            node.Attr.Color = GraphPalette.Colors.NodeUnderCursor;
                            // Thickens the hovered node's outline by a quarter, e.g. a width of 2
                            // becomes 2.5; the restore puts back the cloned width.
                            node.Attr.LineWidth = node.Attr.LineWidth * 1.25;
                            viewer.Invalidate(e.NewObject);
                            break;
                        case Draw.Edge edge:
                            selectedObjectAttr = edge.Attr.Clone();
                            edge.Attr.Color = GraphPalette.Colors.EdgeUnderCursor;
                            viewer.Invalidate(e.NewObject);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                context.Application.Logger.Error(ex, "GViewerObjectUnderMouseCursorChanged");
            }
        }

        /// <summary>
        /// Applies the saved attribute clone back to the node or edge in selectedObject; any other
        /// kind of object is left unchanged.
        /// </summary>
        internal void RestoreSelectedObjAttr()
        {
            switch (selectedObject)
            {
            case Draw.Node node:
                node.SetAttr(TypeCasting.castAs<Draw.NodeAttr>(selectedObjectAttr));
                break;
            case Draw.Edge edge:
                edge.SetAttr(TypeCasting.castAs<Draw.EdgeAttr>(selectedObjectAttr));
                break;
            }
        }

        /// <summary>
        /// Sets colour, fill and label from the object's state: highlighted objects get the context
        /// outline colour and historic objects the historic fill, otherwise the template node's
        /// colours apply. With detailed labels and at least one unexplored connection, the label
        /// shows unexplored inbound and outbound counts, e.g. 2 in and 3 out give "2 → name → 3"; a
        /// zero side is omitted.
        /// </summary>
        internal void FormatNode(Draw.Node node)
        {
            var objRef = (Vallavan.Syntax.ObjectReference)node.UserData;
            // Only unexplored connections are counted, so a fully explored node shows its plain
            // label even with detailed labels on.
            var connectionsCountIn = ConnectionCountWhere(objRef, Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.In));
            var connectionsCountOut = ConnectionCountWhere(objRef, Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.Out));
            var color = StyleTemplateObjects.Node.Attr.Color;
            var fillColor = StyleTemplateObjects.Node.Attr.FillColor;
            if (IsHighlightedObject(objRef))
                color = GraphPalette.Colors.ContextNode;
            if (history.Contains(objRef))
                fillColor = GraphPalette.Colors.HistoricNodeFill;
            if (detailedLabels && (connectionsCountIn > 0 || connectionsCountOut > 0))
            {
                var sb = new StringBuilder();
                var txt = FormatObjectLabel(objRef);
                if (connectionsCountIn > 0)
                    sb.Append(connectionsCountIn).Append(" ").Append('→').Append(" ");
                sb.Append(txt);
                if (connectionsCountOut > 0)
                    sb.Append(" ").Append('→').Append(" ").Append(connectionsCountOut);
                node.LabelText = sb.ToString();
            }
            else
            {
                node.LabelText = node.Label.Text;
            }

            node.Attr.Color = color;
            node.Attr.FillColor = fillColor;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        internal bool OverrideNodeRendering(Draw.Node node, object graphics)
        {
            return false;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        /// <summary>
        /// Command properties return a new command object on every read, so raising these names
        /// makes bindings fetch fresh commands, captions and can-execute results.
        /// </summary>
        public void UpdateGraphContextMenuBindings()
        {
            OnPropertyChanged("ShowTableRelationsDetailsCommand");
            OnPropertyChanged("NavigateCommand");
            OnPropertyChanged("ExploreInObjectsCommand");
            OnPropertyChanged("ExploreOutObjectsCommand");
            OnPropertyChanged("ExploreInOutObjectsCommand");
            OnPropertyChanged("ExploreInObjectsText");
            OnPropertyChanged("ExploreOutObjectsText");
            OnPropertyChanged("ExploreInOutObjectsText");
            OnPropertyChanged("IncludeObjectsCommand");
            OnPropertyChanged("ExcludeObjectsCommand");
            OnPropertyChanged("ExcludeUnselectedObjectsCommand");
            OnPropertiesChanged("ExploreInObjectsFilterCommand", "ExploreOutObjectsFilterCommand", "ExploreInObjectsTextFiltered", "ExploreOutObjectsTextFiltered", "IncludeObjectsText", "ExcludeObjectsText", "ExcludeUnselectedObjectsText");
        }

        public void UpdateIncludedObjectsBindings()
        {
            // An empty property name tells WPF bindings that all properties of each view model may
            // have changed.
            SeqModule.Iterate(FuncConvert.FromAction<GraphObjectReferenceViewModel>(vm => vm.OnPropertyChanged(string.Empty)), FindObjectViewModelsWhere(Criteria<SelectionChoice>.All, InclusionChoice.Included));
        }

        public void UpdateExcludedObjectsBindings()
        {
            SeqModule.Iterate(FuncConvert.FromAction<GraphObjectReferenceViewModel>(vm => vm.OnPropertyChanged(string.Empty)), FindObjectViewModelsWhere(Criteria<SelectionChoice>.All, InclusionChoice.Excluded));
        }

        public bool LayoutInProgress
        {
            get
            {
                return layoutInProgress;
            }
            set
            {
                if (value != layoutInProgress)
                {
                    layoutInProgress = value;
                    OnPropertyChanged("LayoutInProgress");
                    OnPropertyChanged("LayoutNotInProgress");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        public bool RenderingInProgress
        {
            get
            {
                return renderingInProgress;
            }
            set
            {
                if (value != renderingInProgress)
                {
                    renderingInProgress = value;
                    OnPropertyChanged("RenderingInProgress");
                    OnPropertyChanged("StatusText");
                }
            }
        }

        /// <summary>
        /// Inverse view of LayoutInProgress; setting it writes the negated value through that
        /// property, so its notifications are raised as well.
        /// </summary>
        public bool LayoutNotInProgress
        {
            get
            {
                return !LayoutInProgress;
            }
            set
            {
                LayoutInProgress = !value;
            }
        }

        /// <summary>
        /// Shows table-relation usages for the hovered edge, read as (source object, target
        /// object); enabled only while an edge is under the cursor.
        /// </summary>
        public FuncCommand ShowTableRelationsDetailsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        if (HasEdgeUnderCursor)
                        {
                            ExploreTableRelation(
                                (Vallavan.Syntax.ObjectReference)EdgeUnderCursor.SourceNode.UserData, (Vallavan.Syntax.ObjectReference)EdgeUnderCursor.TargetNode.UserData
                            );
                        }
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return HasEdgeUnderCursor;
                    })
                );
            }
        }

        /// <summary>
        /// Enabled when there is something to move: selected excluded objects to include, selected
        /// included objects to exclude, or unselected included objects to exclude.
        /// </summary>
        public FuncCommand IncludeObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        IncludeSelected();
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Excluded);
                    })
                );
            }
        }

        public FuncCommand ExcludeObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExcludeSelected();
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected), InclusionChoice.Included);
                    })
                );
            }
        }

        public FuncCommand ExcludeUnselectedObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExcludeUnselected();
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected), InclusionChoice.Included);
                    })
                );
            }
        }

        /// <summary>
        /// The explore commands are enabled only when a selected included object still has
        /// unexplored connections in the command's direction.
        /// </summary>
        public FuncCommand ExploreInObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.In), UpdateChoice.Update);
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.In));
                    })
                );
            }
        }

        public FuncCommand ExploreOutObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out), UpdateChoice.Update);
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.NewFind(DirectionChoice.Out));
                    })
                );
            }
        }

        public FuncCommand ExploreInOutObjectsCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExploreSelectedObjects(Criteria<DirectionChoice>.All, UpdateChoice.Update);
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored), Criteria<DirectionChoice>.All);
                    })
                );
            }
        }

        /// <summary>
        /// The filtered explore commands act on the hovered object; their can-execute test guards
        /// the Value read.
        /// </summary>
        public FuncCommand ExploreInObjectsFilterCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExploreDetailsObject(ObjectUnderCursor.Value, DirectionChoice.In, UpdateChoice.Update);
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectUnderCursor != null;
                    })
                );
            }
        }

        public FuncCommand ExploreOutObjectsFilterCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        ExploreDetailsObject(ObjectUnderCursor.Value, DirectionChoice.Out, UpdateChoice.Update);
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectUnderCursor != null;
                    })
                );
            }
        }

        /// <summary>
        /// Navigates to the hovered object's definition; FindQualified must return at least one
        /// result, since First throws on an empty sequence.
        /// </summary>
        public FuncCommand NavigateCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        var optionObj = ObjectUnderCursor;
                        if (optionObj != null)
                            context.Navigator.GoTo(new NavigatorOptions(
                                Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(context.SymbolIndex.FindQualified(optionObj.Value).First(), FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.ObjectUsageMetadata>.ValueNone),
                                null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return ObjectUnderCursor != null;
                    })
                );
            }
        }

        /// <summary>
        /// Starts an asynchronous graph update; enabled only when shiftIntoForeground has been set.
        /// </summary>
        public FuncCommand UpdateCommand
        {
            get
            {
                return new FuncCommand(
                    FuncConvert.FromAction<object>(_ =>
                    {
                        StartUpdateGraphAsync();
                    }),
                    FuncConvert.FromFunc<object, bool>(_ =>
                    {
                        return shiftIntoForeground != null;
                    })
                );
            }
        }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member

        /// <summary>
        /// Checks that the included and excluded objects have no duplicates under F# set comparison
        /// and share no member. The reported duplicate count is the difference between the
        /// collection size and the size of its F# set.
        /// </summary>
        internal void MutualExclusionInvariant1()
        {
            var A = SetModule.OfSeq(includedObjects);
            if (A.Count != includedObjects.Count)
                throw new Exception($"Rule5: included objectd do not form a set ({includedObjects.Count - A.Count} duplicates)");

            var B = SetModule.OfSeq(excludedObjects);
            if (B.Count != excludedObjects.Count)
                throw new Exception($"Rule6: excluded objects do not form a set ({excludedObjects.Count - B.Count} duplicates)");

            var intersection = SetModule.Intersect(A, B);
            if (intersection.Count > 0)
                throw new Exception($"Rule7: {intersection.Count} objects are both in the include set and in the exclude set");
        }

        /// <summary>
        /// Checks the selection sets: each is duplicate free, the two are disjoint, and each is a
        /// subset of its matching inclusion set.
        /// </summary>
        internal void MutualExclusionInvariant2()
        {
            var A = SetModule.OfSeq(includedObjects);
            var B = SetModule.OfSeq(excludedObjects);

            var C = SetModule.OfSeq(includedSelectedObjects);
            if (C.Count != includedSelectedObjects.Count)
                throw new Exception("Rule8: the included selected objects do not form a set");

            var D = SetModule.OfSeq(excludedSelectedObjects);
            if (D.Count != excludedSelectedObjects.Count)
                throw new Exception("Rule9: the excluded selected objects do not form a set");

            var intersection = SetModule.Intersect(C, D);
            if (intersection.Count > 0)
                throw new Exception($"Rule10: {intersection.Count} objects are both in the selection set for included objects as well as excluded objects");

            if (!SetModule.IsSubset(C, A))
                throw new Exception("Rule11: selected included objects do not form a subset of included objects");

            if (!SetModule.IsSubset(D, B))
                throw new Exception("Rule12: selected excluded objects do not form a subset of excluded objects");
        }

        /// <summary>
        /// Compares LayoutInProgress with its own negation.
        /// </summary>
        internal void LayoutInvariant()
        {
            if (LayoutInProgress && LayoutNotInProgress)
                throw new Exception("Rule13: layout both in progress and not in progress");
        }

        /// <summary>
        /// For every included object, checks that the viewer has a node pointing back to it, that
        /// the node's drag marking agrees with both includedSelectedObjects and the view model's
        /// selection flag, and that the object appears in no excluded set or collection. Each
        /// lookup scans the viewer entities or view models, so the cost grows with the product of
        /// their sizes.
        /// </summary>
        internal void IncludedObjectsInvariant()
        {
            foreach (var objectRef in includedObjects)
            {
                var viewerEnt = TryFindViewerEntity(objectRef);
                if (viewerEnt == null)
                    throw new Exception($"Rule14: viewer has no corresponding entity for included object {objectRef}");

                var viewerEntValue = viewerEnt.Value;
                var node = TypeCasting.castAs<Draw.Node>(viewerEntValue.DrawingObject);
                var nodeObjRef = (Vallavan.Syntax.ObjectReference)node.UserData;
                if (!nodeObjRef.Equals(objectRef))
                    throw new Exception($"Rule15: viewer entity does not point to expected object {objectRef} but instead {nodeObjRef}");

                // A marked entity must be selected in both places; an unmarked one must be
                // selected in neither.
                if (viewerEntValue.MarkedForDragging)
                {
                    if (!includedSelectedObjects.Contains(objectRef))
                        throw new Exception($"Rule19: viewer entity for object {objectRef} is marked but not member of selected included objects");
                    var existingIncludedObjVM =
                        SeqModule.TryFind(
                            FuncConvert.FromFunc<GraphObjectReferenceViewModel, bool>(x => x.oref.Equals(objectRef)),
                            includedObjectViewModels
                        );
                    if (existingIncludedObjVM == null)
                        throw new Exception($"Rule20: viewer entity for object {objectRef} has no corresponding included view model");
                    if (!existingIncludedObjVM.Value.IsSelected)
                        throw new Exception($"Rule21: viewer entity for object {objectRef} is marked but corresponding view model is not selected");
                }
                else
                {
                    if (includedSelectedObjects.Contains(objectRef))
                        throw new Exception($"Rule16: viewer entity for object {objectRef} is unmarked and member of selected included objects");
                    var existingIncludedObjVM =
                        SeqModule.TryFind(
                            FuncConvert.FromFunc<GraphObjectReferenceViewModel, bool>(x => x.oref.Equals(objectRef)),
                            includedObjectViewModels
                        );
                    if (existingIncludedObjVM == null)
                        throw new Exception($"Rule17: viewer entity for object {objectRef} has no corresponding included view model");
                    if (existingIncludedObjVM.Value.IsSelected)
                        throw new Exception($"Rule18: viewer entity for object {objectRef} is unmarked but corresponding view model is selected");
                }

                if (excludedObjects.Contains(objectRef))
                    throw new Exception($"Rule22: object {objectRef} of viewer entity unexpectedly member of excluded objects");
                if (excludedSelectedObjects.Contains(objectRef))
                    throw new Exception($"Rule23: object {objectRef} of viewer entity unexpectedly member of excluded selected objects");

                if (SeqModule.Exists(FuncConvert.FromFunc<GraphObjectReferenceViewModel, bool>(x => x.oref.Equals(objectRef)), excludedObjectViewModels))
                    throw new Exception($"Rule24: object {objectRef} of viewer entity has corresponding excluded view model");
            }
        }

        /// <summary>
        /// Fails when the same view model, by its own equality, sits in both the included and the
        /// excluded collection.
        /// </summary>
        internal void ViewModelInvariant()
        {
            var A = new HashSet<GraphObjectReferenceViewModel>(excludedObjectViewModels);
            var B = new HashSet<GraphObjectReferenceViewModel>(includedObjectViewModels);
            var intersection = ArrayModule.OfSeq(A.Intersect(B));
            if (intersection.Length > 0)
                throw new Exception($"Rule32: {intersection.Length} object view models are both member of the included and excluded object view model sets");
        }

        /// <summary>
        /// Level 1 covers only checks on sets and flags; level 2 adds the checks that walk the
        /// viewer's entities and the view model collections.
        /// </summary>
        internal void Level1Invariant()
        {
            CursorInvariant();
            MutualExclusionInvariant1();
            MutualExclusionInvariant2();
            LayoutInvariant();
        }

        internal void Level2Invariant()
        {
            Level1Invariant();
            IncludedObjectsInvariant();
            EntitiesInvariant();
            ViewModelInvariant();
        }

        /// <summary>
        /// Lax runs level 1 only; any other level runs level 1 and then level 2, which includes
        /// level 1 again. Nothing runs unless enforceInvariant is set.
        /// </summary>
        public void Invariant(InvariantLevel level)
        {
            if (enforceInvariant)
            {
                if (level.Equals(InvariantLevel.Lax))
                {
                    Level1Invariant();
                }
                else
                {
                    Level1Invariant();
                    Level2Invariant();
                }
            }
        }

        /// <summary>
        /// Both formatters cast the symbol index to ContextWorkspaceSymbolIndex&lt;Unit&gt;, so an
        /// index of any other type throws InvalidCastException; FormatObjectLabel produces the node
        /// label text without the type name.
        /// </summary>
        internal string FormatObjectLabel(Vallavan.Syntax.ObjectReference oref) => ((Vallavan.Index.ContextWorkspaceSymbolIndex<Unit>)context.SymbolIndex).FormatWithoutTypeName(oref);
        internal string fmtObj2Id(Vallavan.Syntax.ObjectReference oref) => ((Vallavan.Index.ContextWorkspaceSymbolIndex<Unit>)context.SymbolIndex).FormatToId(oref);
    }
}
