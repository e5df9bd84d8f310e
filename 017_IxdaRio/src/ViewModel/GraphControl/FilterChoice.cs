namespace IxdaRio.ViewModel.GraphControl;

/// <summary>
/// Whether an exploration of table relations keeps only the relations that carry a filter.
/// </summary>
[Serializable]
public sealed class FilterChoice : IEquatable<FilterChoice>
{
    public static class Tags
    {
        public const int Unfiltered = 0;
        public const int Filtered = 1;
    }

    private FilterChoice(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// Calls the function of this case with the value itself.
    /// </summary>
    public TResult Match<TResult>(Func<FilterChoice, TResult> unfiltered, Func<FilterChoice, TResult> filtered) =>
        Tag == Tags.Unfiltered ? unfiltered(this) : filtered(this);

    public static FilterChoice Unfiltered { get; } = new FilterChoice(Tags.Unfiltered);

    public static FilterChoice Filtered { get; } = new FilterChoice(Tags.Filtered);

    public bool Equals(FilterChoice? other) => other is not null && other.Tag == Tag;

    public override bool Equals(object? obj) => Equals(obj as FilterChoice);

    public override int GetHashCode() => Tag;
}
