/*
 * Represents a single sound choice, Success1, that is passed to PlaySound. Every non-null instance
 * counts as equal: the hash is always 0 and Tag is always 0. Comparison returns 0 for any non-null
 * operand and 1 for null.
 */
using System;

namespace IxdaRio
{
    [Serializable]
    public sealed class PrismSound : IEquatable<PrismSound>, IComparable<PrismSound>, IComparable
    {
        internal static readonly PrismSound success1 = new PrismSound();

        internal PrismSound()
        {
        }

        public static PrismSound Success1 => success1;

        public int Tag => 0;

        public override string ToString() => "Success1";

        public int CompareTo(PrismSound obj)
        {
            if (obj is null)
            {
                return 1;
            }
            return 0;
        }

        public int CompareTo(object obj) => CompareTo((PrismSound)obj);

        public override int GetHashCode() => 0;

        public bool Equals(PrismSound obj) => obj is not null;

        public override bool Equals(object obj) => obj is PrismSound other && Equals(other);
    }
}
