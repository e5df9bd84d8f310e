/*
 * Declares the concrete index node types for keys, page and report changes, page actions and
 * controls, parameters, properties, return and type definitions, variables and XmlPort elements,
 * each generic over the context type c. Most take an identifier and an optional context in an
 * internal constructor and hand them straight to an abstract base. Every other member is an
 * internal field the constructors leave at its default, so code in the same assembly has to fill
 * them after construction. Child collections mix immutable F# lists with mutable List<T> fields.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public sealed partial class KeyIndexNode<c> : AbstractContainerIndexNode<c>
{
    internal KeyIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal FSharpOption<Key> node;
    /// <summary>
    /// The constructor does not set this, so it stays null rather than an empty F# list until
    /// assigned, and iterating it before then throws a NullReferenceException.
    /// </summary>
    internal FSharpList<Identifier> fields;
    internal bool enabled;
}

public sealed partial class ModifyActionChangeIndexNode<c> : AbstractDeclarationIndexNode<c>, IContainerIndexNode<c>, IMetaContainerIndexNode<c>
{
    /// <summary>
    /// Identifier and context go to the declaration base; the trigger and property lists that make
    /// this node an IContainerIndexNode are assigned separately.
    /// </summary>
    internal ModifyActionChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal FSharpList<TriggerIndexNode<c>> triggers;
    internal FSharpList<PropertyIndexNode<c>> properties;
}

public sealed partial class ModifyControlChangeIndexNode<c> : AbstractDeclarationIndexNode<c>, IContainerIndexNode<c>, IMetaContainerIndexNode<c>
{
    internal ModifyControlChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal FSharpList<TriggerIndexNode<c>> triggers;
    internal FSharpList<PropertyIndexNode<c>> properties;
}

public sealed partial class ModifyReportDataSetChangeIndexNode<c> : AbstractMetaContainerIndexNode<c>, IContainerIndexNode<c>
{
    internal ModifyReportDataSetChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    /// <summary>
    /// Only the trigger list is declared here; the rest of the IContainerIndexNode contract comes
    /// through the meta-container base this class derives from.
    /// </summary>
    internal FSharpList<TriggerIndexNode<c>> triggers;
}

public sealed partial class ModifyViewChangeIndexNode<c> : AbstractDeclarationIndexNode<c>, IMetaContainerIndexNode<c>
{
    internal ModifyViewChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal FSharpList<PropertyIndexNode<c>> properties;
}

public sealed partial class MoveActionChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal MoveActionChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    /// <summary>
    /// Positioning and the identifier list together describe a move, and both stay unset until
    /// assigned after construction.
    /// </summary>
    internal Positioning positioning;
    internal FSharpList<Identifier> identifiers;
}

public sealed partial class MoveControlChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal MoveControlChangeIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal Positioning positioning;
    internal FSharpList<Identifier> identifiers;
}

public sealed partial class MoveViewChangeIndexNode<c> : IIndexNode<c>
{
    /// <summary>
    /// Unlike the move action and control nodes, this class has no base or constructor and keeps
    /// its own context field for IIndexNode; keywordId is a plain Identifier while identifierOpt
    /// may be None.
    /// </summary>
    internal Positioning positioning;
    internal Identifier keywordId;
    internal FSharpList<Identifier> identifiers;
    internal FSharpOption<Identifier> identifierOpt;
    internal FSharpOption<c> context;
}

public sealed partial class PageActionAreaIndexNode<c> : AbstractPageActionContainerIndexNode<c>
{
    /// <summary>
    /// Action nodes take their parent as a struct FSharpValueOption, so a top-level action passes
    /// ValueNone without allocating an option object.
    /// </summary>
    internal PageActionAreaIndexNode(Identifier identifier, FSharpValueOption<PageActionIndexNode<c>> parent, FSharpOption<c> context) : base(identifier, parent, context)
    {
    }

    /// <summary>
    /// Area, group, separator, real and system action nodes each keep their own int order field,
    /// which reads 0 until it is set.
    /// </summary>
    internal int AreaOrder;
}

public sealed partial class PageActionGroupIndexNode<c> : AbstractPageActionContainerIndexNode<c>
{
    internal PageActionGroupIndexNode(Identifier identifier, FSharpValueOption<PageActionIndexNode<c>> parent, FSharpOption<c> context) : base(identifier, parent, context)
    {
    }

    internal int GroupOrder;
}

public sealed partial class PageActionSeparatorIndexNode<c> : AbstractPageActionContainerIndexNode<c>
{
    internal PageActionSeparatorIndexNode(Identifier identifier, FSharpValueOption<PageActionIndexNode<c>> parent, FSharpOption<c> context) : base(identifier, parent, context)
    {
    }

    internal int SeparatorOrder;
}

public sealed partial class PagePartControlIndexNode<c> : AbstractPageControlIndexNode<c>
{
    internal PagePartControlIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    /// <summary>
    /// Part, user and system part controls each keep one reference: a page object reference, a
    /// control object reference, or a system part type identifier.
    /// </summary>
    internal ObjectReference poref;
}

public sealed partial class PageRealActionIndexNode<c> : AbstractPageActionContainerIndexNode<c>
{
    internal PageRealActionIndexNode(Identifier identifier, FSharpValueOption<PageActionIndexNode<c>> parent, FSharpOption<c> context) : base(identifier, parent, context)
    {
    }

    /// <summary>
    /// The level is optional and separate from ActionOrder, so a real action can have an order
    /// while its level is None.
    /// </summary>
    internal FSharpOption<int> level;
    internal int ActionOrder;
}

public sealed partial class PageUserControlIndexNode<c> : AbstractPageControlIndexNode<c>
{
    internal PageUserControlIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    internal ObjectReference controlObjectRef;
}

public sealed partial class PageViewIndexNode<c> : AbstractMetaContainerIndexNode<c>
{
    internal PageViewIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    /// <summary>
    /// The control changes are an immutable F# list while the applied changes are a mutable
    /// List&lt;T&gt;, so entries can be added to the applied changes in place without replacing the
    /// list.
    /// </summary>
    internal FSharpList<PageControlChangeIndexNode<c>> controlChanges;
    internal List<PageViewChangeIndexNode<c>> appliedChanges;
}

public sealed partial class ParameterIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal TypeDefinitionIndexNode<c> ParameterType;
    internal ParameterEvaluation eval;

    /// <summary>
    /// The parameter order differs from the base: context comes first here but the base receives
    /// the name first, so the call swaps them; the type node and evaluation are stored directly.
    /// </summary>
    internal ParameterIndexNode(FSharpOption<c> indexContext, Identifier name, TypeDefinitionIndexNode<c> type, ParameterEvaluation source) : base(name, indexContext)
    {
        ParameterType = type;
        eval = source;
    }
}

public sealed partial class PropertyIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal PropertyIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal Property node;
    /// <summary>
    /// Conditions and table relations are mutable lists, so entries can be appended to a property
    /// after it is created; both are null until assigned.
    /// </summary>
    internal List<ConditionIndexNode<c>> conditions;
    internal List<TableRelationIndexNode<c>> tableRelations;
}

public sealed partial class QueryFilterIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractQueryElementIndexNode<c>
{
    internal QueryFilterIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    internal Identifier @field;
}

public sealed partial class ReportExtensionRequestPageIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal ReportExtensionRequestPageIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    /// <summary>
    /// Variables, triggers, procedures and the control and action changes are kept in separate F#
    /// lists, all null until assigned.
    /// </summary>
    internal FSharpList<VariableIndexNode<c>> variables;
    internal FSharpList<TriggerIndexNode<c>> triggers;
    internal FSharpList<ProcedureIndexNode<c>> procedures;
    internal Identifier keywordId;
    internal FSharpList<PageControlChangeIndexNode<c>> controlChanges;
    internal FSharpList<PageActionChangeIndexNode<c>> actionChanges;
}

public sealed partial class ReportLabelIndexNode<c> : AbstractContainerIndexNode<c>
{
    internal ReportLabelIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }

    internal FSharpList<IdentifierEqualsString> translations;
    internal FSharpOption<string> text;
    internal FSharpOption<LabelAttributes> attrs;
}

public partial class ReturnTypeIndexNode<c> : IIndexNode<c>
{
    /// <summary>
    /// Unlike the other node types here this class is not sealed, and its name is optional because
    /// idOpt can be None, while the return type node is always passed to the constructor.
    /// </summary>
    internal TypeDefinitionIndexNode<c> ReturnDefinition;
    internal FSharpOption<Identifier> idOpt;
    internal FSharpOption<c> context;

    internal ReturnTypeIndexNode(FSharpOption<c> indexContext, FSharpOption<Identifier> name, TypeDefinitionIndexNode<c> value)
    {
        context = indexContext;
        idOpt = name;
        ReturnDefinition = value;
    }
}

public sealed partial class SystemActionIndexNode<c> : AbstractPageActionContainerIndexNode<c>
{
    internal SystemActionIndexNode(Identifier identifier, FSharpValueOption<PageActionIndexNode<c>> parent, FSharpOption<c> context) : base(identifier, parent, context)
    {
    }

    internal int SystemActionOrder;
}

public sealed partial class SystemPartControlIndexNode<c> : AbstractPageControlIndexNode<c>
{
    internal SystemPartControlIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    internal Identifier systemPartType;
}

public sealed partial class TypeDefinitionIndexNode<c> : IIndexNode<c>
{
    internal TypeDefinition Definition;
    /// <summary>
    /// Nested type nodes make type definitions a tree: a type with two type arguments holds two
    /// child nodes here, each of which may hold its own parameters.
    /// </summary>
    internal FSharpList<TypeDefinitionIndexNode<c>> parameters;
    internal FSharpOption<c> context;

    internal TypeDefinitionIndexNode(FSharpOption<c> indexContext, TypeDefinition source, FSharpList<TypeDefinitionIndexNode<c>> subTypes)
    {
        context = indexContext;
        Definition = source;
        parameters = subTypes;
    }
}

public sealed partial class VariableIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal VariableIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
    }
    internal VariableScope variableScope;
    internal TypeDefinitionIndexNode<c> VariableType;
    internal FSharpList<AnnotationIndexNode<c>> annos;
}

public sealed partial class XmlPortFieldAttributeIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractXmlPortIndexNode<c>
{
    /// <summary>
    /// Field attributes and field elements both keep the source expression together with its
    /// position; only the element also carries subitems.
    /// </summary>
    internal Position sourceExpressionPosition;
    internal Expression sourceExpression;
}

public sealed partial class XmlPortFieldElementIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractXmlPortIndexNode<c>
{
    internal FSharpList<IAbstractXmlPortIndexNode<c>> subitems;
    internal Position sourceExpressionPosition;
    internal Expression sourceExpression;
}

public sealed partial class XmlPortTableElementIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractXmlPortIndexNode<c>
{
    /// <summary>
    /// A table element references a table object and holds children of any XmlPort node kind, so
    /// XmlPort structures nest through this list and the subitems lists.
    /// </summary>
    internal ObjectReference table;
    internal FSharpList<IAbstractXmlPortIndexNode<c>> children;
}

public sealed partial class XmlPortTextElementIndexNode<c> : AbstractContainerIndexNode<c>, IAbstractXmlPortIndexNode<c>
{
    internal FSharpList<IAbstractXmlPortIndexNode<c>> subitems;
}
