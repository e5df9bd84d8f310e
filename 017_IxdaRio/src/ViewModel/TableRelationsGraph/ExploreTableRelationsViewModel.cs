/*
 * Backs a WPF window that grows a graph of related objects around an origin object and draws it in
 * an MSAGL GraphViewer, reached through a weak reference to the graph control. Objects enter the
 * graph through exploration. They then move between an included group and an excluded group, each
 * held both as a reference set and as an observable list of view models for the two list views.
 * Selection lives on those view models and is mirrored onto viewer entities as drag marking, which
 * the Invariant checks compare against each other. Mutating calls usually pass
 * UpdateChoice.DontUpdate to their helpers and finish with one UpdateGraph, while property-change
 * notifications refresh status text, menu labels and commands.
 */
using String = System.String;
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.WpfGraphControl;
using Serilog;
using Vallavan.Basis;
using Vallavan.Controls;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;
using IxdaRio.ViewModel.GraphControl;
using Node = Microsoft.Msagl.Drawing.Node;

namespace IxdaRio.ViewModel.TableRelationsGraph {

[Serializable]
public partial class ExploreTableRelationsViewModel
  : TreeNodeViewModel {

  // source of title
  internal string windowTitle;

  // source for changing to foreground
  internal FSharpFunc<Unit,Unit> shiftIntoForeground;

  // source of graph origin
  internal QualifiedObjectReference origin;

  // components
  internal WeakReference<PrismGraphControl> graphControlRef;

  // singletons
  internal IAppWorkspace context;
  /// <summary>
  /// Receives any exception caught inside GViewerObjectUnderMouseCursorChanged, which logs it
  /// instead of letting it leave the event handler.
  /// </summary>
  internal ILogger logger;
  /// <summary>
  /// Supplies the windows this class opens: the object selector dialog in ExploreDetailsObject and
  /// the developer window behind DebugCommand.
  /// </summary>
  internal XamlResources xamlResources;

  // settings
  internal bool enforceInvariant;

  // state (mutable)
  internal IEqualityComparer<QualifiableObjectReference> orefComparer;
  /// <summary>
  /// Source of every count in ConnectionCountWhere, which asks it for the arcs of one object; node
  /// labels and the explore menu texts are built from those counts.
  /// </summary>
  internal ObjectDependencyGraph exploredDependencyGraph;
  /// <summary>
  /// Explored objects in the order they were explored; an object explored twice is appended twice.
  /// Lookups use List.Contains with default equality, not orefComparer, and FormatNode gives a
  /// historic fill colour to any node found here.
  /// </summary>
  internal List<QualifiableObjectReference> history;
  /// <summary>
  /// Only changed through NodeUnderCursor, so both the node that loses the cursor and the node that
  /// gains it are run through FormatNode again.
  /// </summary>
  internal Node nodeUnderCursor;
  /// <summary>
  /// A non-null value enables NavigateCommand and produces ConnectionUnderCursor from the edge's
  /// source and target nodes.
  /// </summary>
  internal Edge edgeUnderCursor;
  /// <summary>
  /// Read by StatusText and CancelLayoutCommand; LayoutNotInProgress is always its negation.
  /// </summary>
  internal bool layoutInProgress;
  /// <summary>
  /// StatusText checks this flag before LayoutInProgress, so the render message wins when both
  /// flags are set.
  /// </summary>
  internal bool renderingInProgress;
  internal ObservableCollection<ListableViewModel> edgeRoutings;
  /// <summary>
  /// Setting a different value through SelectedEdgeRouting triggers a full UpdateGraph.
  /// </summary>
  internal ListableViewModel selectedEdgeRouting;
  internal ObservableCollection<ListableViewModel> layerDirections;
  /// <summary>
  /// Setting a different value through SelectedLayerDirection triggers a full UpdateGraph.
  /// </summary>
  internal ListableViewModel selectedLayerDirection;
  /// <summary>
  /// The drawing object currently painted with hover colours; it is paired with selectedObjectAttr,
  /// a clone of its attributes taken before the hover styling was applied.
  /// </summary>
  internal DrawingObject selectedObject; // object under the mouse cursor
  /// <summary>
  /// Disjoint from excludedObjects (Rule7). IncludeObject and ExcludeObject move a reference from
  /// one set to the other, and Rule14 requires a viewer entity for every member.
  /// </summary>
  internal HashSet<QualifiableObjectReference> includedObjects;
  internal HashSet<QualifiableObjectReference> excludedObjects;
  /// <summary>
  /// Each object view model sits in exactly one of the included and excluded lists (Rule32) and is
  /// moved, not copied, when its object changes group.
  /// </summary>
  internal ObservableCollection<GraphObjectReferenceViewModel> includedObjectViewModels;
  internal ListCollectionView includedObjectsView;
  internal ObservableCollection<GraphObjectReferenceViewModel> excludedObjectViewModels;
  internal ListCollectionView excludedObjectsView;
  /// <summary>
  /// Must be a subset of includedObjects (Rule11) and disjoint from excludedSelectedObjects
  /// (Rule10). Rules 16 and 19 require a member exactly when its viewer entity is marked for
  /// dragging.
  /// </summary>
  internal HashSet<QualifiableObjectReference> includedSelectedObjects;
  internal HashSet<QualifiableObjectReference> excludedSelectedObjects;
  /// <summary>
  /// Holds a NodeAttr or an EdgeAttr depending on what selectedObject is; RestoreSelectedObjAttr
  /// casts it back to the matching type.
  /// </summary>
  internal AttributeBase selectedObjectAttr;
  internal bool nodeFormattingEnabled;

  // user-observable properties (mutable)
  internal bool detailedLabels;
  /// <summary>
  /// Replaced wholesale, never merged, by HighlightObjects and cleared by ExploreSelectedObjects.
  /// FormatNode draws members with the context border colour.
  /// </summary>
  internal HashSet<QualifiableObjectReference> highlightedObjects;
  internal bool showUnrelatedObjects;
  /// <summary>
  /// Any value above zero makes StatusText report a finished update instead of "Idle".
  /// </summary>
  internal int graphUpdateCount;
  internal bool graphUpdateInProgress;
  internal TimeSpan graphUpdateTimeSpan;
  internal TimeSpan layoutElapsed;
  internal TimeSpan renderElapsed;
  /// <summary>
  /// Chooses the StatusText format: true lists the update, layout and render times that are
  /// non-zero, false shows only the update time.
  /// </summary>
  internal bool lastGraphUpdateWasAsync;

  internal int counter;

/// <summary>
/// Builds a graph node for an object reference: the id comes from createObjectReferenceNodeId, the
/// reference is attached to the node so it can be read back later with GetObjectReference, and
/// FormatNode sets the label and colours from the current state.
/// </summary>
internal Node CreateNode(QualifiableObjectReference qoref) {
    ExploreTableRelationsViewModel _ = this;
  var node = new Node(_.createObjectReferenceNodeId(qoref));
  node.SetObjectReference(qoref);
  _.FormatNode(node);
  return node; }

/// <summary>
/// Parameterless form used by the property setters; it always requests a real update.
/// </summary>
public void UpdateGraph() {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateGraph(UpdateChoice.Update); }

// object connections

public void ExploreObject(QualifiableObjectReference objectRef,Criteria<DirectionChoice> direction,UpdateChoice update) {
    // The connections are gathered into a list before ConnectObjects runs, so the query is fully
    // evaluated first. ConnectObjects itself does not redraw; the single redraw happens after the
    // object has been added to history, so FormatNode can already see it as historic. Finally the
    // selection is reset to this object alone.
    ExploreTableRelationsViewModel viewModel = this;
  var connections = viewModel.FindObjectConnectionsWhere(objectRef,direction).ToList();
  viewModel.ConnectObjects(connections,UpdateChoice.DontUpdate);
  viewModel.history.Add(objectRef);
  viewModel.UpdateGraph(update);
  viewModel.UnselectObjects();
  viewModel.SelectObject(objectRef); }

// selection handling

public void ExploreSelectedObjects(Criteria<DirectionChoice> direction,UpdateChoice update) {
    // Earlier highlights are cleared first, so the result highlights only the objects explored in
    // this call.
    ExploreTableRelationsViewModel viewModel = this;
  viewModel.highlightedObjects.Clear();
  // Snapshot of the selected included objects. Each ExploreObject call unselects everything and
  // selects its own object, so a lazy query would change while the loop runs. After the loop only
  // the last object in the list is left selected.
  var selectedObjects = viewModel.FindSelectedObjectsWhere(InclusionChoice.Included).ToList();
  foreach(var objectRef in selectedObjects) {
    // DontUpdate suppresses a redraw per object; the one UpdateGraph at the end covers all of
    // them.
    viewModel.ExploreObject(objectRef,direction,UpdateChoice.DontUpdate); }
  viewModel.HighlightObjects(selectedObjects);
  viewModel.UpdateGraph(update); }

public void ExploreDetailsObject(QualifiableObjectReference exploringObjectRef,DirectionChoice direction,UpdateChoice update) {
    // Shows a modal object selector listing the neighbours of exploringObjectRef and connects only
    // the objects the user checks. With DirectionChoice.Out the candidates are connection targets
    // and the new connections run from the exploring object to them; for any other direction the
    // candidates are sources and the connections run into the exploring object.
    ExploreTableRelationsViewModel viewModel = this;
  var objectSelectorWindow = viewModel.xamlResources.ObjectSelectorWindow();
  // The callback sets DialogResult to true, which closes the modal dialog with a positive result
  // and sends the code into the branch that applies the choice.
  var model = new ObjectSelectorViewModels.ObjectSelectorViewModel(viewModel.context,"Select related objects to include in graph",FuncConvert.FromAction<Unit>(_x_=> objectSelectorWindow.DialogResult = true));
  var objects = viewModel.FindObjectConnectionsWhere(exploringObjectRef,Criteria<DirectionChoice>.NewFind(direction)).Select(connection=> direction.Tag==DirectionChoice.Out.Tag ? connection.Item2 : connection.Item1).ToList();
  model.Initialize(objects.Cast<Object>());
  var objectsListView = TypeCasting.castAs<System.Windows.Controls.ListView>(objectSelectorWindow.FindName("ObjectsListView"));
  // The dialog's list view selection changes are forwarded to the selector model.
  objectsListView.SelectionChanged += (sender,args)=> model.OnSelectionChanged(args);
  objectSelectorWindow.DataContext = model;
  var r = objectSelectorWindow.ShowDialog();
  // A null result or false, such as when the window is closed without confirming, leaves the graph
  // untouched.
  if(r.HasValue && r.Value) {
    // connect objects that have been selected in the dialog to the exploring object
    var includedSelectedObjects = model.CheckedObjects;
    viewModel.HighlightObjects(includedSelectedObjects);
    var connections = includedSelectedObjects.Select(objectRef=> direction.Tag==DirectionChoice.Out.Tag
      ? new Tuple<QualifiableObjectReference,QualifiableObjectReference>(exploringObjectRef,objectRef)
      : new Tuple<QualifiableObjectReference,QualifiableObjectReference>(objectRef,exploringObjectRef));
    viewModel.ConnectObjects(connections,UpdateChoice.DontUpdate);
    viewModel.history.Add(exploringObjectRef);
    viewModel.UpdateGraph(update);
    viewModel.UnselectObjects();
    viewModel.SelectObject(exploringObjectRef); }
}

public void ExploreTableRelation(QualifiedObjectReference source,QualifiedObjectReference target) {
    // Opens the usages window for table-relation links between two qualified objects. The options
    // name target as the declaration to search for, accept only references whose module and
    // identifier both equal the source's, and keep only links tagged TableRelation. State is
    // checked at lax level before and after.
    ExploreTableRelationsViewModel viewModel = this;
  viewModel.Invariant(InvariantLevel.Lax);
  var reverseSearchOptions = new DeclarationReferenceSearchOptions(FSharpOption<QualifiedObjectReference>.Some(target),FuncConvert.FromFunc<QualifiedObjectReference,Boolean>(_ddr=> _ddr.Module.Equals(source.Module)&&_ddr.Object.Ident.Equals(source.Object.Ident)),DeclarationSearch.NewSingle(DeclarationReference.NewObjectReference(target)),FSharpValueOption<Boolean>.ValueNone,FuncConvert.FromFunc<Link,Boolean>(m=> m.Tag ==LinkTag.TableRelation));
  viewModel.context.UsagesWindow(reverseSearchOptions);
  Invariant(InvariantLevel.Lax); }

// node under cursor

public Boolean HasNodeUnderCursor {
get { ExploreTableRelationsViewModel _ = this;
  
  // Derived from nodeUnderCursor, so the NodeUnderCursor setter raises the change notification for
  // it.
  return _.nodeUnderCursor is not null; } }
public Boolean HasEdgeUnderCursor {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.edgeUnderCursor is not null; } }
public Node NodeUnderCursor {
get { return this.nodeUnderCursor; }
// Does nothing when the new node equals the current one. Otherwise it reformats both nodes and
// notifies the four properties derived from the cursor, which have no backing fields of their own.
set { ExploreTableRelationsViewModel _ = this;
  Node oldValue = _.nodeUnderCursor;
  if(!Equals(oldValue,value)) {
    _.nodeUnderCursor=value;
    if(oldValue is not null) {
      _.FormatNode(oldValue); }
    if(value is not null) {
      _.FormatNode(value); }
    _.OnPropertyChanged("ObjectUnderCursor");
    _.OnPropertyChanged("ConnectionUnderCursor");
    _.OnPropertyChanged("HasNodeUnderCursor");
    _.OnPropertyChanged("HasEdgeUnderCursor"); } } }
public FSharpOption<QualifiableObjectReference> ObjectUnderCursor {
// An F# option that is None is represented as null, so returning null means there is no node under
// the cursor.
get { ExploreTableRelationsViewModel _ = this;
  Node node = _.NodeUnderCursor;
  if(node is null) {
    return null; }
  return FSharpOption<QualifiableObjectReference>.Some(node.GetObjectReference()); } }
public Edge EdgeUnderCursor {
get { return this.edgeUnderCursor; }
// When SetAndThen returns true, the dependent cursor properties are notified as well, because
// ConnectionUnderCursor and HasEdgeUnderCursor are computed from edgeUnderCursor.
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.edgeUnderCursor,value,"EdgeUnderCursor")) {
    viewModel.OnPropertyChanged("ObjectUnderCursor");
    viewModel.OnPropertyChanged("ConnectionUnderCursor");
    viewModel.OnPropertyChanged("HasNodeUnderCursor");
    viewModel.OnPropertyChanged("HasEdgeUnderCursor"); } } }
