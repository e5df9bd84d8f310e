/*
 * Wraps a string so that equality, hashing and ordering all use ordinal ignore-case rules, which
 * lets it key hashed or sorted collections case-insensitively. The typed Equals and CompareTo are
 * explicit interface members, so the object overrides reach them through casts.
 */
using System;

namespace Vallavan.Basis
{
    [Serializable]
    public readonly struct OrdinalIgnoreCaseString : IComparable, IComparable<OrdinalIgnoreCaseString>, IEquatable<OrdinalIgnoreCaseString>
    {
        /// <summary>
        /// Null for default(OrdinalIgnoreCaseString) or when null is passed in.
        /// </summary>
        internal readonly string text;

        public string Value => text;

        public OrdinalIgnoreCaseString(string value)
        {
            text = value;
        }

        public override int GetHashCode()
        {
            // Uses the same comparer as Equals, so "ABC" and "abc" hash alike.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(text);
        }

        public override bool Equals(object other)
        {
            if (other is OrdinalIgnoreCaseString value)
            {
                // The cast is needed to reach the explicit implementation.
                return ((IEquatable<OrdinalIgnoreCaseString>)this).Equals(value);
            }
            return false;
        }

        public override string ToString()
        {
            return text;
        }

        bool IEquatable<OrdinalIgnoreCaseString>.Equals(OrdinalIgnoreCaseString other)
        {
            // Two null texts are equal; null never equals a string.
            return StringComparer.OrdinalIgnoreCase.Equals(text, other.text);
        }

        int IComparable<OrdinalIgnoreCaseString>.CompareTo(OrdinalIgnoreCaseString other)
        {
            // A null text sorts before any string.
            return StringComparer.OrdinalIgnoreCase.Compare(text, other.text);
        }

        int IComparable.CompareTo(object other)
        {
            if (other is OrdinalIgnoreCaseString value)
            {
                return ((IComparable<OrdinalIgnoreCaseString>)this).CompareTo(value);
            }
            // A non-matching object, null included, yields -1.
            return -1;
        }
    }
}
