/*
 * Holds the indexed parts of one named object as forty values that are passed in once through the
 * constructor and read back through getters. Most of them are immutable arrays, frozen
 * dictionaries, F# options, or the FList and FDictionary types from Vallavan.Basis. The lookup
 * methods turn a name into an F# option by querying the keyed collections, with null standing for
 * None. Two members change state after construction: DoViewAdd inserts views into pageViews and
 * IndexReportDataItem may append to reportDataItems. Each of them then hands this object and the
 * new nodes to GraphTraversal.IndexRegistration, and always after its list change.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace Vallavan.Index;
#nullable enable
/// <summary>
/// Marked as an F# record with NoEquality and NoComparison, so F# code cannot apply structural = or
/// compare to it, and .NET equality falls back to reference identity. Every value arrives through
/// the constructor. The backing fields are internal and not readonly, so code in the same assembly
/// can reassign them, and the page view and report data item lists are also changed in place by the
/// methods at the end of the type.
/// </summary>
[global::Microsoft.FSharp.Core.NoComparison]
[global::Microsoft.FSharp.Core.NoEquality]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ObjectSnapshotIndexNode<c> 
{
    /// <summary>
    /// The number in each CompilationMapping Field attribute gives the property's position in the
    /// record, from 0 here up to 39, matching the constructor's parameter order. F# reflection
    /// reads fields in that order, so a new or reordered property must keep these numbers and the
    /// parameters in step.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::System.Guid ModuleId
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.moduleId;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Vallavan.FileSystem.FilePath Path
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.path;
        }
    }

    /// <summary>
    /// NameRef and Name are stored side by side and the constructor never compares them, so a
    /// builder must supply values that agree.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public Vallavan.Syntax.ObjectReference NameRef
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.nameRef;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string Name
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.name;
        }
    }

    /// <summary>
    /// A struct option: ValueNone when no numeric id was supplied. Unlike the FSharpOption
    /// properties in this type, reading it never yields a null reference.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<int> Id
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.id;
        }
    }

    /// <summary>
    /// Some exception when parsing failed, otherwise None, which F# stores as null. The collections
    /// are whatever the builder passed in either way, because the constructor checks nothing, so
    /// consumers should look here before trusting empty collections.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public global::Microsoft.FSharp.Core.FSharpOption<global::System.Exception> ParseError
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.parseError;
        }
    }

    /// <summary>
    /// Properties keeps the nodes in order and PropertyMap gives keyed access. Nothing in this type
    /// ties the two together, so a builder that adds a node to one must add it to the other.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public global::System.Collections.Immutable.ImmutableArray<PropertyIndexNode<c>> Properties
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.properties;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public global::System.Collections.Frozen.FrozenDictionary<string, PropertyIndexNode<c>> PropertyMap
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.propertyMap;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public global::System.Collections.Immutable.ImmutableArray<TriggerIndexNode<c>> Triggers
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.triggers;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public global::System.Collections.Immutable.ImmutableArray<FieldIndexNode<c>> Fields
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fields;
        }
    }

    /// <summary>
    /// Ordered field modification nodes. HasFieldModification and TryGetFieldModification never
    /// read this array.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public global::System.Collections.Immutable.ImmutableArray<FieldModificationIndexNode<c>> FieldModifications
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fieldModifications;
        }
    }

    /// <summary>
    /// The only collection that HasFieldModification and TryGetFieldModification consult, so a node
    /// listed in FieldModifications but missing here reads as absent.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public global::System.Collections.Frozen.FrozenDictionary<string, FieldModificationIndexNode<c>> FieldModificationMap
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fieldModificationMap;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public global::System.Collections.Immutable.ImmutableArray<FieldGroupIndexNode<c>> FieldGroups
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fieldGroups;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public global::System.Collections.Immutable.ImmutableArray<FieldGroupModificationIndexNode<c>> FieldGroupModifications
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fieldGroupModifications;
        }
    }

    /// <summary>
    /// Backs TryGetFieldGroupModification. As with the field modification pair, it is kept apart
    /// from the ordered FieldGroupModifications array.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    public global::System.Collections.Frozen.FrozenDictionary<string, FieldGroupModificationIndexNode<c>> FieldGroupModificationMap
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.fieldGroupModificationMap;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
    public global::System.Collections.Immutable.ImmutableArray<KeyIndexNode<c>> Keys
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.keys;
        }
    }

    /// <summary>
    /// TryGetPrimaryKey returns this same option unchanged, so the two members are interchangeable.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
    public global::Microsoft.FSharp.Core.FSharpOption<KeyIndexNode<c>> PrimaryKey
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.primaryKey;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
    public global::System.Collections.Immutable.ImmutableArray<VariableIndexNode<c>> Variables
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.variables;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
    public global::System.Collections.Immutable.ImmutableArray<ProcedureIndexNode<c>> Procedures
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.procedures;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
    public global::System.Collections.Immutable.ImmutableArray<EventIndexNode<c>> Events
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.events;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
    public global::System.Collections.Immutable.ImmutableArray<EnumValueIndexNode<c>> EnumValues
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.enumValues;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
    public global::System.Collections.Immutable.ImmutableArray<DotNetAssemblyIndexNode<c>> DotNetAssemblies
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.dotNetAssemblies;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 22)]
    public global::System.Collections.Immutable.ImmutableArray<PageActionChangeIndexNode<c>> ActionChanges
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.actionChanges;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 23)]
    public global::System.Collections.Immutable.ImmutableArray<PageViewChangeIndexNode<c>> PageViewChanges
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageViewChanges;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 24)]
    public global::System.Collections.Immutable.ImmutableArray<PageControlChangeIndexNode<c>> ControlChanges
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.controlChanges;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 25)]
    public global::System.Collections.Immutable.ImmutableArray<ReportLayoutIndexNode<c>> ReportLayouts
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.reportLayouts;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 26)]
    public global::System.Collections.Immutable.ImmutableArray<ReportLabelIndexNode<c>> ReportLabels
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.reportLabels;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 27)]
    public global::System.Collections.Immutable.ImmutableArray<ReportChangeIndexNode<c>> ReportChanges
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.reportChanges;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 28)]
    public global::System.Collections.Immutable.ImmutableArray<QueryDataItemIndexNode<c>> QueryDataItems
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.queryDataItems;
        }
    }

    /// <summary>
    /// Typed by an interface, so the array can hold any node type that implements
    /// IAbstractXmlPortIndexNode.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 29)]
    public global::System.Collections.Immutable.ImmutableArray<IAbstractXmlPortIndexNode<c>> XmlPortNodes
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.xmlPortNodes;
        }
    }

    /// <summary>
    /// RequestPage and RequestPageExtension are separate options, and the constructor does not stop
    /// both from being Some at once.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 30)]
    public global::Microsoft.FSharp.Core.FSharpOption<RequestPageIndexNode<c>> RequestPage
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.requestPage;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 31)]
    public global::Microsoft.FSharp.Core.FSharpOption<ReportExtensionRequestPageIndexNode<c>> RequestPageExtension
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.requestPageExtension;
        }
    }

    /// <summary>
    /// Read through TryGetPageControl, which returns whatever option FDictionary.Get yields for a
    /// name.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 32)]
    public Vallavan.Basis.FDictionary<string, PageControlIndexNode<c>> PageControlsByName
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageControlsByName;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 33)]
    public Vallavan.Basis.FList<PageControlAreaIndexNode<c>> PageControlAreas
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageControlAreas;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 34)]
    public Vallavan.Basis.FList<PageActionAreaIndexNode<c>> PageActionAreas
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageActionAreas;
        }
    }

    /// <summary>
    /// Read through TryGetPageAction. PageActionAreas holds the area nodes separately.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 35)]
    public Vallavan.Basis.FDictionary<string, PageActionIndexNode<c>> PageActionsByName
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageActionsByName;
        }
    }

    /// <summary>
    /// Ordered view list that DoViewAdd edits in place through its Unsafe member, so after
    /// construction its order reflects every add applied since.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 36)]
    public Vallavan.Basis.FList<PageViewIndexNode<c>> PageViews
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageViews;
        }
    }

    /// <summary>
    /// Read through TryGetPageView. DoViewAdd never writes to it directly and only passes the
    /// object to RegisterPageViews after inserting into pageViews.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 37)]
    public Vallavan.Basis.FDictionary<string, PageViewIndexNode<c>> PageViewsByName
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.pageViewsByName;
        }
    }

    /// <summary>
    /// Ordered list that IndexReportDataItem appends to unless the caller says the item is already
    /// present.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 38)]
    public Vallavan.Basis.FList<ReportDataItemIndexNode<c>> ReportDataItems
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.reportDataItems;
        }
    }

    /// <summary>
    /// Read through TryGetReportDataItem. IndexReportDataItem does not write to it directly and
    /// only calls RegisterReportDataItems.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 39)]
    public Vallavan.Basis.FDictionary<string, ReportDataItemIndexNode<c>> ReportDataItemsByName
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.reportDataItemsByName;
        }
    }


    /// <summary>
    /// Stores each argument in its field in parameter order, with no null checks and no consistency
    /// checks between the paired list and map arguments. DynamicDependency tells the .NET trimmer
    /// to keep every public and non-public field and property of this generic type, so
    /// reflection-based readers such as the %+A printer used by ToString still find them in trimmed
    /// builds.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectSnapshotIndexNode<>))]
    public ObjectSnapshotIndexNode(global::System.Guid moduleId, Vallavan.FileSystem.FilePath path, Vallavan.Syntax.ObjectReference nameRef, string name, global::Microsoft.FSharp.Core.FSharpValueOption<int> id, global::Microsoft.FSharp.Core.FSharpOption<global::System.Exception> parseError, global::System.Collections.Immutable.ImmutableArray<PropertyIndexNode<c>> properties, global::System.Collections.Frozen.FrozenDictionary<string, PropertyIndexNode<c>> propertyMap, global::System.Collections.Immutable.ImmutableArray<TriggerIndexNode<c>> triggers, global::System.Collections.Immutable.ImmutableArray<FieldIndexNode<c>> fields, global::System.Collections.Immutable.ImmutableArray<FieldModificationIndexNode<c>> fieldModifications, global::System.Collections.Frozen.FrozenDictionary<string, FieldModificationIndexNode<c>> fieldModificationMap, global::System.Collections.Immutable.ImmutableArray<FieldGroupIndexNode<c>> fieldGroups, global::System.Collections.Immutable.ImmutableArray<FieldGroupModificationIndexNode<c>> fieldGroupModifications, global::System.Collections.Frozen.FrozenDictionary<string, FieldGroupModificationIndexNode<c>> fieldGroupModificationMap, global::System.Collections.Immutable.ImmutableArray<KeyIndexNode<c>> keys, global::Microsoft.FSharp.Core.FSharpOption<KeyIndexNode<c>> primaryKey, global::System.Collections.Immutable.ImmutableArray<VariableIndexNode<c>> variables, global::System.Collections.Immutable.ImmutableArray<ProcedureIndexNode<c>> procedures, global::System.Collections.Immutable.ImmutableArray<EventIndexNode<c>> events, global::System.Collections.Immutable.ImmutableArray<EnumValueIndexNode<c>> enumValues, global::System.Collections.Immutable.ImmutableArray<DotNetAssemblyIndexNode<c>> dotNetAssemblies, global::System.Collections.Immutable.ImmutableArray<PageActionChangeIndexNode<c>> actionChanges, global::System.Collections.Immutable.ImmutableArray<PageViewChangeIndexNode<c>> pageViewChanges, global::System.Collections.Immutable.ImmutableArray<PageControlChangeIndexNode<c>> controlChanges, global::System.Collections.Immutable.ImmutableArray<ReportLayoutIndexNode<c>> reportLayouts, global::System.Collections.Immutable.ImmutableArray<ReportLabelIndexNode<c>> reportLabels, global::System.Collections.Immutable.ImmutableArray<ReportChangeIndexNode<c>> reportChanges, global::System.Collections.Immutable.ImmutableArray<QueryDataItemIndexNode<c>> queryDataItems, global::System.Collections.Immutable.ImmutableArray<IAbstractXmlPortIndexNode<c>> xmlPortNodes, global::Microsoft.FSharp.Core.FSharpOption<RequestPageIndexNode<c>> requestPage, global::Microsoft.FSharp.Core.FSharpOption<ReportExtensionRequestPageIndexNode<c>> requestPageExtension, Vallavan.Basis.FDictionary<string, PageControlIndexNode<c>> pageControlsByName, Vallavan.Basis.FList<PageControlAreaIndexNode<c>> pageControlAreas, Vallavan.Basis.FList<PageActionAreaIndexNode<c>> pageActionAreas, Vallavan.Basis.FDictionary<string, PageActionIndexNode<c>> pageActionsByName, Vallavan.Basis.FList<PageViewIndexNode<c>> pageViews, Vallavan.Basis.FDictionary<string, PageViewIndexNode<c>> pageViewsByName, Vallavan.Basis.FList<ReportDataItemIndexNode<c>> reportDataItems, Vallavan.Basis.FDictionary<string, ReportDataItemIndexNode<c>> reportDataItemsByName)
    {
        this.moduleId = moduleId;
        this.path = path;
        this.nameRef = nameRef;
        this.name = name;
        this.id = id;
        this.parseError = parseError;
        this.properties = properties;
        this.propertyMap = propertyMap;
        this.triggers = triggers;
        this.fields = fields;
        this.fieldModifications = fieldModifications;
        this.fieldModificationMap = fieldModificationMap;
        this.fieldGroups = fieldGroups;
        this.fieldGroupModifications = fieldGroupModifications;
        this.fieldGroupModificationMap = fieldGroupModificationMap;
        this.keys = keys;
        this.primaryKey = primaryKey;
        this.variables = variables;
        this.procedures = procedures;
        this.events = events;
        this.enumValues = enumValues;
        this.dotNetAssemblies = dotNetAssemblies;
        this.actionChanges = actionChanges;
        this.pageViewChanges = pageViewChanges;
        this.controlChanges = controlChanges;
        this.reportLayouts = reportLayouts;
        this.reportLabels = reportLabels;
        this.reportChanges = reportChanges;
        this.queryDataItems = queryDataItems;
        this.xmlPortNodes = xmlPortNodes;
        this.requestPage = requestPage;
        this.requestPageExtension = requestPageExtension;
        this.pageControlsByName = pageControlsByName;
        this.pageControlAreas = pageControlAreas;
        this.pageActionAreas = pageActionAreas;
        this.pageActionsByName = pageActionsByName;
        this.pageViews = pageViews;
        this.pageViewsByName = pageViewsByName;
        this.reportDataItems = reportDataItems;
        this.reportDataItemsByName = reportDataItemsByName;
    }

    /// <summary>
    /// The backing fields are internal and writable, and the debugger hides them because each has a
    /// public getter of the same name that shows the same value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Guid moduleId;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.FileSystem.FilePath path;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Syntax.ObjectReference nameRef;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string name;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpValueOption<int> id;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<global::System.Exception> parseError;
    /// <summary>
    /// Properties through reportChanges are immutable arrays and frozen dictionaries, and no member
    /// of this type changes their contents after construction.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<PropertyIndexNode<c>> properties;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Frozen.FrozenDictionary<string, PropertyIndexNode<c>> propertyMap;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<TriggerIndexNode<c>> triggers;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<FieldIndexNode<c>> fields;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<FieldModificationIndexNode<c>> fieldModifications;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Frozen.FrozenDictionary<string, FieldModificationIndexNode<c>> fieldModificationMap;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<FieldGroupIndexNode<c>> fieldGroups;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<FieldGroupModificationIndexNode<c>> fieldGroupModifications;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Frozen.FrozenDictionary<string, FieldGroupModificationIndexNode<c>> fieldGroupModificationMap;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<KeyIndexNode<c>> keys;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<KeyIndexNode<c>> primaryKey;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<VariableIndexNode<c>> variables;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<ProcedureIndexNode<c>> procedures;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<EventIndexNode<c>> events;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<EnumValueIndexNode<c>> enumValues;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<DotNetAssemblyIndexNode<c>> dotNetAssemblies;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<PageActionChangeIndexNode<c>> actionChanges;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<PageViewChangeIndexNode<c>> pageViewChanges;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<PageControlChangeIndexNode<c>> controlChanges;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<ReportLayoutIndexNode<c>> reportLayouts;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<ReportLabelIndexNode<c>> reportLabels;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<ReportChangeIndexNode<c>> reportChanges;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<QueryDataItemIndexNode<c>> queryDataItems;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<IAbstractXmlPortIndexNode<c>> xmlPortNodes;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<RequestPageIndexNode<c>> requestPage;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<ReportExtensionRequestPageIndexNode<c>> requestPageExtension;
    /// <summary>
    /// From here on the fields use the Vallavan.Basis wrappers. pageViews and reportDataItems among
    /// them are the ones the methods below change in place.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FDictionary<string, PageControlIndexNode<c>> pageControlsByName;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FList<PageControlAreaIndexNode<c>> pageControlAreas;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FList<PageActionAreaIndexNode<c>> pageActionAreas;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FDictionary<string, PageActionIndexNode<c>> pageActionsByName;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FList<PageViewIndexNode<c>> pageViews;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FDictionary<string, PageViewIndexNode<c>> pageViewsByName;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FList<ReportDataItemIndexNode<c>> reportDataItems;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Basis.FDictionary<string, ReportDataItemIndexNode<c>> reportDataItemsByName;
    /// <summary>
    /// Formats the whole record with F#'s %+A structural printer, which walks every field and
    /// nested collection. The text therefore grows with the size of the object and can be very
    /// long.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ObjectSnapshotIndexNode<c>, string>>(
            new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ObjectSnapshotIndexNode<c>, string>, global::Microsoft.FSharp.Core.Unit, string, string, ObjectSnapshotIndexNode<c>>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Answers from fieldModificationMap alone, using that dictionary's own key comparer.
    /// </summary>
    public bool HasFieldModification(string name)
    {
        return this.fieldModificationMap.ContainsKey(name);
    }
    /// <summary>
    /// Looks the name up through the map's read-only dictionary interface. A hit is wrapped as
    /// Some(node) and a miss returns null, which is how F# represents None for FSharpOption, so F#
    /// callers can pattern-match on the result. Example: if the map holds key "Amount", passing
    /// "Amount" yields Some of that node and a key the map does not hold yields None.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<FieldModificationIndexNode<c>> TryGetFieldModification(
        string name)
    {
        System.Collections.Generic.IReadOnlyDictionary<string, FieldModificationIndexNode<c>> modifications = this.fieldModificationMap;

        if (modifications.TryGetValue(name, out FieldModificationIndexNode<c>? modification))
        {
            return global::Microsoft.FSharp.Core.FSharpOption<FieldModificationIndexNode<c>>.Some(modification);
        }

        // The null-forgiving operator only silences the nullable warning: the value returned is F#
        // None, not an error.
        return null!;
    }
    /// <summary>
    /// Follows TryGetFieldModification step for step, against fieldGroupModificationMap: Some(node)
    /// on a hit and null, meaning None, on a miss.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<FieldGroupModificationIndexNode<c>> TryGetFieldGroupModification(
        string name)
    {
        System.Collections.Generic.IReadOnlyDictionary<string, FieldGroupModificationIndexNode<c>> modifications = this.fieldGroupModificationMap;

        if (modifications.TryGetValue(name, out FieldGroupModificationIndexNode<c>? modification))
        {
            return global::Microsoft.FSharp.Core.FSharpOption<FieldGroupModificationIndexNode<c>>.Some(modification);
        }

        return null!;
    }
    /// <summary>
    /// A property despite its method-like name. It returns primaryKey unchanged, so it is None
    /// exactly when PrimaryKey is None.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<KeyIndexNode<c>> TryGetPrimaryKey => this.primaryKey;

    /// <summary>
    /// Adds no logic of its own and passes through the option that FDictionary.Get returns. The
    /// next three lookups do the same on their own dictionaries.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<PageControlIndexNode<c>> TryGetPageControl(string name)
    {
        return this.pageControlsByName.Get(name);
    }
    public global::Microsoft.FSharp.Core.FSharpOption<PageActionIndexNode<c>> TryGetPageAction(string name)
    {
        return this.pageActionsByName.Get(name);
    }
    public global::Microsoft.FSharp.Core.FSharpOption<PageViewIndexNode<c>> TryGetPageView(string name)
    {
        return this.pageViewsByName.Get(name);
    }
    public global::Microsoft.FSharp.Core.FSharpOption<ReportDataItemIndexNode<c>> TryGetReportDataItem(
        string name)
    {
        return this.reportDataItemsByName.Get(name);
    }
    /// <summary>
    /// Inserts node.controls into pageViews at a place chosen by node.positioning's tag, then
    /// registers the object and node. It returns false, with nothing inserted or registered, only
    /// when a relative placement has no anchor identifier or no existing view matches the anchor.
    /// </summary>
    public bool DoViewAdd(
        AddViewChangeIndexNode<c> node)
    {
        // Tags 0 and 1 place relative to an anchor view, tag 3 appends, and every other tag puts
        // the new views at the front.
        switch (node.positioning.Tag)
        {
        case 0:
        case 1:
        {
            // A relative placement needs an anchor. None, stored as null, leaves nothing to place
            // against, so the method returns before touching the list.
            Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> identifierOpt = node.identifierOpt;

            if (identifierOpt is null)
            {
                return false;
            }

            Vallavan.Syntax.Identifier value = identifierOpt.Value;
            // Finds the first view that PageViewIdentifierMatcher accepts for the anchor
            // identifier. FindIndex returns -1 when no view is accepted, and -1 is tested for on
            // the next line.
            int relative = this.pageViews.Unsafe.FindIndex(new global::System.Predicate<PageViewIndexNode<c>>(new global::GraphTraversal.IndexRegistration.PageViewIdentifierMatcher<c>(value).Invoke));

            if (relative == -1)
            {
                return false;
            }

            // Before inserts at the anchor's own index, pushing the anchor back, and the other
            // relative tag inserts just after it. Example: with the anchor at index 2 and two new
            // views, Before puts them at 2 and 3 and moves the anchor to 4; otherwise they land at
            // 3 and 4 and the anchor stays at 2.
            if (node.positioning.Equals(Vallavan.Syntax.Positioning.Before))
            {
                this.pageViews.Unsafe.InsertRange(relative, node.controls);
            }
            else
            {
                this.pageViews.Unsafe.InsertRange(relative + 1, node.controls);
            }

            // Registration comes after the insert, so the name lookup and the list both hold the
            // new views when this returns.
            global::GraphTraversal.IndexRegistration.RegisterPageViews<c>(this, node);
            return true;
        }
        // Appends after every existing view. No anchor is needed, so this branch always returns
        // true, including when pageViews starts empty.
        case 3:
        {
            this.pageViews.Unsafe.AddRange(node.controls);
            global::GraphTraversal.IndexRegistration.RegisterPageViews<c>(this, node);
            return true;
        }
        // Catches every remaining tag, including 2, and inserts at index 0 so the new views come
        // before all existing ones. This branch also needs no anchor and always returns true.
        default:
        {
            this.pageViews.Unsafe.InsertRange(0, node.controls);
            global::GraphTraversal.IndexRegistration.RegisterPageViews<c>(this, node);
            return true;
        }
        }
    }

    public bool DoViewMove(
        MoveViewChangeIndexNode<c> node)
    {
        return false;
    }

    /// <summary>
    /// Attaches a report data item to this object and registers it. alreadyAdded is optional and
    /// only Some(true) skips the append, so omitting it (None) or passing Some(false) appends.
    /// Parent is set and registration runs in every case. The list is not searched first, so two
    /// calls for the same item without Some(true) leave it in reportDataItems twice.
    /// </summary>
    public void IndexReportDataItem(
        ReportDataItemIndexNode<c> dataItem, [global::Microsoft.FSharp.Core.OptionalArgumentAttribute] Microsoft.FSharp.Core.FSharpOption<bool> alreadyAdded)
    {
        // Compared with F# structural equality rather than by reference, so any option holding
        // true matches, while None and Some(false) both differ and lead to the append.
        Microsoft.FSharp.Core.FSharpOption<bool> added = Microsoft.FSharp.Core.FSharpOption<bool>.Some(true);

        if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(alreadyAdded, added))
        {
            this.reportDataItems.Unsafe.Add(dataItem);
        }

        // Parent is set before registration, so anything RegisterReportDataItems reads from the
        // item already shows it as belonging to this object.
        dataItem.Parent = ReportDataItemParentRef<c>.Object;
        global::GraphTraversal.IndexRegistration.RegisterReportDataItems<c>(this, dataItem);
    }


}