public FSharpOption<Tuple<QualifiableObjectReference,QualifiableObjectReference>> ConnectionUnderCursor {
// Returns the pair (source reference, target reference) taken from the edge's two end nodes, or
// None (null) when there is no edge under the cursor.
get { ExploreTableRelationsViewModel _ = this;
  if(_.HasEdgeUnderCursor) {
    return FSharpOption<Tuple<QualifiableObjectReference,QualifiableObjectReference>>.Some(new Tuple<QualifiableObjectReference,QualifiableObjectReference>(_.EdgeUnderCursor.SourceNode.GetObjectReference(),_.EdgeUnderCursor.TargetNode.GetObjectReference())); }
  return null; } }
public FSharpOption<Tuple<QualifiedObjectReference,QualifiedObjectReference>> QualifiedConnectionUnderCursor {
// Resolves both ends of the hovered connection to qualified references through the symbol index.
// TryExactlyOne gives None when a lookup finds no match or more than one, so the result is Some
// only when both ends resolve to exactly one object each. For example, a source with two
// candidates yields None.
get { ExploreTableRelationsViewModel _ = this;
  var a = _.ConnectionUnderCursor;
  if(a is not null) {
    var sourceRef = a.Value.Item1;
    var targetRef = a.Value.Item2;
    var found1 = SeqModule.TryExactlyOne(_.context.SymbolIndex.FindQualified(sourceRef));
    var found2 = SeqModule.TryExactlyOne(_.context.SymbolIndex.FindQualified(targetRef));
    if(found1 is not null && found2 is not null) {
      var qoRef1 = found1.Value;
      var qoRef2 = found2.Value;
      return FSharpOption<Tuple<QualifiedObjectReference,QualifiedObjectReference>>.Some(new Tuple<QualifiedObjectReference,QualifiedObjectReference>(qoRef1,qoRef2)); } }
  return null; } }
public Boolean DetailedLabels {
get { return this.detailedLabels; }
// Labels depend on this flag in FormatNode, so a change triggers UpdateGraph.
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.detailedLabels,value,"DetailedLabels")) {
    viewModel.UpdateGraph(); } } }
