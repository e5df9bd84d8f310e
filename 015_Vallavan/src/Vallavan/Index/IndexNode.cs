/*
 * Defines the shared contracts for index nodes, each generic over a context type c that a node may
 * or may not carry, plus the IndexNodeType numbering. Declaration nodes add an identifier,
 * container nodes combine a property list with a trigger list, and the page, query and XmlPort
 * interfaces expose child controls or optional typed views of one element.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public interface IIndexNode<c>
{
    /// <summary>
    /// The context is an F# option, so a node can exist without one and callers must check for None
    /// before using it.
    /// </summary>
    FSharpOption<c> Context { get; }
}

public interface IDeclarationIndexNode<c> : IIndexNode<c>
{
    Identifier Identifier { get; }
}

public interface IMetaContainerIndexNode<c>
{
    FSharpList<PropertyIndexNode<c>> Properties { get; }
}

/// <summary>
/// A container is any node that has both properties and triggers, formed by joining the
/// meta-container and base node contracts.
/// </summary>
public interface IContainerIndexNode<c> : IMetaContainerIndexNode<c>, IIndexNode<c>
{
    FSharpList<TriggerIndexNode<c>> Triggers { get; }
}

public interface IPageControlContainer<c>
{
    IEnumerable<PageControlIndexNode<c>> Items { get; }
    FSharpOption<ObjectReference> TryGetContentObject { get; }
    /// <summary>
    /// Controls are added through a concrete positioning wrapper and the call reports a bool, while
    /// removal takes the control node itself.
    /// </summary>
    bool AddControl(ConcretePositioning<PageControlIndexNode<c>> positioning);
    void RemoveControl(PageControlIndexNode<c> control);
}

public interface IAbstractQueryElementIndexNode<c>
{
    FSharpOption<QueryDataItemIndexNode<c>> DataItem { get; }
    FSharpOption<QueryColumnIndexNode<c>> Column { get; }
    FSharpOption<QueryFilterIndexNode<c>> Filter { get; }
}

public interface IAbstractXmlPortIndexNode<c>
{
    /// <summary>
    /// One optional accessor per concrete XmlPort node type lets a caller reach the concrete node
    /// without a cast.
    /// </summary>
    FSharpOption<XmlPortTableElementIndexNode<c>>   TableElement   { get; }
    FSharpOption<XmlPortTextElementIndexNode<c>>    TextElement    { get; }
    FSharpOption<XmlPortFieldElementIndexNode<c>>   FieldElement   { get; }
    FSharpOption<XmlPortTextAttributeIndexNode<c>>  TextAttribute  { get; }
    FSharpOption<XmlPortFieldAttributeIndexNode<c>> FieldAttribute { get; }
}

/// <summary>
/// Each member has an explicit int value from 0 to 41, so the numbers stay fixed if members are
/// reordered; Any is 0, which is also what an unset IndexNodeType field reads as.
/// </summary>
public enum IndexNodeType : int
{
    Any = 0,

    Procedure = 1,
    Event     = 2,
    Variable  = 3,
    Property  = 4,
    Trigger   = 5,

    Field                  = 6,
    FieldModification      = 7,
    FieldGroup             = 8,
    FieldGroupModification = 9,
    Key                    = 10,

    PageControl   = 11,
    PageAction    = 12,
    ControlChange = 13,
    ActionChange  = 14,

    PageViewIndex       = 15,
    PageViewChangeIndex = 16,

    RequestPage                     = 17,
    ReportExtensionRequestPageIndex = 18,

    ReportDataItem = 19,
    ReportLayout   = 20,
    ReportLabel    = 21,
    ReportColumn   = 22,
    ReportChange   = 23,

    QueryDataItem = 24,
    QueryColumn   = 25,
    QueryFilter   = 26,

    XmlPortTableElement   = 27,
    XmlPortTextElement    = 28,
    XmlPortFieldElement   = 29,
    XmlPortTextAttribute  = 30,
    XmlPortFieldAttribute = 31,

    Action = 32,

    EnumValue = 33,

    DotNetType     = 34,
    DotNetAssembly = 35,

    Condition      = 36,
    TableRelation  = 37,
    TypeDefinition = 38,
    ReturnType     = 39,
    Parameter      = 40,
    Annotation     = 41,
}
