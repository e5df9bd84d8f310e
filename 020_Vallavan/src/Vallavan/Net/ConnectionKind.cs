/*
 * Represents one of four connection kinds as a shared instance per integer tag, 0 to 3. Instances
 * come from four static singletons through the internal constructor. Equality, hashing and
 * ordering all reduce to that tag, so two instances with the same tag behave as the same value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.NetworkInformation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Net
{
    [Serializable]
    public sealed class ConnectionKind : IEquatable<ConnectionKind>, IStructuralEquatable, IComparable<ConnectionKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag values run 0 to 3 in declaration order, and comparisons sort kinds in that order.
        /// </summary>
        internal readonly int _tag;

        internal static readonly ConnectionKind _unique_Unconnected = new ConnectionKind(0);
        internal static readonly ConnectionKind _unique_NetworkInterface = new ConnectionKind(1);
        internal static readonly ConnectionKind _unique_PingRequest = new ConnectionKind(2);
        internal static readonly ConnectionKind _unique_HttpRequest = new ConnectionKind(3);

        internal ConnectionKind(int _tag)
        {
            this._tag = _tag;
        }

        public static ConnectionKind Unconnected => _unique_Unconnected;
        public bool IsUnconnected => Tag == 0;

        public static ConnectionKind NetworkInterface => _unique_NetworkInterface;
        public bool IsNetworkInterface => Tag == 1;

        public static ConnectionKind PingRequest => _unique_PingRequest;
        public bool IsPingRequest => Tag == 2;

        public static ConnectionKind HttpRequest => _unique_HttpRequest;
        public bool IsHttpRequest => Tag == 3;

        public int Tag => _tag;

        /// <summary>
        /// Any tag other than 0, 1 or 2 prints as "HttpRequest".
        /// </summary>
        public override string ToString() =>
            Tag switch { 0 => "Unconnected", 1 => "NetworkInterface", 2 => "PingRequest", _ => "HttpRequest" };

        public int CompareTo(ConnectionKind obj)
        {
            if (obj is null) return 1;
            // Subtracting the tags gives the sign of the ordering. For example, PingRequest (2)
            // against NetworkInterface (1) gives 1. A null argument ranks below every instance.
            return _tag - obj._tag;
        }

        /// <summary>
        /// A non-null argument that is not a ConnectionKind throws InvalidCastException. A null
        /// argument casts to null and returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ConnectionKind)obj);

        /// <summary>
        /// The supplied comparer is ignored, so ordering is always by tag.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((ConnectionKind)obj);

        public int GetHashCode(IEqualityComparer comp) => _tag;

        /// <summary>
        /// The hash is the tag itself, so Unconnected hashes to 0 and HttpRequest to 3.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ConnectionKind obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is ConnectionKind other && Equals(other, comp);

        public bool Equals(ConnectionKind obj) => obj is not null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is ConnectionKind other && Equals(other);
    }
}
