/*
 * Classifies a CryptoLicensing license into one of four product cases. PrismForAL and PrismForCAL
 * each wrap an Edition, while WrongProductPrismForCAL and Unknown are shared instances with no
 * data. OfLicense tests feature flags in a fixed order and returns the first match. The Is
 * properties, ToString, comparison, equality and hashing all dispatch on the runtime subclass
 * through Tag and EditionOf. Comparison and equality check the case tag first and only then the
 * wrapped Edition, so two distinct instances with the same case and edition are equal. The
 * internal base constructor means only code in this assembly can derive new cases.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using LogicNP.CryptoLicensing;

namespace Vallavan.License
{
    [Serializable]
    public abstract class ProductEdition : IEquatable<ProductEdition>, IStructuralEquatable, IComparable<ProductEdition>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These shared instances back the WrongProductPrismForCAL and Unknown properties. Equality
        /// still goes by Tag rather than by reference.
        /// </summary>
        internal static readonly ProductEdition uniqueWrongProductPrismForCAL = new _WrongProductPrismForCAL();
        internal static readonly ProductEdition uniqueUnknown = new _Unknown();

        internal ProductEdition()
        {
        }

        /// <summary>
        /// Each call allocates a new wrapper, and equality with other wrappers rests on Tag and the
        /// wrapped Edition.
        /// </summary>
        public static ProductEdition NewPrismForAL(Edition item)
        {
            return new PrismForAL(item);
        }

        public bool IsPrismForAL => this is PrismForAL;

        public static ProductEdition NewPrismForCAL(Edition item)
        {
            return new PrismForCAL(item);
        }

        public bool IsPrismForCAL => this is PrismForCAL;

        public static ProductEdition WrongProductPrismForCAL => uniqueWrongProductPrismForCAL;

        public bool IsWrongProductPrismForCAL => this is _WrongProductPrismForCAL;

        public static ProductEdition Unknown => uniqueUnknown;

        public bool IsUnknown => this is _Unknown;

        /// <summary>
        /// PrismForAL gets 0, WrongProductPrismForCAL 1, Unknown 2 and PrismForCAL 3. CompareTo
        /// subtracts these values.
        /// </summary>
        public int Tag
        {
            get
            {
                if (this is PrismForCAL)
                {
                    return 3;
                }
                if (this is _Unknown)
                {
                    return 2;
                }
                if (this is _WrongProductPrismForCAL)
                {
                    return 1;
                }
                return 0;
            }
        }

        public bool IsTrial
        {
            get
            {
                // Only PrismForAL and PrismForCAL carry an edition. The other cases are never trials.
                if (EditionOf(this) is Edition edition)
                {
                    return edition.IsTrial;
                }
                return false;
            }
        }

        public static ProductEdition OfLicense(CryptoLicense license)
        {
            // Order matters when several features are present: feature 4 wins over 5 and 6. For
            // example, a license flagging both 4 and 6 yields PrismForAL with the trial edition.
            if (license.IsFeaturePresentEx(4))
            {
                return NewPrismForAL(Edition.StandardEditionTrial);
            }
            if (license.IsFeaturePresentEx(5))
            {
                return NewPrismForAL(Edition.StandardEdition);
            }
            if (license.IsFeaturePresentEx(6))
            {
                return NewPrismForAL(Edition.DeveloperEdition);
            }
            // Features 1, 2 or 3 count only when none of 4 to 6 matched. A license with none of
            // the six maps to Unknown.
            if (license.IsFeaturePresentEx(1) || license.IsFeaturePresentEx(2) || license.IsFeaturePresentEx(3))
            {
                return WrongProductPrismForCAL;
            }
            return Unknown;
        }

        public override string ToString()
        {
            if (this is PrismForAL edition)
            {
                // The concatenation calls Edition.ToString, giving for example "PrismForAL
                // DeveloperEdition".
                return "PrismForAL " + edition.item;
            }
            if (this is PrismForCAL calEdition)
            {
                return "PrismForCAL " + calEdition.item;
            }
            if (this is _WrongProductPrismForCAL)
            {
                return "WrongProductPrismForCAL";
            }
            return "Unknown";
        }

        /// <summary>
        /// Orders first by case tag, then by edition. PrismForAL(Developer) against
        /// PrismForCAL(Trial) gives 0 - 3 = -3. PrismForAL(Developer) against PrismForAL(Standard)
        /// falls through to the editions and gives 2 - 1 = 1.
        /// </summary>
        public int CompareTo(ProductEdition obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int thisTag = Tag;
            int otherTag = obj.Tag;
            if (thisTag == otherTag)
            {
                // Equal tags mean both sides are the same subclass, so the other side's edition is
                // read from the same kind of case.
                if (EditionOf(this) is Edition edition)
                {
                    return edition.CompareTo(EditionOf(obj));
                }
                return 0;
            }
            return thisTag - otherTag;
        }

        public int CompareTo(object obj)
        {
            // An argument that is not a ProductEdition makes the cast throw InvalidCastException.
            return CompareTo((ProductEdition)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Follows the same ordering as CompareTo(ProductEdition). The comparer is passed on to
            // Edition, which ignores it.
            ProductEdition other = (ProductEdition)obj;
            if (other == null)
            {
                return 1;
            }
            int thisTag = Tag;
            int otherTag = other.Tag;
            if (thisTag == otherTag)
            {
                if (EditionOf(this) is Edition edition)
                {
                    return edition.CompareTo(EditionOf(other), comp);
                }
                return 0;
            }
            return thisTag - otherTag;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (EditionOf(this) is Edition edition)
            {
                // Wrapped cases hash as a fixed offset plus the edition tag, wrapping on overflow.
                // The two cases with no data hash to their Tag, 1 or 2. PrismForAL and PrismForCAL
                // around the same edition therefore share a hash, and Equals still tells them
                // apart by Tag.
                return unchecked(-1640531527 + edition.GetHashCode(comp));
            }
            return Tag;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the structural overload, so both hash methods agree.
            return GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }

        public bool Equals(ProductEdition obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Checking the tag first makes different cases unequal without looking at editions.
            // Cases with no data and equal tags are equal.
            if (Tag != obj.Tag)
            {
                return false;
            }
            if (EditionOf(this) is Edition edition)
            {
                return edition.Equals(EditionOf(obj), comp);
            }
            return true;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ProductEdition other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ProductEdition obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (Tag != obj.Tag)
            {
                return false;
            }
            // Mirrors the comparer overload, so plain and structural equality give the same
            // answer.
            if (EditionOf(this) is Edition edition)
            {
                return edition.Equals(EditionOf(obj));
            }
            return true;
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is ProductEdition other)
            {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        public class PrismForAL : ProductEdition
        {
            /// <summary>
            /// Read through EditionOf by IsTrial, comparison, equality and hashing, and directly by
            /// ToString.
            /// </summary>
            internal readonly Edition item;

            internal PrismForAL(Edition item)
            {
                this.item = item;
            }

            public Edition Item => item;
        }

        /// <summary>
        /// The edition of a key for the C/AL product; instances only come from NewPrismForCAL.
        /// </summary>
        [Serializable]
        public class PrismForCAL : ProductEdition
        {
            /// <summary>
            /// Plays the same role as PrismForAL.item, read through EditionOf and by ToString.
            /// </summary>
            internal readonly Edition item;

            internal PrismForCAL(Edition item)
            {
                this.item = item;
            }

            public Edition Item => item;
        }

        /// <summary>
        /// The edition carried by PrismForAL or PrismForCAL, null for the cases without one.
        /// </summary>
        internal static Edition EditionOf(ProductEdition p) => p switch
        {
            PrismForAL a => a.item,
            PrismForCAL c => c.item,
            _ => null
        };

        /// <summary>
        /// Carries no data. This class creates its one shared instance for the
        /// WrongProductPrismForCAL property, which OfLicense returns for features 1 to 3.
        /// </summary>
        [Serializable]
        internal class _WrongProductPrismForCAL : ProductEdition
        {
            internal _WrongProductPrismForCAL()
            {
            }
        }

        [Serializable]
        internal class _Unknown : ProductEdition
        {
            internal _Unknown()
            {
            }
        }
    }
}
#pragma warning restore 1591
