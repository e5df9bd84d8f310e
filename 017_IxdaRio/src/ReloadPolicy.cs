/*
 * Two-valued policy, Load (tag 0) or Reload (tag 1), exposed as shared static instances. Equality,
 * hashing and ordering use only the tag, so Load sorts before Reload.
 */
using System;

namespace IxdaRio
{
    [Serializable]
    public sealed class ReloadPolicy : IEquatable<ReloadPolicy>, IComparable<ReloadPolicy>, IComparable
    {
        internal readonly int tag;

        internal static readonly ReloadPolicy load = new ReloadPolicy(0);
        internal static readonly ReloadPolicy reload = new ReloadPolicy(1);

        internal ReloadPolicy(int tag)
        {
            this.tag = tag;
        }

        public static ReloadPolicy Load => load;

        public bool IsLoad => Tag == 0;

        public static ReloadPolicy Reload => reload;

        public bool IsReload => Tag == 1;

        public int Tag => tag;

        /// <summary>
        /// Any tag other than 0 prints as Reload.
        /// </summary>
        public override string ToString() => IsLoad ? "Load" : "Reload";

        public int CompareTo(ReloadPolicy obj)
        {
            if (obj is null)
            {
                return 1;
            }
            if (tag == obj.tag)
            {
                return 0;
            }
            // Returns the tag difference: Load.CompareTo(Reload) gives 0 - 1 = -1, and the reverse
            // gives 1.
            return tag - obj.tag;
        }

        /// <summary>
        /// A non-ReloadPolicy argument throws InvalidCastException; null casts to null and compares
        /// as 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ReloadPolicy)obj);

        public override int GetHashCode() => tag;

        public bool Equals(ReloadPolicy obj) => obj is not null && tag == obj.tag;

        public override bool Equals(object obj) => obj is ReloadPolicy other && Equals(other);
    }
}
