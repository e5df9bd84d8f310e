/*
 * Models a closed set of three license editions as a tagged class. Three shared instances hold
 * tags 0, 1 and 2. Every query, display name, profile lookup, comparison and hash works from that
 * integer alone. Because the constructor is internal, outside code reaches editions only through
 * the static properties. Equality compares tags, not references, so a separately built instance
 * with the same tag still counts as equal. Any tag other than 1 or 2 falls into the trial branches
 * of IsTrial, Profile and ToString.
 */
#pragma warning disable 1591
using System;
using System.Collections;

namespace Vallavan.License
{
    [Serializable]
    public sealed class Edition : IEquatable<Edition>, IStructuralEquatable, IComparable<Edition>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This is the only state an edition has, and ordering, equality and hashing all read it.
        /// </summary>
        internal readonly int tag;

        internal static readonly Edition uniqueStandardEditionTrial = new Edition(0);
        internal static readonly Edition uniqueStandardEdition = new Edition(1);
        internal static readonly Edition uniqueDeveloperEdition = new Edition(2);

        internal Edition(int tag)
        {
            this.tag = tag;
        }

        public static Edition StandardEditionTrial => uniqueStandardEditionTrial;

        public bool IsStandardEditionTrial => Tag == 0;

        public static Edition StandardEdition => uniqueStandardEdition;

        public bool IsStandardEdition => Tag == 1;

        public static Edition DeveloperEdition => uniqueDeveloperEdition;

        public bool IsDeveloperEdition => Tag == 2;

        public int Tag => tag;

        public bool IsTrial
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                    case 2:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Tag 1 maps to Standard and tag 2 to Development. Tag 0, and any other value, maps to
        /// StandardTrial.
        /// </summary>
        public PrismApplicationProfile Profile
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return PrismApplicationProfiles.Standard;
                    case 2:
                        return PrismApplicationProfiles.Development;
                    default:
                        return PrismApplicationProfiles.StandardTrial;
                }
            }
        }

        public override string ToString()
        {
            switch (Tag)
            {
                case 1:
                    return "StandardEdition";
                case 2:
                    return "DeveloperEdition";
                default:
                    return "StandardEditionTrial";
            }
        }

        /// <summary>
        /// Orders by tag difference, so trial sorts before standard and standard before developer.
        /// For example, DeveloperEdition.CompareTo(StandardEditionTrial) gives 2 - 0 = 2. A null
        /// argument sorts below any edition.
        /// </summary>
        public int CompareTo(Edition obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            // An argument that is not an Edition makes the cast throw InvalidCastException. A null
            // argument casts to null and so returns 1.
            return CompareTo((Edition)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored, and ordering is always by tag.
            return CompareTo((Edition)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag itself is the hash, so equal editions hash alike and the comparer plays no
            // part.
            return tag;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the structural overload, so both hash methods always agree.
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(Edition obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return tag == obj.tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is Edition other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(Edition obj)
        {
            if (obj == null)
            {
                return false;
            }
            return tag == obj.tag;
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is Edition other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
#pragma warning restore 1591
