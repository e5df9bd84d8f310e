using System.Collections;

namespace IxdaRio.ViewModel;

/// <summary>
/// Which view of the selected object the workspace shows: the object, the object with its
/// extensions, its dependencies, or its source.
/// </summary>
[Serializable]
public sealed class PrismViewChoice : IEquatable<PrismViewChoice>, IStructuralEquatable
{
    /// The workspace view model's arms read these numbers: a new object shown resets the dependency
    /// view's (3) groupings and sortings and keeps every other view; tag 0, which those arms turn
    /// into the extended object view, is no choice a user makes on an object.
    public static class Tags
    {
        public const int Object = 1;
        public const int ExtendedObject = 2;
        public const int Dependency = 3;
        public const int Source = 4;
    }

    private PrismViewChoice(int tag) => Tag = tag;

    public int Tag { get; }

    public bool IsObjectOrExtendedObject => Tag == Tags.Object || Tag == Tags.ExtendedObject;

    public static PrismViewChoice Object { get; } = new PrismViewChoice(Tags.Object);
    public static PrismViewChoice ExtendedObject { get; } = new PrismViewChoice(Tags.ExtendedObject);
    public static PrismViewChoice Dependency { get; } = new PrismViewChoice(Tags.Dependency);
    public static PrismViewChoice Source { get; } = new PrismViewChoice(Tags.Source);

    public bool Equals(PrismViewChoice? other) => other is not null && other.Tag == Tag;

    public override bool Equals(object? obj) => Equals(obj as PrismViewChoice);

    public bool Equals(object? other, IEqualityComparer comparer) => Equals(other as PrismViewChoice);

    public override int GetHashCode() => Tag;

    public int GetHashCode(IEqualityComparer comparer) => Tag;

    public override string ToString() => Tag switch
    {
        Tags.Object => nameof(Object),
        Tags.ExtendedObject => nameof(ExtendedObject),
        Tags.Dependency => nameof(Dependency),
        _ => nameof(Source),
    };
}
