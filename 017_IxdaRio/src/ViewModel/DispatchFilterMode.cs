/*
 * A closed set of four filter modes, each a shared instance told apart by an integer tag;
 * equality, hashing, ordering and ToString all go by that tag.
 */
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

public sealed class DispatchFilterMode : IEquatable<DispatchFilterMode>, IComparable<DispatchFilterMode>, IComparable
{
    private readonly int _tag;

    private static readonly DispatchFilterMode _none = new DispatchFilterMode(0);
    private static readonly DispatchFilterMode _all = new DispatchFilterMode(1);
    private static readonly DispatchFilterMode _selected = new DispatchFilterMode(2);
    private static readonly DispatchFilterMode _directlyUserTriggered = new DispatchFilterMode(3);

    /// <summary>
    /// Instances built here with other tags equal the shared ones by tag, and ToString shows any
    /// tag outside 0 to 2 as DirectlyUserTriggered.
    /// </summary>
    internal DispatchFilterMode(int tag)
    {
        _tag = tag;
    }

    public static DispatchFilterMode None => _none;
    public static DispatchFilterMode All => _all;
    public static DispatchFilterMode Selected => _selected;
    public static DispatchFilterMode DirectlyUserTriggered => _directlyUserTriggered;

    public int Tag => _tag;

    public bool IsNone => Tag == 0;
    public bool IsAll => Tag == 1;
    public bool IsSelected => Tag == 2;
    public bool IsDirectlyUserTriggered => Tag == 3;

    public override string ToString() => Tag switch
    {
        0 => "None",
        1 => "All",
        2 => "Selected",
        _ => "DirectlyUserTriggered",
    };

    /// <summary>
    /// A null argument ranks below every instance; All against Selected gives 1 - 2 = -1.
    /// </summary>
    public int CompareTo(DispatchFilterMode obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A non-DispatchFilterMode argument makes the cast throw; null passes through and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DispatchFilterMode)obj);

    public bool Equals(DispatchFilterMode obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is DispatchFilterMode other && Equals(other);

    public override int GetHashCode() => _tag;
}
