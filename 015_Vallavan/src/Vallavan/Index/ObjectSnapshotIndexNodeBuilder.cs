/*
 * Accumulates everything indexed for one object, tied to a module id fixed at construction:
 * identity (name reference, optional numeric id, name, file path), parse-failure status, and
 * per-kind collections of table, page, report, query, xmlport and code members. The collections
 * are internal fields that indexing code elsewhere in the assembly fills directly, while the
 * public surface exposes only identity and parse status. Report data items go through
 * indexReportDataItem, which records the item, marks its parent as the object and then passes both
 * builder and item on to data-item registration.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Syntax;

namespace Vallavan.Index;

using moduleID = Guid;

public sealed class ObjectSnapshotIndexNodeBuilder<c>
{
    /// <summary>
    /// Read through ModuleId; inside this class the constructor is its only writer.
    /// </summary>
    internal moduleID moduleId;

    internal ObjectReference nameRef = default;
    /// <summary>
    /// A value option rather than a plain int, so None (no id set) stays distinct from Some 0.
    /// </summary>
    internal FSharpValueOption<int> id = FSharpValueOption<int>.None;
    internal string name = "";
    internal FilePath path = default;
    internal bool parseError = false;
    /// <summary>
    /// ParseError and this exception are separate fields; setting one does not touch the other, so
    /// callers have to keep the two consistent.
    /// </summary>
    internal Exception parseException = null;

    /// A map of table properties
    internal Dictionary<string, PropertyIndexNode<c>> propertyMap = new Dictionary<string, PropertyIndexNode<c>>();
    // table triggers
    internal List<TriggerIndexNode<c>> triggerList = new List<TriggerIndexNode<c>>();
    // table fields
    internal List<FieldIndexNode<c>> fieldList = new List<FieldIndexNode<c>>();
    internal List<FieldModificationIndexNode<c>> fieldModificationList = new List<FieldModificationIndexNode<c>>();
    /// <summary>
    /// Paired with the list above: the list keeps insertion order, while this map gives lookup by
    /// string key with the default case-sensitive ordinal comparer. This class fills neither, so
    /// the code that adds entries has to keep both in step.
    /// </summary>
    internal Dictionary<string, FieldModificationIndexNode<c>> fieldModificationMap = new Dictionary<string, FieldModificationIndexNode<c>>();
    // table keys
    internal List<FieldGroupIndexNode<c>> fieldGroups = new List<FieldGroupIndexNode<c>>();
    internal List<FieldGroupModificationIndexNode<c>> fieldGroupModificationList = new List<FieldGroupModificationIndexNode<c>>();
    internal Dictionary<string, FieldGroupModificationIndexNode<c>> fieldGroupModificationMap = new Dictionary<string, FieldGroupModificationIndexNode<c>>();
    internal List<KeyIndexNode<c>> keyList = new List<KeyIndexNode<c>>();
    /// <summary>
    /// FSharpOption None is null at runtime, so test it with the option API rather than by
    /// dereferencing it.
    /// </summary>
    internal FSharpOption<KeyIndexNode<c>> primaryKey = FSharpOption<KeyIndexNode<c>>.None;

    // variables
    internal List<VariableIndexNode<c>> variableList = new List<VariableIndexNode<c>>();

    // code units
    internal List<ProcedureIndexNode<c>> procedureList = new List<ProcedureIndexNode<c>>();
    internal List<EventIndexNode<c>> eventList = new List<EventIndexNode<c>>();

    // enums
    internal List<EnumValueIndexNode<c>> enumValueList = new List<EnumValueIndexNode<c>>();

    // dotNetAssemblies
    internal List<DotNetAssemblyIndexNode<c>> dotNetAssemblyList = new List<DotNetAssemblyIndexNode<c>>();

    // page page controls
    internal List<PageControlAreaIndexNode<c>> pageControlAreaList = new List<PageControlAreaIndexNode<c>>();
    internal Dictionary<string, PageControlIndexNode<c>> pageControlsByName = new Dictionary<string, PageControlIndexNode<c>>();

    // page page actions
    internal List<PageActionAreaIndexNode<c>> pageActionAreaList = new List<PageActionAreaIndexNode<c>>();
    internal Dictionary<string, PageActionIndexNode<c>> pageActionsByName = new Dictionary<string, PageActionIndexNode<c>>();

    // page page view
    internal List<PageViewIndexNode<c>> pageViews = new List<PageViewIndexNode<c>>();
    internal Dictionary<string, PageViewIndexNode<c>> pageViewsByName = new Dictionary<string, PageViewIndexNode<c>>();

    // page page view change
    internal List<PageViewChangeIndexNode<c>> pageViewChanges = new List<PageViewChangeIndexNode<c>>();

    // page page control change
    internal List<PageControlChangeIndexNode<c>> controlChanges = new List<PageControlChangeIndexNode<c>>();

    // page page action change
    internal List<PageActionChangeIndexNode<c>> actionChanges = new List<PageActionChangeIndexNode<c>>();

    // report data items
    internal List<ReportDataItemIndexNode<c>> reportDataItemList = new List<ReportDataItemIndexNode<c>>();
    internal Dictionary<string, ReportDataItemIndexNode<c>> reportDataItemsByName = new Dictionary<string, ReportDataItemIndexNode<c>>();

    // report layouts
    internal List<ReportLayoutIndexNode<c>> reportLayouts = new List<ReportLayoutIndexNode<c>>();
    internal List<ReportLabelIndexNode<c>> reportLabels = new List<ReportLabelIndexNode<c>>();
    internal List<ReportChangeIndexNode<c>> reportChanges = new List<ReportChangeIndexNode<c>>();

    // query data items
    internal List<QueryDataItemIndexNode<c>> queryDataItemList = new List<QueryDataItemIndexNode<c>>();

    // xmlports
    internal List<IAbstractXmlPortIndexNode<c>> xmlPortNodeList = new List<IAbstractXmlPortIndexNode<c>>();

    // request page
    internal FSharpOption<RequestPageIndexNode<c>> requestPage = FSharpOption<RequestPageIndexNode<c>>.None;
    /// <summary>
    /// Kept apart from requestPage, so a plain request page and a report extension's request page
    /// live in separate options, and either may remain None.
    /// </summary>
    internal FSharpOption<ReportExtensionRequestPageIndexNode<c>> requestPageExtension = FSharpOption<ReportExtensionRequestPageIndexNode<c>>.None;

    /// <summary>
    /// Internal, so builders are created only inside this assembly; every collection starts empty.
    /// </summary>
    internal ObjectSnapshotIndexNodeBuilder(moduleID moduleId)
    {
        this.moduleId = moduleId;
    }

    public moduleID ModuleId => moduleId;

    /// <summary>
    /// Like the other properties below, a plain get/set over its field with no validation, so
    /// values may be overwritten at any point.
    /// </summary>
    public ObjectReference NameReference
    {
        get => nameRef;
        set => nameRef = value;
    }

    public FSharpValueOption<int> Id
    {
        get => id;
        set => id = value;
    }

    public string Name
    {
        get => name;
        set => name = value;
    }

    public FilePath Path
    {
        get => path;
        set => path = value;
    }

    /// True if the object's source code could not be parsed
    public bool ParseError
    {
        get => parseError;
        set => parseError = value;
    }

    /// When ParseError is true, ParseException is set to the exception thrown by the parser
    public Exception ParseException
    {
        get => parseException;
        set => parseException = value;
    }

    /// <summary>
    /// Appends without a duplicate check, so indexing the same item twice lists it twice. The item
    /// is added and its Parent set to the object level before RegisterDataItems runs, so that call
    /// already finds it in reportDataItemList with its parent marked.
    /// </summary>
    internal void indexReportDataItem(ReportDataItemIndexNode<c> dataItem)
    {
        reportDataItemList.Add(dataItem);
        dataItem.Parent = ReportDataItemParentRef<c>.Object;
        GraphTraversal.DataItemIndexing.RegisterDataItems(this, dataItem);
    }

    /// <summary>
    /// Appends to variableList with no duplicate check, so repeated calls add repeated entries.
    /// </summary>
    internal void setVariable(VariableIndexNode<c> variable) => variableList.Add(variable);
}
