/*
 * Records a change to a named field group, holding the identifiers of the fields to add.
 */
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// A modification of a field group.
/// </summary>
public sealed class FieldGroupModificationIndexNode<TMetadata> : AbstractMetaContainerIndexNode<TMetadata>
{
    internal FieldGroupModificationIndexNode(Identifier identifier, Microsoft.FSharp.Core.FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    internal Identifier identifier;
    internal FSharpList<Identifier> fieldsToAddIds;

    /// <summary>
    /// Falls back to the empty list while fieldsToAddIds is unassigned, since the constructor never
    /// sets it.
    /// </summary>
    public FSharpList<Identifier> FieldsToAdd => fieldsToAddIds ?? FSharpList<Identifier>.Empty;

    /// <summary>
    /// Reads this class's own identifier field, not the identifier passed to the base constructor.
    /// </summary>
    public string Name => identifier.Name;
}