public void HighlightObjects(IEnumerable<QualifiableObjectReference> objects) {
    // Builds a fresh set with orefComparer from the given sequence, replacing the previous
    // highlights rather than adding to them; IsHighlightedObject then compares with that comparer.
    ExploreTableRelationsViewModel _ = this;
   _.highlightedObjects = new HashSet<QualifiableObjectReference>(objects,_.orefComparer); }
public HashSet<QualifiableObjectReference> HighlightedObjects {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.highlightedObjects; } }

// object view models

public FSharpOption<GraphObjectReferenceViewModel> TryFindObjectViewModel(QualifiableObjectReference objectRef) {
    // Searches the included list first and then the excluded list. Callers such as IncludeObject
    // rely on this to find a view model that is still in the excluded list.
    ExploreTableRelationsViewModel _ = this;
  var a = _.TryFindObjectViewModelWhere(objectRef,InclusionChoice.Included);
  if(a is not null) {
    return FSharpOption<GraphObjectReferenceViewModel>.Some(a.Value); }
  return _.TryFindObjectViewModelWhere(objectRef,InclusionChoice.Excluded); }

public FSharpOption<GraphObjectReferenceViewModel> TryFindObjectViewModelWhere(QualifiableObjectReference objectRef,InclusionChoice inclusion) {
    // Any inclusion value other than Included selects the excluded list. The search is a linear
    // scan using hasObjectReferenceOf and stops at the first match.
    ExploreTableRelationsViewModel _ = this;
  ObservableCollection<GraphObjectReferenceViewModel> omv;
  if(inclusion.Tag==InclusionChoice.Included.Tag) {
    omv = _.includedObjectViewModels; }
  else {
    omv = _.excludedObjectViewModels; }
  return SeqModule.TryFind(FuncConvert.FromFunc<GraphObjectReferenceViewModel,Boolean>(viewModel=> viewModel.hasObjectReferenceOf(objectRef)),omv); }

public IEnumerable<GraphObjectReferenceViewModel> FindObjectViewModelsWhere(Criteria<SelectionChoice> selection,InclusionChoice inclusion) {
    // Returns a lazy filter over the live collection. With Criteria.All every view model passes;
    // with Find a view model passes when its IsSelected state maps to the requested
    // SelectionChoice. Callers that change selection or inclusion while iterating first copy the
    // result with ToList.
    ExploreTableRelationsViewModel _ = this;
  ObservableCollection<GraphObjectReferenceViewModel> omv;
  if(inclusion.Tag==InclusionChoice.Included.Tag) {
    omv = _.includedObjectViewModels; }
  else {
    omv = _.excludedObjectViewModels; }
  return omv.Where(viewModel=> selection.IsAll || ((Criteria<SelectionChoice>.Find)selection).Item.Tag==(viewModel.IsSelected ? SelectionChoice.Selected : SelectionChoice.Unselected).Tag); }

public IEnumerable<GraphObjectReferenceViewModel> UnselectedObjectViewModels {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.FindObjectViewModelsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected),InclusionChoice.Included); } }
public IEnumerable<GraphObjectReferenceViewModel> SelectedObjectViewModels {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.FindObjectViewModelsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included); } }

public IEnumerable<QualifiableObjectReference> FindObjectsWhere(Criteria<SelectionChoice> selection,InclusionChoice inclusion) {
    // Projects the matching view models onto their object references; the sequence stays lazy,
    // like FindObjectViewModelsWhere.
    ExploreTableRelationsViewModel viewModel = this;
  return viewModel.FindObjectViewModelsWhere(selection,inclusion).Select(objectViewModel=> objectViewModel.objectReference); }
public IEnumerable<QualifiableObjectReference> FindObjectsWhere(Criteria<SelectionChoice> selection,Criteria<InclusionChoice> inclusion) {
    ExploreTableRelationsViewModel viewModel = this;
  return viewModel.FindObjectViewModelsWhere(selection,inclusion).Select(objectViewModel=> objectViewModel.objectReference); }
public IEnumerable<QualifiableObjectReference> UnselectedObjects {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected),InclusionChoice.Included); } }
public IEnumerable<QualifiableObjectReference> SelectedObjects {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included); } }

public IEnumerable<QualifiableObjectReference> FindSelectedObjectsWhere(InclusionChoice inclusion) {
    ExploreTableRelationsViewModel viewModel = this;
  return viewModel.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),inclusion); }

// object exclusion/inclusion

public Boolean UpdateObjectInclusion(QualifiableObjectReference objectRef,InclusionChoice newState,UpdateChoice update) {
    // Dispatches on the target state. The return value says whether the object actually moved:
    // false when it was already in that group.
    ExploreTableRelationsViewModel viewModel = this;
  if(newState.Tag==InclusionChoice.Included.Tag) {
    return viewModel.IncludeObject(objectRef,update); }
  return viewModel.ExcludeObject(objectRef,update); }

public Boolean IncludeObject(QualifiableObjectReference objectRef,UpdateChoice update) {
    // Moves an object from the excluded group to the included group. It returns false when the
    // object is already included and raises an exception, through the F# fail formatting helper,
    // when the object is in neither set. On success the object ends up selected, its marking is
    // synchronized with the graph, and the graph is redrawn according to update.
    ExploreTableRelationsViewModel viewModel = this;
  Boolean success;
  viewModel.Invariant(InvariantLevel.Lax);
  if(viewModel.includedObjects.Contains(objectRef)) {
    success = false; }
  else if(!viewModel.excludedObjects.Contains(objectRef)) {
    // An object that is in neither set was never explored, so it cannot be included.
    success = PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Boolean>,Unit,String,Boolean,QualifiableObjectReference>("Cannot include object not found (unexplored) %A")).Invoke(objectRef); }
  else {
    viewModel.excludedObjects.Remove(objectRef);
    viewModel.includedObjects.Add(objectRef);
    // The view model is still in the excluded list at this point; TryFindObjectViewModel finds it
    // there on its second search.
    var found = viewModel.TryFindObjectViewModel(objectRef);
    if(found is not null) {
      var viewModel0 = found.Value;
      // The object leaves excludedSelectedObjects before its view model is moved, so Rule10 and
      // Rule12 (selected excluded objects must be excluded and not also selected as included)
      // still hold afterwards.
      viewModel.excludedSelectedObjects.Remove(objectRef);
      viewModel.excludedObjectViewModels.Remove(viewModel0);
      viewModel.includedObjectViewModels.Add(viewModel0);
      viewModel.UpdateObjectSelection(objectRef,SelectionChoice.Selected);
      viewModel.SynchronizeSelections(ObjectContext.Graph);
      viewModel.UpdateGraph(update);
      success = true; }
    else {
      success = PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Boolean>,Unit,String,Boolean,QualifiableObjectReference>("Unexpectedly failed to find view model for %A")).Invoke(objectRef); } }
  viewModel.Invariant(InvariantLevel.Lax);
  return success; }

public Boolean ExcludeObject(QualifiableObjectReference objectRef,UpdateChoice update) {
    // Mirror image of IncludeObject: it moves an object from the included group to the excluded
    // group. Unlike IncludeObject, it does not select the moved view model, and its selection
    // entry is dropped from includedSelectedObjects.
    ExploreTableRelationsViewModel viewModel = this;
  Boolean success;
  viewModel.Invariant(InvariantLevel.Lax);
  if(viewModel.excludedObjects.Contains(objectRef)) {
    success = false; }
  else if(!viewModel.includedObjects.Contains(objectRef)) {
    success = PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Boolean>,Unit,String,Boolean,QualifiableObjectReference>("Cannot exclude object not found (unexplored) %A")).Invoke(objectRef); }
  else {
    viewModel.includedObjects.Remove(objectRef);
    viewModel.excludedObjects.Add(objectRef);
    var found = viewModel.TryFindObjectViewModel(objectRef);
    if(found is not null) {
      var viewModel0 = found.Value;
      // The object must leave includedSelectedObjects, because Rule11 requires every selected
      // included object to be included.
      viewModel.includedSelectedObjects.Remove(objectRef);
      viewModel.includedObjectViewModels.Remove(viewModel0);
      viewModel.excludedObjectViewModels.Add(viewModel0);
      viewModel.SynchronizeSelections(ObjectContext.Graph);
      viewModel.UpdateGraph(update);
      success = true; }
    else {
      success = PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Boolean>,Unit,String,Boolean,QualifiableObjectReference>("Unexpectedly failed to find view model for %A")).Invoke(objectRef); } }
  viewModel.Invariant(InvariantLevel.Lax);
  return success; }

