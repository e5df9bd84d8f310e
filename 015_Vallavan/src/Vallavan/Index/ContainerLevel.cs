using System;

namespace Vallavan.Index;

/// <summary>
/// Where a fold over an object stands: at the object's top level, or inside one of its containers
/// (fields, keys, layouts, actions, statements...), which the symbol indexer lowers the level for.
/// </summary>
[Serializable]
public sealed class ContainerLevel : IEquatable<ContainerLevel>
{
    public static class Tags
    {
        public const int ContainerLevelTop = 0;
        public const int ContainerLevelLower = 1;
    }

    internal readonly int _tag;
    internal readonly ContainerLevel parent;

    internal ContainerLevel(int tag, ContainerLevel parent)
    {
        _tag = tag;
        this.parent = parent;
    }

    internal static readonly ContainerLevel _unique_ContainerLevelTop = new(Tags.ContainerLevelTop, null);

    public static ContainerLevel ContainerLevelTop => _unique_ContainerLevelTop;

    /// <summary>The level one container below <paramref name="item"/>.</summary>
    public static ContainerLevel NewContainerLevelLower(ContainerLevel item) => new(Tags.ContainerLevelLower, item);

    public int Tag => _tag;
    public bool IsContainerLevelTop => _tag == Tags.ContainerLevelTop;
    public bool IsContainerLevelLower => _tag == Tags.ContainerLevelLower;
    public bool IsTopLevel => IsContainerLevelTop;
    public ContainerLevel Item => parent;

    public int Depth => parent is null ? 0 : parent.Depth + 1;

    public bool Equals(ContainerLevel other) => other is not null && _tag == other._tag && Equals(parent, other.parent);
    public override bool Equals(object obj) => obj is ContainerLevel l && Equals(l);
    public override int GetHashCode() => HashCode.Combine(_tag, Depth);
    public override string ToString() => IsTopLevel ? "ContainerLevelTop" : $"ContainerLevelLower {parent}";
}
