namespace Vallavan.Index;

/// <summary>
/// Represents a search result
/// </summary>
public abstract partial record ObjectIndexSearchResult<c>
{
	/// <summary>
	/// Represents a procedure index
	/// </summary>
	public sealed record ProcedureIndex(ProcedureIndexNode<c> Item) : ObjectIndexSearchResult<c>(0);

	/// <summary>
	/// Represents a event index
	/// </summary>
	public sealed record EventIndex(EventIndexNode<c> Item) : ObjectIndexSearchResult<c>(1);

	/// <summary>
	/// Represents a Annotation
	/// </summary>
	public sealed record AnnotationIndex(AnnotationIndexNode<c> Item) : ObjectIndexSearchResult<c>(2);

	/// <summary>
	/// Represents a Type definition
	/// </summary>
	public sealed record TypeDefinitionIndex(TypeDefinitionIndexNode<c> Item) : ObjectIndexSearchResult<c>(3);

	/// <summary>
	/// Represents a Return Type
	/// </summary>
	public sealed record ReturnTypeIndex(ReturnTypeIndexNode<c> Item) : ObjectIndexSearchResult<c>(4);

	/// <summary>
	/// Represents a Variable
	/// </summary>
	public sealed record VariableIndex(VariableIndexNode<c> Item) : ObjectIndexSearchResult<c>(5);

	/// <summary>
	/// Represents a Parameter
	/// </summary>
	public sealed record ParameterIndex(ParameterIndexNode<c> Item) : ObjectIndexSearchResult<c>(6);

	/// <summary>
	/// Represents a property
	/// </summary>
	public sealed record PropertyIndex(PropertyIndexNode<c> Item) : ObjectIndexSearchResult<c>(7);

	/// <summary>
	/// Represents a condition
	/// </summary>
	public sealed record ConditionIndex(ConditionIndexNode<c> Item) : ObjectIndexSearchResult<c>(8);

	/// <summary>
	/// Represents a table relation
	/// </summary>
	public sealed record TableRelationIndex(TableRelationIndexNode<c> Item) : ObjectIndexSearchResult<c>(9);

	/// <summary>
	/// Represents a trigger
	/// </summary>
	public sealed record TriggerIndex(TriggerIndexNode<c> Item) : ObjectIndexSearchResult<c>(10);

	/// <summary>
	/// Represents a field
	/// </summary>
	public sealed record FieldIndex(FieldIndexNode<c> Item) : ObjectIndexSearchResult<c>(11);


	/// <summary>
	/// Represents a field modification
	/// </summary>
	public sealed record FieldModificationIndex(FieldModificationIndexNode<c> Item) : ObjectIndexSearchResult<c>(12);

	/// <summary>
	/// Represents a field group
	/// </summary>
	public sealed record FieldGroupIndex(FieldGroupIndexNode<c> Item) : ObjectIndexSearchResult<c>(13);


	/// <summary>
	/// Represents a field group modification
	/// </summary>
	public sealed record FieldGroupModificationIndex(FieldGroupModificationIndexNode<c> Item) : ObjectIndexSearchResult<c>(14);


	/// <summary>
	/// Represents a KeyIndex
	/// </summary>
	public sealed record KeyIndex(KeyIndexNode<c> Item) : ObjectIndexSearchResult<c>(15);


	/// <summary>
	/// Represents a Enum Value
	/// </summary>
	public sealed record EnumValueIndex(EnumValueIndexNode<c> Item) : ObjectIndexSearchResult<c>(16);

	/// <summary>
	/// Represents a dotnet assembly
	/// </summary>
	public sealed record DotNetAssemblyIndex(DotNetAssemblyIndexNode<c> Item) : ObjectIndexSearchResult<c>(17);

	/// <summary>
	/// Represents a dotnet type
	/// </summary>
	public sealed record DotNetTypeIndex(DotNetTypeIndexNode<c> Item) : ObjectIndexSearchResult<c>(18);

	/// <summary>
	/// A page control
	/// </summary>
	public sealed record PageControlIndex(PageControlIndexNode<c> Item) : ObjectIndexSearchResult<c>(19);

