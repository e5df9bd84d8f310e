/*
 * Defines a closed set of three declaration search kinds, each a shared instance holding an
 * integer tag of 0, 1 or 2. Equality, hashing, ordering and the structural interfaces all look
 * only at that tag, so two instances with the same tag are interchangeable.
 */
using System;
using System.Collections;

namespace IxdaRio
{
    [Serializable]
    public sealed class DeclarationSearchKind : IEquatable<DeclarationSearchKind>, IStructuralEquatable, IComparable<DeclarationSearchKind>, IComparable, IStructuralComparable
    {
        private readonly int tag;

        internal DeclarationSearchKind(int tag)
        {
            this.tag = tag;
        }

        public static DeclarationSearchKind Procedure { get; } = new DeclarationSearchKind(0);
        public static DeclarationSearchKind Publisher { get; } = new DeclarationSearchKind(1);
        public static DeclarationSearchKind Field { get; } = new DeclarationSearchKind(2);

        public bool IsProcedure => Tag == 0;
        public bool IsPublisher => Tag == 1;
        public bool IsField => Tag == 2;

        public int Tag => tag;

        /// <summary>
        /// A tag of 0 or 1 gets its own name, and any other value prints as Field.
        /// </summary>
        public override string ToString() =>
            tag switch
            {
                0 => "Procedure",
                1 => "Publisher",
                _ => "Field"
            };

        public int CompareTo(DeclarationSearchKind obj)
        {
            if (obj == null)
                return 1;
            // Orders by the difference of tags, so Procedure (0) against Field (2) gives -2; any
            // instance sorts after null.
            return tag == obj.tag ? 0 : tag - obj.tag;
        }

        public int CompareTo(object obj) => CompareTo((DeclarationSearchKind)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((DeclarationSearchKind)obj);

        /// <summary>
        /// The comparer argument is ignored, and the hash is simply the tag.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => tag;

        public override int GetHashCode() => tag;

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is DeclarationSearchKind other && other.tag == tag;

        public bool Equals(DeclarationSearchKind obj) =>
            obj != null && obj.tag == tag;

        public override bool Equals(object obj) =>
            obj is DeclarationSearchKind other && Equals(other);
    }
}
