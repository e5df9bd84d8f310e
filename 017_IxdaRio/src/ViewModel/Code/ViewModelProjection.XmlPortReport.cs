/*
 * Projects XmlPort table elements, text attributes, text elements and report extension changes
 * into view models. Every projector moves the context to the node's path, builds the view model,
 * and passes it with its link to LinkChange. It then adds the node's properties (projected in the
 * active syntax view) and its triggers. Elements also add each child through ProjectXmlPortNode,
 * so nested XmlPort nodes are projected recursively in the moved context. The view model is
 * snapshotted only after all of these are added. Report changes are dispatched on three cases, and
 * any other case throws.
 */
using System;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>XmlPort table elements and text nodes, and report extension data set changes.</summary>
public static partial class ViewModelProjection
{
    /// <summary>
    /// Projects a table element, which carries its identifier and object reference, and links it by
    /// identifier.
    /// </summary>
    public static XmlPortTableElementViewModel ProjectXmlPortTableElement(ProjectionContextViewModel context, XmlPortTableElementIndexNode<NodePath> node)
    {
        // Properties, triggers and children are all projected in this moved context, not the
        // caller's, so nested nodes resolve relative to this element.
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new XmlPortTableElementViewModel(context2, node.Identifier, node.ObjectReference);
        LinkChange(context2, Link.NewXmlPortTableElementLink(node.Identifier), result);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context2, trigger));
        // Children are projected recursively, and each child is added in node order.
        foreach (var child in node.Children)
            result.AddSubNode(ProjectXmlPortNode(context2, child));
        // Snapshot comes last so that it sees every property, trigger and sub node added above.
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// Projects a text attribute: properties and triggers only, because unlike the elements it has
    /// no children to add.
    /// </summary>
    public static XmlPortTextAttributeViewModel ProjectXmlPortTextAttribute(ProjectionContextViewModel context, XmlPortTextAttributeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new XmlPortTextAttributeViewModel(context2, node.Identifier);
        LinkChange(context2, Link.NewXmlPortTextAttributeLink(node.Identifier), result);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context2, trigger));
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// Projects a text element, which works like a table element but has no object reference and
    /// links by its identifier alone.
    /// </summary>
    public static XmlPortTextElementViewModel ProjectXmlPortTextElement(ProjectionContextViewModel context, XmlPortTextElementIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new XmlPortTextElementViewModel(context2, node.Identifier);
        LinkChange(context2, Link.NewXmlPortTextElementLink(node.Identifier), result);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context2, trigger));
        foreach (var child in node.Children)
            result.AddSubNode(ProjectXmlPortNode(context2, child));
        result.Snapshot();
        return result;
    }

    /// <summary>A report extension change: added columns, added data items or a modified data set item.</summary>
    internal static ReportDataItemChangeViewModel ProjectReportChange(ProjectionContextViewModel context, ReportChangeIndexNode<NodePath> node)
    {
        // Every case shares the declaration's context and identifier, so the context comes from
        // the declaration rather than from the change node itself.
        var declaration = node.Declaration;
        var context2 = context.TryWithNodePath(declaration.Context);
        switch (node)
        {
            // Added columns are projected one by one and link through the add-columns link.
            case ReportChangeIndexNode<NodePath>.AddColumns add:
            {
                var result = new AddColumnsReportChangeViewModel(context2, declaration.Identifier);
                LinkChange(context2, Link.NewReportAddColumnsLink(declaration.Identifier), result);
                foreach (var column in add.Item.Columns)
                    result.AddColumn(ProjectReportColumn(context2, column));
                result.Snapshot();
                return result;
            }
            // Added data items also keep their positioning, which is passed to the view model
            // before the items are projected.
            case ReportChangeIndexNode<NodePath>.AddDataItems add:
            {
                var result = new AddDataItemsReportChangeViewModel(context2, declaration.Identifier, add.Item.Positioning);
                LinkChange(context2, Link.NewReportAddDataItemsLink(declaration.Identifier), result);
                foreach (var dataItem in add.Item.DataItems)
                    result.AddDataItem(ProjectReportDataItem(context2, dataItem));
                result.Snapshot();
                return result;
            }
            // A modified data set item carries no new items, only properties and triggers read
            // from the modified declaration.
            case ReportChangeIndexNode<NodePath>.ModifyDataSet modify:
            {
                var result = new ModifyDataSetItemReportChangeViewModel(context2, declaration.Identifier);
                LinkChange(context2, Link.NewReportModifyDataSetLink(declaration.Identifier), result);
                foreach (var property in ((IMetaContainerIndexNode<NodePath>)modify.Item).Properties)
                    result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
                foreach (var trigger in ((IContainerIndexNode<NodePath>)modify.Item).Triggers)
                    result.AddTrigger(ProjectTrigger(context2, trigger));
                result.Snapshot();
                return result;
            }
            default:
                // Any case outside these three throws, with the node's text in the message.
                throw new Exception($"Unexpected report change: {node}");
        }
    }
}
