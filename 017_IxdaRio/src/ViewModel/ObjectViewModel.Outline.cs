/*
 * Builds an object node for the outline tree with one empty list per member kind, and writes those
 * lists out in a fixed order, either to an OutlineWriter or as the node's own children. The
 * constructor also sets up one text search and hands it to both usage lists. Outline and Update
 * walk the lists in the same order and end with the request page and its extension when present.
 * Update clears the children first and marks the node cached at the end.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

public sealed partial class ObjectViewModel
{
    /// <summary>
    /// An object node with empty member lists; the projection adds the members. The usage lists
    /// share one text search.
    /// </summary>
    public ObjectViewModel(ProjectionContextViewModel context, ObjectReferenceViewModel reference)
    {
        this.context = context;
        this.reference = reference;
        // One list per member kind. The order in which Outline and Update walk them is set in
        // those methods, not here, so a new kind needs a line in both.
        implementsInterfaces = new List<ImplementsInterfaceViewModel>();
        interfaceImplementations = new List<InterfaceImplementationViewModel>();
        objectExtensions = new List<ExtensionViewModel>();
        objectCustomizations = new List<CustomizationViewModel>();
        properties = new List<PropertyViewModel>();
        textConstants = new List<TextConstViewModel>();
        variables = new List<VariableViewModel>();
        fieldGroups = new List<FieldGroupViewModel>();
        fieldGroupModifications = new List<FieldGroupModificationViewModel>();
        keys = new List<KeyViewModel>();
        triggers = new List<ObjectTriggerViewModel>();
        databaseTriggerEvents = new List<DatabaseTriggerEventViewModel>();
        pageTriggerEvents = new List<PageTriggerEventViewModel>();
        fields = new List<FieldViewModel>();
        fieldModifications = new List<FieldModificationViewModel>();
        procedures = new List<ProcedureViewModel>();
        events = new List<EventViewModel>();
        enumValues = new List<EnumValueViewModel>();
        dotNetAssemblies = new List<DotNetAssemblyViewModel>();
        pageControlAreas = new List<PageControlAreaViewModel>();
        actionChanges = new List<ActionChangeViewModel>();
        pageActionAreas = new List<PageActionAreaViewModel>();
        controlChanges = new List<ControlChangeViewModel>();
        pageViews = new List<PageViewViewModel>();
        pageViewChanges = new List<ViewChangeViewModel>();
        reportDataItems = new List<ReportDataItemViewModel>();
        reportLayouts = new List<ReportLayoutViewModel>();
        reportLabels = new List<ReportLabelViewModel>();
        reportDataItemChanges = new List<ReportDataItemChangeViewModel>();
        queryDataItems = new List<QueryDataItemViewModel>();
        xmlPortNodes = new List<XmlPortNodeViewModel>();
        shortcuts = new List<DeclarationGroupShortcutViewModel>();
        tops = new List<TopViewModel>();
        // The filter generator turns the typed text into a predicate. An ObjectReferenceViewModel
        // is matched on its Name, any other item on its ToString text, and a null item on an empty
        // string. The match is a case-insensitive substring test, so typing "cust" keeps an item
        // named "Customer".
        dependencyTextSearch = new TextSearchViewModel
        {
            logger = context.Logger,
            filterGenerator = FuncConvert.FromFunc<string, FSharpFunc<object, bool>>(text =>
                FuncConvert.FromFunc<object, bool>(item =>
                    (item is ObjectReferenceViewModel r ? r.Name : item?.ToString() ?? "")
                        .Contains(text, System.StringComparison.OrdinalIgnoreCase))),
            filterUpdated = new Microsoft.FSharp.Control.FSharpEvent<TextSearchViewModel>(),
        };
        // The filter text is set before the usage lists are created, so both receive a search that
        // already has a text.
        dependencyTextSearch.FilterText = "";
        // Both lists get the same search object and the same dependency view settings from
        // context.fge, so a change to either affects the usages list and the usings list together.
        objectUsages = new ObjectUsageListViewModel(dependencyTextSearch, context.fge.DependencyViewSettings);
        objectUsings = new ObjectUsageListViewModel(dependencyTextSearch, context.fge.DependencyViewSettings);
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.None);
        this.context = context;
    }

    /// <summary>
    /// Exposes the context's logger, the same one the text search was given above.
    /// </summary>
    internal Serilog.ILogger Logger => context.Logger;

    /// <summary>
    /// Opens the workspace's dependency window.
    /// </summary>
    internal void OpenDependencyWindow() => context.fgd.OpenDependencyWindow();

    /// <summary>
    /// Like OpenDependencyWindow, this passes straight through to context.fgd.
    /// </summary>
    internal void ShowLinkRegistrationErrors() => context.fgd.ShowLinkRegistrationErrors();

    /// <summary>
    /// The object node holds its members grouped by kind, in the order of the lists: links to
    /// interfaces and extensions first, then properties, declarations, triggers, fields, code and
    /// the page, report, query and XmlPort members. The request page comes last.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
        // Opens this node in the writer. The StopWriteOutline call at the end pairs with it, and
        // every member list is written between the two.
        writer.StartWriteOutline(context, OutlineNodeType, this);
        WriteItemsOutline(writer, implementsInterfaces);
        WriteItemsOutline(writer, interfaceImplementations);
        WriteItemsOutline(writer, objectExtensions);
        WriteItemsOutline(writer, objectCustomizations);
        WriteItemsOutline(writer, properties);
        WriteItemsOutline(writer, textConstants);
        WriteItemsOutline(writer, variables);
        WriteItemsOutline(writer, fieldGroups);
        WriteItemsOutline(writer, fieldGroupModifications);
        WriteItemsOutline(writer, keys);
        WriteItemsOutline(writer, triggers);
        WriteItemsOutline(writer, databaseTriggerEvents);
        WriteItemsOutline(writer, pageTriggerEvents);
        WriteItemsOutline(writer, fields);
        WriteItemsOutline(writer, fieldModifications);
        WriteItemsOutline(writer, procedures);
        WriteItemsOutline(writer, events);
        WriteItemsOutline(writer, enumValues);
        WriteItemsOutline(writer, dotNetAssemblies);
        WriteItemsOutline(writer, pageControlAreas);
        // Control changes follow the control areas and action changes follow the action areas.
        // This differs from the order the constructor creates the lists in, and Update uses the
        // same order as here.
        WriteItemsOutline(writer, controlChanges);
        WriteItemsOutline(writer, pageActionAreas);
        WriteItemsOutline(writer, actionChanges);
        WriteItemsOutline(writer, pageViews);
        WriteItemsOutline(writer, pageViewChanges);
        WriteItemsOutline(writer, reportDataItems);
        // Data item changes come right after the data items, before layouts and labels.
        WriteItemsOutline(writer, reportDataItemChanges);
        WriteItemsOutline(writer, reportLayouts);
        WriteItemsOutline(writer, reportLabels);
        WriteItemsOutline(writer, queryDataItems);
        WriteItemsOutline(writer, xmlPortNodes);
        // An F# option is null when it is None, so the request page and its extension are written
        // only when present, after every list.
        if (requestPage != null)
            requestPage.Value.Outline(writer);
        if (requestPageExtension != null)
            requestPageExtension.Value.Outline(writer);
        writer.StopWriteOutline();
    }

    /// <summary>
    /// Rebuilds the children from the lists in the outline's order, so repeated updates do not
    /// duplicate them.
    /// </summary>
    internal void Update()
    {
        // Only the children are cleared. The member lists keep their items and are read again
        // below.
        ClearChildren();
        // Walks the lists in the same order as Outline, so the children and the written outline
        // list the members alike.
        WriteDeclarations(implementsInterfaces);
        WriteDeclarations(interfaceImplementations);
        WriteDeclarations(objectExtensions);
        WriteDeclarations(objectCustomizations);
        WriteDeclarations(properties);
        WriteDeclarations(textConstants);
        WriteDeclarations(variables);
        WriteDeclarations(fieldGroups);
        WriteDeclarations(fieldGroupModifications);
        WriteDeclarations(keys);
        WriteDeclarations(triggers);
        WriteDeclarations(databaseTriggerEvents);
        WriteDeclarations(pageTriggerEvents);
        WriteDeclarations(fields);
        WriteDeclarations(fieldModifications);
        WriteDeclarations(procedures);
        WriteDeclarations(events);
        WriteDeclarations(enumValues);
        WriteDeclarations(dotNetAssemblies);
        WriteDeclarations(pageControlAreas);
        WriteDeclarations(controlChanges);
        WriteDeclarations(pageActionAreas);
        WriteDeclarations(actionChanges);
        WriteDeclarations(pageViews);
        WriteDeclarations(pageViewChanges);
        WriteDeclarations(reportDataItems);
        WriteDeclarations(reportDataItemChanges);
        WriteDeclarations(reportLayouts);
        WriteDeclarations(reportLabels);
        WriteDeclarations(queryDataItems);
        WriteDeclarations(xmlPortNodes);
        // As in Outline, null means the option is None and nothing is added.
        if (requestPage != null)
            AddChild(requestPage.Value);
        if (requestPageExtension != null)
            AddChild(requestPageExtension.Value);
        // The flag is set only after every child has been added. If a WriteDeclarations call
        // throws, this line is not reached.
        cached = true;
    }
}