internal void UpdateSelectionInclusion(Criteria<SelectionChoice> selection,InclusionChoice newState) {
    // Moves every object that matches selection in the opposite group into newState. For example,
    // ExcludeSelected passes Selected and Excluded, so the selected included objects become
    // excluded. The target group is unselected first, so afterwards the moved objects are the only
    // selected ones there. A redraw happens only if at least one object really moved.
    ExploreTableRelationsViewModel viewModel = this;
    viewModel.Invariant(InvariantLevel.Lax);
  var updates = false;
  // Copied to a list because each move removes view models from the collection being queried.
  var copy = viewModel.FindObjectsWhere(selection,newState.Opposite).ToList();
    viewModel.UnselectObjects(Criteria<InclusionChoice>.NewFind(newState));
  foreach(var objectRef in copy) {
    // DontUpdate defers the redraw until all objects have moved.
    if(viewModel.UpdateObjectInclusion(objectRef,newState,UpdateChoice.DontUpdate)) {
      updates = true; } }
  if(updates) {
    foreach(var objectRef in copy) {
      viewModel.SelectObject(objectRef); }
    viewModel.UpdateGraph(UpdateChoice.Update); }
  // Both lists are refreshed even when nothing moved, so row bindings re-read their values either
  // way.
  viewModel.UpdateIncludedObjectsBindings();
  viewModel.UpdateExcludedObjectsBindings();
    Invariant(InvariantLevel.Lax); }

public void IncludeSelected() {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included); }

public void ExcludeSelected() {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Excluded); }

public void ExcludeUnselected() {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected),InclusionChoice.Excluded); }

// node selection

internal FSharpOption<IViewerObject> TryFindViewerEntity(QualifiableObjectReference objectRef) {
    // Scans every viewer entity and returns the first node whose attached reference the symbol
    // index treats as equivalent to objectRef. Edges are skipped, and the comparison goes through
    // AreEquivalent rather than orefComparer.
    ExploreTableRelationsViewModel viewModel = this;
  var viewer = viewModel.GetViewer();
  return SeqModule.TryPick(FuncConvert.FromFunc<IViewerObject,FSharpOption<IViewerObject>>(viewerObject=> {
      if(viewerObject.DrawingObject is Node node) {
        var a2 = node.GetObjectReference();
        if(viewModel.context.SymbolIndex.AreEquivalent(a2,objectRef)) {
          return FSharpOption<IViewerObject>.Some(viewerObject); } }
      return null; }),viewer.Entities); }
public Boolean IsSelectedObject(QualifiableObjectReference objectRef) {
    // Looks only in the included list, so an excluded or unknown object always reports false.
    ExploreTableRelationsViewModel viewModel = this;
  var a1 = viewModel.TryFindObjectViewModelWhere(objectRef,InclusionChoice.Included);
  if(a1 is not null) {
    return a1.Value.IsSelected; }
  return false; }
public void UpdateObjectSelection(QualifiableObjectReference objectRef,SelectionChoice selection) {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateObjectSelection(objectRef,selection,SyncChoice.Sync); }
public void UpdateObjectSelection(QualifiableObjectReference objectRef,SelectionChoice selection,SyncChoice sync) {
    // Sets IsSelected on the object's view model and, with Sync, marks or unmarks its viewer
    // entity for dragging. An object without a view model is ignored without an error.
    ExploreTableRelationsViewModel _ = this;
  var success = _.TryFindObjectViewModel(objectRef);
  if(success is not null) {
    var viewModel1 = success.Value;
    viewModel1.IsSelected = selection.Equals(SelectionChoice.Selected);
    if(sync.Equals(SyncChoice.Sync)) {
      _.UpdateObjectMarking(objectRef,selection.Equals(SelectionChoice.Selected)?MarkingChoice.Marked:MarkingChoice.Unmarked); } } }
public void SelectObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
   _.UpdateObjectSelection(objectRef,SelectionChoice.Selected,SyncChoice.Sync); }
public void UnselectObjects() {
    ExploreTableRelationsViewModel _ = this;
   _.UnselectObjects(Criteria<InclusionChoice>.NewFind(InclusionChoice.Included)); }
public void UnselectObjects(Criteria<InclusionChoice> inclusion) {
    // The selected objects are snapshotted and unselected without per-object sync. A single
    // SynchronizeSelections call then updates the graph for all of them. The parameterless
    // overload limits this to the included group.
    ExploreTableRelationsViewModel viewModel = this;
    viewModel.Invariant(InvariantLevel.Lax);
  var selectedObjects = viewModel.FindObjectsWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),inclusion).ToList();
  foreach(var objectRef in selectedObjects) {
    viewModel.UpdateObjectSelection(objectRef,SelectionChoice.Unselected,SyncChoice.DontSync); }
  viewModel.SynchronizeSelections(ObjectContext.Graph);
    Invariant(InvariantLevel.Lax); }

public void UpdateObjectMarking(QualifiableObjectReference objectRef,MarkingChoice marking) {
    ExploreTableRelationsViewModel viewModel = this;
  // Only included objects have viewer entities (Rule14), so excluded objects are skipped.
  if(viewModel.IsIncludedObject(objectRef)) {
    var success = viewModel.TryFindViewerEntity(objectRef);
    if(success is not null) {
      var viewer = success.Value;
      var mark = marking.Equals(MarkingChoice.Marked);
      // The editor is called only when the current marking differs from the requested one, so
      // repeated calls do not toggle the entity twice.
      if(viewer.MarkedForDragging!=mark) {
        if(mark) {
          MsaglExtensions.MarkForDragging(viewModel.GetViewer().LayoutEditor,viewer); }
        else {
          MsaglExtensions.UnmarkForDragging(viewModel.GetViewer().LayoutEditor,viewer); } } } }
}

public Boolean IsOriginObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
  
  // The origin is stored as a qualified reference; it is wrapped with its module set so it can be
  // compared with a qualifiable reference through the symbol index.
  return _.context.SymbolIndex.AreEquivalent(objectRef,new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(_.origin.Module),_.origin.Object)); }
public Boolean IsHistoricObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
   // Uses List.Contains with default equality, not orefComparer.
   return _.history.Contains(objectRef); }
public Boolean IsHighlightedObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
   return _.highlightedObjects.Contains(objectRef); }
public Boolean IsIncludedObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
   return _.includedObjects.Contains(objectRef); }
public Boolean IsExcludedObject(QualifiableObjectReference objectRef) {
    ExploreTableRelationsViewModel _ = this;
   return _.excludedObjects.Contains(objectRef); }

// collection view sources

public ListCollectionView IncludedObjectsView {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.includedObjectsView; } }

public ListCollectionView ExcludedObjectsView {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.excludedObjectsView; } }

#region queries

public Boolean ObjectsExistWhere(Criteria<SelectionChoice> selection,InclusionChoice inclusion) {
    // True when at least one view model in the group matches the selection criterion; the commands
    // below use it for CanExecute.
    ExploreTableRelationsViewModel viewModel = this;
  return viewModel.FindObjectViewModelsWhere(selection,inclusion).Any(); }

public Int32 ConnectionCountWhere(QualifiableObjectReference objectRef,Criteria<ExplorationChoice> exploration,Criteria<DirectionChoice> direction) {
    // Each count is wrapped in Lazy, so only the arc queries the chosen branch needs are run. With
    // Criteria.All it returns the first count, with Find(Explored) the second, and with any other
    // Find their sum. For example, with 3 and 2 it returns 3, 2 or 5. The direction argument does
    // not affect the result.
    ExploreTableRelationsViewModel _ = this;
  var exploredOutgoingTargetsCount = new Lazy<Int32>(()=> _.exploredDependencyGraph.arcsOf(objectRef).sourcesOf(objectRef).Count());
  var exploredIncomingSourcesCount = new Lazy<Int32>(()=> _.exploredDependencyGraph.arcsOf(objectRef).targetsOf(objectRef).Count());
  var potentialCount = new Lazy<Int32>(()=>exploredOutgoingTargetsCount.Value+exploredIncomingSourcesCount.Value);
  if(exploration.IsAll) {
    return exploredOutgoingTargetsCount.Value; }
  var action1 = (Criteria<ExplorationChoice>.Find)exploration;
  if(action1.Item.Tag == ExplorationChoice.Explored.Tag) {
    return exploredIncomingSourcesCount.Value; }
  return potentialCount.Value; }