	/// <summary>
	/// A page control change
	/// </summary>
	public sealed record PageControlChangeIndex(PageControlChangeIndexNode<c> Item) : ObjectIndexSearchResult<c>(20);

	/// <summary>
	/// A page Action
	/// </summary>
	public sealed record PageActionIndex(PageActionIndexNode<c> Item) : ObjectIndexSearchResult<c>(21);

	/// <summary>
	/// A page action change
	/// </summary>
	public sealed record PageActionChangeIndex(PageActionChangeIndexNode<c> Item) : ObjectIndexSearchResult<c>(22);

	/// <summary>
	/// A page view
	/// </summary>
	public sealed record PageViewIndex(PageViewIndexNode<c> Item) : ObjectIndexSearchResult<c>(23);

	/// <summary>
	/// A page view change
	/// </summary>
	public sealed record PageViewChangeIndex(PageViewChangeIndexNode<c> Item) : ObjectIndexSearchResult<c>(24);

	/// <summary>
	/// Represents a request page
	/// </summary>
	public sealed record RequestPageIndex(RequestPageIndexNode<c> Item) : ObjectIndexSearchResult<c>(25);


	/// <summary>
	/// Represents a report extension request page
	/// </summary>
	public sealed record ReportExtensionRequestPageIndex(ReportExtensionRequestPageIndexNode<c> Item) : ObjectIndexSearchResult<c>(26);


	/// <summary>
	/// A report dataitem
	/// </summary>
	public sealed record ReportDataItemIndex(ReportDataItemIndexNode<c> Item) : ObjectIndexSearchResult<c>(27);


	/// <summary>
	/// A report layout
	/// </summary>
	public sealed record ReportLayoutIndex(ReportLayoutIndexNode<c> Item) : ObjectIndexSearchResult<c>(28);

	/// <summary>
	/// A report label
	/// </summary>
	public sealed record ReportLabelIndex(ReportLabelIndexNode<c> Item) : ObjectIndexSearchResult<c>(29);

	/// <summary>
	/// A report change
	/// </summary>
	public sealed record ReportChangeIndex(ReportChangeIndexNode<c> Item) : ObjectIndexSearchResult<c>(30);

	/// <summary>
	/// A report column
	/// </summary>
	public sealed record ReportColumnIndex(ReportColumnIndexNode<c> Item) : ObjectIndexSearchResult<c>(31);

	/// <summary>
	/// A query dataitem
	/// </summary>
	public sealed record QueryDataItemIndex(QueryDataItemIndexNode<c> Item) : ObjectIndexSearchResult<c>(32);


	/// <summary>
	/// A query column
	/// </summary>
	public sealed record QueryColumnIndex(QueryColumnIndexNode<c> Item) : ObjectIndexSearchResult<c>(33);

	/// <summary>
	/// A query filter
	/// </summary>
	public sealed record QueryFilterIndex(QueryFilterIndexNode<c> Item) : ObjectIndexSearchResult<c>(34);

	/// <summary>
	/// A xmlport table
	/// </summary>
	public sealed record XmlPortTableElementIndex(XmlPortTableElementIndexNode<c> Item) : ObjectIndexSearchResult<c>(35);

	/// <summary>
	/// A xmlport text
	/// </summary>
	public sealed record XmlPortTextElementIndex(XmlPortTextElementIndexNode<c> Item) : ObjectIndexSearchResult<c>(36);

	/// <summary>
	/// A xmlport field
	/// </summary>
	public sealed record XmlPortFieldElementIndex(XmlPortFieldElementIndexNode<c> Item) : ObjectIndexSearchResult<c>(37);

	/// <summary>
	/// A xmlport text attribute
	/// </summary>
	public sealed record XmlPortTextAttributeIndex(XmlPortTextAttributeIndexNode<c> Item) : ObjectIndexSearchResult<c>(38);

	/// <summary>
	/// A xmlport field attribute
	/// </summary>
	public sealed record XmlPortFieldAttributeIndex(XmlPortFieldAttributeIndexNode<c> Item) : ObjectIndexSearchResult<c>(39);
}
