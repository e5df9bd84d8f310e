using System.Diagnostics;

namespace Vallavan.Index;

public abstract partial class ObjectIndexSearchResult<c>
{
    /// <summary>Debugger view of a ParameterIndex: shows the wrapped node.</summary>
    internal class ParameterIndexCase
    {
        internal readonly ParameterIndex _obj;
        public ParameterIndexCase(ParameterIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ParameterIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PropertyIndex: shows the wrapped node.</summary>
    internal class PropertyIndexCase
    {
        internal readonly PropertyIndex _obj;
        public PropertyIndexCase(PropertyIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PropertyIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ConditionIndex: shows the wrapped node.</summary>
    internal class ConditionIndexCase
    {
        internal readonly ConditionIndex _obj;
        public ConditionIndexCase(ConditionIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ConditionIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a TableRelationIndex: shows the wrapped node.</summary>
    internal class TableRelationIndexCase
    {
        internal readonly TableRelationIndex _obj;
        public TableRelationIndexCase(TableRelationIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public TableRelationIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a TriggerIndex: shows the wrapped node.</summary>
    internal class TriggerIndexCase
    {
        internal readonly TriggerIndex _obj;
        public TriggerIndexCase(TriggerIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public TriggerIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a FieldIndex: shows the wrapped node.</summary>
    internal class FieldIndexCase
    {
        internal readonly FieldIndex _obj;
        public FieldIndexCase(FieldIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public FieldIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a FieldModificationIndex: shows the wrapped node.</summary>
    internal class FieldModificationIndexCase
    {
        internal readonly FieldModificationIndex _obj;
        public FieldModificationIndexCase(FieldModificationIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public FieldModificationIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a FieldGroupIndex: shows the wrapped node.</summary>
    internal class FieldGroupIndexCase
    {
        internal readonly FieldGroupIndex _obj;
        public FieldGroupIndexCase(FieldGroupIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public FieldGroupIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a FieldGroupModificationIndex: shows the wrapped node.</summary>
    internal class FieldGroupModificationIndexCase
    {
        internal readonly FieldGroupModificationIndex _obj;
        public FieldGroupModificationIndexCase(FieldGroupModificationIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public FieldGroupModificationIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a KeyIndex: shows the wrapped node.</summary>
    internal class KeyIndexCase
    {
        internal readonly KeyIndex _obj;
        public KeyIndexCase(KeyIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public KeyIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a EnumValueIndex: shows the wrapped node.</summary>
    internal class EnumValueIndexCase
    {
        internal readonly EnumValueIndex _obj;
        public EnumValueIndexCase(EnumValueIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public EnumValueIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a DotNetAssemblyIndex: shows the wrapped node.</summary>
    internal class DotNetAssemblyIndexCase
    {
        internal readonly DotNetAssemblyIndex _obj;
        public DotNetAssemblyIndexCase(DotNetAssemblyIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public DotNetAssemblyIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a DotNetTypeIndex: shows the wrapped node.</summary>
    internal class DotNetTypeIndexCase
    {
        internal readonly DotNetTypeIndex _obj;
        public DotNetTypeIndexCase(DotNetTypeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public DotNetTypeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageControlIndex: shows the wrapped node.</summary>
    internal class PageControlIndexCase
    {
        internal readonly PageControlIndex _obj;
        public PageControlIndexCase(PageControlIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageControlIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageControlChangeIndex: shows the wrapped node.</summary>
    internal class PageControlChangeIndexCase
    {
        internal readonly PageControlChangeIndex _obj;
        public PageControlChangeIndexCase(PageControlChangeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageControlChangeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageActionIndex: shows the wrapped node.</summary>
    internal class PageActionIndexCase
    {
        internal readonly PageActionIndex _obj;
        public PageActionIndexCase(PageActionIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageActionIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageActionChangeIndex: shows the wrapped node.</summary>
    internal class PageActionChangeIndexCase
    {
        internal readonly PageActionChangeIndex _obj;
        public PageActionChangeIndexCase(PageActionChangeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageActionChangeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageViewIndex: shows the wrapped node.</summary>
    internal class PageViewIndexCase
    {
        internal readonly PageViewIndex _obj;
        public PageViewIndexCase(PageViewIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageViewIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a PageViewChangeIndex: shows the wrapped node.</summary>
    internal class PageViewChangeIndexCase
    {
        internal readonly PageViewChangeIndex _obj;
        public PageViewChangeIndexCase(PageViewChangeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public PageViewChangeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a RequestPageIndex: shows the wrapped node.</summary>
    internal class RequestPageIndexCase
    {
        internal readonly RequestPageIndex _obj;
        public RequestPageIndexCase(RequestPageIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public RequestPageIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportExtensionRequestPageIndex: shows the wrapped node.</summary>
    internal class ReportExtensionRequestPageIndexCase
    {
        internal readonly ReportExtensionRequestPageIndex _obj;
        public ReportExtensionRequestPageIndexCase(ReportExtensionRequestPageIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportExtensionRequestPageIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportDataItemIndex: shows the wrapped node.</summary>
    internal class ReportDataItemIndexWrapper
    {
        internal readonly ReportDataItemIndex _obj;
        public ReportDataItemIndexWrapper(ReportDataItemIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportDataItemIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportLayoutIndex: shows the wrapped node.</summary>
    internal class ReportLayoutIndexWrapper
    {
        internal readonly ReportLayoutIndex _obj;
        public ReportLayoutIndexWrapper(ReportLayoutIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportLayoutIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportLabelIndex: shows the wrapped node.</summary>
    internal class ReportLabelIndexWrapper
    {
        internal readonly ReportLabelIndex _obj;
        public ReportLabelIndexWrapper(ReportLabelIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportLabelIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportChangeIndex: shows the wrapped node.</summary>
    internal class ReportChangeIndexWrapper
    {
        internal readonly ReportChangeIndex _obj;
        public ReportChangeIndexWrapper(ReportChangeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportChangeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a ReportColumnIndex: shows the wrapped node.</summary>
    internal class ReportColumnIndexWrapper
    {
        internal readonly ReportColumnIndex _obj;
        public ReportColumnIndexWrapper(ReportColumnIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public ReportColumnIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a QueryDataItemIndex: shows the wrapped node.</summary>
    internal class QueryDataItemIndexWrapper
    {
        internal readonly QueryDataItemIndex _obj;
        public QueryDataItemIndexWrapper(QueryDataItemIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public QueryDataItemIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a QueryColumnIndex: shows the wrapped node.</summary>
    internal class QueryColumnIndexWrapper
    {
        internal readonly QueryColumnIndex _obj;
        public QueryColumnIndexWrapper(QueryColumnIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public QueryColumnIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a QueryFilterIndex: shows the wrapped node.</summary>
    internal class QueryFilterIndexWrapper
    {
        internal readonly QueryFilterIndex _obj;
        public QueryFilterIndexWrapper(QueryFilterIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public QueryFilterIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a XmlPortTableElementIndex: shows the wrapped node.</summary>
    internal class XmlPortTableElementIndexWrapper
    {
        internal readonly XmlPortTableElementIndex _obj;
        public XmlPortTableElementIndexWrapper(XmlPortTableElementIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public XmlPortTableElementIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a XmlPortTextElementIndex: shows the wrapped node.</summary>
    internal class XmlPortTextElementIndexWrapper
    {
        internal readonly XmlPortTextElementIndex _obj;
        public XmlPortTextElementIndexWrapper(XmlPortTextElementIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public XmlPortTextElementIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a XmlPortFieldElementIndex: shows the wrapped node.</summary>
    internal class XmlPortFieldElementIndexWrapper
    {
        internal readonly XmlPortFieldElementIndex _obj;
        public XmlPortFieldElementIndexWrapper(XmlPortFieldElementIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public XmlPortFieldElementIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a XmlPortTextAttributeIndex: shows the wrapped node.</summary>
    internal class XmlPortTextAttributeIndexWrapper
    {
        internal readonly XmlPortTextAttributeIndex _obj;
        public XmlPortTextAttributeIndexWrapper(XmlPortTextAttributeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public XmlPortTextAttributeIndexNode<c> Item => _obj.item;
    }

    /// <summary>Debugger view of a XmlPortFieldAttributeIndex: shows the wrapped node.</summary>
    internal class XmlPortFieldAttributeIndexWrapper
    {
        internal readonly XmlPortFieldAttributeIndex _obj;
        public XmlPortFieldAttributeIndexWrapper(XmlPortFieldAttributeIndex obj) => _obj = obj;
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public XmlPortFieldAttributeIndexNode<c> Item => _obj.item;
    }
}