#endregion

#region selection queries

public Int32 SelectedObjectsConnnectionCountWhere(Criteria<ExplorationChoice> exploration,Criteria<DirectionChoice> direction) {
    // Sums ConnectionCountWhere over the selected included objects and returns 0 when none are
    // selected. The addition is checked, so an overflow of Int32 throws OverflowException instead
    // of wrapping round.
    ExploreTableRelationsViewModel viewModel = this;
  var list = viewModel.SelectedObjects.ToList();
  if(list.Count == 0) {
    return 0; }
  var count = 0;
  foreach(var objectRef in list) {
    count = checked(count+viewModel.ConnectionCountWhere(objectRef,exploration,direction)); }
  return count; }

public Boolean SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice> exploration,Criteria<DirectionChoice> direction) {
    // Any stops at the first selected object with a positive count, so it can be cheaper than
    // comparing the full sum with zero.
    ExploreTableRelationsViewModel viewModel = this;
  return viewModel.SelectedObjects.Any(objectRef=> viewModel.ConnectionCountWhere(objectRef,exploration,direction)>0); }

#endregion

// edge routings

public ObservableCollection<ListableViewModel> EdgeRoutings {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.edgeRoutings; } }

public ListableViewModel SelectedEdgeRouting {
get { return this.selectedEdgeRouting; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.selectedEdgeRouting,value,"SelectedEdgeRouting")) {
    viewModel.UpdateGraph(); } } }

// layer directions

public ObservableCollection<ListableViewModel> LayerDirections {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.layerDirections; } }

public ListableViewModel SelectedLayerDirection {
get { return this.selectedLayerDirection; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.selectedLayerDirection,value,"SelectedLayerDirection")) {
    viewModel.UpdateGraph(); } } }

// graph update info
public Boolean GraphUpdateInProgress {
get { return this.graphUpdateInProgress; }
// Each of the four status properties notifies StatusText when it changes, because that text is
// computed from all of them.
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.graphUpdateInProgress,value,"GraphUpdateInProgress")) {
    viewModel.OnPropertyChanged("StatusText"); } } }
public TimeSpan GraphUpdateTimeSpan {
get { return this.graphUpdateTimeSpan; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.graphUpdateTimeSpan,value,"GraphUpdateTimeSpan")) {
    viewModel.OnPropertyChanged("StatusText"); } } }
public TimeSpan LayoutElapsed {
get { return this.layoutElapsed; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.layoutElapsed,value,"LayoutElapsed")) {
    viewModel.OnPropertyChanged("StatusText"); } } }
public TimeSpan RenderElapsed {
get { return this.renderElapsed; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.renderElapsed,value,"RenderElapsed")) {
    viewModel.OnPropertyChanged("StatusText"); } } }
public String StatusText {
get { ExploreTableRelationsViewModel viewModel = this;
  var graphViewer = viewModel.GetViewer();
  if(viewModel.GraphUpdateInProgress) {
    return "Updating graph… (1/3)"; }
  if(viewModel.RenderingInProgress) {
    var action1 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,FSharpFunc<Int32,String>>,Unit,String,String,Tuple<Int32,Int32>>("Graph render (%i nodes; %i edges)… (3/3)"));
    return FSharpFunc<Int32,Int32>.InvokeFast(action1,graphViewer.Graph.NodeCount,graphViewer.Graph.EdgeCount); }
  if(viewModel.LayoutInProgress) {
    var action2 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,FSharpFunc<Int32,String>>,Unit,String,String,Tuple<Int32,Int32>>("Graph layout (%i nodes; %i edges)… (2/3)"));
    return FSharpFunc<Int32,Int32>.InvokeFast(action2,graphViewer.Graph.NodeCount,graphViewer.Graph.EdgeCount); }
  if(viewModel.graphUpdateCount>0) {
    if(viewModel.lastGraphUpdateWasAsync) {
      // This format has no closing parenthesis; it is appended after the optional timing segments.
      var action1 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,FSharpFunc<Int32,String>>,Unit,String,String,Tuple<Int32,Int32>>("Done (%i nodes; %i edges"));
      var stringBuilder = new StringBuilder();
      stringBuilder.Append(FSharpFunc<Int32,Int32>.InvokeFast(action1,graphViewer.Graph.NodeCount,graphViewer.Graph.EdgeCount));
      // A timing segment is added only when its duration is above zero, so an unmeasured phase is
      // left out instead of showing 0.00.
      if(viewModel.graphUpdateTimeSpan.TotalSeconds>0.0) {
        stringBuilder.Append(PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Double,String>,Unit,String,String,Double>("; update %.2f seconds")).Invoke(viewModel.graphUpdateTimeSpan.TotalSeconds)); }
      if(viewModel.layoutElapsed.TotalSeconds>0.0) {
        stringBuilder.Append(PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Double,String>,Unit,String,String,Double>("; layout %.2f seconds")).Invoke(viewModel.layoutElapsed.TotalSeconds)); }
      if(viewModel.renderElapsed.TotalSeconds>0.0) {
        stringBuilder.Append(PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Double,String>,Unit,String,String,Double>("; render %.2f seconds")).Invoke(viewModel.renderElapsed.TotalSeconds)); }
      stringBuilder.Append(")");
      return stringBuilder.ToString(); }
    var viewer = viewModel.GetViewer();
    var action3 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,FSharpFunc<Int32,FSharpFunc<Double,String>>>,Unit,String,String,Tuple<Int32,Int32,Double>>("Done (%i nodes; %i edges; update %.2f seconds)"));
    return FSharpFunc<Int32,Int32>.InvokeFast(action3,viewer.Graph.NodeCount,viewer.Graph.EdgeCount,viewModel.graphUpdateTimeSpan.TotalSeconds); }
  return "Idle"; } }

public String GetExploreText(Criteria<DirectionChoice> direction,FilterChoice filter) {
    // Builds the text of an explore menu item from the number of selected included objects and
    // their connection counts. Example: 3 selected, direction Out, filtered, 7 connections gives
    // "Explore Selected Outbound… (+7 over 3 Selected Objects)". With no selection only "Explore
    // Selected…" or "Explore All" is shown.
    ExploreTableRelationsViewModel viewModel = this;
  var selectedObjectsCount = viewModel.ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included);
  var selectedEdgeCount = viewModel.SelectedObjectsConnnectionCountWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),direction);
  // Criteria.All is labelled "In/Outbound"; a Find is labelled "Outbound" for DirectionChoice.Out
  // and "Inbound" for any other direction.
  var directionDescriptor = direction.IsAll ? "In/Outbound" : ((Criteria<DirectionChoice>.Find)direction).Item.Tag == DirectionChoice.Out.Tag ? "Outbound" : "Inbound";
  var filtered = filter.Tag == FilterChoice.Filtered.Tag;
  switch(selectedObjectsCount) {
    case 0: {
      if(filtered) {
        return "Explore Selected…"; }
      return "Explore All"; }
    case 1: {
      if(filtered) {
        var action2 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<String,FSharpFunc<Int32,String>>,Unit,String,String,Tuple<String,Int32>>("Explore Selected %s… (+%i)"));
        return FSharpFunc<String,Int32>.InvokeFast(action2,directionDescriptor,selectedEdgeCount); }
      var action1 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<String,FSharpFunc<Int32,String>>,Unit,String,String,Tuple<String,Int32>>("Explore All %s (+%i)"));
      return FSharpFunc<String,Int32>.InvokeFast(action1,directionDescriptor,selectedEdgeCount); }
    default: {
      if(filtered) {
        var action4 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<String,FSharpFunc<Int32,FSharpFunc<Int32,String>>>,Unit,String,String,Tuple<String,Int32,Int32>>("Explore Selected %s… (+%i over %i Selected Objects)"));
        return FSharpFunc<String,Int32>.InvokeFast(action4,directionDescriptor,selectedEdgeCount,selectedObjectsCount); }
      var action3 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<String,FSharpFunc<Int32,FSharpFunc<Int32,String>>>,Unit,String,String,Tuple<String,Int32,Int32>>("Explore All %s (+%i over %i Selected Objects)"));
      return FSharpFunc<String,Int32>.InvokeFast(action3,directionDescriptor,selectedEdgeCount,selectedObjectsCount); }
  } }
