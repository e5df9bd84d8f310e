/*
 * Read-only properties over the index nodes' internal fields. Most of them pass a field through
 * unchanged. Where a list field may be null, the getter returns an empty F# list instead, so
 * callers can enumerate it without a null check. Option fields are passed through as they are, so
 * None stays a null reference.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

// Read access to the fields of the AL index nodes, as the view models use them.

public sealed partial class PropertyIndexNode<c>
{
    public Property Node => node;
    /// <summary>
    /// The F# list is exposed as a sequence; a null tableRelations field gives an empty list rather
    /// than null.
    /// </summary>
    public IEnumerable<TableRelationIndexNode<c>> TableRelations => (IEnumerable<TableRelationIndexNode<c>>)tableRelations ?? FSharpList<TableRelationIndexNode<c>>.Empty;
}

public sealed partial class VariableIndexNode<c>
{
    public VariableScope VariableScope => variableScope;
    /// <summary>
    /// TypeNode reads the VariableType set by the constructor; the parameter and return-type nodes
    /// expose their type node under the same name, so all three can be read alike.
    /// </summary>
    public TypeDefinitionIndexNode<c> TypeNode => VariableType;
}

public sealed partial class ParameterIndexNode<c>
{
    public TypeDefinitionIndexNode<c> TypeNode => ParameterType;
    public ParameterEvaluation ParameterEvaluation => eval;
}

public partial class ReturnTypeIndexNode<c>
{
    public TypeDefinitionIndexNode<c> TypeNode => ReturnDefinition;
}

public sealed partial class KeyIndexNode<c>
{
    /// <summary>
    /// A key with a null fields list reports an empty list.
    /// </summary>
    public FSharpList<Identifier> Fields => fields ?? FSharpList<Identifier>.Empty;
}

public sealed partial class TypeDefinitionIndexNode<c>
{
    public TypeDefinition TypeDefinition => Definition;
    public FSharpOption<c> Context => context;
}

public sealed partial class ReportLabelIndexNode<c>
{
    public FSharpList<IdentifierEqualsString> Translations => translations ?? FSharpList<IdentifierEqualsString>.Empty;
    public FSharpOption<string> Text => text;
    /// <summary>
    /// Passes the option through; with no attributes it is None, which F# represents as null, so
    /// test it before reading Value.
    /// </summary>
    public FSharpOption<LabelAttributes> TryAttributes => attrs;
}

public sealed partial class XmlPortFieldAttributeIndexNode<c>
{
    public Position ExpressionPosition => sourceExpressionPosition;
}

public sealed partial class XmlPortFieldElementIndexNode<c>
{
    public Position ExpressionPosition => sourceExpressionPosition;
    /// <summary>
    /// Nested XMLport nodes below this element, empty rather than null.
    /// </summary>
    public FSharpList<IAbstractXmlPortIndexNode<c>> Children => subitems ?? FSharpList<IAbstractXmlPortIndexNode<c>>.Empty;
}

public sealed partial class QueryFilterIndexNode<c>
{
    /// <summary>
    /// A filter always holds a plain Identifier, while a column's Field is an option that may be
    /// None.
    /// </summary>
    public Identifier Field => @field;
}

public sealed partial class QueryColumnIndexNode<TMetadata>
{
    public FSharpOption<Identifier> Field => this.field;
}

public sealed partial class QueryDataItemIndexNode<TMetadata>
{
    public ObjectReference ObjectReference => oref;
}

public sealed partial class MoveViewChangeIndexNode<c>
{
    public FSharpOption<Identifier> Identifier => identifierOpt;
    public Identifier KeywordId => keywordId;
    public Positioning Positioning => positioning;
    /// <summary>
    /// This uses the same null-to-empty rule as the move action and move control nodes below.
    /// </summary>
    public FSharpList<Identifier> Identifiers => identifiers ?? FSharpList<Identifier>.Empty;
}

public sealed partial class ChartPartControlIndexNode<c>
{
    public Identifier ChartPartType => chartPartType;
}

public sealed partial class SystemPartControlIndexNode<c>
{
    public Identifier SystemPartType => systemPartType;
}

public sealed partial class MoveActionChangeIndexNode<c>
{
    public Positioning Positioning => positioning;
    public FSharpList<Identifier> Identifiers => identifiers ?? FSharpList<Identifier>.Empty;
}

public sealed partial class MoveControlChangeIndexNode<c>
{
    public Positioning Positioning => positioning;
    public FSharpList<Identifier> Identifiers => identifiers ?? FSharpList<Identifier>.Empty;
}

public sealed partial class XmlPortTableElementIndexNode<c>
{
    public ObjectReference ObjectReference => table;
}

public sealed partial class XmlPortTextElementIndexNode<c>
{
    public FSharpList<IAbstractXmlPortIndexNode<c>> Children => subitems ?? FSharpList<IAbstractXmlPortIndexNode<c>>.Empty;
}
