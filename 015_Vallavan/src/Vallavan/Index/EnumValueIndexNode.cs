namespace Vallavan.Index;

/// <summary>
/// An enumeration value.
/// </summary>
public sealed class EnumValueIndexNode<TMetadata> : AbstractContainerIndexNode<TMetadata>
{
    internal int num;

    /// <summary>
    /// The value number as declared, not the position of the value in the enumeration.
    /// </summary>
    public int Number => num;
}
