/*
 * Defines index nodes for the items of an XmlPort schema, namely text and field attributes and
 * field, table and text elements, plus a node for a report layout. Each XmlPort node constructor
 * passes its name and context to the base constructor and stores its properties, triggers and its
 * own data. Field, table and text elements also carry child lists typed as
 * IAbstractXmlPortIndexNode, so the nodes form a tree of mixed kinds. Through the five option
 * members of that interface, a caller tells a node's kind without a type test.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

// Each XmlPort node answers, through IAbstractXmlPortIndexNode, with itself for its own kind and none for the others.

/// <summary>A text attribute of an XmlPort schema.</summary>
[Serializable]
public sealed partial class XmlPortTextAttributeIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractXmlPortIndexNode<c>
{
    /// <summary>
    /// The name and context go to the base constructor. F# lists are immutable, so storing the
    /// property and trigger lists as given is enough to keep them from changing later.
    /// </summary>
    public XmlPortTextAttributeIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name)
        : base(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
    }

    public Identifier Identifier => identifier;
    /// <summary>
    /// In F#'s option representation None is null, so these members answer None for the kinds this
    /// node is not.
    /// </summary>
    FSharpOption<XmlPortTableElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TableElement => null;
    FSharpOption<XmlPortTextElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextElement => null;
    FSharpOption<XmlPortFieldElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldElement => null;
    FSharpOption<XmlPortTextAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextAttribute => FSharpOption<XmlPortTextAttributeIndexNode<c>>.Some(this);
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldAttribute => null;
}

public sealed partial class XmlPortFieldAttributeIndexNode<c>
{
    /// <summary>
    /// Besides the common lists, this node keeps a source expression and the position where that
    /// expression appears.
    /// </summary>
    public XmlPortFieldAttributeIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name, Expression sourceExpression, Position sourceExpressionPosition)
        : base(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        this.sourceExpression = sourceExpression;
        this.sourceExpressionPosition = sourceExpressionPosition;
    }

    public Identifier Identifier => identifier;
    public Expression SourceExpression => sourceExpression;
    public Position SourceExpressionPosition => sourceExpressionPosition;
    FSharpOption<XmlPortTableElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TableElement => null;
    FSharpOption<XmlPortTextElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextElement => null;
    FSharpOption<XmlPortFieldElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldElement => null;
    FSharpOption<XmlPortTextAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextAttribute => null;
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldAttribute => FSharpOption<XmlPortFieldAttributeIndexNode<c>>.Some(this);
}

public sealed partial class XmlPortFieldElementIndexNode<c>
{
    /// <summary>
    /// This node has the same data as a field attribute plus subitems. The list is typed by the
    /// interface, so nested nodes can be of any XmlPort kind, including further elements.
    /// </summary>
    public XmlPortFieldElementIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name, Expression sourceExpression, Position sourceExpressionPosition, FSharpList<IAbstractXmlPortIndexNode<c>> subitems)
        : base(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        this.sourceExpression = sourceExpression;
        this.sourceExpressionPosition = sourceExpressionPosition;
        this.subitems = subitems;
    }

    public Identifier Identifier => identifier;
    public Expression SourceExpression => sourceExpression;
    public Position SourceExpressionPosition => sourceExpressionPosition;
    public FSharpList<IAbstractXmlPortIndexNode<c>> Subitems => subitems;
    FSharpOption<XmlPortTableElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TableElement => null;
    FSharpOption<XmlPortTextElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextElement => null;
    /// <summary>
    /// Only the FieldElement member wraps this node; a caller that checks FieldElement first and
    /// finds Some needs no further tests.
    /// </summary>
    FSharpOption<XmlPortFieldElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldElement => FSharpOption<XmlPortFieldElementIndexNode<c>>.Some(this);
    FSharpOption<XmlPortTextAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextAttribute => null;
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldAttribute => null;
}

public sealed partial class XmlPortTableElementIndexNode<c>
{
    /// <summary>
    /// The table element names its table as an ObjectReference and holds its children through the
    /// interface, so attributes and elements of every kind can sit under it.
    /// </summary>
    public XmlPortTableElementIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name, ObjectReference table, FSharpList<IAbstractXmlPortIndexNode<c>> children)
        : base(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        this.table = table;
        this.children = children;
    }

    public Identifier Identifier => identifier;
    public ObjectReference Table => table;
    public FSharpList<IAbstractXmlPortIndexNode<c>> Children => children;
    /// <summary>
    /// Only the TableElement member wraps this node; the other four answer None.
    /// </summary>
    FSharpOption<XmlPortTableElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TableElement => FSharpOption<XmlPortTableElementIndexNode<c>>.Some(this);
    FSharpOption<XmlPortTextElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextElement => null;
    FSharpOption<XmlPortFieldElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldElement => null;
    FSharpOption<XmlPortTextAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextAttribute => null;
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldAttribute => null;
}

public sealed partial class XmlPortTextElementIndexNode<c>
{
    /// <summary>
    /// A text element has no source expression, only the common lists and nested subitems.
    /// </summary>
    public XmlPortTextElementIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Identifier name, FSharpList<IAbstractXmlPortIndexNode<c>> subitems)
        : base(name, context)
    {
        this.properties = properties;
        this.triggers = triggers;
        this.subitems = subitems;
    }

    public Identifier Identifier => identifier;
    public FSharpList<IAbstractXmlPortIndexNode<c>> Subitems => subitems;
    FSharpOption<XmlPortTableElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TableElement => null;
    FSharpOption<XmlPortTextElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextElement => FSharpOption<XmlPortTextElementIndexNode<c>>.Some(this);
    FSharpOption<XmlPortFieldElementIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldElement => null;
    FSharpOption<XmlPortTextAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.TextAttribute => null;
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> IAbstractXmlPortIndexNode<c>.FieldAttribute => null;
}

/// <summary>A layout of a report (rendering section): its name and properties.</summary>
[Serializable]
public sealed class ReportLayoutIndexNode<c> : AbstractMetaContainerIndexNode<c>
{
    /// <summary>
    /// Unlike the XmlPort nodes, this one derives from AbstractMetaContainerIndexNode, takes its
    /// name before its properties, and has neither triggers nor the kind options.
    /// </summary>
    public ReportLayoutIndexNode(FSharpOption<c> context, Identifier name, FSharpList<PropertyIndexNode<c>> properties)
        : base(name, context)
    {
        this.properties = properties;
    }

    public Identifier Identifier => identifier;
    public FSharpList<PropertyIndexNode<c>> Properties => properties;
}