public String GetInclusionText(InclusionChoice inclusion,SelectionChoice selection) {
    ExploreTableRelationsViewModel viewModel = this;
  // Objects are counted in the opposite group, because the action moves them out of it. For
  // example, the "Exclude Selected" text counts selected included objects, so four of them give
  // "Exclude 4 Selected".
  var count = viewModel.ObjectsCountWhere(Criteria<SelectionChoice>.NewFind(selection),inclusion.Opposite);
  if(inclusion.Tag==InclusionChoice.Included.Tag) {
    if(selection.Tag==SelectionChoice.Selected.Tag) {
      return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,String>,Unit,String,String,Int32>("Include %i Selected")).Invoke(count); } else {
      return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,String>,Unit,String,String,Int32>("Include %i Unselected")).Invoke(count); } }
  if(selection.Tag==SelectionChoice.Selected.Tag) {
    return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,String>,Unit,String,String,Int32>("Exclude %i Selected")).Invoke(count); } else {
    return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<Int32,String>,Unit,String,String,Int32>("Exclude %i Unselected")).Invoke(count); } }
public String ExploreInObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.In),FilterChoice.Unfiltered); } }
public String ExploreOutObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out),FilterChoice.Unfiltered); } }
public String ExploreInObjectsTextFiltered {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.In),FilterChoice.Filtered); } }
public String ExploreInOutObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetExploreText(Criteria<DirectionChoice>.All,FilterChoice.Unfiltered); } }
public String ExploreOutObjectsTextFiltered {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetExploreText(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out),FilterChoice.Filtered); } }
public String IncludeObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetInclusionText(InclusionChoice.Included,SelectionChoice.Selected); } }
public String ExcludeObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetInclusionText(InclusionChoice.Excluded,SelectionChoice.Selected); } }
public String ExcludeUnselectedObjectsText {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.GetInclusionText(InclusionChoice.Excluded,SelectionChoice.Unselected); } }
public String WindowTitle {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.windowTitle; } }

// context menu interaction

public void BeforeOpenContextMenu() {
    // Prepares the context menu. If the object under the cursor is not selected, the selection is
    // replaced by that object alone, so the menu acts on what was clicked. The menu bindings are
    // then refreshed so texts and CanExecute states match the new selection.
    ExploreTableRelationsViewModel _ = this;
  var a = _.ObjectUnderCursor;
  if(a is not null) {
    var ObjectRef = a.Value;
    if(!_.IsSelectedObject(ObjectRef)) {
      // if the object under cursor is not selected, unselect all and select the object under cursor instead
      _.UnselectObjects();
      // A reference without a module is first resolved through the symbol index. If it does not
      // resolve to exactly one qualified object, nothing is selected, and the earlier selection
      // has already been cleared.
      if(ObjectRef.Module.IsNone) {
        var found1 = SeqModule.TryExactlyOne(_.context.SymbolIndex.FindQualified(ObjectRef));
        if(found1 is not null) {
          var qoRef2 = found1.Value;
          _.SelectObject(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qoRef2.Module),qoRef2.Object)); } }
      else {
        _.SelectObject(ObjectRef); } } }
  _.UpdateGraphContextMenuBindings();
    Invariant(InvariantLevel.Lax); }

// entity cursor handling

internal void InvalidateObject(QualifiableObjectReference objectRef) {
    // Asks the viewer to redraw the entity of a single object, if it has one.
    ExploreTableRelationsViewModel viewModel = this;
  var success = viewModel.TryFindViewerEntity(objectRef);
  if(success is not null) {
    var viewerEntity = success.Value;
    viewModel.GetViewer().Invalidate(viewerEntity); } }
public void GViewerObjectUnderMouseCursorChanged(ObjectUnderMouseCursorChangedEventArgs e) {
    // Hover styling. The object the cursor left gets its saved attributes back. The new object's
    // attributes are cloned before it is recoloured, and a node's outline is widened by a quarter,
    // for example from 2 to 2.5. Any exception is logged instead of leaving the handler.
    ExploreTableRelationsViewModel viewModel = this;
  try {
    var graphViewer = viewModel.GetViewer();
    // Restoration targets the object named in the event's OldObject, not whatever selectedObject
    // last held; when the event or its old object is null, nothing is restored.
    viewModel.selectedObject = e is not null&&e.OldObject is not null&&e.OldObject.DrawingObject is not null ? e.OldObject.DrawingObject : null;
    if(viewModel.selectedObject is not null) {
      viewModel.RestoreSelectedObjAttr();
      viewModel.selectedObject = null; }
    if(graphViewer.ObjectUnderMouseCursor is not null) {
      viewModel.selectedObject = graphViewer.ObjectUnderMouseCursor.DrawingObject;
      var a = viewModel.selectedObject;
      if(a is Node node) {
        // The clone must be taken before the colour and width change, otherwise
        // RestoreSelectedObjAttr would put back the hover styling.
        viewModel.selectedObjectAttr = node.Attr.Clone();
        node.Attr.Color = GraphPalette.Colors.NodeUnderCursor;
        node.Attr.LineWidth = node.Attr.LineWidth*1.25d;
        graphViewer.Invalidate(e.NewObject); }
      else if(a is Edge edge) {
        viewModel.selectedObjectAttr = edge.Attr.Clone();
        edge.Attr.Color = GraphPalette.Colors.EdgeUnderCursor;
        graphViewer.Invalidate(e.NewObject); } } }
  catch(Exception exception) {
    viewModel.logger.LogError(exception,"GViewerObjectUnderMouseCursorChanged"); } }
internal void RestoreSelectedObjAttr() {
  // Writes the attributes saved in selectedObjectAttr back onto selectedObject, casting them to
  // the attribute type that matches a node or an edge; any other object type is left alone.
  var a = selectedObject;
  if(a is Node node) {
    MsaglExtensions.RestoreNodeAttr(node,TypeCasting.castAs<NodeAttr>(selectedObjectAttr)); }
  else if(a is Edge edge) {
    MsaglExtensions.RestoreEdgeAttr(edge,TypeCasting.castAs<EdgeAttr>(selectedObjectAttr)); } }

// node appearance

internal void FormatNode(Node node) {
    // Recomputes a node's label and colours from the current state. Both colours start from the
    // style template on every call, so a node that is no longer highlighted or historic falls back
    // to the default look. With detailed labels and non-zero counts, inbound 2 and outbound 4
    // around label L produce "2 → L → 4".
    ExploreTableRelationsViewModel _ = this;
  var key = node.GetObjectReference();
  var inboundConnections = _.ConnectionCountWhere(key,Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),Criteria<DirectionChoice>.NewFind(DirectionChoice.In));
  var outboundConnections = _.ConnectionCountWhere(key,Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),Criteria<DirectionChoice>.NewFind(DirectionChoice.Out));
  var borderColor = StyleTemplateObjects.Node.Attr.Color;
  var fillColor = StyleTemplateObjects.Node.Attr.FillColor;
  if(_.IsHighlightedObject(key)) {
    borderColor = GraphPalette.Colors.ContextNode; }
  if(_.history.Contains(key)) {
    fillColor = GraphPalette.Colors.HistoricNodeFill; }
  var label = _.createObjectReferenceNodeLabel(key);
  // The plain label is used whenever detailed labels are off or both counts are zero, so the label
  // never shows "0 →".
  if(_.detailedLabels&&(inboundConnections>0||outboundConnections>0)) {
    var stringBuilder = new StringBuilder();
    if(inboundConnections>0) {
      stringBuilder.Append(inboundConnections);
      stringBuilder.Append(" ").Append('→').Append(" "); }
    stringBuilder.Append(label);
    if(outboundConnections>0) {
      stringBuilder.Append(" ").Append('→').Append(" ");
      stringBuilder.Append(outboundConnections); }
    node.LabelText = stringBuilder.ToString(); }
  else {
  node.LabelText = label; }
  node.Attr.Color = borderColor;
  node.Attr.FillColor = fillColor;
  node.Attr.LabelMargin = 3; }

/// <summary>
/// Always returns false and ignores both arguments.
/// </summary>
internal Boolean OverrideNodeRendering(Node node,Object graphics) { return false; }

