/*
 * Models a three-way direction flag (In, Out or InOut) as a sealed class with three shared
 * instances tagged 0, 1 and 2. Callers pick a value through the static properties. They test it
 * either exactly with IsIn, IsOut and IsInOut, or inclusively with HasIn and HasOut, where InOut
 * counts as both. Equality, hashing and ordering all reduce to the integer tag, so values sort In,
 * Out, InOut and two instances with the same tag are equal.
 */
using System;
using System.Collections;

using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel.ModuleDependencyGraph {

    [Serializable]
    public sealed class RelationalEmphasis : IEquatable<RelationalEmphasis>, IStructuralEquatable, IComparable<RelationalEmphasis>, IComparable, IStructuralComparable {

        /// <summary>
        /// Case number: 0 for In, 1 for Out, 2 for InOut. Every comparison, equality test and hash
        /// below reads only this field.
        /// </summary>
        internal readonly int _tag;

        internal static readonly RelationalEmphasis _unique_In = new RelationalEmphasis(0);
        internal static readonly RelationalEmphasis _unique_Out = new RelationalEmphasis(1);
        internal static readonly RelationalEmphasis _unique_InOut = new RelationalEmphasis(2);

        internal RelationalEmphasis(int _tag) {
            this._tag = _tag;
        }

        public static RelationalEmphasis In => _unique_In;

        public bool IsIn => Tag == 0;

        public static RelationalEmphasis Out => _unique_Out;

        public bool IsOut => Tag == 1;

        public static RelationalEmphasis InOut => _unique_InOut;

        public bool IsInOut => Tag == 2;

        public int Tag => _tag;

        /// <summary>
        /// True for In and InOut, so InOut passes a check for either direction.
        /// </summary>
        public bool HasIn => Tag == 0 || Tag == 2;

        public bool HasOut => Tag == 1 || Tag == 2;

        public override string ToString() {
            switch (Tag) {
            case 0:
                return "In";
            case 1:
                return "Out";
            // Any tag other than 0 or 1 prints as InOut.
            default:
                return "InOut";
            }
        }

        /// <summary>
        /// A null argument ranks below any value. Otherwise the tag difference gives the sign, e.g.
        /// In against InOut yields 0 - 2 = -2.
        /// </summary>
        public int CompareTo(RelationalEmphasis obj) {
            if (obj == null) {
                return 1;
            }
            int thisTag = _tag;
            int otherTag = obj._tag;
            if (thisTag == otherTag) {
                return 0;
            }
            return thisTag - otherTag;
        }

        public int CompareTo(object obj) {
            return CompareTo((RelationalEmphasis)obj);
        }

        /// <summary>
        /// The comparer argument is not used, so ordering matches the one-argument overload. An
        /// argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            RelationalEmphasis other = (RelationalEmphasis)obj;
            if (other == null) {
                return 1;
            }
            int thisTag = _tag;
            int otherTag = other._tag;
            if (thisTag == otherTag) {
                return 0;
            }
            return thisTag - otherTag;
        }

        public int GetHashCode(IEqualityComparer comp) {
            return _tag;
        }

        /// <summary>
        /// The tag itself is the hash, which keeps hashing consistent with tag-based equality.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            RelationalEmphasis other = obj as RelationalEmphasis;
            if (other != null) {
                return _tag == other._tag;
            }
            return false;
        }

        public bool Equals(RelationalEmphasis obj) {
            if (obj != null) {
                return _tag == obj._tag;
            }
            return false;
        }

        public override bool Equals(object obj) {
            RelationalEmphasis other = obj as RelationalEmphasis;
            if (other != null) {
                return Equals(other);
            }
            return false;
        }
    }

}
