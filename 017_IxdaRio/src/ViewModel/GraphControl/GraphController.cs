/*
 * Three sealed types each model a two-valued choice as an integer tag, 0 for the first case and 1
 * for the second, reached through static singleton properties and Is tests. Equality, hashing and
 * ordering all depend on the tag alone, so instances with the same tag are interchangeable as keys
 * in dictionaries, in sets and in sorts. The structural interfaces forward to the plain overloads
 * and ignore the comparer they are given.
 */
using System;
using System.Collections;

namespace IxdaRio.ViewModel.GraphControl
{
    [Serializable]
    public sealed class UpdateChoice : IEquatable<UpdateChoice>, IStructuralEquatable, IComparable<UpdateChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 means DontUpdate and 1 means Update. The constructor is internal, so code outside
        /// the assembly gets values only through the two static properties.
        /// </summary>
        internal readonly int tag;

        internal static readonly UpdateChoice dontUpdate = new UpdateChoice(0);

        internal static readonly UpdateChoice update = new UpdateChoice(1);

        internal UpdateChoice(int tag)
        {
            this.tag = tag;
        }

        public static UpdateChoice DontUpdate => dontUpdate;

        public bool IsDontUpdate => Tag == 0;

        public static UpdateChoice Update => update;

        public bool IsUpdate => Tag == 1;

        public int Tag => tag;

        public override string ToString()
        {
            // Any tag other than 0 prints as "Update", so the text only separates zero from
            // non-zero.
            return tag == 0 ? "DontUpdate" : "Update";
        }

        public int CompareTo(UpdateChoice obj)
        {
            // A null argument counts as smaller, so a non-null value sorts after null.
            if (obj == null)
            {
                return 1;
            }
            if (tag == obj.tag)
            {
                return 0;
            }
            // The result is the tag difference: Update compared with DontUpdate gives 1 - 0 = 1,
            // and the reverse gives -1.
            return tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            // The direct cast throws InvalidCastException for an object of another type, while a
            // null object casts to null and yields 1.
            return CompareTo((UpdateChoice)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is never consulted, so ordering is always by tag.
            return CompareTo((UpdateChoice)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Returning the tag keeps the hash consistent with Equals, which also compares only
            // tags.
            return tag;
        }

        public override int GetHashCode()
        {
            return tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as-cast turns an object of another type into null, so it compares unequal
            // instead of throwing.
            return Equals(obj as UpdateChoice);
        }

        public bool Equals(UpdateChoice obj)
        {
            if (obj == null)
            {
                return false;
            }
            return tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as UpdateChoice);
        }
    }

    [Serializable]
    public sealed class SyncChoice : IEquatable<SyncChoice>, IStructuralEquatable, IComparable<SyncChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Same tag scheme as UpdateChoice: 0 for DontSync and 1 for Sync.
        /// </summary>
        internal readonly int tag;

        internal static readonly SyncChoice dontSync = new SyncChoice(0);

        internal static readonly SyncChoice sync = new SyncChoice(1);

        internal SyncChoice(int tag)
        {
            this.tag = tag;
        }

        public static SyncChoice DontSync => dontSync;

        public bool IsDontSync => Tag == 0;

        public static SyncChoice Sync => sync;

        public bool IsSync => Tag == 1;

        public int Tag => tag;

        public override string ToString()
        {
            return tag == 0 ? "DontSync" : "Sync";
        }

        public int CompareTo(SyncChoice obj)
        {
            if (obj == null)
            {
                return 1;
            }
            if (tag == obj.tag)
            {
                return 0;
            }
            // Sync sorts after DontSync because 1 - 0 = 1.
            return tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            // Throws for a non-SyncChoice argument, as in UpdateChoice.
            return CompareTo((SyncChoice)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((SyncChoice)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return tag;
        }

        public override int GetHashCode()
        {
            return tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Unlike CompareTo, a mismatched type here gives false rather than an exception.
            return Equals(obj as SyncChoice);
        }

        public bool Equals(SyncChoice obj)
        {
            if (obj == null)
            {
                return false;
            }
            return tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SyncChoice);
        }
    }

    [Serializable]
    public sealed class ExplorationChoice : IEquatable<ExplorationChoice>, IStructuralEquatable, IComparable<ExplorationChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 is Unexplored and is the lower value, so in an ascending sort unexplored items
        /// come first.
        /// </summary>
        internal readonly int tag;

        internal static readonly ExplorationChoice unexplored = new ExplorationChoice(0);

        internal static readonly ExplorationChoice explored = new ExplorationChoice(1);

        internal ExplorationChoice(int tag)
        {
            this.tag = tag;
        }

        public static ExplorationChoice Unexplored => unexplored;

        public bool IsUnexplored => Tag == 0;

        public static ExplorationChoice Explored => explored;

        public bool IsExplored => Tag == 1;

        public int Tag => tag;

        public override string ToString()
        {
            // Any tag other than 0 prints as "Explored".
            return tag == 0 ? "Unexplored" : "Explored";
        }

        public int CompareTo(ExplorationChoice obj)
        {
            if (obj == null)
            {
                return 1;
            }
            if (tag == obj.tag)
            {
                return 0;
            }
            return tag - obj.tag;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ExplorationChoice)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored here too.
            return CompareTo((ExplorationChoice)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return tag;
        }

        public override int GetHashCode()
        {
            return tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as ExplorationChoice);
        }

        public bool Equals(ExplorationChoice obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Reference identity is not required, so a separately constructed ExplorationChoice
            // with tag 1 equals Explored.
            return tag == obj.tag;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExplorationChoice);
        }
    }
}