public void UpdateGraphContextMenuBindings() {
    // The command properties build a new FuncCommand on every read, so raising these notifications
    // makes the bindings fetch fresh commands and re-evaluate CanExecute along with the menu
    // texts.
    ExploreTableRelationsViewModel _ = this;
  _.OnPropertyChanged("ExploreTableRelation");
  _.OnPropertyChanged("NavigateCommand");
  _.OnPropertyChanged("ExploreInObjectsCommand");
  _.OnPropertyChanged("ExploreOutObjectsCommand");
  _.OnPropertyChanged("ExploreInOutObjectsCommand");
  _.OnPropertyChanged("ExploreInObjectsText");
  _.OnPropertyChanged("ExploreInObjectsFilterCommand");
  _.OnPropertyChanged("ExploreOutObjectsText");
  _.OnPropertyChanged("ExploreOutObjectsFilterCommand");
  _.OnPropertyChanged("ExploreInOutObjectsText");
  _.OnPropertyChanged("IncludeObjectsCommand");
  _.OnPropertyChanged("ExcludeObjectsCommand");
  _.OnPropertyChanged("ExcludeUnselectedObjectsCommand");
  _.OnPropertyChanged("ShowTableRelationsDetailsCommand"); }
public void UpdateIncludedObjectsBindings() {
    ExploreTableRelationsViewModel _ = this;
  // Included rows re-read three bound properties and excluded rows only IsSelected. Criteria.All
  // covers selected and unselected view models alike.
  foreach(var objectViewModel in _.FindObjectViewModelsWhere(Criteria<SelectionChoice>.All,InclusionChoice.Included)) {
      objectViewModel.updateBinding("ObjectRef");
      objectViewModel.updateBinding("Inclusion");
      objectViewModel.updateBinding("IsSelected"); } }
public void UpdateExcludedObjectsBindings() {
    ExploreTableRelationsViewModel _ = this;
  foreach(var objectViewModel in _.FindObjectViewModelsWhere(Criteria<SelectionChoice>.All,InclusionChoice.Excluded)) {
      objectViewModel.updateBinding("IsSelected"); } }

public Boolean LayoutInProgress {
get { return this.layoutInProgress; }
// When SetAndThen returns true, the change is also announced for LayoutNotInProgress, which is
// derived from this flag, and for the status text and the cancel command that depend on it.
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.layoutInProgress,value,"LayoutInProgress")) {
    viewModel.OnPropertyChanged("LayoutNotInProgress");
    viewModel.OnPropertyChanged("StatusText");
    viewModel.OnPropertyChanged("CancelLayoutCommand"); } } }

public Boolean RenderingInProgress {
get { return this.renderingInProgress; }
set { ExploreTableRelationsViewModel viewModel = this;
  if(viewModel.SetAndThen(ref viewModel.renderingInProgress,value,"RenderingInProgress")) {
    viewModel.OnPropertyChanged("StatusText");
    viewModel.OnPropertyChanged("CancelLayoutCommand"); } } }

public Boolean LayoutNotInProgress {
get { ExploreTableRelationsViewModel _ = this;
  
  return !_.LayoutInProgress; }
// Writing this property stores the negated value in LayoutInProgress, so the two flags cannot
// disagree.
set { ExploreTableRelationsViewModel _ = this;
   _.LayoutInProgress = !value; } }

// developer feature

public Boolean HasDeveloperFeature {
get { ExploreTableRelationsViewModel _ = this;
  
  return _.context.Application.HasDeveloperFeature; } }

public ICommand DebugCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Each execution opens the graph developer window only while the application has the developer
  // feature.
  return FuncCommand.Developer(FuncConvert.FromFunc<Object,Object>(_x_=> _.context.Application.HasDeveloperFeature ? (Object)_.xamlResources.GraphDeveloperWindow() : null)); } }

public ICommand ShowTableRelationsDetailsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Always enabled; opens the selector for the outbound neighbours of the node under the cursor,
  // and passes null when there is no node under the cursor.
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>true),FuncConvert.FromAction<Object>(_x_=>_.ExploreDetailsObject(_.HasNodeUnderCursor?_.ObjectUnderCursor.Value:null,DirectionChoice.Out,UpdateChoice.Update))); } }

public ICommand IncludeObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Enabled while any included object is selected; executing it includes the selected objects of
  // the excluded group.
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)),FuncConvert.FromAction<Object>(_x_=>_.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included))); } }

public ICommand ExcludeObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)),FuncConvert.FromAction<Object>(_x_=>_.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Excluded))); } }

public ICommand ExcludeUnselectedObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected),InclusionChoice.Included)),FuncConvert.FromAction<Object>(_x_=>_.UpdateSelectionInclusion(Criteria<SelectionChoice>.NewFind(SelectionChoice.Unselected),InclusionChoice.Excluded))); } }

public ICommand ExploreInObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Enabled only when an included object is selected and at least one selected object has a
  // non-zero count for this direction; the filtered variants below require only a selection.
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=> _.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)
      && _.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),Criteria<DirectionChoice>.NewFind(DirectionChoice.In))),
    FuncConvert.FromAction<Object>(_x_1=> _.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.In),UpdateChoice.Update))); } }

public ICommand ExploreOutObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=> _.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)
      && _.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),Criteria<DirectionChoice>.NewFind(DirectionChoice.Out))),
    FuncConvert.FromAction<Object>(_x_1=>_.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out),UpdateChoice.Update))); } }

public ICommand ExploreInOutObjectsCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=> _.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)
      && _.SelectedObjectConnectionExistsWhere(Criteria<ExplorationChoice>.NewFind(ExplorationChoice.Unexplored),Criteria<DirectionChoice>.All)),
    FuncConvert.FromAction<Object>(_x_1=>_.ExploreSelectedObjects(Criteria<DirectionChoice>.All,UpdateChoice.Update))); } }

public ICommand ExploreInObjectsFilterCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=> _.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)),
    FuncConvert.FromAction<Object>(_x_1=> _.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.In),UpdateChoice.Update))); } }

public ICommand ExploreOutObjectsFilterCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=> _.ObjectsExistWhere(Criteria<SelectionChoice>.NewFind(SelectionChoice.Selected),InclusionChoice.Included)),
    FuncConvert.FromAction<Object>(_x_1=> _.ExploreSelectedObjects(Criteria<DirectionChoice>.NewFind(DirectionChoice.Out),UpdateChoice.Update))); } }

public ICommand NavigateCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Enabled while an edge is under the cursor. Both ends must resolve to unique qualified objects
  // before the usages search opens; otherwise only the lax invariant check runs.
  return FuncCommand.New(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.HasEdgeUnderCursor),FuncConvert.FromAction<Object>(_x_1=> {
      var connectionUnderCursor = _.QualifiedConnectionUnderCursor;
      if(connectionUnderCursor is not null) {
        _.ExploreTableRelation(connectionUnderCursor.Value.Item1,connectionUnderCursor.Value.Item2); }
      _.Invariant(InvariantLevel.Lax); })); } }

public ICommand UpdateCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Disabled while a layout is running, so an update cannot start on top of one in progress.
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.LayoutNotInProgress),FuncConvert.FromAction<Object>(_x_1=>_.UpdateGraph(UpdateChoice.Update))); } }

public ICommand CancelLayoutCommand {
get { ExploreTableRelationsViewModel _ = this;
  
  // Enabled only during layout; LayoutInProgress announces this command when it changes so the
  // button state follows.
  return new FuncCommand(FuncConvert.FromFunc<Object,Boolean>(_x_=>_.LayoutInProgress),FuncConvert.FromAction<Object>(_x_1=>_.CancelLayout())); } }

#region invariants

#region invariant level 1

internal void MutualExclusionInvariant1() {
    // Rebuilds both sets with orefComparer and fails when that comparer merges entries or finds
    // objects in both groups. Example: 5 included references of which 2 are equal under the
    // comparer give a set of 4 and a report of 1 duplicate (Rule5).
    ExploreTableRelationsViewModel _ = this;
  var includedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.includedObjects);
  if(includedObjectsWithoutDuplicates.Count!=_.includedObjects.Count) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<Int32,Unit>,Unit,String,Unit,Int32>("Rule5: included objectd do not form a set (%i duplicates)")).Invoke(_.includedObjects.Count-includedObjectsWithoutDuplicates.Count);
  var excludedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.excludedObjects);
  if(excludedObjectsWithoutDuplicates.Count!=_.excludedObjects.Count) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<Int32,Unit>,Unit,String,Unit,Int32>("Rule6: excluded objects do not form a set (%i duplicates)")).Invoke(_.excludedObjects.Count-excludedObjectsWithoutDuplicates.Count);
  var objectIntersection = includedObjectsWithoutDuplicates.Intersect(excludedObjectsWithoutDuplicates);
  if(objectIntersection.Count>0) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<Int32,Unit>,Unit,String,Unit,Int32>("Rule7: %i objects are both in the include set and in the exclude set")).Invoke(objectIntersection.Count); }
