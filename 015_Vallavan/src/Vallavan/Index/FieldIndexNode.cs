/*
 * Describes a field: its number, whether it is enabled, the type definition node it uses and its
 * optional syntax node.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// A field.
/// </summary>
public sealed class FieldIndexNode<TMetadata>
    : AbstractContainerIndexNode<TMetadata>
{
    internal FieldIndexNode(Identifier identifier, FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    internal TypeDefinitionIndexNode<TMetadata> typeDefinition;
    internal FSharpOption<Field> node;
    /// <summary>
    /// Exposed as Number; it stays 0 and enabled stays false until assigned, because the
    /// constructor sets neither.
    /// </summary>
    internal int index;
    internal bool enabled;

    /// <summary>The field number.</summary>
    public int Number => index;
    public bool Enabled => enabled;
    public TypeDefinitionIndexNode<TMetadata> TypeNode => typeDefinition;

    /// <summary>
    /// Takes the name from the identifier held by the base, read through IDeclarationIndexNode.
    /// </summary>
    public string Name => ((IDeclarationIndexNode<TMetadata>)this).Identifier.Name;
}
