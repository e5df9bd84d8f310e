/*
 * Wraps a long graph id in a value type that can be built from a raw number or parsed from text.
 * It also provides two equality comparers: one compares NodeIds by raw value, and the other
 * compares object type and reference tuples, using the syntax reference comparer for the reference
 * part.
 */
using System;
using System.Collections.Generic;

using ObjectType = Vallavan.Syntax.ObjectType;
using Reference = Vallavan.Syntax.Reference;

namespace Vallavan.Graph
{
    public readonly struct NodeId
    {
        private readonly long id;

        internal NodeId(long id)
        {
            this.id = id;
        }

        public static NodeId FromRawId(long rawId) =>
            new NodeId(rawId);

        /// <summary>
        /// long.Parse throws on text that is not an integer or is outside the long range.
        /// </summary>
        public static NodeId Parse(string idStr) =>
            new NodeId(long.Parse(idStr));

        public long RawId => id;

        public override string ToString() =>
            $"{id}";
    }


    public sealed class NodeIdEqualityComparer : EqualityComparer<NodeId>
    {
        public static IEqualityComparer<NodeId> Instance { get; } =
            new NodeIdEqualityComparer();

        public override bool Equals(NodeId x, NodeId y) =>
            x.RawId == y.RawId;

        /// <summary>
        /// The cast keeps only the low 32 bits, so ids 1 and 4294967297 share hash 1, though Equals
        /// still tells them apart.
        /// </summary>
        public override int GetHashCode(NodeId x) =>
            (int)x.RawId;
    }


    public sealed class ObjectTypeReferenceEqualityComparer : EqualityComparer<(ObjectType, Reference)>
    {
        /// <summary>
        /// The comparer is created on the first read of Instance and reused after that.
        /// </summary>
        private static readonly Lazy<IEqualityComparer<(ObjectType, Reference)>> instance =
            new Lazy<IEqualityComparer<(ObjectType, Reference)>>(() => new ObjectTypeReferenceEqualityComparer());

        public static IEqualityComparer<(ObjectType, Reference)> Instance => instance.Value;

        public override bool Equals((ObjectType, Reference) x, (ObjectType, Reference) y)
        {
            var (xType, xReference) = x;
            var (yType, yReference) = y;

            return Vallavan.Syntax.ReferenceEqualityComparer.Instance.Equals(xReference, yReference)
                && xType == yType;
        }

        public override int GetHashCode((ObjectType, Reference) obj)
        {
            var (type, reference) = obj;

            // Both the hash and Equals use the same reference comparer, so tuples that are equal
            // get equal hashes.
            return HashCode.Combine((int)type, Vallavan.Syntax.ReferenceEqualityComparer.Instance.GetHashCode(reference));
        }
    }
}