internal void MutualExclusionInvariant2() {
    // Checks the two selection sets: each must be duplicate-free under orefComparer, they must not
    // share members, and each must be a subset of its group's object set (Rules 8 to 12).
    ExploreTableRelationsViewModel _ = this;
  var includedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.includedObjects);
  var excludedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.excludedObjects);
  var includedSelectedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.includedSelectedObjects);
  if(includedSelectedObjectsWithoutDuplicates.Count!=_.includedSelectedObjects.Count) {
    throw new System.Exception("Rule8: the included selected objects do not form a set"); }
  var excludedSelectedObjectsWithoutDuplicates = ImmutableHashSet.CreateRange(_.orefComparer,_.excludedSelectedObjects);
  if(excludedSelectedObjectsWithoutDuplicates.Count!=_.excludedSelectedObjects.Count) {
    throw new System.Exception("Rule9: the excluded selected objects do not form a set"); }
  var selectedObjectIntersection = includedSelectedObjectsWithoutDuplicates.Intersect(excludedSelectedObjectsWithoutDuplicates);
  if(selectedObjectIntersection.Count>0) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<Int32,Unit>,Unit,String,Unit,Int32>("Rule10: %i objects are both in the selection set for included objects as well as excluded objects")).Invoke(selectedObjectIntersection.Count);
  if(!(includedSelectedObjectsWithoutDuplicates.IsSubsetOf(includedObjectsWithoutDuplicates))) {
    throw new System.Exception("Rule11: selected included objects do not form a subset of included objects"); }
  if(!(excludedSelectedObjectsWithoutDuplicates.IsSubsetOf(excludedObjectsWithoutDuplicates))) {
    throw new System.Exception("Rule12: selected excluded objects do not form a subset of excluded objects"); } }
internal void LayoutInvariant() {
    ExploreTableRelationsViewModel _ = this;
  if(_.LayoutInProgress&&_.LayoutNotInProgress) {
    throw new System.Exception("Rule13: layout both in progress and not in progress"); } }

#endregion

#region invariance level 2

internal void IncludedObjectsInvariant() {
    // Cross-checks every included object against the viewer. Its entity must exist, must point to
    // an equivalent reference, and must be marked for dragging exactly when the object is in
    // includedSelectedObjects and its view model is selected. The object must also be absent from
    // every excluded structure (Rules 14 to 24).
    ExploreTableRelationsViewModel viewModel = this;
  foreach(var objectRef in viewModel.includedObjects) {
    var success = viewModel.TryFindViewerEntity(objectRef);
    if(success is null) {
      PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule14: viewer has no corresponding entity for included object %A")).Invoke(objectRef);
      // Without an entity there is nothing else to compare, so the remaining checks for this
      // object are skipped.
      continue; }
    var entity = success.Value;
    // Entities found by TryFindViewerEntity always wrap a Node, so this cast succeeds.
    var nodeAttr = TypeCasting.castAs<Node>(entity.DrawingObject);
    var key = nodeAttr.GetObjectReference();
    if(!(viewModel.context.SymbolIndex.AreEquivalent(key,objectRef))) {
      var rule15 = PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,FSharpFunc<QualifiableObjectReference,Unit>>,Unit,String,Unit,Tuple<QualifiableObjectReference,QualifiableObjectReference>>("Rule15: viewer entity does not point to expected object %A but instead %A"));
      FSharpFunc<QualifiableObjectReference,QualifiableObjectReference>.InvokeFast(rule15,objectRef,key); }
    var marked = entity.MarkedForDragging;
    if(!(marked)) {
      if(viewModel.includedSelectedObjects.Contains(objectRef)) {
        PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule16: viewer entity for object %A is unmarked and member of selected included objects")).Invoke(objectRef); }
      var viewModelOption = SeqModule.TryFind(FuncConvert.FromFunc<GraphObjectReferenceViewModel,Boolean>(objectViewModel=> objectViewModel.hasObjectReferenceOf(objectRef)),viewModel.includedObjectViewModels);
      if(viewModelOption is not null) {
        var viewModel0 = viewModelOption.Value;
        if(viewModel0.IsSelected) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule18: viewer entity for object %A is unmarked but corresponding view model is selected")).Invoke(objectRef); }
      else { PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule17: viewer entity for object %A has no corresponding included view model")).Invoke(objectRef); } }
    else {
      if(!(viewModel.includedSelectedObjects.Contains(objectRef))) {
        PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule19: viewer entity for object %A is marked but not member of selected included objects")).Invoke(objectRef); }
      var viewModelOption = SeqModule.TryFind(FuncConvert.FromFunc<GraphObjectReferenceViewModel,Boolean>(objectViewModel=> objectViewModel.hasObjectReferenceOf(objectRef)),viewModel.includedObjectViewModels);
      if(viewModelOption is not null) {
        var viewModel0 = viewModelOption.Value;
        if(!(viewModel0.IsSelected)) {
          PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule21: viewer entity for object %A is marked but corresponding view model is not selected")).Invoke(objectRef); } }
      else { PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<QualifiableObjectReference,Unit>,Unit,String,Unit,QualifiableObjectReference>("Rule20: viewer entity for object %A has no corresponding included view model")).Invoke(objectRef); } }
    if(viewModel.excludedObjects.Contains(objectRef)) {
      throw new System.Exception("Rule22: object %A of viewer entity unexpectedly member of excluded objects"); }
    if(viewModel.excludedSelectedObjects.Contains(objectRef)) {
      throw new System.Exception("Rule23: object %A of viewer entity unexpectedly member of excluded selected objects"); }
    if(viewModel.excludedObjectViewModels.Any(objectViewModel=> objectViewModel.hasObjectReferenceOf(objectRef))) {
      throw new System.Exception("Rule24: object %A of viewer entity has corresponding excluded view model"); } } }
internal void ViewModelInvariant() {
    ExploreTableRelationsViewModel _ = this;
  // The sets use the view models' default equality, so this checks that no view model instance
  // sits in both lists (Rule32).
  var excludedObjectViewModelsWithoutDuplicates = new HashSet<GraphObjectReferenceViewModel>(_.excludedObjectViewModels);
  var includedObjectViewModelsWithoutDuplicates = new HashSet<GraphObjectReferenceViewModel>(_.includedObjectViewModels);
  var overlap = Enumerable.Intersect(excludedObjectViewModelsWithoutDuplicates,includedObjectViewModelsWithoutDuplicates).ToArray();
  if(overlap.Length>0) PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<Int32,Unit>,Unit,String,Unit,Int32>("Rule32: %i object view models are both member of the included and excluded object view model sets")).Invoke(overlap.Length); }

internal void Level1Invariant() {
    // Cheap checks over sets and flags that never touch the viewer; the lax level runs only these.
    ExploreTableRelationsViewModel _ = this;
  _.CursorInvariant();
  _.MutualExclusionInvariant1();
  _.MutualExclusionInvariant2();
  _.LayoutInvariant(); }

internal void Level2Invariant() {
    // Adds the checks that walk viewer entities and view model lists on top of the level 1 checks.
    ExploreTableRelationsViewModel _ = this;
  _.Level1Invariant();
  _.IncludedObjectsInvariant();
  _.EntitiesInvariant();
  _.ViewModelInvariant(); }

#endregion

public void Invariant(InvariantLevel level) {
    ExploreTableRelationsViewModel _ = this;
  // Nothing is checked unless enforceInvariant is set; a Full request runs both levels, and any
  // other level runs only level 1.
  if(_.enforceInvariant) {
    if(level.Tag==InvariantLevel.Full.Tag) {
      _.Level1Invariant();
    Level2Invariant(); }
    else {
    _.Level1Invariant(); } }
}

#endregion

internal GraphViewer GetViewer() {
  // The control is held only through a weak reference, so once it has been collected this throws
  // instead of returning a viewer. Every method that uses the viewer goes through here.
  var success = graphControlRef.TryGetTarget(out var graphControl);
  if(!success) {
    throw new Exception("Could not access PrismGraphControl. Garbage collected or otherwise gone."); }
  return graphControl.GraphViewer;
}
}
}
