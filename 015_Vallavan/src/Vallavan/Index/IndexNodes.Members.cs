/*
 * Explicit interface members that expose fields the index nodes already hold as Triggers,
 * Properties or Context. The query element nodes implement the three option accessors of
 * IAbstractQueryElementIndexNode. Each of these nodes answers Some(itself) for the accessor that
 * matches its own kind and None for the other two, so a caller can tell the kind by checking which
 * option is set.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

// Interface members of the AL index nodes whose fields stand in IndexNodes.cs.

public sealed partial class ModifyActionChangeIndexNode<c>
{
    /// <summary>
    /// Being explicit, these members are reachable only through the interface type, not on the
    /// class itself.
    /// </summary>
    FSharpList<TriggerIndexNode<c>> IContainerIndexNode<c>.Triggers => triggers;
    FSharpList<PropertyIndexNode<c>> IMetaContainerIndexNode<c>.Properties => properties;
}

public sealed partial class ModifyControlChangeIndexNode<c>
{
    FSharpList<TriggerIndexNode<c>> IContainerIndexNode<c>.Triggers => triggers;
    FSharpList<PropertyIndexNode<c>> IMetaContainerIndexNode<c>.Properties => properties;
}

public sealed partial class ModifyReportDataSetChangeIndexNode<c>
{
    /// <summary>
    /// Only the trigger list is mapped for the report data set change in this part.
    /// </summary>
    FSharpList<TriggerIndexNode<c>> IContainerIndexNode<c>.Triggers => triggers;
}

public sealed partial class ModifyViewChangeIndexNode<c>
{
    FSharpList<PropertyIndexNode<c>> IMetaContainerIndexNode<c>.Properties => properties;
}

public sealed partial class MoveViewChangeIndexNode<c>
{
    FSharpOption<c> IIndexNode<c>.Context => context;
}

public partial class ReturnTypeIndexNode<c>
{
    FSharpOption<c> IIndexNode<c>.Context => context;
}

public sealed partial class TypeDefinitionIndexNode<c>
{
    FSharpOption<c> IIndexNode<c>.Context => context;
}

// A query element answers with itself for its own kind and none for the others.

public sealed partial class QueryFilterIndexNode<c>
{
    /// <summary>
    /// Returning null is F#'s None for an option, so callers see no data item and no column for a
    /// filter.
    /// </summary>
    FSharpOption<QueryDataItemIndexNode<c>> IAbstractQueryElementIndexNode<c>.DataItem => null;
    FSharpOption<QueryColumnIndexNode<c>> IAbstractQueryElementIndexNode<c>.Column => null;
    FSharpOption<QueryFilterIndexNode<c>> IAbstractQueryElementIndexNode<c>.Filter => FSharpOption<QueryFilterIndexNode<c>>.Some(this);
}

public sealed partial class QueryColumnIndexNode<TMetadata>
{
    /// <summary>
    /// Only forwards the identifier and context to the base constructor; every other field keeps
    /// its default.
    /// </summary>
    internal QueryColumnIndexNode(Identifier identifier, FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    FSharpOption<QueryDataItemIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.DataItem => null;
    FSharpOption<QueryColumnIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.Column => FSharpOption<QueryColumnIndexNode<TMetadata>>.Some(this);
    FSharpOption<QueryFilterIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.Filter => null;
}

public sealed partial class QueryDataItemIndexNode<TMetadata>
{
    internal QueryDataItemIndexNode(Identifier identifier, FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    /// <summary>
    /// For a data item, DataItem gives Some(this) while Column and Filter give None; a column sets
    /// only Column, and a filter sets only Filter.
    /// </summary>
    FSharpOption<QueryDataItemIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.DataItem => FSharpOption<QueryDataItemIndexNode<TMetadata>>.Some(this);
    FSharpOption<QueryColumnIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.Column => null;
    FSharpOption<QueryFilterIndexNode<TMetadata>> IAbstractQueryElementIndexNode<TMetadata>.Filter => null;
}
