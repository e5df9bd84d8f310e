/*
 * Collects the symbols declared by one object while it is being indexed, in mutable dictionaries,
 * multimaps, lists and settable option members. StartEmpty supplies an instance whose collections
 * are empty and whose string keys compare case-insensitively, and the indexing code fills those
 * collections in place. ToFrozen then turns the builder into an immutable
 * ObjectSymbolIndexNodeData. It re-keys each string dictionary with an ordinal ignore-case
 * comparer, turns multimaps into name-to-array dictionaries and lists into immutable arrays, and
 * reduces the first key or first field to a list of field names. Build fully before freezing: the
 * frozen dictionaries and immutable arrays from the standard library are copies, so later
 * additions to the builder do not reach them.
 */
using Vallavan.Syntax;
using System;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.Frozen;
using Microsoft.FSharp.Collections;
using System.Collections.Immutable;
using Vallavan.Basis;
using System.Diagnostics.CodeAnalysis;
using GraphTraversal;

namespace Vallavan.Index;

// SCOPE: Structure which holds all symbols declared in the object to be indexed
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectSymbolIndexNodeBuilderData
{
    /// <summary>
    /// Property nodes keyed by property name. ToFrozen re-keys this map with OrdinalIgnoreCase
    /// whatever comparer the dictionary passed to the constructor was built with, so frozen lookups
    /// ignore case either way.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, PropertyIndexNode<SymbolContext>> PropertyNodes;
    /// <summary>
    /// Plain flag copied unchanged into the frozen data. StartEmpty leaves it false until the
    /// indexer sets it through IsTableTypeTemporary.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool TableTypeTemporary;
    /// <summary>
    /// F# option whose null value is None, the state StartEmpty gives it. ToFrozen passes the
    /// reference through as it is.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<ObsoleteState> ObsoleteStateValue;
    /// <summary>
    /// Optional codeunit kind, None (null) after StartEmpty. Like the other options, it is copied
    /// by reference into the frozen data.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<CodeunitSubtype> CodeunitKind;
    /// <summary>
    /// Trigger nodes keyed by trigger name. They are frozen with OrdinalIgnoreCase keys like the
    /// other string maps.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, TriggerIndexNode<SymbolContext>> TriggerNodes;
    /// <summary>
    /// Field nodes by name. The same node type is also reachable by integer key through
    /// FieldNodesByIndex, so a field can appear in both maps.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, FieldIndexNode<SymbolContext>> FieldNodes;
    /// <summary>
    /// Integer-keyed field map. It uses default int equality both here and when ToFrozen freezes
    /// it, because no string comparer applies.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<int, FieldIndexNode<SymbolContext>> FieldNodesByIndex;
    /// <summary>
    /// Consulted by ToFrozen only when FirstKeyNode is None. In that case this field's single name
    /// becomes the one-entry first-key list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<FieldIndexNode<SymbolContext>> FirstFieldNode;
    /// <summary>
    /// Field modification nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, FieldModificationIndexNode<SymbolContext>> FieldModificationNodes;
    /// <summary>
    /// Key nodes keyed by name. The first key is tracked separately in FirstKeyNode, because
    /// dictionary order is not something ToFrozen relies on.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, KeyIndexNode<SymbolContext>> KeyNodes;
    /// <summary>
    /// When this is Some, ToFrozen uses the identifiers in its fields sequence, in order, as the
    /// frozen first-key field names. That takes priority over FirstFieldNode.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<KeyIndexNode<SymbolContext>> FirstKeyNode;
    /// <summary>
    /// Field group nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, FieldGroupIndexNode<SymbolContext>> FieldGroupNodes;
    /// <summary>
    /// Enum value nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, EnumValueIndexNode<SymbolContext>> EnumValueNodes;
    /// <summary>
    /// .NET type nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, DotNetTypeIndexNode<SymbolContext>> DotNetTypeNodes;
    /// <summary>
    /// Multimap, so one name can hold several procedure nodes. ToFrozen turns it into a dictionary
    /// from each name to an ImmutableArray of the nodes stored under it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IMultiMap<string, ProcedureIndexNode<SymbolContext>> ProcedureNodes;
    /// <summary>
    /// Page controls grouped by name. Several controls may share a name, and all of them reach the
    /// frozen array for that name.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IMultiMap<string, PageControlIndexNode<SymbolContext>> PageControlNodes;
    /// <summary>
    /// Page actions grouped by name. They are frozen the same way as the controls, into
    /// name-to-array form.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IMultiMap<string, PageActionIndexNode<SymbolContext>> PageActionNodes;
    /// <summary>
    /// Page views grouped by name. They are frozen into name-to-array form.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IMultiMap<string, PageViewIndexNode<SymbolContext>> PageViewNodes;
    /// <summary>
    /// Ordered list with no key, so duplicates are kept. ToFrozen copies it into an ImmutableArray
    /// in the same order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal List<PageControlChangeIndexNode<SymbolContext>> ControlChangeNodes;
    /// <summary>
    /// Action change nodes in insertion order. The order is kept in the frozen array.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal List<PageActionChangeIndexNode<SymbolContext>> ActionChangeNodes;
    /// <summary>
    /// View change nodes in insertion order. The order is kept in the frozen array.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal List<PageViewChangeIndexNode<SymbolContext>> ViewChangeNodes;
    /// <summary>
    /// Report data item nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, ReportDataItemIndexNode<SymbolContext>> ReportDataItemNodes;
    /// <summary>
    /// Report column nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, ReportColumnIndexNode<SymbolContext>> ReportColumnNodes;
    /// <summary>
    /// Query data item nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, QueryDataItemIndexNode<SymbolContext>> QueryDataItemNodes;
    /// <summary>
    /// Query column nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, QueryColumnIndexNode<SymbolContext>> QueryColumnNodes;
    /// <summary>
    /// Query filter nodes keyed by name. They are frozen with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, QueryFilterIndexNode<SymbolContext>> QueryFilterNodes;
    /// <summary>
    /// XmlPort table element nodes keyed by name. These and the four XmlPort maps below are each
    /// frozen separately with OrdinalIgnoreCase keys.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, XmlPortTableElementIndexNode<SymbolContext>> XmlPortTableElementNodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, XmlPortTextElementIndexNode<SymbolContext>> XmlPortTextElementNodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> XmlPortTextAttributeNodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> XmlPortFieldElementNodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> XmlPortFieldAttributeNodes;
    /// <summary>
    /// Variable nodes keyed by name. They are frozen with OrdinalIgnoreCase keys like every other
    /// string map.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string, VariableIndexNode<SymbolContext>> ProtectedVariableNodes;
    /// <summary>
    /// Optional request page node, None (null) after StartEmpty. It is passed by reference to the
    /// frozen data.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<RequestPageIndexNode<SymbolContext>> RequestPageNode;
    // Gets the PropertyMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Dictionary<string, PropertyIndexNode<SymbolContext>> PropertyMap
    {
        // Returns the stored dictionary itself, not a copy, so entries added through this getter
        // change the builder's own state. The number 0 in CompilationMapping is this member's
        // position in the record, matching the constructor's first parameter.
        get
        {
            return this.PropertyNodes;
        }
    }

    // Gets or sets the IsTableTypeTemporary of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool IsTableTypeTemporary
    {
        // A getter and setter pair over a plain bool. The setter matters because this value is not
        // a collection that can be filled in place.
        get
        {
            return this.TableTypeTemporary;
        }
        set
        {
            this.TableTypeTemporary = value;
        }
    }

    // Gets or sets the ObsoleteState of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<ObsoleteState> ObsoleteState
    {
        get
        {
            return this.ObsoleteStateValue;
        }
        // Option members have setters, unlike the maps. Assigning null here sets the option back
        // to None.
        set
        {
            this.ObsoleteStateValue = value;
        }
    }

    // Gets or sets the CodeunitSubtype of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<CodeunitSubtype> CodeunitSubtype
    {
        get
        {
            return this.CodeunitKind;
        }
        set
        {
            this.CodeunitKind = value;
        }
    }

    // Gets the TriggerMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public Dictionary<string, TriggerIndexNode<SymbolContext>> TriggerMap
    {
        // Hands out the live trigger dictionary, so callers can add to it while the object is
        // being indexed.
        get
        {
            return this.TriggerNodes;
        }
    }

    // Gets the FieldMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public Dictionary<string, FieldIndexNode<SymbolContext>> FieldMap
    {
        get
        {
            return this.FieldNodes;
        }
    }

    // Gets the FieldsByIndex of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public Dictionary<int, FieldIndexNode<SymbolContext>> FieldsByIndex
    {
        // Returns the integer-keyed map, which uses default int equality rather than a string
        // comparer.
        get
        {
            return this.FieldNodesByIndex;
        }
    }

    // Gets or sets the FirstField of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpOption<FieldIndexNode<SymbolContext>> FirstField
    {
        get
        {
            return this.FirstFieldNode;
        }
        // Setting FirstField only affects ToFrozen's result when FirstKey is still None.
        set
        {
            this.FirstFieldNode = value;
        }
    }

    // Gets the FieldModificationMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public Dictionary<string, FieldModificationIndexNode<SymbolContext>> FieldModificationMap
    {
        get
        {
            return this.FieldModificationNodes;
        }
    }

    // Gets the KeyMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public Dictionary<string, KeyIndexNode<SymbolContext>> KeyMap
    {
        get
        {
            return this.KeyNodes;
        }
    }

    // Gets or sets the FirstKey of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpOption<KeyIndexNode<SymbolContext>> FirstKey
    {
        get
        {
            return this.FirstKeyNode;
        }
        // Setting FirstKey to Some makes ToFrozen ignore FirstField when it builds the first-key
        // field names.
        set
        {
            this.FirstKeyNode = value;
        }
    }

    // Gets the FieldGroupMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public Dictionary<string, FieldGroupIndexNode<SymbolContext>> FieldGroupMap
    {
        get
        {
            return this.FieldGroupNodes;
        }
    }

    // Gets the EnumValueMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public Dictionary<string, EnumValueIndexNode<SymbolContext>> EnumValueMap
    {
        get
        {
            return this.EnumValueNodes;
        }
    }

    // Gets the DotNetTypeMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public Dictionary<string, DotNetTypeIndexNode<SymbolContext>> DotNetTypeMap
    {
        get
        {
            return this.DotNetTypeNodes;
        }
    }

    // Gets the ProcedureMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public IMultiMap<string, ProcedureIndexNode<SymbolContext>> ProcedureMap
    {
        // Returns the multimap, so procedures with the same name can be added one after another
        // without replacing each other.
        get
        {
            return this.ProcedureNodes;
        }
    }

    // Gets the PageControlsByName of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public IMultiMap<string, PageControlIndexNode<SymbolContext>> PageControlsByName
    {
        get
        {
            return this.PageControlNodes;
        }
    }

    // Gets the PageActionsByName of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public IMultiMap<string, PageActionIndexNode<SymbolContext>> PageActionsByName
    {
        get
        {
            return this.PageActionNodes;
        }
    }

    // Gets the PageViewsByName of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public IMultiMap<string, PageViewIndexNode<SymbolContext>> PageViewsByName
    {
        get
        {
            return this.PageViewNodes;
        }
    }

    // Gets the ControlChanges of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public List<PageControlChangeIndexNode<SymbolContext>> ControlChanges
    {
        // Returns the live list, so appended items keep their order through ToFrozen.
        get
        {
            return this.ControlChangeNodes;
        }
    }

    // Gets the ActionChanges of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public List<PageActionChangeIndexNode<SymbolContext>> ActionChanges
    {
        get
        {
            return this.ActionChangeNodes;
        }
    }

    // Gets the ViewChanges of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public List<PageViewChangeIndexNode<SymbolContext>> ViewChanges
    {
        get
        {
            return this.ViewChangeNodes;
        }
    }

    // Gets the ReportDataItemMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public Dictionary<string, ReportDataItemIndexNode<SymbolContext>> ReportDataItemMap
    {
        get
        {
            return this.ReportDataItemNodes;
        }
    }

    // Gets the ReportColumnMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 22)]
    public Dictionary<string, ReportColumnIndexNode<SymbolContext>> ReportColumnMap
    {
        get
        {
            return this.ReportColumnNodes;
        }
    }

    // Gets the QueryDataItemMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 23)]
    public Dictionary<string, QueryDataItemIndexNode<SymbolContext>> QueryDataItemMap
    {
        get
        {
            return this.QueryDataItemNodes;
        }
    }

    // Gets the QueryColumnMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 24)]
    public Dictionary<string, QueryColumnIndexNode<SymbolContext>> QueryColumnMap
    {
        get
        {
            return this.QueryColumnNodes;
        }
    }

    // Gets the QueryFilterMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 25)]
    public Dictionary<string, QueryFilterIndexNode<SymbolContext>> QueryFilterMap
    {
        get
        {
            return this.QueryFilterNodes;
        }
    }

    // Gets the XmlPortTableElementMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 26)]
    public Dictionary<string, XmlPortTableElementIndexNode<SymbolContext>> XmlPortTableElementMap
    {
        get
        {
            return this.XmlPortTableElementNodes;
        }
    }

    // Gets the XmlPortTextElementMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 27)]
    public Dictionary<string, XmlPortTextElementIndexNode<SymbolContext>> XmlPortTextElementMap
    {
        get
        {
            return this.XmlPortTextElementNodes;
        }
    }

    // Gets the XmlPortTextAttributeMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 28)]
    public Dictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> XmlPortTextAttributeMap
    {
        get
        {
            return this.XmlPortTextAttributeNodes;
        }
    }

    // Gets the XmlPortFieldElementMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 29)]
    public Dictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> XmlPortFieldElementMap
    {
        get
        {
            return this.XmlPortFieldElementNodes;
        }
    }

    // Gets the XmlPortFieldAttributeMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 30)]
    public Dictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> XmlPortFieldAttributeMap
    {
        get
        {
            return this.XmlPortFieldAttributeNodes;
        }
    }

    // Gets the ProtectedVariableMap of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 31)]
    public Dictionary<string, VariableIndexNode<SymbolContext>> ProtectedVariableMap
    {
        get
        {
            return this.ProtectedVariableNodes;
        }
    }

    // Gets or sets the RequestPage of this FSharpRecord.
    [CompilationMapping(SourceConstructFlags.Field, 32)]
    public FSharpOption<RequestPageIndexNode<SymbolContext>> RequestPage
    {
        // The last record member, at position 32. The CompilationMapping positions run from 0 up
        // to here in constructor parameter order.
        get
        {
            return this.RequestPageNode;
        }
        set
        {
            this.RequestPageNode = value;
        }
    }

    /// <summary>
    /// Stores every argument by reference without copying or checking for null, so the builder
    /// shares these collections with the caller. DynamicDependency tells the trimmer to keep this
    /// type's public and non-public fields and properties whenever this constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectSymbolIndexNodeBuilderData))]
    public ObjectSymbolIndexNodeBuilderData(Dictionary<string, PropertyIndexNode<SymbolContext>> propertyMap, bool isTableTypeTemporary, FSharpOption<ObsoleteState> obsoleteState, FSharpOption<CodeunitSubtype> codeunitSubtype, Dictionary<string, TriggerIndexNode<SymbolContext>> triggerMap, Dictionary<string, FieldIndexNode<SymbolContext>> fieldMap, Dictionary<int, FieldIndexNode<SymbolContext>> fieldsByIndex, FSharpOption<FieldIndexNode<SymbolContext>> firstField, Dictionary<string, FieldModificationIndexNode<SymbolContext>> fieldModificationMap, Dictionary<string, KeyIndexNode<SymbolContext>> keyMap, FSharpOption<KeyIndexNode<SymbolContext>> firstKey, Dictionary<string, FieldGroupIndexNode<SymbolContext>> fieldGroupMap, Dictionary<string, EnumValueIndexNode<SymbolContext>> enumValueMap, Dictionary<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypeMap, IMultiMap<string, ProcedureIndexNode<SymbolContext>> procedureMap, IMultiMap<string, PageControlIndexNode<SymbolContext>> pageControlsByName, IMultiMap<string, PageActionIndexNode<SymbolContext>> pageActionsByName, IMultiMap<string, PageViewIndexNode<SymbolContext>> pageViewsByName, List<PageControlChangeIndexNode<SymbolContext>> controlChanges, List<PageActionChangeIndexNode<SymbolContext>> actionChanges, List<PageViewChangeIndexNode<SymbolContext>> viewChanges, Dictionary<string, ReportDataItemIndexNode<SymbolContext>> reportDataItemMap, Dictionary<string, ReportColumnIndexNode<SymbolContext>> reportColumnMap, Dictionary<string, QueryDataItemIndexNode<SymbolContext>> queryDataItemMap, Dictionary<string, QueryColumnIndexNode<SymbolContext>> queryColumnMap, Dictionary<string, QueryFilterIndexNode<SymbolContext>> queryFilterMap, Dictionary<string, XmlPortTableElementIndexNode<SymbolContext>> xmlPortTableElementMap, Dictionary<string, XmlPortTextElementIndexNode<SymbolContext>> xmlPortTextElementMap, Dictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> xmlPortTextAttributeMap, Dictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> xmlPortFieldElementMap, Dictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> xmlPortFieldAttributeMap, Dictionary<string, VariableIndexNode<SymbolContext>> protectedVariableMap, FSharpOption<RequestPageIndexNode<SymbolContext>> requestPage)
    {
        // Assignments follow the parameter order. Each one targets the field that the matching
        // property with the same CompilationMapping position reads.
        this.PropertyNodes = propertyMap;
        this.TableTypeTemporary = isTableTypeTemporary;
        this.ObsoleteStateValue = obsoleteState;
        this.CodeunitKind = codeunitSubtype;
        this.TriggerNodes = triggerMap;
        this.FieldNodes = fieldMap;
        this.FieldNodesByIndex = fieldsByIndex;
        this.FirstFieldNode = firstField;
        this.FieldModificationNodes = fieldModificationMap;
        this.KeyNodes = keyMap;
        this.FirstKeyNode = firstKey;
        this.FieldGroupNodes = fieldGroupMap;
        this.EnumValueNodes = enumValueMap;
        this.DotNetTypeNodes = dotNetTypeMap;
        // The multimaps are stored as given. The type of each one decides how repeated names are
        // grouped before ToBlockFrozenDictionary runs.
        this.ProcedureNodes = procedureMap;
        this.PageControlNodes = pageControlsByName;
        this.PageActionNodes = pageActionsByName;
        this.PageViewNodes = pageViewsByName;
        // The lists are stored as given. Order of insertion is what ToFrozen later copies into
        // immutable arrays.
        this.ControlChangeNodes = controlChanges;
        this.ActionChangeNodes = actionChanges;
        this.ViewChangeNodes = viewChanges;
        this.ReportDataItemNodes = reportDataItemMap;
        this.ReportColumnNodes = reportColumnMap;
        this.QueryDataItemNodes = queryDataItemMap;
        this.QueryColumnNodes = queryColumnMap;
        this.QueryFilterNodes = queryFilterMap;
        this.XmlPortTableElementNodes = xmlPortTableElementMap;
        this.XmlPortTextElementNodes = xmlPortTextElementMap;
        this.XmlPortTextAttributeNodes = xmlPortTextAttributeMap;
        this.XmlPortFieldElementNodes = xmlPortFieldElementMap;
        this.XmlPortFieldAttributeNodes = xmlPortFieldAttributeMap;
        this.ProtectedVariableNodes = protectedVariableMap;
        // The optional members assigned here and above may be null, which F# treats as None.
        this.RequestPageNode = requestPage;
    }

    /// <summary>
    /// Renders the whole record with F#'s structured %A formatting, so the text includes the
    /// contents of every collection. Output length grows with the number of indexed symbols.
    /// </summary>
    public override string ToString()
    {
        // The format object fixes the argument type to this class. PrintFormatToString therefore
        // yields a function that takes one instance and returns a string.
        PrintfFormat<FSharpFunc<ObjectSymbolIndexNodeBuilderData, string>, Unit, string, string> format = new PrintfFormat<FSharpFunc<ObjectSymbolIndexNodeBuilderData, string>, Unit, string, string, ObjectSymbolIndexNodeBuilderData>("%+A");
        // The formatting function is applied to this instance, and its result is returned.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectSymbolIndexNodeBuilderData, string>>(format).Invoke(this);
    }

    /// <summary>
    /// Copies each mutable collection into its immutable counterpart and passes the results to
    /// ObjectSymbolIndexNodeData in constructor order. FirstField and FirstKey are not passed as
    /// nodes: they are reduced to one ImmutableArray of field names, so the frozen constructor
    /// takes one argument fewer than this builder.
    /// </summary>
    public ObjectSymbolIndexNodeData ToFrozen()
    {
        // The comparer is given explicitly, so the frozen map ignores case even if the source
        // dictionary used another comparer. For example, a lookup of "DESCRIPTION" finds an entry
        // stored as "Description".
        FrozenDictionary<string, PropertyIndexNode<SymbolContext>> propertyMap = FrozenDictionary.ToFrozenDictionary(this.PropertyNodes, StringComparer.OrdinalIgnoreCase);
        bool isTableTypeTemporary = this.TableTypeTemporary;
        FSharpOption<ObsoleteState> obsoleteState = this.ObsoleteStateValue;
        FSharpOption<CodeunitSubtype> codeunitSubtype = this.CodeunitKind;
        FrozenDictionary<string, TriggerIndexNode<SymbolContext>> triggerMap = FrozenDictionary.ToFrozenDictionary(this.TriggerNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, FieldIndexNode<SymbolContext>> fieldMap = FrozenDictionary.ToFrozenDictionary(this.FieldNodes, StringComparer.OrdinalIgnoreCase);
        // Integer keys are frozen with default equality, because a string comparer has no meaning
        // here.
        FrozenDictionary<int, FieldIndexNode<SymbolContext>> fieldsByIndex = FrozenDictionary.ToFrozenDictionary(this.FieldNodesByIndex);
        FrozenDictionary<string, FieldModificationIndexNode<SymbolContext>> fieldModificationMap = FrozenDictionary.ToFrozenDictionary(this.FieldModificationNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, KeyIndexNode<SymbolContext>> keyMap = FrozenDictionary.ToFrozenDictionary(this.KeyNodes, StringComparer.OrdinalIgnoreCase);
        // firstKeyFields is chosen from three sources in priority order: the first key's fields,
        // then the first field's name, then an empty array.
        ImmutableArray<string> firstKeyFields;
        FSharpOption<KeyIndexNode<SymbolContext>> obj = this.FirstKeyNode;
        // A null F# option is None, so this branch runs only when a first key has been set.
        if (obj != null)
        {
            // Maps each Identifier in the key's fields to a string through the selector and
            // materialises the result in order. For example, a key over fields A and B yields
            // ["A", "B"].
            firstKeyFields = ImmutableArray.CreateRange<string>(SeqModule.Map<Identifier, string>(IndexSearchHelpers.IdentifierNameSelector.Instance, obj.Value.fields));
        }
        else
        {
            // With no key set, the first declared field stands in as a one-field key, if there is
            // one.
            FSharpOption<FieldIndexNode<SymbolContext>> obj2 = this.FirstFieldNode;
            if (obj2 != null)
            {
                // Example: with no key and a first field named Code, the result is ["Code"].
                firstKeyFields = ImmutableArray.Create<string>(obj2.Value.identifier.Name);
            }
            else
            {
                // With neither a key nor a field, for example on a fresh StartEmpty builder, the
                // result is an empty array.
                firstKeyFields = ImmutableArray<string>.Empty;
            }
        }

        FrozenDictionary<string, FieldGroupIndexNode<SymbolContext>> fieldGroupMap = FrozenDictionary.ToFrozenDictionary(this.FieldGroupNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, EnumValueIndexNode<SymbolContext>> enumValueMap = FrozenDictionary.ToFrozenDictionary(this.EnumValueNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypeMap = FrozenDictionary.ToFrozenDictionary(this.DotNetTypeNodes, StringComparer.OrdinalIgnoreCase);
        // The result type shows that each procedure name maps to an ImmutableArray, so overloads
        // that share a name all survive freezing.
        FrozenDictionary<string, ImmutableArray<ProcedureIndexNode<SymbolContext>>> procedureMap = this.ProcedureNodes.ToBlockFrozenDictionary();
        FrozenDictionary<string, ImmutableArray<PageControlIndexNode<SymbolContext>>> pageControlsByName =  this.PageControlNodes.ToBlockFrozenDictionary();
        FrozenDictionary<string, ImmutableArray<PageActionIndexNode<SymbolContext>>> pageActionsByName = this.PageActionNodes.ToBlockFrozenDictionary();
        FrozenDictionary<string, ImmutableArray<PageViewIndexNode<SymbolContext>>> pageViewsByName = this.PageViewNodes.ToBlockFrozenDictionary();
        // CreateRange copies the list in its current order, so later appends to the builder list
        // do not appear in the frozen array.
        ImmutableArray<PageControlChangeIndexNode<SymbolContext>> controlChanges = ImmutableArray.CreateRange<PageControlChangeIndexNode<SymbolContext>>(this.ControlChangeNodes);
        ImmutableArray<PageActionChangeIndexNode<SymbolContext>> actionChanges = ImmutableArray.CreateRange<PageActionChangeIndexNode<SymbolContext>>(this.ActionChangeNodes);
        List<PageViewChangeIndexNode<SymbolContext>> viewChangeList = this.ViewChangeNodes;
        // The view changes are frozen the same way as the control and action changes, through a
        // local alias of the list.
        ImmutableArray<PageViewChangeIndexNode<SymbolContext>> viewChanges = ImmutableArray.CreateRange<PageViewChangeIndexNode<SymbolContext>>(viewChangeList);
        FrozenDictionary<string, ReportDataItemIndexNode<SymbolContext>> reportDataItemMap = FrozenDictionary.ToFrozenDictionary(this.ReportDataItemNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, ReportColumnIndexNode<SymbolContext>> reportColumnMap = FrozenDictionary.ToFrozenDictionary(this.ReportColumnNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, QueryDataItemIndexNode<SymbolContext>> queryDataItemMap = FrozenDictionary.ToFrozenDictionary(this.QueryDataItemNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, QueryColumnIndexNode<SymbolContext>> queryColumnMap = FrozenDictionary.ToFrozenDictionary(this.QueryColumnNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, QueryFilterIndexNode<SymbolContext>> queryFilterMap = FrozenDictionary.ToFrozenDictionary(this.QueryFilterNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, XmlPortTableElementIndexNode<SymbolContext>> xmlPortTableElementMap = FrozenDictionary.ToFrozenDictionary(this.XmlPortTableElementNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, XmlPortTextElementIndexNode<SymbolContext>> xmlPortTextElementMap = FrozenDictionary.ToFrozenDictionary(this.XmlPortTextElementNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> xmlPortTextAttributeMap = FrozenDictionary.ToFrozenDictionary(this.XmlPortTextAttributeNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> xmlPortFieldElementMap = FrozenDictionary.ToFrozenDictionary(this.XmlPortFieldElementNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> xmlPortFieldAttributeMap = FrozenDictionary.ToFrozenDictionary(this.XmlPortFieldAttributeNodes, StringComparer.OrdinalIgnoreCase);
        FrozenDictionary<string, VariableIndexNode<SymbolContext>> protectedVariableMap = FrozenDictionary.ToFrozenDictionary(this.ProtectedVariableNodes, StringComparer.OrdinalIgnoreCase);
        // The option is passed through by reference and not copied.
        FSharpOption<RequestPageIndexNode<SymbolContext>> requestPage = this.RequestPageNode;
        // The argument order must match ObjectSymbolIndexNodeData's constructor. firstKeyFields
        // takes the place where the builder holds firstField and firstKey.
        return new ObjectSymbolIndexNodeData(propertyMap, isTableTypeTemporary, obsoleteState, codeunitSubtype, triggerMap, fieldMap, fieldsByIndex, fieldModificationMap, keyMap, firstKeyFields, fieldGroupMap, enumValueMap, dotNetTypeMap, procedureMap, pageControlsByName, pageActionsByName, pageViewsByName, controlChanges, actionChanges, viewChanges, reportDataItemMap, reportColumnMap, queryDataItemMap, queryColumnMap, queryFilterMap, xmlPortTableElementMap, xmlPortTextElementMap, xmlPortTextAttributeMap, xmlPortFieldElementMap, xmlPortFieldAttributeMap, protectedVariableMap, requestPage);
    }

    /// <summary>
    /// Returns a new builder whose collections are all new and empty, so no two calls share state.
    /// Every string-keyed map and multimap ignores case, the integer map uses default equality, the
    /// options are None, and the temporary flag is false. Calling ToFrozen at once yields empty
    /// maps and an empty first-key list.
    /// </summary>
    public static ObjectSymbolIndexNodeBuilderData StartEmpty()
    {
        // The [] arguments create new empty List instances because the parameters are typed as
        // List. Named arguments keep each value tied to the right parameter among the 33.
        return new ObjectSymbolIndexNodeBuilderData(
            propertyMap: new Dictionary<string, PropertyIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            isTableTypeTemporary: false,
            obsoleteState: null,
            codeunitSubtype: null,
            triggerMap: new Dictionary<string, TriggerIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            fieldMap: new Dictionary<string, FieldIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            fieldsByIndex: new Dictionary<int, FieldIndexNode<SymbolContext>>(),
            firstField: null,
            fieldModificationMap: new Dictionary<string, FieldModificationIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            keyMap: new Dictionary<string, KeyIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            firstKey: null,
            fieldGroupMap: new Dictionary<string, FieldGroupIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            enumValueMap: new Dictionary<string, EnumValueIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            dotNetTypeMap: new Dictionary<string, DotNetTypeIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            procedureMap: new MultiMap<string, ProcedureIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            pageControlsByName: new MultiMap<string, PageControlIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            pageActionsByName: new MultiMap<string, PageActionIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            pageViewsByName: new MultiMap<string, PageViewIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            controlChanges: [],
            actionChanges: [],
            viewChanges: [],
            reportDataItemMap: new Dictionary<string, ReportDataItemIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            reportColumnMap: new Dictionary<string, ReportColumnIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            queryDataItemMap: new Dictionary<string, QueryDataItemIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            queryColumnMap: new Dictionary<string, QueryColumnIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            queryFilterMap: new Dictionary<string, QueryFilterIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            xmlPortTableElementMap: new Dictionary<string, XmlPortTableElementIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            xmlPortTextElementMap: new Dictionary<string, XmlPortTextElementIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            xmlPortTextAttributeMap: new Dictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            xmlPortFieldElementMap: new Dictionary<string, XmlPortFieldElementIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            xmlPortFieldAttributeMap: new Dictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            protectedVariableMap: new Dictionary<string, VariableIndexNode<SymbolContext>>(StringComparer.OrdinalIgnoreCase),
            requestPage: null);
    }
}
