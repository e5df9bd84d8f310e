/*
 * Represents five kinds of access (Read, Write, Create, Move and Delete) as shared singleton
 * instances that differ only by an integer tag from 0 to 4. Equality, hashing and ordering all
 * work on the tag alone, so the order is Read, Write, Create, Move, Delete. Text forms come from
 * ToString(bool), which Mnem prefixes with a space, and All gives the five cases in tag order.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;

namespace Vallavan.Basis
{
    [Serializable]
    public sealed class AccessControl : IEquatable<AccessControl>, IStructuralEquatable, IComparable<AccessControl>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This tag is the only state of an instance. The internal constructor accepts any int, so
        /// code in the assembly may build tags beyond 0 to 4; the switches below treat such tags as
        /// Read for text and as non-destructive.
        /// </summary>
        internal readonly int tag;

        /// <summary>
        /// Each public static property returns one of these cached instances, so Read always gives
        /// the same object. Equality does not depend on that, since it compares tags.
        /// </summary>
        private static readonly AccessControl readCase = new AccessControl(0);
        private static readonly AccessControl writeCase = new AccessControl(1);
        private static readonly AccessControl createCase = new AccessControl(2);
        private static readonly AccessControl moveCase = new AccessControl(3);
        private static readonly AccessControl deleteCase = new AccessControl(4);

        internal AccessControl(int tag)
        {
            this.tag = tag;
        }

        public static AccessControl Read => readCase;
        public bool IsRead => Tag == 0;

        public static AccessControl Write => writeCase;
        public bool IsWrite => Tag == 1;

        public static AccessControl Create => createCase;
        public bool IsCreate => Tag == 2;

        public static AccessControl Move => moveCase;
        public bool IsMove => Tag == 3;

        public static AccessControl Delete => deleteCase;
        public bool IsDelete => Tag == 4;

        public int Tag => tag;

        public override string ToString() => ToString(false);

        public int CompareTo(AccessControl obj)
        {
            // A null argument sorts before any instance.
            if (obj == null) return 1;
            if (tag == obj.tag) return 0;
            // The tag difference gives the sign: Write (1) against Move (3) returns -2, so Write
            // sorts first.
            return tag - obj.tag;
        }

        public int CompareTo(object obj) => CompareTo((AccessControl)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            AccessControl other = (AccessControl)obj;
            if (other == null) return 1;
            if (tag == other.tag) return 0;
            return tag - other.tag;
        }

        /// <summary>
        /// The hash is the tag itself and comp is ignored, which keeps equal tags hashing equally.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => tag;

        public override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(AccessControl obj, IEqualityComparer comp)
        {
            if (obj == null) return false;
            return tag == obj.tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is AccessControl other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Read (tag 0) and any tag outside 1 to 4 reach the default branch and report false;
        /// Write, Create, Move and Delete report true.
        /// </summary>
        public bool IsDestructiveUpdate
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// A false argument gives the full name, such as "Delete", and true gives a single letter,
        /// such as "D". The default branch covers Read and any unknown tag.
        /// </summary>
        /// <summary>
        /// The control as one item of a list: a space, then the letter (mnemonic or short) or the
        /// full name.
        /// </summary>
        public string Mnem(bool mnemonic, bool @short) => " " + ToString(mnemonic || @short);

        public string ToString(bool mnemonic)
        {
            if (!mnemonic)
            {
                switch (Tag)
                {
                    case 1: return "Write";
                    case 2: return "Create";
                    case 3: return "Move";
                    case 4: return "Delete";
                    default: return "Read";
                }
            }
            switch (Tag)
            {
                case 1: return "W";
                case 2: return "C";
                case 3: return "M";
                case 4: return "D";
                default: return "R";
            }
        }

        /// <summary>
        /// Builds a new array and list on every access, in tag order from Read to Delete.
        /// </summary>
        public static FSharpList<AccessControl> All =>
            ListModule.OfArray(new[] { Read, Write, Create, Move, Delete });

        public bool Equals(AccessControl obj)
        {
            if (obj == null) return false;
            return tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            if (obj is AccessControl other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
