/*
 * Represents one enumeration value as a container node with an integer number and, through the
 * longer constructor, a property list.
 */
namespace Vallavan.Index;

/// <summary>
/// An enumeration value.
/// </summary>
public sealed class EnumValueIndexNode<TMetadata> : AbstractContainerIndexNode<TMetadata>
{
    /// <summary>
    /// Chains to the shorter constructor first so the base receives identifier and context, then
    /// stores the number and properties.
    /// </summary>
    internal EnumValueIndexNode(Microsoft.FSharp.Core.FSharpOption<TMetadata> context, int num, Identifier identifier, Microsoft.FSharp.Collections.FSharpList<PropertyIndexNode<TMetadata>> properties) : this(identifier, context)
    {
        this.num = num;
        this.properties = properties;
    }

    internal EnumValueIndexNode(Identifier identifier, Microsoft.FSharp.Core.FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    /// <summary>
    /// Stays 0 when only the shorter constructor is used.
    /// </summary>
    internal int num;

    public int Number => num;
}
