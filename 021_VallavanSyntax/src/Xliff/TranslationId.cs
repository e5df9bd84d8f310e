/*
 * Identifies translation targets as ordered paths of nodes, where each node is a kind plus a hash
 * string. TranslationNodeId compares hashes case-insensitively. TranslationId inherits that
 * through element-wise equality and keeps its hash in step. TranslationNodeIdRef holds the same
 * pair over a borrowed character span, and Collect turns it into a TranslationNodeId. Nodes are
 * built from an object type and name, or from an object reference through the last part of its
 * name.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff
{
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public readonly struct TranslationId : IEquatable<TranslationId>
    {
        internal readonly ImmutableArray<TranslationNodeId> nodeItems;

        public TranslationId(ImmutableArray<TranslationNodeId> nodes)
        {
            nodeItems = nodes;
        }

        public ImmutableArray<TranslationNodeId> Nodes => nodeItems;

        public static TranslationId OfOne(TranslationNodeId node)
        {
            return new TranslationId(ImmutableArray.Create(node));
        }

        public bool IsEmpty => nodeItems.IsEmpty;

        /// <summary>
        /// Needs at least one node, because on an empty id Length - 1 is -1 and Slice throws.
        /// Example: three nodes give a two-node id that starts at the second node.
        /// </summary>
        public TranslationId Tail => new TranslationId(nodeItems.Slice(1, nodeItems.Length - 1));

        public int Length => nodeItems.Length;

        public TranslationNodeId Item(int index)
        {
            return nodeItems[index];
        }

        public override int GetHashCode()
        {
            // Combines the seed with each node in order, so paths holding the same nodes in a
            // different order usually hash differently. HashCode output varies between processes.
            int hash = 39652061;
            foreach (TranslationNodeId node in nodeItems)
            {
                hash = HashCode.Combine(hash, node);
            }
            return hash;
        }

        public override bool Equals(object other)
        {
            return other is TranslationId id && ((IEquatable<TranslationId>)this).Equals(id);
        }

        /// <summary>
        /// Drops the leading node only when its kind is an object kind. An empty id, or one that
        /// starts with another kind, comes back whole. The span views the array's storage without
        /// copying.
        /// </summary>
        public ReadOnlySpan<TranslationNodeId> NodesAfterObject
        {
            get
            {
                ReadOnlySpan<TranslationNodeId> span = nodeItems.AsSpan();
                if (span.Length == 0)
                {
                    return span;
                }
                if (TranslationNodeKindTypeExtensions.IsObjectKind(span[0].kindValue))
                {
                    return span.Slice(1);
                }
                return span;
            }
        }

        public string DebuggerDisplay => ToString();

        public override string ToString()
        {
            return TranslationIdFormatter.NodesToString(nodeItems.AsSpan());
        }

        bool IEquatable<TranslationId>.Equals(TranslationId other)
        {
            // SequenceEqual calls each node's Equals, so ids whose hashes differ only in case are
            // equal.
            return nodeItems.AsSpan().SequenceEqual(other.nodeItems.AsSpan());
        }
    }

    [Serializable]
    public readonly ref struct TranslationNodeIdRef
    {
        internal readonly TranslationNodeKind kindValue;
        internal readonly ReadOnlySpan<char> hashValue;

        public TranslationNodeIdRef(TranslationNodeKind kind, ReadOnlySpan<char> hash)
        {
            kindValue = kind;
            hashValue = hash;
        }

        public TranslationNodeKind Kind => kindValue;
        public ReadOnlySpan<char> Hash => hashValue;

        public override string ToString()
        {
            return $"{{ Kind = {kindValue}; Hash = {hashValue.ToString()} }}";
        }

        /// <summary>
        /// Copies the borrowed characters into a new string, so the result can outlive the span's
        /// source.
        /// </summary>
        public TranslationNodeId Collect()
        {
            return new TranslationNodeId(kindValue, hashValue.ToString());
        }
    }

    [Serializable]
    [DebuggerDisplay("{Kind} {Hash}")]
    public readonly struct TranslationNodeId : IEquatable<TranslationNodeId>
    {
        internal readonly TranslationNodeKind kindValue;
        internal readonly string hashValue;

        public TranslationNodeId(TranslationNodeKind kind, string hash)
        {
            kindValue = kind;
            hashValue = hash;
        }

        public TranslationNodeKind Kind => kindValue;
        public string Hash => hashValue;

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so equal nodes hash alike.
            return HashCode.Combine(kindValue.GetHashCode(), StringComparer.OrdinalIgnoreCase.GetHashCode(hashValue));
        }

        public override bool Equals(object other)
        {
            return other is TranslationNodeId id && ((IEquatable<TranslationNodeId>)this).Equals(id);
        }

        public override string ToString()
        {
            return $"{kindValue} {hashValue}";
        }

        public static FSharpValueOption<TranslationNodeId> TryFromNamedType(ObjectType objectType, ReadOnlySpan<char> objectName)
        {
            // An object type with no node kind yields ValueNone before any hashing takes place.
            FSharpValueOption<TranslationNodeKind> kind = TranslationObjectType.TryObjectTypeToTranslationNodeKind(objectType);
            if (!kind.IsSome)
            {
                return FSharpValueOption<TranslationNodeId>.ValueNone;
            }
            string nodeHash = TranslationNodeHash.Of(objectName);
            return FSharpValueOption<TranslationNodeId>.NewValueSome(new TranslationNodeId(kind.Item, nodeHash));
        }

        public static FSharpValueOption<TranslationNodeId> TryFromNameRef(ObjectReference objectRef)
        {
            ObjectType objectType = objectRef.Type;
            QualifiedName qualifiedName = ReferenceExtensions.AsQualifiedName(objectRef.Reference).Value;
            // Only the last identifier feeds the node: for a name with parts A, B, C, the node
            // comes from C and the reference's object type.
            Identifier name = qualifiedName.parts[qualifiedName.parts.Length - 1];
            return TryFromNamedType(objectType, name.spelling);
        }

        bool IEquatable<TranslationNodeId>.Equals(TranslationNodeId other)
        {
            return kindValue == other.kindValue && StringComparer.OrdinalIgnoreCase.Equals(hashValue, other.hashValue);
        }
    }
}
