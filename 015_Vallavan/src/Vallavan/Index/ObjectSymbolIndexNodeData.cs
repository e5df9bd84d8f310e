/*
 * Holds a fixed set of read-only lookups for one indexed object, alongside a few scalar flags. The
 * lookups cover properties, triggers, fields by name and by integer, keys, procedures, page
 * controls, actions and views, report, query and XmlPort elements, protected variables and an
 * optional request page. The constructor stores each argument in a matching internal field, and
 * each property returns that field unchanged, so the class has no lookup logic of its own and
 * callers query the FrozenDictionary and ImmutableArray values directly. Nothing is validated or
 * copied on the way in, so readers get back exactly what the builder passed. ToString renders the
 * whole record through the F# %+A formatter.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Serializable means formatters that honour this attribute walk the internal fields below, so any
/// field added later is serialized as well. CompilationMapping tags the class as an F# record for
/// FSharp.Core reflection, which is what the %+A printer in ToString uses to find its members.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectSymbolIndexNodeData
{
	/// <summary>
	/// Each backing field is hidden from the debugger so a watch window shows each value once,
	/// through its property, rather than twice. The fields are internal and not readonly, and this
	/// class assigns them only in the constructor.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, PropertyIndexNode<SymbolContext>> propertyMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool isTableTypeTemporary;

	/// <summary>
	/// FSharpOption represents None as a null reference, so an absent value reads back as null from
	/// C#. Test it with FSharpOption&lt;ObsoleteState&gt;.get_IsSome(value) or a null check first,
	/// because reading .Value on None throws a NullReferenceException.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<ObsoleteState> obsoleteState;

	/// <summary>
	/// Same option encoding as obsoleteState: null means no subtype was recorded.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<CodeunitSubtype> codeunitSubtype;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, TriggerIndexNode<SymbolContext>> triggerMap;

	/// <summary>
	/// Name-keyed field lookup. fieldsByIndex below holds the same node type keyed by an integer,
	/// and nothing here checks that the two maps describe the same fields.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, FieldIndexNode<SymbolContext>> fieldMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<int, FieldIndexNode<SymbolContext>> fieldsByIndex;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, FieldModificationIndexNode<SymbolContext>> fieldModificationMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, KeyIndexNode<SymbolContext>> keyMap;

	/// <summary>
	/// Holds plain strings in the order they were passed, not index nodes, so turning one into a
	/// node takes a separate lookup by the caller. ImmutableArray is a struct; if the builder
	/// passes default instead of Empty, IsDefault is true and reading Length or enumerating it
	/// throws.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal ImmutableArray<string> primaryKeyFields;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, FieldGroupIndexNode<SymbolContext>> fieldGroupMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, EnumValueIndexNode<SymbolContext>> enumValueMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypeMap;

	/// <summary>
	/// Each value is an array, not a single node, so one key can map to several procedures. For a
	/// key with two entries, a lookup returns an array of Length 2, and choosing between the
	/// entries is left to the caller.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ImmutableArray<ProcedureIndexNode<SymbolContext>>> procedureMap;

	/// <summary>
	/// Has the same one-to-many shape as procedureMap: one name can map to several controls, and
	/// the action and view maps below work the same way.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ImmutableArray<PageControlIndexNode<SymbolContext>>> pageControlsByName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ImmutableArray<PageActionIndexNode<SymbolContext>>> pageActionsByName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ImmutableArray<PageViewIndexNode<SymbolContext>>> pageViewsByName;

	/// <summary>
	/// The change lists are flat arrays with no key, so finding the change for a given name means
	/// scanning them. They follow the same default-array rule described on primaryKeyFields.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal ImmutableArray<PageControlChangeIndexNode<SymbolContext>> controlChanges;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal ImmutableArray<PageActionChangeIndexNode<SymbolContext>> actionChanges;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal ImmutableArray<PageViewChangeIndexNode<SymbolContext>> viewChanges;

	/// <summary>
	/// The report, query and XmlPort maps hold one node per key, unlike procedureMap. Two entries
	/// with the same name cannot both be kept, because a dictionary key holds only one value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ReportDataItemIndexNode<SymbolContext>> reportDataItemMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, ReportColumnIndexNode<SymbolContext>> reportColumnMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, QueryDataItemIndexNode<SymbolContext>> queryDataItemMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, QueryColumnIndexNode<SymbolContext>> queryColumnMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, QueryFilterIndexNode<SymbolContext>> queryFilterMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, XmlPortTableElementIndexNode<SymbolContext>> xmlPortTableElementMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, XmlPortTextElementIndexNode<SymbolContext>> xmlPortTextElementMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> xmlPortTextAttributeMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> xmlPortFieldElementMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> xmlPortFieldAttributeMap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FrozenDictionary<string, VariableIndexNode<SymbolContext>> protectedVariableMap;

	/// <summary>
	/// A single optional node rather than a map; null stands for no request page, as with the other
	/// FSharpOption fields.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<RequestPageIndexNode<SymbolContext>> requestPage;

	/// <summary>
	/// Each property below returns the stored reference itself. FrozenDictionary and ImmutableArray
	/// cannot be added to or removed from through that reference, so handing it to callers does not
	/// let them change which entries this instance holds.
	/// </summary>
	public FrozenDictionary<string, PropertyIndexNode<SymbolContext>> PropertyMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return propertyMap;
		}
	}

	/// <summary>
	/// The number places this member among the record fields that FSharp.Core reflection and the
	/// %+A printer enumerate.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public bool IsTableTypeTemporary
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return isTableTypeTemporary;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public FSharpOption<ObsoleteState> ObsoleteState
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return obsoleteState;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public FSharpOption<CodeunitSubtype> CodeunitSubtype
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return codeunitSubtype;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public FrozenDictionary<string, TriggerIndexNode<SymbolContext>> TriggerMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return triggerMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public FrozenDictionary<string, FieldIndexNode<SymbolContext>> FieldMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return fieldMap;
		}
	}

	/// <summary>
	/// The indexer throws KeyNotFoundException for an integer that is not in the map; TryGetValue
	/// returns false instead of throwing.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 5)]
	public FrozenDictionary<int, FieldIndexNode<SymbolContext>> FieldsByIndex
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return fieldsByIndex;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 6)]
	public FrozenDictionary<string, FieldModificationIndexNode<SymbolContext>> FieldModificationMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return fieldModificationMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 7)]
	public FrozenDictionary<string, KeyIndexNode<SymbolContext>> KeyMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return keyMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 8)]
	public ImmutableArray<string> PrimaryKeyFields
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return primaryKeyFields;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 9)]
	public FrozenDictionary<string, FieldGroupIndexNode<SymbolContext>> FieldGroupMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return fieldGroupMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 10)]
	public FrozenDictionary<string, EnumValueIndexNode<SymbolContext>> EnumValueMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return enumValueMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 11)]
	public FrozenDictionary<string, DotNetTypeIndexNode<SymbolContext>> DotNetTypeMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return dotNetTypeMap;
		}
	}

	/// <summary>
	/// Looking up a missing name with TryGetValue returns false and sets the out value to
	/// default(ImmutableArray). That value has IsDefault true, so its Length must not be read
	/// before the bool result is checked.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 12)]
	public FrozenDictionary<string, ImmutableArray<ProcedureIndexNode<SymbolContext>>> ProcedureMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return procedureMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 13)]
	public FrozenDictionary<string, ImmutableArray<PageControlIndexNode<SymbolContext>>> PageControlsByName
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return pageControlsByName;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 14)]
	public FrozenDictionary<string, ImmutableArray<PageActionIndexNode<SymbolContext>>> PageActionsByName
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return pageActionsByName;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 15)]
	public FrozenDictionary<string, ImmutableArray<PageViewIndexNode<SymbolContext>>> PageViewsByName
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return pageViewsByName;
		}
	}

	/// <summary>
	/// Returns the struct by value; the copy shares the same underlying array, so no element data
	/// is duplicated.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 16)]
	public ImmutableArray<PageControlChangeIndexNode<SymbolContext>> ControlChanges
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return controlChanges;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 17)]
	public ImmutableArray<PageActionChangeIndexNode<SymbolContext>> ActionChanges
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return actionChanges;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 18)]
	public ImmutableArray<PageViewChangeIndexNode<SymbolContext>> ViewChanges
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return viewChanges;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 19)]
	public FrozenDictionary<string, ReportDataItemIndexNode<SymbolContext>> ReportDataItemMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return reportDataItemMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 20)]
	public FrozenDictionary<string, ReportColumnIndexNode<SymbolContext>> ReportColumnMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return reportColumnMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 21)]
	public FrozenDictionary<string, QueryDataItemIndexNode<SymbolContext>> QueryDataItemMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return queryDataItemMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 22)]
	public FrozenDictionary<string, QueryColumnIndexNode<SymbolContext>> QueryColumnMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return queryColumnMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 23)]
	public FrozenDictionary<string, QueryFilterIndexNode<SymbolContext>> QueryFilterMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return queryFilterMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 24)]
	public FrozenDictionary<string, XmlPortTableElementIndexNode<SymbolContext>> XmlPortTableElementMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return xmlPortTableElementMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 25)]
	public FrozenDictionary<string, XmlPortTextElementIndexNode<SymbolContext>> XmlPortTextElementMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return xmlPortTextElementMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 26)]
	public FrozenDictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> XmlPortTextAttributeMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return xmlPortTextAttributeMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 27)]
	public FrozenDictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> XmlPortFieldElementMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return xmlPortFieldElementMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 28)]
	public FrozenDictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> XmlPortFieldAttributeMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return xmlPortFieldAttributeMap;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 29)]
	public FrozenDictionary<string, VariableIndexNode<SymbolContext>> ProtectedVariableMap
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return protectedVariableMap;
		}
	}

	/// <summary>
	/// Returns null when no request page exists, so a C# caller must check for null or use
	/// get_IsSome before reading .Value.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 30)]
	public FSharpOption<RequestPageIndexNode<SymbolContext>> RequestPage
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return requestPage;
		}
	}

	/// <summary>
	/// DynamicDependency keeps all public and non-public fields and properties of this type when
	/// the assembly is trimmed. The %+A printing in ToString reaches them only through reflection,
	/// which the trimmer cannot see as a direct use.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectSymbolIndexNodeData))]
	public ObjectSymbolIndexNodeData(FrozenDictionary<string, PropertyIndexNode<SymbolContext>> propertyMap, bool isTableTypeTemporary, FSharpOption<ObsoleteState> obsoleteState, FSharpOption<CodeunitSubtype> codeunitSubtype, FrozenDictionary<string, TriggerIndexNode<SymbolContext>> triggerMap, FrozenDictionary<string, FieldIndexNode<SymbolContext>> fieldMap, FrozenDictionary<int, FieldIndexNode<SymbolContext>> fieldsByIndex, FrozenDictionary<string, FieldModificationIndexNode<SymbolContext>> fieldModificationMap, FrozenDictionary<string, KeyIndexNode<SymbolContext>> keyMap, ImmutableArray<string> primaryKeyFields, FrozenDictionary<string, FieldGroupIndexNode<SymbolContext>> fieldGroupMap, FrozenDictionary<string, EnumValueIndexNode<SymbolContext>> enumValueMap, FrozenDictionary<string, DotNetTypeIndexNode<SymbolContext>> dotNetTypeMap, FrozenDictionary<string, ImmutableArray<ProcedureIndexNode<SymbolContext>>> procedureMap, FrozenDictionary<string, ImmutableArray<PageControlIndexNode<SymbolContext>>> pageControlsByName, FrozenDictionary<string, ImmutableArray<PageActionIndexNode<SymbolContext>>> pageActionsByName, FrozenDictionary<string, ImmutableArray<PageViewIndexNode<SymbolContext>>> pageViewsByName, ImmutableArray<PageControlChangeIndexNode<SymbolContext>> controlChanges, ImmutableArray<PageActionChangeIndexNode<SymbolContext>> actionChanges, ImmutableArray<PageViewChangeIndexNode<SymbolContext>> viewChanges, FrozenDictionary<string, ReportDataItemIndexNode<SymbolContext>> reportDataItemMap, FrozenDictionary<string, ReportColumnIndexNode<SymbolContext>> reportColumnMap, FrozenDictionary<string, QueryDataItemIndexNode<SymbolContext>> queryDataItemMap, FrozenDictionary<string, QueryColumnIndexNode<SymbolContext>> queryColumnMap, FrozenDictionary<string, QueryFilterIndexNode<SymbolContext>> queryFilterMap, FrozenDictionary<string, XmlPortTableElementIndexNode<SymbolContext>> xmlPortTableElementMap, FrozenDictionary<string, XmlPortTextElementIndexNode<SymbolContext>> xmlPortTextElementMap, FrozenDictionary<string, XmlPortTextAttributeIndexNode<SymbolContext>> xmlPortTextAttributeMap, FrozenDictionary<string, XmlPortFieldElementIndexNode<SymbolContext>> xmlPortFieldElementMap, FrozenDictionary<string, XmlPortFieldAttributeIndexNode<SymbolContext>> xmlPortFieldAttributeMap, FrozenDictionary<string, VariableIndexNode<SymbolContext>> protectedVariableMap, FSharpOption<RequestPageIndexNode<SymbolContext>> requestPage)
	{
		// Each argument is assigned straight to its field, with no null check, copy or cross-check
		// between related maps. For example, a null fieldMap is stored as is and only fails when a
		// caller dereferences FieldMap.
		this.propertyMap = propertyMap;
		this.isTableTypeTemporary = isTableTypeTemporary;
		this.obsoleteState = obsoleteState;
		this.codeunitSubtype = codeunitSubtype;
		this.triggerMap = triggerMap;
		this.fieldMap = fieldMap;
		this.fieldsByIndex = fieldsByIndex;
		this.fieldModificationMap = fieldModificationMap;
		this.keyMap = keyMap;
		this.primaryKeyFields = primaryKeyFields;
		this.fieldGroupMap = fieldGroupMap;
		this.enumValueMap = enumValueMap;
		this.dotNetTypeMap = dotNetTypeMap;
		this.procedureMap = procedureMap;
		this.pageControlsByName = pageControlsByName;
		this.pageActionsByName = pageActionsByName;
		this.pageViewsByName = pageViewsByName;
		this.controlChanges = controlChanges;
		this.actionChanges = actionChanges;
		this.viewChanges = viewChanges;
		this.reportDataItemMap = reportDataItemMap;
		this.reportColumnMap = reportColumnMap;
		this.queryDataItemMap = queryDataItemMap;
		this.queryColumnMap = queryColumnMap;
		this.queryFilterMap = queryFilterMap;
		this.xmlPortTableElementMap = xmlPortTableElementMap;
		this.xmlPortTextElementMap = xmlPortTextElementMap;
		this.xmlPortTextAttributeMap = xmlPortTextAttributeMap;
		this.xmlPortFieldElementMap = xmlPortFieldElementMap;
		this.xmlPortFieldAttributeMap = xmlPortFieldAttributeMap;
		this.protectedVariableMap = protectedVariableMap;
		this.requestPage = requestPage;
	}

	/// <summary>
	/// The + flag in %+A adds non-public members to the structured output. Each call walks every
	/// field through reflection, so its cost grows with the number of entries in the maps.
	/// </summary>
	public override string ToString()
	{
		// A new PrintfFormat is built on each call, and Invoke(this) applies it to this instance.
		// Its type arguments fix the input as ObjectSymbolIndexNodeData and the result as string.
		return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ObjectSymbolIndexNodeData, string>, Microsoft.FSharp.Core.Unit, string, string, ObjectSymbolIndexNodeData>("%+A")).Invoke(this);
	}
}
