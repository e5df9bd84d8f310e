/*
 * Two fixed cases share one instance each: Stable (tag 0) and Preview (1). Equality, hashing and
 * ordering compare only the integer tag.
 */
using System;
using System.Collections;

namespace Vallavan.Basis;

[Serializable]
public sealed class PrismReleaseChannel : IEquatable<PrismReleaseChannel>, IStructuralEquatable, IComparable<PrismReleaseChannel>, IComparable, IStructuralComparable
{
    internal readonly int tag;

    internal static readonly PrismReleaseChannel StableInstance = new PrismReleaseChannel(0);

    internal static readonly PrismReleaseChannel PreviewInstance = new PrismReleaseChannel(1);

    /// <summary>
    /// Internal, so outside code obtains instances only through Stable and Preview.
    /// </summary>
    internal PrismReleaseChannel(int tag)
    {
        this.tag = tag;
    }

    public static PrismReleaseChannel Stable => StableInstance;

    public bool IsStable => Tag == 0;

    public static PrismReleaseChannel Preview => PreviewInstance;

    public bool IsPreview => Tag == 1;

    public int Tag => tag;

    public override string ToString()
    {
        switch (tag)
        {
            case 0:
                return "Stable";
            // Every tag except 0 prints as Preview.
            default:
                return "Preview";
        }
    }

    public int CompareTo(PrismReleaseChannel obj)
    {
        // Null sorts first: any instance compares greater than null.
        if (obj == null)
        {
            return 1;
        }
        // Subtracting tags orders Stable before Preview: Stable against Preview yields 0 - 1 = -1.
        return tag - obj.tag;
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for other types, while a null argument still yields
        // 1.
        return CompareTo((PrismReleaseChannel)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((PrismReleaseChannel)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The tag doubles as the hash code, consistent with tag equality.
        return tag;
    }

    public override int GetHashCode()
    {
        return tag;
    }

    public bool Equals(PrismReleaseChannel obj, IEqualityComparer comp)
    {
        return obj != null && tag == obj.tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is PrismReleaseChannel other && Equals(other, comp);
    }

    public bool Equals(PrismReleaseChannel obj)
    {
        return obj != null && tag == obj.tag;
    }

    public override bool Equals(object obj)
    {
        return obj is PrismReleaseChannel other && Equals(other);
    }
}
