/*
 * Represents one object declaration of a projection context as a view model that gathers the
 * object's child declaration view models into lists, one list per kind. Each Add or Set method
 * fills one of those lists and clears the cached flag, and Snapshot calls Update only while that
 * flag is clear. It also maps the object's type to an outline node flag, builds an outline
 * explorer from a one-time outline write, and fills two dependency lists from the symbol index's
 * object graph. Navigation and the dependency commands go through the shared context's explorer
 * and workspace.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static IxdaRio.Settings;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

[Serializable]
public sealed partial class ObjectViewModel : DeclarationLinkableViewModel, IDisposable
{
    /// <summary>
    /// The object this view model stands for. DeclarationReference, OutlineNodeType and UIClone all
    /// read it, and UIClone passes it on unchanged to the clone.
    /// </summary>
    internal ObjectReferenceViewModel reference;
    /// <summary>
    /// Shared projection context. It supplies fgd (source and explorer construction), fge
    /// (selection and view flags), SymbolIndex, SelectionObjectRef and appWorkspace.
    /// </summary>
    internal ProjectionContextViewModel context;
    /// <summary>
    /// Each Add and Set method clears this flag, except AddObjectUsage and AddObjectUsing. Snapshot
    /// calls Update only while it is false.
    /// </summary>
    internal bool cached;

    /// <summary>
    /// Relations to interfaces, extensions and customizations. Each list grows only through its own
    /// Add method below, which also clears cached.
    /// </summary>
    internal List<ImplementsInterfaceViewModel> implementsInterfaces;
    internal List<InterfaceImplementationViewModel> interfaceImplementations;
    internal List<ExtensionViewModel> objectExtensions;
    internal List<CustomizationViewModel> objectCustomizations;

    /// <summary>
    /// Child declaration lists. Each is appended to by its matching Add method, and several of them
    /// are exposed read-through as IList properties further down.
    /// </summary>
    internal List<PropertyViewModel> properties;
    internal List<TextConstViewModel> textConstants;
    internal List<VariableViewModel> variables;
    internal List<FieldGroupViewModel> fieldGroups;
    internal List<FieldGroupModificationViewModel> fieldGroupModifications;
    internal List<KeyViewModel> keys;
    internal List<ObjectTriggerViewModel> triggers;
    internal List<DatabaseTriggerEventViewModel> databaseTriggerEvents;
    internal List<PageTriggerEventViewModel> pageTriggerEvents;
    internal List<FieldViewModel> fields;
    internal List<FieldModificationViewModel> fieldModifications;
    internal List<ProcedureViewModel> procedures;
    internal List<EventViewModel> events;
    internal List<EnumValueViewModel> enumValues;
    internal List<DotNetAssemblyViewModel> dotNetAssemblies;
    internal List<PageControlAreaViewModel> pageControlAreas;
    internal List<ActionChangeViewModel> actionChanges;
    internal List<PageActionAreaViewModel> pageActionAreas;
    internal List<ControlChangeViewModel> controlChanges;
    internal List<PageViewViewModel> pageViews;
    internal List<ViewChangeViewModel> pageViewChanges;
    internal List<ReportDataItemViewModel> reportDataItems;
    internal List<ReportLayoutViewModel> reportLayouts;
    internal List<ReportLabelViewModel> reportLabels;
    internal List<ReportDataItemChangeViewModel> reportDataItemChanges;
    internal List<QueryDataItemViewModel> queryDataItems;
    internal List<XmlPortNodeViewModel> xmlPortNodes;
    /// <summary>
    /// Exposed as DeclarationGroupShortcuts. No method in this class adds to it.
    /// </summary>
    internal List<DeclarationGroupShortcutViewModel> shortcuts;
    /// <summary>
    /// Title nodes that GetDeclarationTitle searches by outline type when navigating to a section.
    /// </summary>
    internal List<TopViewModel> tops;
    /// <summary>
    /// An F# option, so null means None. SetRequestPage replaces whatever value was here, so only
    /// one request page is held at a time.
    /// </summary>
    internal FSharpOption<RequestPageViewModel> requestPage;
    internal FSharpOption<ReportExtensionRequestPageViewModel> requestPageExtension;
    /// <summary>
    /// Disposed together with both usage lists in Dispose.
    /// </summary>
    internal ExploreOutlineViewModel outlineExplorer;
    internal TextSearchViewModel dependencyTextSearch;
    /// <summary>
    /// Objects that use this object, one row per source object, filled by the second loop of
    /// AddObjectDependencies.
    /// </summary>
    internal ObjectUsageListViewModel objectUsages;
    /// <summary>
    /// Objects this object uses, one row per target node, filled by the first loop of
    /// AddObjectDependencies.
    /// </summary>
    internal ObjectUsageListViewModel objectUsings;

    /// <summary>
    /// Writes this declaration's outline once into a fresh list-mode shared state, then gives the
    /// explorer a function that always returns that single captured result. The explorer therefore
    /// shows the outline as it was at creation and does not re-run Outline.
    /// </summary>
    public ExploreOutlineViewModel CreateExploreOutlineViewModel(string title, ObjectViewSettingsViewModel viewSettings)
    {
        var sharedState = new OutlineSharedStateViewModel() { ViewType = OutlineViewType.List };
        var writer = new OutlineWriter(viewSettings, sharedState, OutlineWriterBehavior.Baseline, this.Logger);
        ((DeclarationViewModel)this).Outline(writer);
        // The output is read here, before the closure is built, so the closure returns this one
        // result rather than reading writer later.
        var writerOutput = writer.Output;
        return new ExploreOutlineViewModel(context.fgd, title, viewSettings, sharedState, FuncConvert.FromFunc<Unit, OutlineResult>(_ => writerOutput));
    }

    /// <summary>
    /// Lets callers refresh on demand without repeating work. After any Add or Set clears cached,
    /// the next call runs Update; while cached stays true, the call does nothing.
    /// </summary>
    public void Snapshot()
    {
        if (!(cached))
        {
            this.Update();
        }
    }

    /// <summary>
    /// Returns the first top whose OutlineType equals the requested value, or None (null) when
    /// there is none. The comparison is exact equality, so a value made of several OR-ed flags
    /// matches only a top with exactly those flags.
    /// </summary>
    public FSharpOption<TopViewModel> GetDeclarationTitle(OutlineNodeTypes outlineType)
    {
        var topItems = tops;
        return SeqModule.TryFind(FuncConvert.FromFunc<TopViewModel, bool>(a => a.OutlineType.Equals(outlineType)), topItems);
    }

    public void GoToDeclarationTitle(OutlineNodeTypes outlineType)
    {
        var titleOpt = this.GetDeclarationTitle(outlineType);
        // F# represents None as null, so a missing title skips navigation entirely.
        if (!(titleOpt is null))
        {
            var title = titleOpt.Value;
            // IsNavigating is true only for the two selection assignments. Clearing SelectedNode
            // first makes the assignment of title a change from null, even when title was already
            // the selected node.
            title.IsNavigating = true;
            context.fge.SelectedNode = null;
            context.fge.SelectedNode = title;
            title.IsNavigating = false;
        }
    }

    public ProjectionContextViewModel Context => context;

    public ObjectReferenceViewModel Reference => reference;

    /// <summary>
    /// Resolves the reference with name bias and wraps module plus object as an object declaration
    /// reference that is always Some.
    /// </summary>
    public override FSharpOption<DeclarationReference> DeclarationReference
    {
        get
        {
            var objectReference = reference.GetObjectReference(ReferenceBias.Name);
            var moduleOpt = objectReference.Module;
            // Reads moduleOpt.Value without a check, so the resolved reference must carry a
            // module. If it is None, this getter throws.
            return FSharpOption<DeclarationReference>.Some(Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(new QualifiedObjectReference(moduleOpt.Value, objectReference.Object)));
        }
    }

    /// <summary>
    /// Text of the projection context's document, read on every get and not stored here.
    /// </summary>
    public string Source
    {
        get
        {
            return context.fgd.Source;
        }
    }

    /// <summary>
    /// These properties return the live internal lists, so changes made through them skip the Add
    /// methods and leave cached untouched.
    /// </summary>
    public IList<KeyViewModel> Keys => keys;

    public IList<ObjectTriggerViewModel> Triggers => triggers;

    public IList<FieldViewModel> Fields => fields;

    public IList<VariableViewModel> Variables => variables;

    public IList<ProcedureViewModel> Procedures => procedures;

    public IList<EventViewModel> Events => events;

    public IList<EnumValueViewModel> EnumValues => enumValues;

    public IList<DotNetAssemblyViewModel> DotNetAssemblies => dotNetAssemblies;

    public IList<PageControlAreaViewModel> PageControlAreas => pageControlAreas;

    public IList<PageActionAreaViewModel> PageActionAreas => pageActionAreas;

    public IList<ReportDataItemViewModel> DataSetItems => reportDataItems;

    public IList<ReportLayoutViewModel> ReportLayouts => reportLayouts;

    public IList<ReportLabelViewModel> ReportLabels => reportLabels;

    public IList<QueryDataItemViewModel> QueryDataItems => queryDataItems;

    public IList<TextConstViewModel> TextConstantsItems => textConstants;

    public IList<DeclarationGroupShortcutViewModel> DeclarationGroupShortcuts => shortcuts;

    /// <summary>
    /// True when the explorer shows either the object view or the extended object view.
    /// </summary>
    public bool IsDeclarationGroupShortcutsVisible => context.fge.IsExtendedObjectViewShown || context.fge.IsObjectViewShown;

    public ExploreOutlineViewModel OutlineExplorer => outlineExplorer;

    /// <summary>
    /// Adds the flag for this object's type to the base node type. For a Page, for example, the
    /// result is base.OutlineNodeType | PageObject. The chain maps 18 object types.
    /// </summary>
    public override OutlineNodeTypes OutlineNodeType
    {
        get
        {
            var baseType = base.OutlineNodeType;
            var objectType = this.Reference.ObjectType;
            if (objectType is ObjectType.Table)
            {
                return baseType | OutlineNodeTypes.TableObject;
            }
            else
            {
                if (objectType is ObjectType.TableExtension)
                {
                    return baseType | OutlineNodeTypes.TableExtensionObject;
                }
                else
                {
                    if (objectType is ObjectType.Page)
                    {
                        return baseType | OutlineNodeTypes.PageObject;
                    }
                    else
                    {
                        if (objectType is ObjectType.PageExtension)
                        {
                            return baseType | OutlineNodeTypes.PageExtensionObject;
                        }
                        else
                        {
                            if (objectType is ObjectType.Report)
                            {
                                return baseType | OutlineNodeTypes.ReportObject;
                            }
                            else
                            {
                                if (objectType is ObjectType.ReportExtension)
                                {
                                    return baseType | OutlineNodeTypes.ReportExtensionObject;
                                }
                                else
                                {
                                    if (objectType is ObjectType.Codeunit)
                                    {
                                        return baseType | OutlineNodeTypes.CodeunitObject;
                                    }
                                    else
                                    {
                                        if (objectType is ObjectType.XmlPort)
                                        {
                                            return baseType | OutlineNodeTypes.XmlPortObject;
                                        }
                                        else
                                        {
                                            if (objectType is ObjectType.Query)
                                            {
                                                return baseType | OutlineNodeTypes.QueryObject;
                                            }
                                            else
                                            {
                                                if (objectType is ObjectType.ControlAddIn)
                                                {
                                                    return baseType | OutlineNodeTypes.ControlAddInObject;
                                                }
                                                else
                                                {
                                                    if (objectType is ObjectType.Enum)
                                                    {
                                                        return baseType | OutlineNodeTypes.EnumObject;
                                                    }
                                                    else
                                                    {
                                                        if (objectType is ObjectType.EnumExtension)
                                                        {
                                                            return baseType | OutlineNodeTypes.EnumExtensionObject;
                                                        }
                                                        else
                                                        {
                                                            if (objectType is ObjectType.PageCustomization)
                                                            {
                                                                return baseType | OutlineNodeTypes.PageCustomizationObject;
                                                            }
                                                            else
                                                            {
                                                                if (objectType is ObjectType.DotNet)
                                                                {
                                                                    return baseType | OutlineNodeTypes.DotNetObject;
                                                                }
                                                                else
                                                                {
                                                                    if (objectType is ObjectType.PermissionSet)
                                                                    {
                                                                        return baseType | OutlineNodeTypes.PermissionSetObject;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (objectType is ObjectType.PermissionSetExtension)
                                                                        {
                                                                            return baseType | OutlineNodeTypes.PermissionSetExtensionObject;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (objectType is ObjectType.Entitlement)
                                                                            {
                                                                                return baseType | OutlineNodeTypes.EntitlementObject;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (objectType is ObjectType.Interface)
                                                                                {
                                                                                    return baseType | OutlineNodeTypes.InterfaceObject;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // An object type outside the 18 mapped ones logs an
                                                                                    // error and falls back to the base node type with no
                                                                                    // object flag.
                                                                                    this.Logger.Error($"Object type {this.Reference.ObjectType} is missing an outline node type mapping.");
                                                                                    return base.OutlineNodeType;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the context given in replaceContextOpt when it is Some, otherwise the current one. The
    /// clone shares the same reference instance and copies Link.
    /// </summary>
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var newContext = (replaceContextOpt is null) ? (context) : (replaceContextOpt.Value);
        return new ObjectViewModel(newContext, reference) { Link = this.Link };
    }

    /// <summary>
    /// These counts and flags read Items on the two usage lists directly, so they reflect rows
    /// added by AddObjectUsage and AddObjectUsing at once, with no Snapshot needed.
    /// </summary>
    public bool HasObjectUsages => objectUsages.Items.Count != 0;

    public bool HasObjectUsings => objectUsings.Items.Count != 0;

    public int ObjectUsageCount => objectUsages.Items.Count;

    public ObjectUsageListViewModel Usages => objectUsages;

    public ObjectUsageListViewModel Usings => objectUsings;

    /// <summary>
    /// Resets grouping and sorting on both dependency lists together, so the two views stay
    /// consistent.
    /// </summary>
    public void ResetDependencyGroupingsAndSortings()
    {
        objectUsages.ResetGroupingsAndSortings();
        objectUsings.ResetGroupingsAndSortings();
    }

    public int ObjectUsingCount => objectUsings.Items.Count;

    /// <summary>
    /// True when either direction has rows. For example, 0 usings and 3 usages gives 3 &gt; 0,
    /// which is true.
    /// </summary>
    public bool HasObjectDependencies => objectUsings.Items.Count + objectUsages.Items.Count > 0;

    public TextSearchViewModel DependencyTextSearch => dependencyTextSearch;

    /// <summary>
    /// These Add methods only append and clear cached. The item is stored as it is, without calling
    /// its Snapshot.
    /// </summary>
    public void AddImplementsInterface(ImplementsInterfaceViewModel item)
    {
        implementsInterfaces.Add(item);
        cached = false;
    }

    public void AddInterfaceImplementation(InterfaceImplementationViewModel item)
    {
        interfaceImplementations.Add(item);
        cached = false;
    }

    public void AddObjectExtension(ExtensionViewModel item)
    {
        objectExtensions.Add(item);
        cached = false;
    }

    public void AddObjectCustomization(CustomizationViewModel item)
    {
        objectCustomizations.Add(item);
        cached = false;
    }

    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }

    /// <summary>
    /// Unlike AddProperty, this and several later Add methods call the item's Snapshot before
    /// storing it.
    /// </summary>
    public void AddTrigger(ObjectTriggerViewModel item)
    {
        item.Snapshot();
        triggers.Add(item);
        cached = false;
    }

    public void AddKey(KeyViewModel item)
    {
        // The order here is reversed from the other snapshotting Add methods: the key is appended
        // first and snapshotted afterwards.
        keys.Add(item);
        item.Snapshot();
        cached = false;
    }

    public void AddFieldGroup(FieldGroupViewModel item)
    {
        item.Snapshot();
        fieldGroups.Add(item);
        cached = false;
    }

    public void AddFieldGroupModification(FieldGroupModificationViewModel item)
    {
        item.Snapshot();
        fieldGroupModifications.Add(item);
        cached = false;
    }

    public void AddField(FieldViewModel item)
    {
        item.Snapshot();
        fields.Add(item);
        cached = false;
    }

    public void AddFieldModification(FieldModificationViewModel item)
    {
        item.Snapshot();
        fieldModifications.Add(item);
        cached = false;
    }

    public void AddVariable(VariableViewModel item)
    {
        variables.Add(item);
        cached = false;
    }

    public void AddProcedure(ProcedureViewModel item)
    {
        item.Snapshot();
        procedures.Add(item);
        cached = false;
    }

    public void AddEvent(EventViewModel item)
    {
        item.Snapshot();
        events.Add(item);
        cached = false;
    }

    public void AddEnumValue(EnumValueViewModel item)
    {
        item.Snapshot();
        enumValues.Add(item);
        cached = false;
    }

    public void AddDotNetAssembly(DotNetAssemblyViewModel item)
    {
        item.Snapshot();
        dotNetAssemblies.Add(item);
        cached = false;
    }

    public void AddPageControlArea(PageControlAreaViewModel item)
    {
        pageControlAreas.Add(item);
        cached = false;
    }

    public void AddPageActionArea(PageActionAreaViewModel item)
    {
        pageActionAreas.Add(item);
        cached = false;
    }

    public void AddControlChange(ControlChangeViewModel item)
    {
        controlChanges.Add(item);
        cached = false;
    }

    public void AddActionChange(ActionChangeViewModel item)
    {
        actionChanges.Add(item);
        cached = false;
    }

    public void AddPageView(PageViewViewModel item)
    {
        pageViews.Add(item);
        cached = false;
    }

    public void AddPageViewChange(ViewChangeViewModel item)
    {
        pageViewChanges.Add(item);
        cached = false;
    }

    /// <summary>
    /// Overwrites any earlier request page and clears cached so the next Snapshot updates.
    /// </summary>
    public void SetRequestPage(RequestPageViewModel item)
    {
        requestPage = FSharpOption<RequestPageViewModel>.Some(item);
        cached = false;
    }

    public void SetRequestPageExtension(ReportExtensionRequestPageViewModel item)
    {
        requestPageExtension = FSharpOption<ReportExtensionRequestPageViewModel>.Some(item);
        cached = false;
    }

    public void AddDataSetItem(ReportDataItemViewModel item)
    {
        reportDataItems.Add(item);
        cached = false;
    }

    public void AddReportLayout(ReportLayoutViewModel item)
    {
        reportLayouts.Add(item);
        cached = false;
    }

    public void AddReportLabel(ReportLabelViewModel item)
    {
        reportLabels.Add(item);
        cached = false;
    }

    public void AddReportChange(ReportDataItemChangeViewModel item)
    {
        reportDataItemChanges.Add(item);
        cached = false;
    }

    public void AddQueryDataItem(QueryDataItemViewModel item)
    {
        queryDataItems.Add(item);
        cached = false;
    }

    public void AddTextConst(TextConstViewModel item)
    {
        textConstants.Add(item);
        cached = false;
    }

    public void AddXmlPortNode(XmlPortNodeViewModel item)
    {
        xmlPortNodes.Add(item);
        cached = false;
    }

    public void AddDatabaseTriggerEvent(DatabaseTriggerEventViewModel item)
    {
        databaseTriggerEvents.Add(item);
        cached = false;
    }

    public void AddPageTriggerEvent(PageTriggerEventViewModel item)
    {
        pageTriggerEvents.Add(item);
        cached = false;
    }

    /// <summary>
    /// Goes straight into the list's Items without clearing cached and without changing any
    /// per-kind count. AddObjectDependencies does its own counting before it calls this method.
    /// </summary>
    public void AddObjectUsage(ObjectUsageViewModel item)
    {
        objectUsages.Items.Add(item);
    }

    public void AddObjectUsing(ObjectUsageViewModel item)
    {
        objectUsings.Items.Add(item);
    }

    /// <summary>
    /// Fills the dependency view from the workspace's object graph: one row per object the shown
    /// object uses and one per object that uses it, each with its dependency types merged (with the
    /// any-return-type and any-event-subscription kinds that its Includes flags read) and counted
    /// per kind for the list's columns. An object the symbol index does not know has neither.
    /// </summary>
    internal void AddObjectDependencies()
    {
        var index = context.SymbolIndex;
        var objectRef = context.SelectionObjectRef;
        // When the index does not give a symbol for the selected object, the method returns with
        // both lists and their counts unchanged.
        var symbol = index.TryExactlyOneObjectSymbol(objectRef);
        if (symbol.IsNone)
            return;
        var graph = index.ObjectGraph;
        // Edges are grouped by target using the node comparer, so several edges to the same node
        // become one row. For example, three edges to one table give a single group of three
        // edges.
        foreach (var target in System.Linq.Enumerable.GroupBy(graph.Usings(symbol.Value), u => u.Target, Vallavan.Index.ObjectGraphNodeEqualityComparer.Instance))
        {
            // Folds the group's edge types into one flag set, starting from empty, then adds the
            // catch-all kinds before generalizing. A row's UsageTypes can therefore hold more
            // kinds than its edges carried.
            var usage = new Vallavan.Index.ObjectGraphUsingAggregate(target.Key, Vallavan.Index.ObjectDependencyUtils.ObjectDependencyTypesWithCatchAll(
                System.Linq.Enumerable.Aggregate(target, Flags64<Vallavan.Index.ObjectDependencyType>.Empty, (flags, u) => flags.Add(u.Type)))).Generalized;
            // Counts are per row and per kind. For example, two target rows that both include the
            // same kind raise that kind's count by 2.
            foreach (var kind in usage.UsageTypes.Items) objectUsings.incrementCountOf(kind);
            // Looks up the target node's view model through the context, so the row can link to
            // it.
            AddObjectUsing(new ObjectUsingViewModel(context, objectRef, context.FindViewModel(Container.GraphNodeReference(index, usage.Reference)), usage));
        }
        // Usages are found from the object wrapped as a symbolic node and grouped by Source with
        // default equality. The first loop grouped by target with the node comparer instead.
        foreach (var source in System.Linq.Enumerable.GroupBy(graph.Usages(Vallavan.Index.ObjectGraphNode.NewSymbolic(symbol.Value)), u => u.Source))
        {
            var usage = new Vallavan.Index.ObjectGraphUsageAggregate(source.Key, Vallavan.Index.ObjectDependencyUtils.ObjectDependencyTypesWithCatchAll(
                System.Linq.Enumerable.Aggregate(source, Flags64<Vallavan.Index.ObjectDependencyType>.Empty, (flags, u) => flags.Add(u.Type)))).Generalized;
            // Same counting as the first loop, but into objectUsages, which feeds the used-by
            // column totals.
            foreach (var kind in usage.UsageTypes.Items) objectUsages.incrementCountOf(kind);
            AddObjectUsage(new ObjectUsedByViewModel(context, objectRef, context.FindViewModel(Container.GraphNodeReference(index, usage.Reference)), usage));
        }
    }

    public ICommand OpenDependencyWindowCommand
    {
        get
        {
            // A new command is built on every get, and it can run only when there is a workspace to route it to.
            var canExecute = FuncConvert.FromFunc<object, bool>(parameter => this.Context.appWorkspace != null);
            // Running the command calls OpenDependencyWindow on this view model. The parameter is
            // ignored, as it is in canExecute.
            var execute = FuncConvert.FromAction<object>(parameter => this.OpenDependencyWindow());
            return new FuncCommand(canExecute, execute);
        }
    }

    public ICommand ShowLinkRegistrationErrorsCommand
    {
        get
        {
            // Also requires at least one link registration error, so the command is disabled when
            // the workspace has none.
            var canExecute = FuncConvert.FromFunc<object, bool>(parameter => this.Context.appWorkspace != null && this.Context.appWorkspace.HasLinkRegistrationErrors);
            // The parameter is ignored. Running the command calls ShowLinkRegistrationErrors on
            // this view model.
            var execute = FuncConvert.FromAction<object>(parameter => this.ShowLinkRegistrationErrors());
            return new FuncCommand(canExecute, execute);
        }
    }

    /// <summary>
    /// Returns the same fixed text for every instance, whatever object it holds.
    /// </summary>
    public override string ToString()
    {
        return "ObjectViewModel";
    }

    /// <summary>
    /// Explicit interface implementation, so it can be called only through IDisposable. It disposes
    /// both usage lists and the outline explorer in one call.
    /// </summary>
    void IDisposable.Dispose()
    {
        Disposable.DisposeAll(new IDisposable[] { objectUsages, objectUsings, outlineExplorer });
    }
}
