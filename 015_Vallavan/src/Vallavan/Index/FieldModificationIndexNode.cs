/*
 * Represents a change to an existing field, keeping the optional Field syntax node and exposing
 * the name from the identifier given to the base constructor.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// A modification of a field.
/// </summary>
public sealed class FieldModificationIndexNode<TMetadata>
    : AbstractContainerIndexNode<TMetadata>
{
    internal FieldModificationIndexNode(Identifier identifier, FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    internal FSharpOption<Field> node;

    public string Name => ((IDeclarationIndexNode<TMetadata>)this).Identifier.Name;
}
