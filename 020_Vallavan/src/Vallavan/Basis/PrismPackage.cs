/*
 * Three fixed cases share one instance each: Unpackaged (tag 0), StandardEdition (1) and
 * Development (2). Equality, hashing and ordering compare only the integer tag, so instances with
 * the same tag behave as the same value.
 */
using System;
using System.Collections;

namespace Vallavan.Basis;

[Serializable]
public sealed class PrismPackage : IEquatable<PrismPackage>, IStructuralEquatable, IComparable<PrismPackage>, IComparable, IStructuralComparable
{
    internal readonly int tag;

    internal static readonly PrismPackage UnpackagedInstance = new PrismPackage(0);

    internal static readonly PrismPackage StandardEditionInstance = new PrismPackage(1);

    internal static readonly PrismPackage DevelopmentInstance = new PrismPackage(2);

    /// <summary>
    /// Internal, so outside code gets instances only through the static properties.
    /// </summary>
    internal PrismPackage(int tag)
    {
        this.tag = tag;
    }

    public static PrismPackage Unpackaged => UnpackagedInstance;

    public bool IsUnpackaged => Tag == 0;

    public static PrismPackage StandardEdition => StandardEditionInstance;

    public bool IsStandardEdition => Tag == 1;

    public static PrismPackage Development => DevelopmentInstance;

    public bool IsDevelopment => Tag == 2;

    public int Tag => tag;

    public override string ToString()
    {
        switch (tag)
        {
            case 0:
                return "Unpackaged";
            case 1:
                return "StandardEdition";
            // Any tag other than 0 or 1 prints as Development.
            default:
                return "Development";
        }
    }

    public int CompareTo(PrismPackage obj)
    {
        // A null argument sorts before this instance.
        if (obj == null)
        {
            return 1;
        }
        // The tag difference gives the order: Development (2) against Unpackaged (0) yields 2, so
        // Development sorts later.
        return tag - obj.tag;
    }

    public int CompareTo(object obj)
    {
        // A non-PrismPackage argument makes the cast throw InvalidCastException, while null passes
        // through and yields 1.
        return CompareTo((PrismPackage)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer is ignored.
        return CompareTo((PrismPackage)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag, which matches tag-based equality; the comparer is unused.
        return tag;
    }

    public override int GetHashCode()
    {
        return tag;
    }

    public bool Equals(PrismPackage obj, IEqualityComparer comp)
    {
        return obj != null && tag == obj.tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is PrismPackage other && Equals(other, comp);
    }

    public bool Equals(PrismPackage obj)
    {
        return obj != null && tag == obj.tag;
    }

    public override bool Equals(object obj)
    {
        return obj is PrismPackage other && Equals(other);
    }
}
